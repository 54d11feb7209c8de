namespace FenraNex
{
    /// <summary>
    /// Decodes a DisplayPort Status VDO. The flag fields are filled only for packets sent by the
    /// UFP, while the connection field is decoded for every packet.
    /// </summary>
    public class CyParseDisplayPortStatus
    {
        #region Definitions

        private const ushort BIT_NOT_SET = 0;
        private const ushort BIT_SET = 1;
        /// <summary>
        /// This is the value of dfp_ufp that marks a packet as sent by the UFP. Any other value
        /// leaves the flag fields null.
        /// </summary>
        private const ushort UFP_SENT_PKT = 2;

        #endregion

        #region Enumerations

        /// <summary>
        /// UFPD Connection
        /// </summary>
        public enum CyUfpConnection : byte
        {

            UFP_UFP_CONNECTION_NEITHER_DFP_NOT_UFP = 0,
            UFP_UFP_CONNECTION_DFP = 0x01,                  /**< UFP-D Connection*/
            UFP_UFP_CONNECTION_UFP = 0x02,                  /**< UFP-D Connection*/
            UFP_UFP_CONNECTION_BOTH = 0x03                  /**< UFP-D Connection*/
        }

        #endregion

        #region Structure bit Position Variables

        /// <summary>
        /// Right shift 2 bits to extract force reinit
        /// </summary>
        const byte RIGHT_SHIFT_2 = 2;

        /// <summary>
        /// Right shift 3 bits to extract DPEnable bit    
        /// </summary>
        const byte RIGHT_SHIFT_3 = 3;

        /// <summary>
        /// Right shift 4 bits to extract MultiFunc bit    
        /// </summary>
        const byte RIGHT_SHIFT_4 = 4;

        /// <summary>
        /// Right shift 5 bits to extract USB Config Req bit    
        /// </summary>
        const byte RIGHT_SHIFT_5 = 5;

        /// <summary>
        /// Right shift 6 bits to extract Exit DP bit    
        /// </summary>
        const byte RIGHT_SHIFT_6 = 6;

        /// <summary>
        /// Right shift 7 bits mask
        /// </summary>
        const byte RIGHT_SHIFT_7 = 7;

        /// <summary>
        /// Right shift 8 bits mask
        /// </summary>
        const byte RIGHT_SHIFT_8 = 8;

        #endregion

        #region Get mask variables

        /// HPD Mask       
        const uint GET_HPD_STATE_MASK = (0x80u);

        /// IRQ HPD Mask       
        const uint GET_IRQHPD_MASK = (0x100u);

        /* Exit DP Mask */
        const uint GET_EXIT_DP_MASK = (0x40u);

        /* USB Config Mask */
        const uint GET_USB_CONFIG_MASK = (0x20u);

        /* Multi Function Preference Mask*/
        const uint GET_MULTI_FUNC_MASK = (0x10u);

        /* DisplayPort Status Enabled Mask*/
        const uint GET_DP_ENABLED_MASK = (0x08u);

        /* Power Low Mask*/
        const uint GET_POWER_LOW_MASK = (0x04u);

        /* UFP Connection Mask*/
        const uint GET_UFP_CONN_MASK = (0x03u);

        #endregion

        #region VDM Display Mode Port Status Properties

        /// <summary>
        /// VDM Mode Item
        /// </summary>
        public string Item { get; private set; }

        /// <summary>
        /// VDM MODE Value
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// Reserved Field
        /// </summary>
        public string Reserved { get; private set; }

        /// <summary>
        /// IRQHPD Event
        /// </summary>
        public string IRQHPD { get; private set; }

        /// <summary>
        /// Value of HPD State
        /// </summary>
        public string HPDState { get; private set; }

        /// <summary>
        /// Status of Exit Request
        /// </summary>
        public string ExitDpModeReq { get; private set; }

        /// <summary>
        /// Status of USB Config Request
        /// </summary>
        public string UsbConfigReq { get; private set; }

        /// <summary>
        /// Status of Multi Function Properties
        /// </summary>
        public string MultiFunc { get; private set; }

        /// <summary>
        /// Display Port Enabled or Disabled
        /// </summary>
        public string Enabled { get; private set; }

        /// <summary>
        /// Power Low Status
        /// </summary>
        public string PowerLow { get; private set; }

        /// <summary>
        /// DFP/UFP Connection Status
        /// </summary>
        public string DfpUfp { get; private set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for the VDM DisplayPort Status - Mode 2
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="dfp_ufp">State of the port</param>
        public CyParseDisplayPortStatus(uint data, ushort dfp_ufp)
        {
            Item = CCGxProAnalyzer.Properties.Resources.DpStatus;
            Value = CCGxProAnalyzer.Properties.Resources.HexString + data.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion);

            // Only UFP-sent packets get the flag fields. For other senders these properties stay
            // null, not empty, so the display code must cope with null.
            if (dfp_ufp == UFP_SENT_PKT)
            {
                Reserved = CCGxProAnalyzer.Properties.Resources.Value0;
                // Bit 8 is the IRQ_HPD flag. For example, 0x0180 yields (0x0180 & 0x100) >> 8 = 1,
                // which reports IRQ HPD.
                IRQHPD = ParseDPStatusIRQHPD(data, GET_IRQHPD_MASK, RIGHT_SHIFT_8);
                // Bit 7 is the HPD level. For example, 0x0180 yields (0x0180 & 0x80) >> 7 = 1,
                // which is HPD high.
                HPDState = ParseDPStatusHPDState(data, GET_HPD_STATE_MASK, RIGHT_SHIFT_7);
                ExitDpModeReq = ParseDPStatusExitDpModeReq(data, GET_EXIT_DP_MASK, RIGHT_SHIFT_6);
                UsbConfigReq = ParseDPStatusUsbConfigReq(data, GET_USB_CONFIG_MASK, RIGHT_SHIFT_5);
                MultiFunc = ParseDPStatusMultiFunc(data, GET_MULTI_FUNC_MASK, RIGHT_SHIFT_4);
                Enabled = ParseDPStatusEnabled(data, GET_DP_ENABLED_MASK, RIGHT_SHIFT_3);
                PowerLow = ParseDPStatusPowerLow(data, GET_POWER_LOW_MASK, RIGHT_SHIFT_2);
            }
            // Bits 0 and 1 give the connection. This is decoded whatever the sender, so DfpUfp is
            // always set.
            DfpUfp = ParseDPStatusDfpUfp(data, GET_UFP_CONN_MASK);
           
        }

        #endregion

        #region Functions

        /// <summary>
        /// This function will parse HPD state if High or Low
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="mask">HPD Mask</param>
        /// <param name="shift">Shift Bits</param>
        /// <returns>retruns Hpd State</returns>
        static string ParseDPStatusHPDState(uint data, uint mask, byte shift)
        {

            string result = string.Empty;
            // A single-bit mask shifted to bit 0 always yields 0 or 1, so one of the two branches
            // always matches. The same holds for each flag parser below.
            uint temp = (data & mask) >> shift;

            if (temp == BIT_NOT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.HpdLow;
            }
            else if (temp == BIT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.HpdHigh;
            }

            return result;
        }

        /// <summary>
        /// This function will parse IRQHPD Event
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="mask">IRQHPD Service</param>
        /// <param name="shift">Shift Bits</param>
        /// <returns>Returns IRQPD Event Status</returns>
        static string ParseDPStatusIRQHPD(uint data, uint mask, byte shift)
        {
            string result = string.Empty;
            uint temp = (data & mask) >> shift;

            if (temp == BIT_NOT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.NoIRQHPD;
            }
            else if (temp == BIT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.IRQHPD;
            }

            return result;
        }

        /// <summary>
        /// This function will parse Exit DP mode status
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="mask">Exit DP Mask</param>
        /// <param name="shift">Shift Bits</param>
        /// <returns>Exit DP property</returns>
        static string ParseDPStatusExitDpModeReq(uint data, uint mask, byte shift)
        {

            string result = string.Empty;
            uint temp = (data & mask) >> shift;

            if (temp == BIT_NOT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.MaintainCurrentMode;
            }
            else if (temp == BIT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.RequestExitMode;

            }

            return result;
        }

        /// <summary>
        /// This function will parse UsbConfig Request
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="mask">USB Config Request</param>
        /// <param name="shift">Shift Bits</param>
        /// <returns>Returns Parsed UsbConfigRequest</returns>
        static string ParseDPStatusUsbConfigReq(uint data, uint mask, byte shift)
        {

            string result = string.Empty;
            uint temp = (data & mask) >> shift;

            if (temp == BIT_NOT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.MaintainCurrentConfig;
            }
            else if (temp == BIT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.RequestSwitch;
            }

            return result;
        }

        /// <summary>
        /// This fucntion will parse multi function
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="mask">Multi Function Mask</param>
        /// <param name="shift">Shift Bits</param>
        /// <returns>Returns Multi Function status</returns>
        static string ParseDPStatusMultiFunc(uint data, uint mask, byte shift)
        {
            string result = string.Empty;
            uint temp = (data & mask) >> shift;

            if (temp == BIT_NOT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.NoMultiFunc;
            }
            else if (temp == BIT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.MultiFunc;
            }
            return result;
        }

        /// <summary>
        /// This function will parse whether display port is enabled or disabled
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="mask">Dp enabled</param>
        /// <param name="shift">Shift Bits</param>
        /// <returns>Returns Enabled or Disabled</returns>
        static string ParseDPStatusEnabled(uint data, uint mask, byte shift)
        {
            
            string result = string.Empty;
            uint temp = (data & mask) >> shift;
            if (temp == BIT_NOT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.DpDisabled;
            }
            else if (temp == BIT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.DpEnabled;
            }
            return result;
        }

        /// <summary>
        /// This function will parse power low or not
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="mask">Power Low Mask</param>
        /// <param name="shift">Shift Bits</param>
        /// <returns>Returns power low status</returns>
        static string ParseDPStatusPowerLow(uint data, uint mask, byte shift)
        {
            string result = string.Empty;
            uint temp = (data & mask) >> shift;

            if (temp == BIT_NOT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.DpStatusNoLowPower;
            }
            else if (temp == BIT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.DpStatusLowPower;
            }
            return result;
        }

        /// <summary>
        /// This function will parse DFP/UFP or both or Neither
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="mask">UFP CONN</param>
        /// <returns>Returns UFP CONN Status</returns>
        static string ParseDPStatusDfpUfp(uint data, uint mask)
        {
            string result = string.Empty;
            // The values 0 to 3 are all named, so the switch always sets a result.
            CyUfpConnection ufp_temp = (CyUfpConnection)(byte)(data & mask);

            switch (ufp_temp)
            {
                case CyUfpConnection.UFP_UFP_CONNECTION_NEITHER_DFP_NOT_UFP:
                    result = CCGxProAnalyzer.Properties.Resources.UFP_UFP_CONNECTION_NEITHER_DFP_NOT_UFP;
                    break;
                case CyUfpConnection.UFP_UFP_CONNECTION_DFP:
                    result = CCGxProAnalyzer.Properties.Resources.UFP_UFP_CONNECTION_DFP;
                    break;
                case CyUfpConnection.UFP_UFP_CONNECTION_UFP:
                    result = CCGxProAnalyzer.Properties.Resources.UFP_UFP_CONNECTION_UFP;
                    break;
                case CyUfpConnection.UFP_UFP_CONNECTION_BOTH:
                    result = CCGxProAnalyzer.Properties.Resources.UFP_UFP_CONNECTION_BOTH;
                    break;
            }

            return result;
        }
        #endregion
    }
}

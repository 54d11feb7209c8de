using System;

namespace FenraNex
{
    /// <summary>
    /// Decodes a DisplayPort Configure VDO, which is a single 32-bit object, into its
    /// select-configuration, signalling and pin-assignment fields. The raw word is also kept in hex
    /// form in Value.
    /// </summary>
    public class CyParseVDMDisplayPortConfiguration
    {
        #region Enumerations

        /// <summary>
        /// Config Pin Selection
        /// </summary>
        public enum CyUfpPin : byte
        {

            /// <summary>
            /// These are single-bit flags. A configuration normally selects exactly one pin
            /// assignment, so any combined bits fall to the reserved default when parsed.
            /// </summary>
            UFP_U_PIN_DESELECT = 0,
            UFP_U_PIN_ASSIGNMENT_A = 0x01,                  /**< Pin Type Set Configuration*/
            UFP_U_PIN_ASSIGNMENT_B = 0x02,                  /**< Pin Type Set Configuration*/
            UFP_U_PIN_ASSIGNMENT_C = 0x04,                  /**< Pin Type Set Configuration*/
            UFP_U_PIN_ASSIGNMENT_D = 0x08,                  /**< Pin Type Set Configuration*/
            UFP_U_PIN_ASSIGNMENT_E = 0x10,                  /**< Pin Type Set Configuration*/
            UFP_U_PIN_ASSIGNMENT_F = 0x20                   /**< Pin Type Set Configuration*/
        }

        /// <summary>
        /// Signal set Configuration
        /// </summary>
        public enum CySignalling : byte
        {
            SIGNALING_UNSEPCIFIED = 0,
            SIGNALING_DP_V_1_3 = 0x01,                      /**< Signaling Set Configuration*/
            SIGNALING_GEN_2 = 0x02,                         /**< Signaling Set Configuration*/
        }

        /// <summary>
        /// USB Type C Configuration selection
        /// </summary>
        public enum CySetConfig : byte
        {
            SET_CONFIG_USB = 0,
            SET_CONFIG_UFP_U_AS_DFP_D = 0x01,               /**< Set Config Set Configuration*/
            SET_CONFIG_UFP_U_AS_UFP_D = 0x02,               /**< Set Config Set Configuration*/
            /// <summary>
            /// The four values 0 to 3 fill the whole two-bit field, so the select-configuration
            /// switch needs no default.
            /// </summary>
            SET_CONFIG_RESERVED = 0x03
        }

        #endregion

        #region Structure Bit Position Variables

        /// <summary>
        /// Right shift 2 bits mask
        /// </summary>
        const byte RIGHT_SHIFT_2 = 2;

        /// <summary>
        /// Right shift 8 bits mask
        /// </summary>
        const byte RIGHT_SHIFT_8 = 8;

        #endregion

        #region Get mask variables

        /// <summary>
        /// Get DP SetConfig Mask
        /// </summary>
        const uint GET_SET_CONFIG_MASK = (0x03u);

        /// <summary>
        /// Get Dp Protocol Mask
        /// </summary>
        const uint GET_DP_PROTOCOL_MASK = (0x3Cu);

        /// <summary>
        /// Get Config UFP Mask
        /// </summary>
        const uint GET_CONFIG_UFP_MASK = (0xFF00u);

        #endregion

        #region VDM Display Port Configuration Properties

        /// <summary>
        /// VDM Configuration Item
        /// </summary>
        public string Item { get; private set; }

        /// <summary>
        /// VDM Configuration Value
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// Reserved 1
        /// </summary>
        public string Reserved1 { get; private set; }

        /// <summary>
        /// Config UFP(U_PIN Assignment)
        /// </summary>
        public string ConfigUFP { get; private set; }

        /// <summary>
        /// Reserved2
        /// </summary>
        public string Reserved2 { get; private set; }

        /// <summary>
        /// Singalling(DP_V1.3 or GEN2)
        /// </summary>
        public string SignallingDPProtocol { get; private set; }

        /// <summary>
        /// Select Configuration USB or Pin Mapping
        /// </summary>
        public string SelectConfig { get; private set; }
        
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor of Vdm Display Port configuration Class
        /// </summary>
        /// <param name="data">VDM Header</param>
        public CyParseVDMDisplayPortConfiguration(uint data)
        {
            Item = CCGxProAnalyzer.Properties.Resources.DpConfig;
            // The value is shown in hex using a format string held in the resources, so a change
            // to that resource changes how every VDO in this view is printed.
            Value = CCGxProAnalyzer.Properties.Resources.HexString + data.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion);
            Reserved1 = CCGxProAnalyzer.Properties.Resources.Value0;
            // Bits 8 to 15 give the pin assignment. For example, 0x0406 yields (0x0406 & 0xFF00)
            // >> 8 = 4, which is pin assignment C.
            ConfigUFP = ParseConfigUfpUPinAssignment(data, GET_CONFIG_UFP_MASK, RIGHT_SHIFT_8);
            Reserved2 = CCGxProAnalyzer.Properties.Resources.Value0;
            // Bits 2 to 5 give the signalling field, with a range of 0 to 15. For example, 0x0406
            // yields (0x06 & 0x3C) >> 2 = 1, which is DP v1.3.
            SignallingDPProtocol = ParseSignallingDPProtocol(data, GET_DP_PROTOCOL_MASK, RIGHT_SHIFT_2);
            // Bits 0 and 1 give the select-configuration field. For example, 0x0406 & 0x03 = 2,
            // which is UFP_U as UFP_D.
            SelectConfig = ParseSelectConfig(data, GET_SET_CONFIG_MASK);
        }

        #endregion

        #region Functions

        /// <summary>
        /// This function will parse select configuration to extract the option selected out of
        /// USB,UFP_U pis,Reserved 
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="mask">Mask</param>
        /// <returns>Returns configuration selected</returns>
        static string ParseSelectConfig(uint data, uint mask)
        {
            string result = string.Empty;
            // Since the mask is 0x03, every result from 0 to 3 has a matching case below.
            CySetConfig setConfigtemp = (CySetConfig)(byte)(data & mask);

            switch (setConfigtemp)
            {
                case CySetConfig.SET_CONFIG_USB:
                    result = CCGxProAnalyzer.Properties.Resources.ConfigUSB;
                    break;
                case CySetConfig.SET_CONFIG_UFP_U_AS_DFP_D:
                    result = CCGxProAnalyzer.Properties.Resources.ConfigUfpUasDfp;
                    break;
                case CySetConfig.SET_CONFIG_UFP_U_AS_UFP_D:
                    result = CCGxProAnalyzer.Properties.Resources.ConfigUfpUasUfpD;
                    break;
                case CySetConfig.SET_CONFIG_RESERVED:
                    result = CCGxProAnalyzer.Properties.Resources.Reserved;
                    break;

            }
            return result;

        }

        /// <summary>
        /// This function will parse signalling protocol
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="mask">Mask</param>
        /// <param name="shift">Shift Bits</param>
        /// <returns>Returns Signall set</returns>
        static string ParseSignallingDPProtocol(uint data, uint mask , byte shift)
        {
            string result = string.Empty;
            // Signalling values 3 to 15 have no name and fall to the reserved default.
            CySignalling signallingTemp = (CySignalling)(byte)((data & mask) >> shift);

            switch(signallingTemp)
            {
                case CySignalling.SIGNALING_UNSEPCIFIED:
                    result = CCGxProAnalyzer.Properties.Resources.SingallingUnSpecified;
                    break;
                case CySignalling.SIGNALING_DP_V_1_3:
                    result = CCGxProAnalyzer.Properties.Resources.SIGNALING_DP_V_1_3;
                    break;
                case CySignalling.SIGNALING_GEN_2:
                    result = CCGxProAnalyzer.Properties.Resources.SIGNALING_GEN_2;
                    break;
                default:
                    result = CCGxProAnalyzer.Properties.Resources.Reserved;
                    break;
            }

            return result;
            

        }

        /// <summary>
        /// This function will parse U_PIN assigned
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="mask">Mask</param>
        /// <param name="shift">Shift Bits</param>
        /// <returns>Returns UFP U Pin set</returns>
        static string ParseConfigUfpUPinAssignment(uint data, uint mask, byte shift)
        {
            string result = string.Empty;
            // The whole byte is matched as a single value. A byte with two bits set, such as 0x0C,
            // shows as reserved rather than as both assignments.
            CyUfpPin setConfigtemp = (CyUfpPin)(byte)((data & mask) >> shift);

            switch(setConfigtemp)
            {
                case CyUfpPin.UFP_U_PIN_DESELECT:
                    result = CCGxProAnalyzer.Properties.Resources.UFP_U_PIN_DESELECT;
                    break;
                case CyUfpPin.UFP_U_PIN_ASSIGNMENT_A:
                    result = CCGxProAnalyzer.Properties.Resources.UFP_U_PIN_ASSIGNMENT_A;
                    break;
                case CyUfpPin.UFP_U_PIN_ASSIGNMENT_B:
                    result = CCGxProAnalyzer.Properties.Resources.UFP_U_PIN_ASSIGNMENT_B;
                    break;
                case CyUfpPin.UFP_U_PIN_ASSIGNMENT_C:
                    result = CCGxProAnalyzer.Properties.Resources.UFP_U_PIN_ASSIGNMENT_C;
                    break;
                case CyUfpPin.UFP_U_PIN_ASSIGNMENT_D:
                    result = CCGxProAnalyzer.Properties.Resources.UFP_U_PIN_ASSIGNMENT_D;
                    break;
                case CyUfpPin.UFP_U_PIN_ASSIGNMENT_E:
                    result = CCGxProAnalyzer.Properties.Resources.UFP_U_PIN_ASSIGNMENT_E;
                    break;
                case CyUfpPin.UFP_U_PIN_ASSIGNMENT_F:
                    result = CCGxProAnalyzer.Properties.Resources.UFP_U_PIN_ASSIGNMENT_F;
                    break;
                default:
                    result = CCGxProAnalyzer.Properties.Resources.Reserved;
                    break;
            }

            return result;

        }

        #endregion
    }
}

using System;
using System.Linq;

namespace FenraNex
{
    /// <summary>
    /// Decodes a DisplayPort capabilities VDO from Discover Modes into its pin assignments, USB 2.0
    /// signalling, receptacle flag, signalling version and port capability.
    /// </summary>
    public class CyParseVDMDisplayPort
    {
        #region Enumerations

        /// <summary>
        /// Port Capability - Vdm
        /// </summary>
        public enum CyPortCap : byte
        {
            PORT_CAP_RESERVED = 0,
            PORT_CAP_UFP_D = 0x01,                      /**< Port Capability*/
            PORT_CAP_DFP_D = 0x02,                      /**< Port Capability*/
            PORT_CAP_BOTH_DFP_D_AND_UFP_D = 0x03,       /**< Port Capability*/

        }

        /// <summary>
        /// Vdm Signalling
        /// </summary>
        public enum CySignalling : byte
        {
            SIGNALING_UNSEPCIFIED = 0,
            SIGNALING_DP_V_1_3 = 0x01,                  /**< Signal Version*/
            SIGNALING_GEN_2 = 0x02,                     /**< Signal Version*/
        }

        #endregion

        #region Definitions

        private const ushort BIT_NOT_SET = 0;
        private const ushort BIT_SET = 1;

        #endregion

        #region Structure Variables

        /// <summary>
        /// Right shift 2 bits mask
        /// </summary>
        const byte RIGHT_SHIFT_2 = 2;

        /// <summary>
        /// Right shift 6 bits mask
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

        /// <summary>
        /// Right shift 16 bits mask
        /// </summary>
        const byte RIGHT_SHIFT_16 = 16;
        #endregion

        #region Get mask variables

        /**
        UFPD Pin Assignment - mask and shift
        */
        const uint GET_UFPD_PIN_MASK = (0xFF0000u);

        /**
        DFPD Pin Assignment - mask and shift
        */
        const uint GET_DFPD_MASK = (0xFF00u);

        /**
        USB Rev2Signal - mask and shift
        */
        const uint GET_USB_REV2_MASK = (0x80u);
       
        /**
        ReceptacleIndication - mask and shift
        */
        const uint GET_RECEP_INDICATION_MASK = (0x40u);

        /**
        Signalling Version - mask and shift
        */
        const uint GET_SIGNALLING_MASK = (0x3Cu);

        /**
        Port Capability - mask and shift
        */
        const uint GET_PORT_CAP_MASK = (0x03u);

        /**
        Pin A Mask
        */
        const uint GET_PINA_MASK = (0x01u);

        /**
        Pin B Mask
        */
        const uint GET_PINB_MASK = (0x02u);

        /**
        Pin C Mask
        */
        const uint GET_PINC_MASK = (0x04u);

        /**
        Pin D Mask
        */
        const uint GET_PIND_MASK = (0x08u);

        /**
        Pin E Mask
        */
        const uint GET_PINE_MASK = (0x10u);

        /// <summary>
        /// This flag records whether an earlier letter has already been written, so the next letter
        /// gets a comma prefix instead of replacing the text.
        /// </summary>
        const int PIN_SET = 0x01;
        #endregion

        #region VDM Display Port properties

        /// <summary>
        /// Reserved field in Display Port reponse
        /// </summary>
        public string Reserved { get; private set; }

        /// <summary>
        /// UFPDPinAssignment
        /// </summary>
        public string UFPDPinAssignment { get; private set; }

        /// <summary>
        /// DFPDPinAssignment
        /// </summary>
        public string DFPDPinAssignment { get; private set; }

        /// <summary>
        /// UsbRev2Signal
        /// </summary>
        public string UsbRev2Signal { get; private set; }

        /// <summary>
        /// ReceptacleIndication
        /// </summary>
        public string ReceptacleIndication { get; private set; }
       
        /// <summary>
        /// Signalling
        /// </summary>
        public string Signalling { get; private set; }

        /// <summary>
        /// Port Capability
        /// </summary>
        public string PortCapability { get; private set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for VDM DisplayPort
        /// </summary>
        /// <param name="data">Header</param>
        public CyParseVDMDisplayPort(uint data)
        {
            Reserved = CCGxProAnalyzer.Properties.Resources.Value0;
            // Bits 16 to 23 give the UFP_D pin assignments. For example, 0x001C0C05 yields
            // (0x001C0C05 & 0xFF0000) >> 16 = 0x1C, which is pins C, D and E.
            UFPDPinAssignment = ParseUFPDPinAssignment(data, GET_UFPD_PIN_MASK, RIGHT_SHIFT_16);
            // Bits 8 to 15 give the DFP_D pin assignments. For example, 0x001C0C05 yields 0x0C,
            // which is pins C and D.
            DFPDPinAssignment = ParseDFPDPinAssignment(data, GET_DFPD_MASK, RIGHT_SHIFT_8);
            UsbRev2Signal = ParseUSBRev2Signal(data, GET_USB_REV2_MASK, RIGHT_SHIFT_7);
            ReceptacleIndication = ParseReceptacleIndication(data, GET_RECEP_INDICATION_MASK, RIGHT_SHIFT_6);
            // Bits 2 to 5 give the signalling version. For example, 0x05 yields (0x05 & 0x3C) >> 2
            // = 1, which is DP v1.3, and values 3 to 15 show as reserved.
            Signalling = ParseSignalling(data, GET_SIGNALLING_MASK, RIGHT_SHIFT_2);
            // Bits 0 and 1 give the port capability. For example, 0x05 & 0x03 = 1, which is UFP_D.
            PortCapability = ParsePortCapability(data, GET_PORT_CAP_MASK);

        }

        #endregion

        #region Functions

        /// <summary>
        /// TThis function will parse the UFP PIN ASSIGNMENT
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="mask">UFP D Pin Assignment</param>
        /// <param name="shift">Shift Bits</param>
        /// <returns>Returns UFP Pin A assignment</returns>
        static string ParseUFPDPinAssignment(uint data, uint mask, byte shift)
        {
            string result = string.Empty;
            uint temp = (data & mask) >> shift;

            // A zero byte means no assignments are supported. A byte that is non-zero but has no
            // bits in A to E still reaches ParsePinSettings, which shows it as reserved.
            if (temp == BIT_NOT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.UFPDPinAssignNotSupported;
            }
            else
            {
                result = ParsePinSettings(temp);
            }

            return result;
        }

        /// <summary>
        /// This function will parse the DFP D Pin Assignment
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="mask">UFP D Pin Assignment</param>
        /// <param name="shift">Shift Bits</param>
        /// <returns>Returns DFP Pin A assignment</returns>
        static string ParseDFPDPinAssignment(uint data, uint mask, byte shift)
        {
            string result = string.Empty;
            uint temp = (data & mask) >> shift;

            if (temp == BIT_NOT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.DFPAssignNotSupported;
            }
            else
            {
                result = ParsePinSettings(temp);
            }

            return result;
        }

        /// <summary>
        /// This function will parse if the USB2.0 signal is supported
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="mask">USB2.0 signal support</param>
        /// <param name="shift">Shift Bits</param>
        /// <returns>Returns status of USB2.0 support</returns>
        static string ParseUSBRev2Signal(uint data, uint mask, byte shift)
        {
            string result = string.Empty;
            uint temp = (data & mask) >> shift;

            if (temp == BIT_NOT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.UsbRev2SignalNotSet;
            }
            else if (temp == BIT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.UsbRev2SignalSet;
            }
            return result;
        }

        /// <summary>
        /// This function will parse the reception
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="mask">RECEPTION INDICATION</param>
        /// <param name="shift">Shift Bits</param>
        /// <returns>Returns whether it is USB-C or CAPTIVE CABLE</returns>
        static string ParseReceptacleIndication(uint data, uint mask, byte shift)
        {
            string result = string.Empty;
            uint temp = (data & mask) >> shift;

            if (temp == BIT_NOT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.RecepIndicationNotSet;
            }
            else if (temp == BIT_SET)
            {
                result = CCGxProAnalyzer.Properties.Resources.RecepIndicationSet;
            }
            return result;
        }

        /// <summary>
        /// This function will parse the singalling mode supported by the device 1.3 or GEN2
        /// </summary>
        ///<param name="data">VDM Header</param>
        /// <param name="mask">SINGALLING VERSION</param>
        /// <param name="shift">Shift Bits</param>
        /// <returns>Returns Singalling version supported</returns>
        static string ParseSignalling(uint data, uint mask, byte shift)
        {
            string result = string.Empty;
            CySignalling temp = (CySignalling)(byte)((data & mask) >> shift);

            if (temp == 0)
            {
                result = CCGxProAnalyzer.Properties.Resources.SignallingUnSpecified;
            }
            else if (temp == CySignalling.SIGNALING_DP_V_1_3)
            {
                result = CCGxProAnalyzer.Properties.Resources.SignallingV13;
            }
            else if (temp == CySignalling.SIGNALING_GEN_2)
            {
                 result = CCGxProAnalyzer.Properties.Resources.SignallingGen2;
            }
            else
            {
                result = CCGxProAnalyzer.Properties.Resources.Reserved;
            }
            return result;
        }

        /// <summary>
        /// This function will parse the port capability
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="mask">PORT CAPABILITY</param>
        /// <returns>Returns PORT Capability</returns>
        static string ParsePortCapability(uint data, uint mask)
        {
            string result = string.Empty;
            CyPortCap temp = (CyPortCap)(byte)(data & mask);
            
                // A value of 0 is reserved for port capability. With the two-bit mask, every value
                // from 0 to 3 is covered.
                if (temp == 0)
                {
                    result = CCGxProAnalyzer.Properties.Resources.Reserved;
                }
                else if (temp == CyPortCap.PORT_CAP_UFP_D)
                {
                    result = CCGxProAnalyzer.Properties.Resources.PORT_CAP_UFP_D;
                }
                else if (temp == CyPortCap.PORT_CAP_DFP_D)
                {
                    result = CCGxProAnalyzer.Properties.Resources.PORT_CAP_DFP_D;
                }
                else if (temp == CyPortCap.PORT_CAP_BOTH_DFP_D_AND_UFP_D)
                {
                    result = CCGxProAnalyzer.Properties.Resources.PORT_CAP_BOTH_DFP_D_AND_UFP_D;
                }
                return result;
        }

        /// <summary>
        /// This function will parse the display port pin settings
        /// </summary>
        /// <param name="temp">Temp to store the value read from DFP_D and UFP_D</param>
        /// <returns>Returns the pin supported</returns>
        static string ParsePinSettings(uint temp)
        {
            string pinSetting = string.Empty;
            string result = string.Empty;
            int anyPinSet = 0;

            if ((temp & GET_PINA_MASK) == GET_PINA_MASK)
            {
                pinSetting = CCGxProAnalyzer.Properties.Resources.StringA;
                anyPinSet = PIN_SET; /* At least one pin set in Pin of Inteters*/

            }
            if ((temp & GET_PINB_MASK) == GET_PINB_MASK)
            {
                if (anyPinSet == PIN_SET)
                {
                    pinSetting += CCGxProAnalyzer.Properties.Resources.CommaB;
                }
                else
                {
                    pinSetting = CCGxProAnalyzer.Properties.Resources.StringB;
                }
                anyPinSet = PIN_SET; /* At least one pin set in Pin of Inteters*/
            }
            if ((temp & GET_PINC_MASK) == GET_PINC_MASK)
            {
                if (anyPinSet == PIN_SET)
                {
                    pinSetting += CCGxProAnalyzer.Properties.Resources.CommaC;
                }
                else
                {
                    pinSetting = CCGxProAnalyzer.Properties.Resources.StringC;
                }
                anyPinSet = PIN_SET; /* At least one pin set in Pin of Inteters*/
            }
            if ((temp & GET_PIND_MASK) == GET_PIND_MASK)
            {
                if (anyPinSet == PIN_SET)
                {
                    pinSetting += CCGxProAnalyzer.Properties.Resources.CommaD;
                }
                else
                {
                    pinSetting = CCGxProAnalyzer.Properties.Resources.StringD;
                }
                anyPinSet = PIN_SET; /* At least one pin set in Pin of Inteters*/
            }
            if ((temp & GET_PINE_MASK) == GET_PINE_MASK)
            {
                if (anyPinSet == PIN_SET)
                {
                    pinSetting += CCGxProAnalyzer.Properties.Resources.CommaE;
                }
                else
                {
                    pinSetting = CCGxProAnalyzer.Properties.Resources.StringE;
                }
                anyPinSet = PIN_SET; /* At least one pin set in Pin of Inteters*/
            }

            // This is reached only when none of bits 0 to 4 were set, because any match above sets
            // the flag.
            if (anyPinSet != PIN_SET) /* No Pins Supported - Reserved*/
            {
                result = CCGxProAnalyzer.Properties.Resources.Reserved;
            }
            else
            {
                result = CCGxProAnalyzer.Properties.Resources.StringPin +pinSetting+ CCGxProAnalyzer.Properties.Resources.Supported;
            }

            return result;
        }
        #endregion
    }
}

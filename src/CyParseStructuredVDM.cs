using System;

namespace FenraNex
{
    /// <summary>
    /// Decodes one 32-bit structured VDM header into display strings. Each field is masked and
    /// shifted on its own, so the order of the constructor steps does not matter except that the
    /// command is decoded last and also written back through the ref parameter.
    /// </summary>
    public class CyParseStructuredVDM
    {

        #region Structure Bit Position Variables

        /// <summary>
        /// Right shift 6 bits to extract Command Type
        /// </summary>
        const byte RIGHT_SHIFT_6 = 6;

        /// <summary>
        /// Right shift 8 bits to get Object Position bit    
        /// </summary>
        const byte RIGHT_SHIFT_8 = 8;

        #endregion

        #region Get VDM mask

        /// <summary>
        /// Get VDM Command mask
        /// </summary>
        const uint GET_VDM_CMD_MASK = (0x1Fu);

        /// <summary>
        /// Get VDM Command Type Mask
        /// </summary>
        const uint GET_VDM_CMD_TYPE_MASK = (0xC0u);

        /// <summary>
        /// Get VDM Object Position Mask
        /// </summary>
        const uint GET_VDM_OBJ_POS_MASK = (0x0700u);
        
        /// <summary>
        /// Get VDM Version Mask
        /// </summary>
        const uint GET_VDM_VER_MASK = (0x6000u);

        #endregion

        #region Enumerations

        /// <summary>
        /// VDM Type
        /// </summary>
        public enum CyProdType : byte
        {
            /// <summary>
            /// Product Type UFP VDO1.2 to 1.4-Hub
            /// </summary>
            PROD_TYPE_HUB = 0x01,

            /// <summary>
            /// Product Type UFP VDO1.2 to 1.4-Peripheral
            /// </summary>
            PROD_TYPE_PERIPHERAL = 0x02,

            /// <summary>
            /// Product Type Cable VDO1.2 to 1.4 -Passive_Cable
            /// </summary>
            PROD_TYPE_PASSIVE_CABLE = 0x03,

            /// <summary>
            /// Product Type Cable VDO1.2 to 1.4 -Active_Cable
            /// </summary>
            PROD_TYPE_ACTIVE_CABLE = 0x04,

            /// <summary>
            /// Product Type Cable VDO1.2 to 1.4 -Alternate_Mode_Adapter
            /// </summary>
            PROD_TYPE_AMA = 0x05


        };

        /// <summary>
        /// VDM Type Enumeration
        /// </summary>
        public enum CyVdmType : byte
        {
            VDM_DISCOVER_IDENTITY = 1,                      /**< Discover Identity Command Type*/
            VDM_DISCOVER_SVID = 2,                          /**< Discover SVID Command Type*/
            VDM_DISCOVER_MODES = 3,                         /**< Discover Mode Command Type*/
            VDM_DISCOVER_ENTER_MODE = 4,                    /**< Discover Enter Command Type*/
            VDM_DISCOVER_EXIT_MODE = 5,                     /**< Discover Exit Command Type*/
            VDM_DISCOVER_ATTENTION = 6,                     /**< Discover Attention Command Type*/
            VDM_DISCOVER_DISPLAYPORT_STATUS_UPDATE = 16,    /**< Discover Display Status Command Type*/
            VDM_DISCOVER_DISPLAYPORT_CONFIGURE = 17,        /**< Discover DP Configure Command Type*/
        };

        /// <summary>
        /// VDM Command Type Enumeration
        /// </summary>
        public enum CyVdmCmdType : byte
        {
            VDM_CMD_TYPE_INITIATOR = 0,         /**< Initiator Command Type */
            VDM_CMD_TYPE_RESPONDER_ACK = 1,     /**< Responder Command Type as ACK */
            VDM_CMD_TYPE_RESPONDER_NAK = 2,     /**< Responder Command Type as NAK */
            VDM_CMD_TYPE_RESPONDER_BUSY = 3     /**< Responder Command Type as BUSY */
        };

        #endregion

        #region VDM Header Properties

        /// <summary>
        /// VDM Type
        /// </summary>
        public string VDMType { get; private set; }

        /// <summary>
        /// VDM Version
        /// </summary>
        public string VDMVersion { get; private set; }

        /// <summary>
        /// VDM Reserved 1
        /// </summary>
        public string Reserved1 { get; private set; }

        /// <summary>
        /// VDM Object Position
        /// </summary>
        public string ObjPosition{ get; private set; }

        /// <summary>
        /// VDM Command Type
        /// </summary>
        public string CommandType { get; private set; }

        /// <summary>
        /// VDM Reserved 2
        /// </summary>
        public string Reserved2 { get; private set; }

        /// <summary>
        /// Structured VDM Command
        /// </summary>
        public string VDMCommand { get; private set; }

        #endregion
        
        #region Constructors

        /// <summary>
        /// Constructor of Structured VDM Class
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="commandType">VDM Command Type</param>
        public CyParseStructuredVDM(uint data, ref uint commandType)
        {
            // The VDM type bit is not read here. This class is only meant for headers already
            // known to be structured, so the type is always reported as structured.
            VDMType = CCGxProAnalyzer.Properties.Resources.StructuredVDM;
            // Only a version field of zero maps to version 1.0. Any other value in bits 13 and 14
            // is shown as reserved, not as a later version.
            VDMVersion = ParseStructuredVDMVer(data);
            // The reserved fields are always shown as 0. The bits under them are never inspected,
            // so stray bits there do not appear in the output.
            Reserved1 = CCGxProAnalyzer.Properties.Resources.Value0;
            // Bits 8 to 10 give the object position, which ranges from 0 to 7. For example, a
            // header of 0x0104 yields (0x0104 & 0x0700) >> 8 = 1.
            ObjPosition = ParseVDMObjPosition(data, GET_VDM_OBJ_POS_MASK, RIGHT_SHIFT_8);
            // Bits 6 and 7 give the command type. The four two-bit values 0 to 3 cover every case,
            // so the result is never left empty.
            CommandType = ParseVDMCommandType(data, GET_VDM_CMD_TYPE_MASK, RIGHT_SHIFT_6);
            Reserved2 = CCGxProAnalyzer.Properties.Resources.Value0;
            // This also sets commandType to the raw five-bit command, from 0 to 31. Callers use
            // that value to choose how to decode the data objects that follow.
            VDMCommand = ParseVDMCommand(data, ref commandType, GET_VDM_CMD_MASK);
        }

        #endregion
                
        #region Functions

        /// <summary>
        /// This function will parse VDM Command
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="commandType">VDM Command Type</param>
        /// <param name="mask">Mask</param>
        /// <returns>Returns VDM Command</returns>
        static string ParseVDMCommand(uint data, ref uint commandType, uint mask)
        {
            string result = string.Empty;
            // The mask keeps only bits 0 to 4, so the cast to byte never loses data. For example,
            // 0x0104 & 0x1F = 4, which is Enter Mode.
            CyVdmType vdmCmdType = (CyVdmType)(byte)(data & mask);
            // The raw number is handed back even when it falls in the reserved range. A value such
            // as 7 therefore still reaches the caller as 7.
            commandType = data & mask;
    
            switch(vdmCmdType)
            {
                case CyVdmType.VDM_DISCOVER_IDENTITY:
                    result = CCGxProAnalyzer.Properties.Resources.DiscoverID;
                    break;
                case CyVdmType.VDM_DISCOVER_SVID:
                    result = CCGxProAnalyzer.Properties.Resources.DiscoverSVID;
                    break;
                case CyVdmType.VDM_DISCOVER_MODES:
                    result = CCGxProAnalyzer.Properties.Resources.DiscoverModes;
                    break;
                case CyVdmType.VDM_DISCOVER_ENTER_MODE:
                    result = CCGxProAnalyzer.Properties.Resources.EnterMode;
                    break;
                case CyVdmType.VDM_DISCOVER_EXIT_MODE:
                    result = CCGxProAnalyzer.Properties.Resources.ExitMode;
                    break;
                case CyVdmType.VDM_DISCOVER_ATTENTION:
                    result = CCGxProAnalyzer.Properties.Resources.Attention;
                    break;
                case CyVdmType.VDM_DISCOVER_DISPLAYPORT_STATUS_UPDATE:
                    result = CCGxProAnalyzer.Properties.Resources.DpStatusUpdate;
                    break;
                case CyVdmType.VDM_DISCOVER_DISPLAYPORT_CONFIGURE:
                    result = CCGxProAnalyzer.Properties.Resources.DpConfig;
                    break;
                // Commands 7 to 15 and 18 to 31 have no named case and all show as reserved.
                default:
                    result = CCGxProAnalyzer.Properties.Resources.Reserved;
                    break;
            }

            return result;

        }

        /// <summary>
        /// This function will parse VDM command type
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="mask">Mask</param>
        /// <param name="shift">Shift bits</param>
        /// <returns>Returns VDM command type</returns>
        static string ParseVDMCommandType(uint data, uint mask, byte shift)
        {
            string result = string.Empty;
            // The result is always in the range 0 to 3 because the two-bit mask 0xC0 is shifted
            // right by 6. For example, 0x40 yields 1, which is ACK.
            uint temp = (data & mask) >> shift;

            switch(temp)
            {
                case (uint)CyVdmCmdType.VDM_CMD_TYPE_INITIATOR:
                    result = CCGxProAnalyzer.Properties.Resources.CmdTypeInitator;
                    break;
                case (uint)CyVdmCmdType.VDM_CMD_TYPE_RESPONDER_ACK:
                    result = CCGxProAnalyzer.Properties.Resources.CmdTypeResponderACK;
                    break;
                case (uint)CyVdmCmdType.VDM_CMD_TYPE_RESPONDER_NAK:
                    result = CCGxProAnalyzer.Properties.Resources.CmdTypeResponderNAK;
                    break;
                case (uint)CyVdmCmdType.VDM_CMD_TYPE_RESPONDER_BUSY:
                    result = CCGxProAnalyzer.Properties.Resources.CmdTypeResponderBusy;
                    break;
            }

            return result;

        }

        /// <summary>
        /// This function will parse VDM object position
        /// </summary>
        /// <param name="data">Header</param>
        /// <param name="mask">Mask</param>
        /// <param name="shift">Shift bits</param>
        /// <returns></returns>
        static string ParseVDMObjPosition(uint data, uint mask, byte shift)
        {
            string result = string.Empty;
            // No range check is made. Position 0 and position 7 are printed as plain numbers just
            // like 1 to 6.
            result = (((data & mask) >> shift).ToString());
            return result;
        }

        /// <summary>
        /// This function will parse VDM version
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        static string ParseStructuredVDMVer(uint data)
        {
            string result = string.Empty;

            // A non-zero test is enough here because any set bit in 0x6000 means the version is
            // not 1.0.
            if ((GET_VDM_VER_MASK & data) == 0)
            {
                result = CCGxProAnalyzer.Properties.Resources.Value1_0;

            }
            else
            {
                result = CCGxProAnalyzer.Properties.Resources.Reserved;
            }

            return result;

        }
        #endregion
    }
}

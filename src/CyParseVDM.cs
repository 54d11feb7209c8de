/*
 * CyParseVDM.cs
 * This file defines CyParseVDM class managing parsing expansion of VDM command 
 * related to parse data from HID event notification message
 * 
 * */
using System.Collections.Generic;
using CCGxProAnalyzer.Properties;

namespace FenraNex
{
    /*This class is used to parse expansion of VDM command
     * It has three sub classes to parse individual payload of the command 
     * (a) CyParseVDMHeader
     * (b) CyParseDisplayPortStatus
     * (c) CyParseVDMDisplayPortConfiguration
    */
    public class CyParseVDM
    {
        /// <summary>
        /// Commond types
        /// </summary>
        public enum CyCmdType : byte
        {
            COMMAND_TYPE_DISCOVER_IDENTITY = 0x01,
            COMMAND_TYPE_DISCOVER_SVID_VDO,
            COMMAND_TYPE_DISCOVER_MODE,
            COMMAND_TYPE_ENTER_MODE,
            COMMAND_TYPE_EXIT_MODE,
            COMMAND_TYPE_ATTENTION,
            /// <summary>
            /// The DisplayPort commands start again at 0x10, so values 7 to 0x0F match no command
            /// here.
            /// </summary>
            COMMAND_TYPE_DP = 0x10,
            COMMAND_TYPE_DP_CONFIG,
        };
        /// <summary>
        /// Products types
        /// </summary>
        public enum CyProdType : byte
        {
            PROD_TYPE_HUB = 0x01,
            PROD_TYPE_PERIPHERAL,
            PROD_TYPE_PASSIVE_CABLE,
            PROD_TYPE_ACTIVE_CABLE,
            PROD_TYPE_AMA,
        };

        /// <summary>
        /// VDM types
        /// </summary>
        public enum CyVdmType : byte
        {
            VDM_DISCOVER_IDENTITY = 0x01,
            VDM_DISCOVER_SVID,
            VDM_DISCOVER_MODES,
            VDM_DISCOVER_ENTER_MODE,
            VDM_DISCOVER_EXIT_MODE,
            VDM_DISCOVER_ATTENTION,
            VDM_DISCOVER_DISPLAYPORT_STATUS_UPDATE = 0x10,
            /// <summary>
            /// These values mirror CyCmdType: 1..6, then 0x10 and 0x11.
            /// </summary>
            VDM_DISCOVER_DISPLAYPORT_CONFIGURE
        };

        public enum CyVDMElement : byte
        {
            VDM_ID_HEADER = 0X01,
            VDM_CERT_STAT_VDO,
            VDM_PROD_VDO,
            VDM_CABLE_AMA_VDO,
        }

        /// <summary>
        /// VDM header class object 
        /// </summary>
        public CyParseVDMHeader VDMHeader
        {
            get { return m_vdmHeader; }
        }
        /// <summary>
        /// Discover identify command class object 
        /// </summary>
        public CyParseVDMDiscoverIdentity[] DiscoverIdentity
        {
            get { return m_discoverIdentity; }
        }
        /// <summary>
        /// Discover SVID command class object 
        /// </summary>
        public CyParseVDMDiscoverSVID[] DiscoverSVID
        {
            get { return m_discoverSVID; }
        }
        /// <summary>
        /// Discover mode command class object 
        /// </summary>
        public CyParseVDMDiscoverMode[] DiscoverMode
        {
            get { return m_discoverMode; }
        }
        /// <summary>
        /// Configure command class object 
        /// </summary>
        public CyParseVDMDisplayPortConfiguration[] DPConfiguration
        {
            get { return m_displayPortConfiguration; }
        }
        /// <summary>
        /// Status contents class object 
        /// </summary>
        public CyParseDisplayPortStatus[] DPStatus
        {
            get { return m_displayPortStatus; }
        }
        /// <summary>
        /// Mode contents class object 
        /// </summary>
        public CyParseVDMMode[] VDMMode
        {
            get { return m_vdmMode; }
        }
        /// <summary>
        /// Type of commands
        /// </summary>
        public uint CommandType
        {
            get { return m_commandType; }
        }
        /// <summary>
        /// UFP or DFP
        /// </summary>
        public ushort DfpUfp
        {
            get { return m_dfp_ufp; }
        }

        #region PRIVATE MEMBERS
        private uint m_dataObjCnt;
        private List<uint[]> m_dataObj;
        private uint m_commandType;
        private uint m_svidIndex;
        private uint m_discoverModeIndex;
        private uint m_displayPort;
        private int m_index;
        private ushort m_dfp_ufp;
        private CyParseVDMHeader m_vdmHeader;
        private CyParseVDMDiscoverIdentity[] m_discoverIdentity;
        private CyParseVDMDiscoverSVID[] m_discoverSVID;
        private CyParseVDMDiscoverMode[] m_discoverMode;
        private CyParseDisplayPortStatus[] m_displayPortStatus;
        private CyParseVDMDisplayPortConfiguration[] m_displayPortConfiguration;
        private CyParseVDMMode[] m_vdmMode;
        private uint m_prodType;
        #endregion

        /// <summary>
        /// Constructor to initialize all variables
        /// </summary>
        /// <param name="dataObjCnt">Data Object Count</param>
        /// <param name="DataObj">Data Object list parsed from HID report</param>
        /// <param name="Index">Index to get the Data object</param>
        /// <param name="dfp_ufp">UFP or DFP</param>
        public CyParseVDM(uint dataObjCnt, List<uint[]> DataObj, int Index, ushort dfp_ufp)
        {
            m_dataObjCnt = dataObjCnt;
            m_dataObj = DataObj;
            m_index = Index;
            m_dfp_ufp = dfp_ufp;
            m_prodType = 0;
            m_svidIndex = 0;
            m_discoverModeIndex = 0;
            m_displayPort = 0;
            // Payload arrays are sized to the full object count and indexed by object position.
            // Since object 0 is always the header, index 0 of every payload array stays null.
            m_discoverIdentity = new CyParseVDMDiscoverIdentity[dataObjCnt];
            m_discoverSVID = new CyParseVDMDiscoverSVID[dataObjCnt];
            m_discoverMode = new CyParseVDMDiscoverMode[dataObjCnt];
            m_displayPortStatus = new CyParseDisplayPortStatus[dataObjCnt];
            m_displayPortConfiguration = new CyParseVDMDisplayPortConfiguration[dataObjCnt];
            m_vdmMode = new CyParseVDMMode[dataObjCnt];
            ParseVDMData();
        }

        /// <summary>
        /// Function to parse VDM command
        /// </summary>
        public void ParseVDMData()
        {
            uint loop = 0;
            uint priVal = 0;
            uint vdmHeaderParsed = 0;
            /*Loop till all vendor defined dataObject parse completes*/
            for (loop = 0; loop < m_dataObjCnt; loop++)
            {
                // Objects are read from element 2 onward, as for source capabilities. The report
                // must hold at least 2 + m_dataObjCnt words.
                priVal = m_dataObj[m_index][2 + loop];

                // Only the first object is parsed as the header. The flag then makes every later
                // object a payload of the command found in that header.
                if (vdmHeaderParsed == 0)
                {
                    m_vdmHeader = new CyParseVDMHeader(priVal);
                    // The command type comes only from a structured header. For an unstructured
                    // header it keeps its default of 0, so no case below matches and all payload
                    // objects are skipped.
                    m_commandType = m_vdmHeader.CommandType;
                    // m_displayPort is 1 only when the header Vendor ID is 0xFF01, and is passed
                    // to the payload parsers that take it.
                    m_displayPort = m_vdmHeader.DisplayPort;
                    vdmHeaderParsed = 1;
                }
                else
                {
                    switch (m_commandType)
                    {
                        case (byte)CyCmdType.COMMAND_TYPE_DISCOVER_IDENTITY:
                            // The ref counters live on this object and carry state from one
                            // payload object to the next, so payloads must be parsed in order.
                            m_discoverIdentity[loop] = new CyParseVDMDiscoverIdentity(priVal, loop, ref m_prodType);
                            break;
                        case (byte)CyCmdType.COMMAND_TYPE_DISCOVER_SVID_VDO:
                            m_discoverSVID[loop] = new CyParseVDMDiscoverSVID(priVal, m_displayPort, ref m_svidIndex);
                            break;
                        case (byte)CyCmdType.COMMAND_TYPE_DISCOVER_MODE:
                            m_discoverMode[loop] = new CyParseVDMDiscoverMode(priVal, m_displayPort, ref m_discoverModeIndex);
                            break;
                        case (byte)CyCmdType.COMMAND_TYPE_ENTER_MODE:
                        case (byte)CyCmdType.COMMAND_TYPE_EXIT_MODE:
                        case (byte)CyCmdType.COMMAND_TYPE_ATTENTION:
                            m_vdmMode[loop] = new CyParseVDMMode(priVal, m_dfp_ufp, m_commandType, m_displayPort);
                            break;
                        case (byte)CyCmdType.COMMAND_TYPE_DP:
                            m_displayPortStatus[loop] = new CyParseDisplayPortStatus(priVal, m_dfp_ufp);
                            break;
                        case (byte)CyCmdType.COMMAND_TYPE_DP_CONFIG:
                            m_displayPortConfiguration[loop] = new CyParseVDMDisplayPortConfiguration(priVal);
                            break;
                    } /*End of switch*/
                } /*End of if-else*/
            } /*End of for loop*/
        } /*End of the function*/
    } /*End of the class*/

    /*This class is used to parse VDM header field*/
    public class CyParseVDMHeader
    {
        /// <summary>
        /// Despite the hex form, these shifts are 15 and 16.
        /// </summary>
        private const byte RIGHT_SHIFT_15 = 0x0F;
        private const byte RIGHT_SHIFT_16 = 0x10;
        private const uint GET_VDM_HEADER_MASK = 0xFFFF0000;
        private const uint GET_STRUCT_VDM_MASK = 0x00008000;
        private const uint GET_UNSTRUCT_VDM_MASK = 0x00007FFF;
        private uint m_vid;
        private uint m_structuredVDM;
        private uint m_displayPort;
        private uint m_commandType;
        private CyParseUnStructuredVDM m_unStructuredVDMData;
        private CyParseStructuredVDM m_structuredVDMData;

        /// <summary>
        /// Name of the item 
        /// </summary>
        public string Item { get; private set; }
        /// <summary>
        /// data in hex
        /// </summary>
        public string Value { get; private set; }
        /// <summary>
        /// VDM header - Vendor ID 
        /// </summary>
        public string VendorID { get; private set; }
        /// <summary>
        /// Type of commands
        /// </summary>
        public uint CommandType
        {
            get { return m_commandType; }
        }
        /// <summary>
        /// Structured VDM
        /// </summary>
        public uint StructuredVDM
        {
            get { return m_structuredVDM; }
        }
        /// <summary>
        /// Display port
        /// </summary>
        public uint DisplayPort
        {
            get { return m_displayPort; }
        }
        /// <summary>
        /// Structured VDM class object
        /// </summary>
        public CyParseStructuredVDM StructuredVDMData
        {
            get { return m_structuredVDMData; }
        }
        /// <summary>
        /// Unstructured VDM class object 
        /// </summary>
        public CyParseUnStructuredVDM UnStructuredVDMData
        {
            get { return m_unStructuredVDMData; }
        }
        /// <summary>
        /// Constructors to intilialize the variables
        /// </summary>
        public CyParseVDMHeader(uint data)
        {
            // The Vendor ID is the upper 16 bits, and bit 15 flags a structured VDM. Example: data
            // 0xFF018001 gives Vendor ID 0xFF01 with structured set to 1.
            m_vid = (data & GET_VDM_HEADER_MASK) >> RIGHT_SHIFT_16;
            m_structuredVDM = (data & GET_STRUCT_VDM_MASK) >> RIGHT_SHIFT_15;
            /*Parse VDM header information*/
            Item = Resources.VDMHeder;
            Value = Resources.HexString + data.ToString(Resources.HexConversion);
            // The display port field is written only when the Vendor ID is 0xFF01; otherwise it
            // keeps its default of 0.
            VendorID = ParseVDMVendorID(data, m_vid, ref m_displayPort);
            // Exactly one of the structured and unstructured objects is created; the other stays
            // null.
            if (0 == m_structuredVDM)
            {
                /*Unstructured VDM*/
                m_unStructuredVDMData = new CyParseUnStructuredVDM(data);
            }
            else
            {
                /*Structured VDM*/
                m_structuredVDMData = new CyParseStructuredVDM(data, ref m_commandType);
            }
        }

        /// <summary>
        /// Function used to parse Vendor ID in VDM header data parsed from the HID report data object
        /// </summary>
        /// <param name="data">Data of size 32bits</param>
        /// <param name="vid">VDM header - Vendor ID</param>
        /// <param name="displayPort">Display port - 1/0</param>
        /// <return>Status of Parsing VDM header's Vendor ID</return>
        private static string ParseVDMVendorID(uint data, uint vid, ref uint displayPort)
        {
            string status = string.Empty;
            if (0xFF01 == vid)
            {
                displayPort = 1;
                status = Resources.HexString + vid.ToString(Resources.HexConversion) + Resources.DisplayPort;
            }
            else
            {
                status = Resources.HexString + vid.ToString(Resources.HexConversion);
            }
            return status;
        }
    }/*End of the class*/

    /*This class is used to parse Unstructured VDM payload*/
    public class CyParseUnStructuredVDM
    {
        private const uint GET_UNSTRUCT_VDM_MASK = 0x00007FFF;

        /// <summary>
        /// Type of Unstructured VDM
        /// </summary>
        public string VDMType { get; private set; }
        /// <summary>
        /// Vendor defined
        /// </summary>
        public string Vendor { get; private set; }
        /// <summary>
        /// Constructor to initialize the variables
        /// </summary>
        public CyParseUnStructuredVDM(uint data)
        {
            VDMType = Resources.UnstructuredVDM;
            // Only the lower 15 bits are shown in hex. Bit 15, the structured flag, is excluded by
            // the mask.
            Vendor = Resources.HexString + (data & GET_UNSTRUCT_VDM_MASK).ToString(Resources.HexConversion);
        }
    }/*End of the class*/
} /*End of namespace*/

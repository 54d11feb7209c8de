using System;

namespace FenraNex
{
    /// <summary>
    /// Holds a mode data object from Enter Mode, Exit Mode or Attention. For a DisplayPort
    /// Attention it also decodes the object as DisplayPort status.
    /// </summary>
    public class CyParseVDMMode
    {
        #region Enumerations

        /// <summary>
        /// VDM Type Enumeration
        /// </summary>
        public enum CyCmdType : byte
        {

            COMMAND_TYPE_DISCOVER_IDENTITY = 0x01,           /**< Discover Identity VDM Command Type*/
            COMMAND_TYPE_DISCOVER_SVID_VDO = 0x02,           /**< Discover SVID VDM Command Type*/
            COMMAND_TYPE_DISCOVER_MODE = 0x03,               /**< Discover Mode VDM Command Type*/
            COMMAND_TYPE_ENTER_MODE = 0x04,                  /**< Enter Mode VDM Command Type*/
            COMMAND_TYPE_EXIT_MODE = 0x05,                   /**< Exit Mode VDM Command Type*/
            COMMAND_TYPE_ATTENTION = 0x06,                   /**< Attention VDM Command Type*/
            COMMAND_TYPE_DP = 0x10,                          /**< Display Port VDM Command Type*/
            COMMAND_TYPE_DP_CONFIG = 0x11,                          /**< Display Port VDM Command Type*/
        };

        #endregion

        #region Mask Variables

        /// <summary>
        /// Display Port Status Set
        /// </summary>
        const uint DISPLAY_PORT_STATUS_SET = 0x01;

        #endregion

        #region VDM MODE Properties

        /// <summary>
        /// EnterExitModeData
        /// </summary>
        public string EnterExitModeData { get; private set; }

        /// <summary>
        /// VDM PORT or STATUS properties
        /// </summary>
        public CyParseDisplayPortStatus DisplayPortStatus
        {
            get
            {
                return m_displayPortStatus;
            }
        }
        private CyParseDisplayPortStatus m_displayPortStatus;
     
        #endregion

        #region Get properties

        public uint Data
        {
            get
            {
                return m_data;
            }
        }
        private uint m_data;

        #endregion
        
        #region Constructors

        /// <summary>
        /// Constructor for CyParseVDMMode
        /// </summary>
        /// <param name="data"></param>
        /// <param name="dfp_ufp"></param>
        /// <param name="cmdType"></param>
        /// <param name="displayPort"></param>
        public CyParseVDMMode(uint data, ushort dfp_ufp, uint cmdType, uint displayPort)
        {
            // The command number is the raw five-bit value returned through the ref parameter of
            // the header parser, so it matches the CyCmdType values.
            CyCmdType cmd = (CyCmdType)cmdType;
            m_data = data;

            if (cmd == CyCmdType.COMMAND_TYPE_ATTENTION)  /*Attention VDM*/
            {
                // Only an Attention that the caller marks as DisplayPort gets a status breakdown.
                // In every other case DisplayPortStatus stays null and readers must check for that.
                if (displayPort == DISPLAY_PORT_STATUS_SET)
                {
                    /*Advertise Displayport next*/
                    m_displayPortStatus = new CyParseDisplayPortStatus(data, dfp_ufp);
                }
            }

            // The hex string is set for every command type, including the Attention case, so raw
            // data is always available.
            EnterExitModeData = CCGxProAnalyzer.Properties.Resources.HexString + data.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion);

        }

        #endregion
    }
}

using System;

namespace FenraNex
{
    /// <summary>
    /// Wraps one Discover Mode VDO. It parses the object as DisplayPort capabilities when the
    /// caller flags DisplayPort, and otherwise keeps it as raw hex.
    /// </summary>
    public class CyParseVDMDiscoverMode
    {
        #region Mask Variables

        /// <summary>
        /// Display Port Set 
        /// </summary>
        const ushort DISPLAY_PORT_SET = 0x0001;

        #endregion

        #region VDM Display Port Mode Properties

        /// <summary>
        /// VDM Mode Item
        /// </summary>
        public string Item { get; private set; }

        /// <summary>
        /// VDM Mode Value
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// VDM MODE
        /// </summary>
        public string Mode { get; private set; }

        /// <summary>
        /// Discover Mode Index
        /// </summary>
        public uint DiscoverModeIndex
        {
            get
            {
                return m_discoverModeIndex;
            }
        }
        private uint m_discoverModeIndex;

        /// <summary>
        /// DisplayPort VDM Properties
        /// </summary>
        public CyParseVDMDisplayPort DisplayPort
        {
            get
            {
                return m_vdmDisplayPort;
            }
        }
        private CyParseVDMDisplayPort m_vdmDisplayPort;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for the VDM_Discover Mode
        /// </summary>
        /// <param name="data">VDM Header</param>
        /// <param name="displayPort">Display Port</param>
        /// <param name="discoverMode">Discover Mode</param>
        public CyParseVDMDiscoverMode(uint data, uint displayPort, ref uint discoverMode)
        {
            Item = CCGxProAnalyzer.Properties.Resources.DiscoverMode;
            Value = CCGxProAnalyzer.Properties.Resources.HexString + data.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion);

            // This records the running index before it is incremented, so this object keeps its
            // own position in the list.
            m_discoverModeIndex = discoverMode;

            // When the mode is DisplayPort, Mode stays null and DisplayPort holds the parsed
            // fields. Otherwise DisplayPort stays null and Mode holds the hex.
            if (displayPort == DISPLAY_PORT_SET)
            {
                /* This is a dispalyport mode, parse it*/
                m_vdmDisplayPort = new CyParseVDMDisplayPort(data);
            }
            else
            {
                /* This is not a displayport VDM - Keep the raw data*/
                Mode = CCGxProAnalyzer.Properties.Resources.HexString + data.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion);

                /* Increment the discover mode index */
                discoverMode++;

            }

        }

        #endregion
    }
}

/*
 * Decodes the data objects of a BIST message. CyParseBistCapability builds one
 * CyParseBistCapabilityData per object, reading them from element 2 of the selected record onward.
 * In each data object the top four bits give the mode, and only the returned-counter mode fills
 * ReturnedErrorCounter from the low 16 bits.
 */
using System;
using System.Collections.Generic;

namespace FenraNex
{
    public class CyParseBistCapability
    {
        private List<UInt32[]> m_dataObj;
        private uint m_dataObjCnt;
        private int m_index;

        private CyParseBistCapabilityData[] m_bistCapabilityData;

        public CyParseBistCapabilityData[] BistCapabilityData
        {
            get
            { return m_bistCapabilityData; }
        }

        public CyParseBistCapability(List<UInt32[]> dataObj, uint dataObjCnt, int idx, uint pwrSupply)
        {
            m_dataObj = dataObj;
            m_dataObjCnt = dataObjCnt;
            m_index = idx;

            // The array length equals the object count decoded from the header, one slot per data
            // object.
            m_bistCapabilityData = new CyParseBistCapabilityData[dataObjCnt];

            ParseBistCapabilityData(m_dataObj, m_dataObjCnt, m_index);
        }

        private void ParseBistCapabilityData(List<UInt32[]> dataObj, uint dataObjCnt, int idx)
        {
            uint data;

            for (uint index = 0; index < dataObjCnt; index++)
            {
                // A count of 3 reads elements 2, 3 and 4 of dataObj[idx].
                data = dataObj[idx][2 + index];

                m_bistCapabilityData[index] = new CyParseBistCapabilityData(data);
            }
        }
    }

    public class CyParseBistCapabilityData
    {
        /// <summary>
        /// Mode codes 0 to 8 as held in the top four bits of a BIST data object.
        /// </summary>
        public enum CyBistMode: byte
        {
            BIST_MODE_RECEIVER              =   0x00,
            BIST_MODE_TRANSMIT              =   0x01,
            BIST_MODE_RETURNED_BIST_COUNTER =   0x02,
            BIST_MODE_CARRIER_MODE_0        =   0x03,
            BIST_MODE_CARRIER_MODE_1        =   0x04,
            BIST_MODE_CARRIER_MODE_2        =   0x05,
            BIST_MODE_CARRIER_MODE_3        =   0x06,
            BIST_MODE_EYE_PATTERN           =   0x07,
            BIST_MODE_TEST_DATA             =   0x08,
        }

        /// <summary>
        /// Shift 28 moves bits 28–31 down to the mode value; the mask keeps bits 0–15 for the
        /// counter.
        /// </summary>
        private const byte RIGHT_SHIFT_28 = 0x1C;
        private const uint GET_RETURNED_ERROR_COUNTER_MASK = 0xFFFF;

        /// <summary>
        /// Raw mode value, 0 to 15, kept for BistModeType and for the counter check in the
        /// constructor.
        /// </summary>
        private uint m_bistModeType;

        public string DataObjValue
        { get; private set; }

        public string BistMode
        { get; private set; }

        public string Reserved1
        { get; private set; }

        public string ReturnedErrorCounter
        { get; private set; }

        public uint BistModeType
        { get { return m_bistModeType; } }

        /// <summary>
        /// Example: data 0x20001234 gives mode 2, BistMode3 and a ReturnedErrorCounter of 4660 from
        /// 0x1234; data 0x50000000 gives mode 5 and counter text Value0.
        /// </summary>
        public CyParseBistCapabilityData(uint data)
        {
            DataObjValue = CCGxProAnalyzer.Properties.Resources.HexString + data.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion);

            BistMode = ParseBistMode(data, ref m_bistModeType, RIGHT_SHIFT_28);

            // Reserved1 is fixed at Value0; no bits of data are read for it.
            Reserved1 = CCGxProAnalyzer.Properties.Resources.Value0;

            // The counter is decoded only for mode 2; every other mode, including invalid ones,
            // shows Value0.
            if (m_bistModeType == (uint)CyBistMode.BIST_MODE_RETURNED_BIST_COUNTER)
            {
                ReturnedErrorCounter = (data & GET_RETURNED_ERROR_COUNTER_MASK).ToString();
            }
            else
            {
                ReturnedErrorCounter = CCGxProAnalyzer.Properties.Resources.Value0;
            }
        }

        /// <summary>
        /// Shifting a uint right by 28 leaves only bits 28–31, so bistModeType is 0 to 15 and the
        /// byte cast loses nothing; values 9 to 15 fall to Invalid.
        /// </summary>
        private static string ParseBistMode(uint data, ref uint bistModeType, byte shift)
        {
            string bistMode = string.Empty;

            bistModeType = (data >> shift);
            CyBistMode type = (CyBistMode)((byte)bistModeType);
            switch (type)
            {
                case CyBistMode.BIST_MODE_RECEIVER:
                    bistMode = CCGxProAnalyzer.Properties.Resources.BistMode1;
                    break;

                case CyBistMode.BIST_MODE_TRANSMIT:
                    bistMode = CCGxProAnalyzer.Properties.Resources.BistMode2;
                    break;

                case CyBistMode.BIST_MODE_RETURNED_BIST_COUNTER:
                    bistMode = CCGxProAnalyzer.Properties.Resources.BistMode3;
                    break;

                case CyBistMode.BIST_MODE_CARRIER_MODE_0:
                    bistMode = CCGxProAnalyzer.Properties.Resources.BistMode4;
                    break;

                case CyBistMode.BIST_MODE_CARRIER_MODE_1:
                    bistMode = CCGxProAnalyzer.Properties.Resources.BistMode5;
                    break;

                case CyBistMode.BIST_MODE_CARRIER_MODE_2:
                    bistMode = CCGxProAnalyzer.Properties.Resources.BistMode6;
                    break;

                case CyBistMode.BIST_MODE_CARRIER_MODE_3:
                    bistMode = CCGxProAnalyzer.Properties.Resources.BistMode7;
                    break;

                case CyBistMode.BIST_MODE_EYE_PATTERN:
                    bistMode = CCGxProAnalyzer.Properties.Resources.BistMode8;
                    break;

                case CyBistMode.BIST_MODE_TEST_DATA:
                    bistMode = CCGxProAnalyzer.Properties.Resources.BistMode9;
                    break;

                default:
                    bistMode = CCGxProAnalyzer.Properties.Resources.Invalid;
                    break;
            }

            return bistMode;
        }
    }
}

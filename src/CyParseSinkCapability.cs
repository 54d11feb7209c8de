/*
 * Decodes the data objects of one sink capabilities packet. The constructor allocates per-object
 * arrays sized by the data object count and then calls ParseSinkCapabilityData. That method reads
 * each word from element 2 onwards of the given packet and records its hex text and its
 * top-two-bit supply type. It then builds the matching fixed, battery or variable parser in that
 * object's slot.
 */
using System.Collections.Generic;
using Properties = CCGxProAnalyzer.Properties;

namespace FenraNex
{
    public class CyParseSinkCapability
    {
        private const byte RIGHT_SHIFT_30 = 0x1E;



        private List<uint[]> m_dataObj;
        private uint m_dataObjCnt;
        private uint[] m_pwrSupply;
        private int m_index;
        private string[] m_dataObjValue;
        /// <summary>
        /// These three arrays run parallel to m_pwrSupply. Slot idx is filled only in the array
        /// matching that object's type, and all three stay null for type 3.
        /// </summary>
        private CyParseSinkPwrSupplyVariable[] m_pwrSupplyVariable;
        private CyParseSinkPwrSupplyFixed[] m_pwrSupplyFixed;
        private CyParseSinkPwrSupplyBattery[] m_pwrSupplyBattery;


        public CyParseSinkPwrSupplyVariable[] Variable
        {
            get { return m_pwrSupplyVariable; }
        }

        public CyParseSinkPwrSupplyFixed[] Fixed
        {
            get { return m_pwrSupplyFixed; }
        }

        public CyParseSinkPwrSupplyBattery[] Battery
        {
            get { return m_pwrSupplyBattery; }
        }

        public string[] DataObjValue 
        { 
            get 
            { 
                return m_dataObjValue;
            } 
        }

        public uint[] PwrSupply
        {
            get { return m_pwrSupply; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data"></param>
        public CyParseSinkCapability(List<uint[]> DataObj, uint dataObjCnt, int idx, ref uint pwrSupply)
        {
            m_dataObj = DataObj;
            m_dataObjCnt = dataObjCnt;
            m_index = idx;
            // The arrays must exist before parsing, which writes every index below dataObjCnt. A
            // count of 0 gives empty arrays and leaves pwrSupply unchanged.
            m_dataObjValue = new string[dataObjCnt];
            m_pwrSupply = new uint[dataObjCnt];

            m_pwrSupplyVariable = new CyParseSinkPwrSupplyVariable[dataObjCnt];
            m_pwrSupplyFixed = new CyParseSinkPwrSupplyFixed[dataObjCnt];
            m_pwrSupplyBattery = new CyParseSinkPwrSupplyBattery[dataObjCnt];

            ParseSinkCapabilityData(ref pwrSupply, RIGHT_SHIFT_30);
        }


        public enum CySourceSinkPwrSupply : byte
        {
            PWR_SUPPLY_FIXED = 0x0,
            PWR_SUPPLY_BATTERY = 0x1,
            PWR_SUPPLY_VARIABLE = 0x2,
        }

        /// <summary>
        /// pwrSupply ends holding the type of the last object parsed, and calling this again
        /// overwrites every slot.
        /// </summary>
        public void ParseSinkCapabilityData(ref uint pwrSupply, byte shift)
        {
            uint idx = 0;
            uint data = 0;

            for (idx = 0; idx < m_dataObjCnt; idx++)
            {
                // Data objects start at element 2 of the packet at m_index; elements 0 and 1 are
                // not read here.
                data = m_dataObj[m_index][0x2 + idx];
                m_dataObjValue[idx] = Properties.Resources.HexString + data.ToString(Properties.Resources.HexConversion);
                // Shifting by 30 keeps only bits 30 and 31, so the type is 0 to 3. Example:
                // 0x0001912C gives 0, fixed.
                pwrSupply = data >> shift;
                m_pwrSupply[idx] = pwrSupply;

                switch (pwrSupply)
                {
                    case (uint)CySourceSinkPwrSupply.PWR_SUPPLY_FIXED:
                        m_pwrSupplyFixed[idx] = new CyParseSinkPwrSupplyFixed(data);
                        break;

                    case (uint)CySourceSinkPwrSupply.PWR_SUPPLY_BATTERY:
                        m_pwrSupplyBattery[idx] = new CyParseSinkPwrSupplyBattery(data);
                        break;

                    case (uint)CySourceSinkPwrSupply.PWR_SUPPLY_VARIABLE:
                        m_pwrSupplyVariable[idx] = new CyParseSinkPwrSupplyVariable(data);
                        break;
                }
            }
        }
    }
}

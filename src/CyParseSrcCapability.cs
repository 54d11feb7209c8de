/*
 * CyParseSrcCapability.cs
 * This file defines CyParseSrcCapability class managing parsing of SOURCE_CAPABILITY data object
 * 
 * */
using System.Collections.Generic;
using CCGxProAnalyzer.Properties;

namespace FenraNex
{
    /*
     * This class is used for parsing SOURCE_CAPABILITY extended message data object.
     * It has three sub classes defined to store the values of FIXED, BATTERY and VARIABLE types respectively.
     * */
    public class CyParseSrcCapability
    {
        /// <summary>
        /// Bits 31..30 of each data object select the supply type. Shifting a 32-bit value right by
        /// 30 leaves only those two bits, so the result is always 0..3.
        /// </summary>
        private const byte RIGHT_SHIFT_30 = 30;
        /// <summary>
        /// Source / Sink Power Supply type
        /// </summary>
        public enum CySourceSinkPwrSupply : byte
        {
            PWR_SUPPLY_FIXED = 0x00,
            PWR_SUPPLY_BATTERY,
            PWR_SUPPLY_VARIABLE
        };
        /// <summary>
        /// Source Power Supply type variable class object
        /// </summary>
        public CyParseSrcPwrSupplyVariable[] Variable
        {
            get { return m_pwrSupplyVariable; }
        }
        /// <summary>
        /// Source Power Supply type fixed class object
        /// </summary>
        public CyParseSrcPwrSupplyFixed[] Fixed
        {
            get { return m_pwrSupplyFixed; }
        }
        /// <summary>
        /// Source Power Supply type battery class object
        /// </summary>
        public CyParseSrcPwrSupplyBattery[] Battery
        {
            get { return m_pwrSupplyBattery; }
        }
        /// <summary>
        /// String Array to hold Source Capability values in hex
        /// </summary>
        public string[] DataObjValue
        {
            get { return m_dataObjValue; }
        }
        /// <summary>
        /// Uint Array to check whether the power supply type is fixed, battery or variable
        /// </summary>
        public uint[] PwrSupply
        {
            get { return m_pwrSupply; }
        }

        private List<uint[]> m_dataObj;
        private uint m_dataObjCnt;
        private uint[] m_pwrSupply;
        private int m_index;
        private string[] m_dataObjValue;
        private CyParseSrcPwrSupplyVariable[] m_pwrSupplyVariable;
        private CyParseSrcPwrSupplyFixed[] m_pwrSupplyFixed;
        private CyParseSrcPwrSupplyBattery[] m_pwrSupplyBattery;

        /// <summary>
        /// SOURCE_CAPABILITY extended message data object class holding declaration of the class members
        /// </summary>
        /// <param name="dataObj">Data Object parsed from USB HID report</param>
        /// <param name="dataObjCnt">Data Object Count parsed from USB HID report</param>
        /// <param name="idx">Index to extract and parse the data from Data Object</param>
        /// <param name="pwrSupply">To check whether the power supply type is Fixed, Battery or Variable</param>
        public CyParseSrcCapability(List<uint[]> dataObj, uint dataObjCnt, int idx, ref uint pwrSupply)
        {
            m_dataObj = dataObj;
            m_dataObjCnt = dataObjCnt;
            m_index = idx;
            /*Parse Source Fixed/Battery/Variable Power Supply Data*/
            m_dataObjValue = new string[dataObjCnt];
            m_pwrSupply = new uint[dataObjCnt];
            m_pwrSupplyVariable = new CyParseSrcPwrSupplyVariable[dataObjCnt];
            m_pwrSupplyFixed = new CyParseSrcPwrSupplyFixed[dataObjCnt];
            m_pwrSupplyBattery = new CyParseSrcPwrSupplyBattery[dataObjCnt];
            // Parsing runs inside the constructor, so all properties are filled once it returns.
            // The ref argument ends up holding the type of the last object, and stays unchanged
            // when the count is zero.
            ParseSrcCapabilityData(ref pwrSupply, RIGHT_SHIFT_30);
        }

        /// <summary>
        /// Function to parse SOURCE_CAPABILITY extended message data object
        /// </summary>
        /// <param name="pwrSupply">To check whether the power supply type is Fixed, Battery or Variable</param>
        /// <param name="shift">Shift value to check whether the power supply type is Fixed, Battery or Variable</param>
        public void ParseSrcCapabilityData(ref uint pwrSupply, byte shift)
        {
            uint loop = 0;
            uint data = 0;
            for (loop = 0x00; loop < m_dataObjCnt; loop++)
            {
                // Data objects start at element 2 of the selected report; the first two words are
                // not data objects here. The report at m_index must hold at least 2 + m_dataObjCnt
                // words, otherwise indexing throws.
                data = m_dataObj[m_index][2 + loop];
                m_dataObjValue[loop] = Resources.HexString + data.ToString(Resources.HexConversion);
                /*Power Supply Type from BIT-30 to BIT-31*/
                pwrSupply = data >> shift;
                // The raw type is stored for every object. A value of 3 matches no case below, so
                // for it only the hex string and type are kept and no parsed object is created.
                m_pwrSupply[loop] = pwrSupply;
                /*Check for Fixed/Battery/Variable Type Power Supply*/
                switch (pwrSupply)
                {
                    case (byte)CySourceSinkPwrSupply.PWR_SUPPLY_FIXED:
                        m_pwrSupplyFixed[loop] = new CyParseSrcPwrSupplyFixed(data);
                        break;
                    case (byte)CySourceSinkPwrSupply.PWR_SUPPLY_BATTERY:
                        m_pwrSupplyBattery[loop] = new CyParseSrcPwrSupplyBattery(data);
                        break;
                    case (byte)CySourceSinkPwrSupply.PWR_SUPPLY_VARIABLE:
                        m_pwrSupplyVariable[loop] = new CyParseSrcPwrSupplyVariable(data);
                        break;
                }
            }
        } /*End of the function*/
    }/*End of the class*/
}/*End of namespace*/

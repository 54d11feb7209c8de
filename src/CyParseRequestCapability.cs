/*
 * Wraps the data objects of a request message: the constructor sizes an array to the object count
 * and builds one CyParseRequestCapabilityData per object. Each gets the shared list, its record
 * index and the power supply code given here, which PwrSupply also exposes.
 */
using System;
using System.Collections.Generic;

namespace FenraNex
{
    public class CyParseRequestCapability
    {
        private List<UInt32[]> m_dataObj;
        private uint m_dataObjCnt;
        private int m_index;
        private uint m_pwrSupply;

        private CyParseRequestCapabilityData[] m_requestCapabilityData;

        public uint PwrSupply
        {
            get
            { return m_pwrSupply; }
        }

        public CyParseRequestCapabilityData[] RequestCapabilityData
        {
            get
            { return m_requestCapabilityData; }
        }

        public CyParseRequestCapability(List<UInt32[]> dataObj, uint dataObjCnt, int idx, uint pwrSupply)
        {
            m_dataObj = dataObj;
            m_dataObjCnt = dataObjCnt;
            m_index = idx;
            m_pwrSupply = pwrSupply;

            m_requestCapabilityData = new CyParseRequestCapabilityData[dataObjCnt];

            ParseRequestCapabilityData(m_dataObj, m_dataObjCnt, m_index, m_pwrSupply);
        }

        private void ParseRequestCapabilityData(List<UInt32[]> dataObj, uint dataObjCnt, int idx, uint pwrSupply)
        {
            uint data;

            for (uint index = 0; index < dataObjCnt; index++)
            {
                // Objects start at element 2 of the selected record, so a count of 2 reads
                // elements 2 and 3.
                data = dataObj[idx][2 + index];

                m_requestCapabilityData[index] = new CyParseRequestCapabilityData(dataObj, data, idx, pwrSupply);
            }
        }
    }
}

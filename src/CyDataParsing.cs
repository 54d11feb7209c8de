/*
 * Runs a background loop that calls ParseAllData over and over until a stop flag is set, and
 * starts or stops that loop through the analyzer's single ParsingThread slot. The flag is read and
 * written only under m_analyzer.DeviceLock. Each ParseAllData pass calls ParsePDPacket at most
 * once, only while the grid holds fewer rows than the InCount target and CCMsgList is not empty,
 * and counts each such call in ParsedPDPacket.
 */
using System;
using System.Threading;

namespace FenraNex
{
    public partial class CyDataParsing
    {
        #region variable
        CyAnalyzer m_analyzer;
        bool m_stopDataParsingThread;
        #endregion

        #region property
        public bool StopDataParsingThreadFlag
        {
            get
            {
                lock (m_analyzer.DeviceLock)
                {
                    return m_stopDataParsingThread;
                }
            }
            set
            {
                lock (m_analyzer.DeviceLock)
                {
                    m_stopDataParsingThread = value;
                }
            }
        }
        #endregion

        #region MACROS
        int OLD_CCGX_FILE_DATA_LENGTH = 13;  //Data read from file from EZ-PD hardware
        #endregion

        #region constructor
        public CyDataParsing(CyAnalyzer PDAnalyzer)
        {
            m_analyzer = PDAnalyzer;
            lock (m_analyzer.DeviceLock)
            {
                // Starts true, so a loop run before StartParsingThread clears the flag exits at
                // once.
                m_stopDataParsingThread = true;
            }
        }
        #endregion

        #region Data parsing Thread
        public void DataParsingThread()
        {
            // The flag is re-read under the lock on every pass, so a stop takes effect once the
            // current ParseAllData returns.
            while (!StopDataParsingThreadSet())
            {
                ParseAllData();
            }
        }
        #endregion

        #region Internal Thread functions
        bool StopDataParsingThreadSet()
        {
            lock (m_analyzer.DeviceLock)
            {
                if (m_stopDataParsingThread)
                {
                    return true;
                }
                return false;
            }
        }
        #endregion

        #region Data Parsing thread functions
        /// <summary>
        /// Sets the flag and waits for the thread to finish its current parse, so a start right
        /// after this cannot clear the flag under a thread that is still running.
        /// </summary>
        public void StopParsingThread()
        {
            Thread parsingThread = m_analyzer.ParsingThread;
            if (parsingThread != null)
            {
                lock (m_analyzer.DeviceLock)
                {
                    m_stopDataParsingThread = true;
                }
                parsingThread.Join();
                // Clearing the slot lets StartParsingThread create a new thread, since it starts
                // one only while ParsingThread is null.
                m_analyzer.ParsingThread = null;
            }
        }

        public void StartParsingThread(CyDataParsing DataParsingObj)
        {
            if (m_analyzer.ParsingThread == null)
            {
                lock (m_analyzer.DeviceLock)
                {
                    // Cleared before the thread starts so its first loop check does not end it.
                    m_stopDataParsingThread = false;
                }
                m_analyzer.ParsingThread = new Thread(DataParsingObj.DataParsingThread);
                // A background thread does not keep the process alive at exit.
                m_analyzer.ParsingThread.IsBackground = true;
                m_analyzer.ParsingThread.Priority = ThreadPriority.Normal;
                m_analyzer.ParsingThread.Start();
            }
        }
        #endregion

        #region Date parsing common function
        public void ParseAllData()
        {
            // A set SortFlag resets the target to the current row count once, e.g. 40 rows gives
            // InCount 40, so no parsing happens while the grid holds 40 or more rows.
            if (m_analyzer.SortFlag)
            {
                m_analyzer.InCount = m_analyzer.CCLineData.RowCount;
                m_analyzer.SortFlag = false;
            }
            // Any exception from parsing is discarded so the loop keeps running, and
            // ParsedPDPacket is then not incremented.
            try
            {
                //Parse the DPF packet and add in catpure data
                if ((m_analyzer.CCLineData.RowCount < m_analyzer.InCount) && (m_analyzer.CCMsgList.Count != 0))
                {
                    //Parse and add data in grid
                    ParsePDPacket();
                    m_analyzer.ParsedPDPacket = m_analyzer.ParsedPDPacket + 1;

                }
            }
            catch (System.Exception)
            {
            }
        }
        #endregion
    }
}

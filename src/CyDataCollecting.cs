using System;
using System.Data;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Threading;
using System.Windows.Forms;
using CCGxProAnalyzer.Properties;
using CyUSB;

namespace FenraNex
{
    /// <summary>
    /// Runs the capture loop: reads 64-byte PD records from the bulk endpoint into CCMsgList,
    /// drives the parsing thread and the capture limit, and polls VBUS between reads.
    /// </summary>
    public class CyDataCollecting
    {
        #region CONSTANTS

        private const int CY_OUTWORDS = 16;        // Max number of 32-bit words OUT
        private const int CY_NUM_OF_BYTES = 4;
        private const int CY_OUT_XFERSIZE = 64;    // Max number of bytes OUT
        private const int CY_IN_XFERSIZE = 64;     // Max number of bytes IN for PD status
        private const int CY_IN_INTERRUPT_XFERSIZE = 4;
        /// <summary>
        /// Sixteen 32-bit words make up one 64-byte bulk record.
        /// </summary>
        private const int CY_IN_WORDS = 16;        // 8K PD streaming buffer IN
        private const uint VBUS_CURRENT_THRESHOLD = 2048;
        private const uint VBUS_CURRENT_DIVISOR = 360;
        private const int VBUS_VOLT_VALUE_DIVIDER_VALUE = 11;
        private const int VBUS_VOLT_VALUE_DIVISOR = 2;

        #endregion

        #region VARIABLES

        // Winforms control container
        private CyAnalyzer m_analyzer;

        // The Thread objects
        private Thread m_dataCollectionThread;

        // The last stopped thread, which may still be inside its last bulk read
        private Thread m_stoppedDataCollectionThread;
        
        // Device class that handles USB traffic to and from the EZPD
        private FenraNexDevice m_device;

        //Update EZPD Analyzer status to the UI.
        private CyUiUpdateStatus m_UiStatusUpdate;

        // Data Collection thread stop flag
        private bool m_stopDataCollectionThread;

        private CyDataParsing PDParsing;

        // The data buffer 
        private byte[] m_inData = new byte[CY_IN_XFERSIZE];
        private byte[] m_inInterruptData = new byte[CY_IN_INTERRUPT_XFERSIZE];
        #endregion

        #region EVENT HANDLERS

        public delegate void StatusUpdateEventHandler(object source, StatusEventArgs e);

        // Event to output user warning information
        public event StatusUpdateEventHandler OnStatusUpdate;

        // Event to output user warning information
        public event StatusUpdateEventHandler OnTotalPktUpdate;

        // Event wrapper methods
        protected virtual void UpdateTotalPkt(string Status)
        {
            StatusEventArgs statEventArgs = new StatusEventArgs(Status);

            if (OnTotalPktUpdate != null)
            {
                OnTotalPktUpdate(this, statEventArgs);
            }
        }

        // Event wrapper methods
        protected virtual void UpdateStatus(string Status)
        {
            StatusEventArgs statEventArgs = new StatusEventArgs(Status);

            if (OnStatusUpdate != null)
            {
                OnStatusUpdate(this, statEventArgs);
            }
        }

        #endregion
        
        #region Constructor

        /// <summary>
        /// CyDataCollecting will create an instance of the CyDataCollecting class 
        /// that takes the analyzer winform as an input parameter.
        /// </summary>
        /// <param name="EZPDAnalyzer">Reference to an instance of the CyAnalyzer winform class.</param>
        public CyDataCollecting(CyAnalyzer EZPDAnalyzer)
        {
            // Update analyzer reference in this class
            m_analyzer = EZPDAnalyzer;

            //Update EZPD analyzer status to the UI.
            m_UiStatusUpdate = new CyUiUpdateStatus(m_analyzer);

            // Set the device collection thread stop flag
            lock (m_analyzer.DeviceLock)
            {
                m_stopDataCollectionThread = true;
            }

            m_device = m_analyzer.Device;

            PDParsing = m_analyzer.PDDataParsing;
        }
        #endregion

        #region PROPERTIES

        public bool StopDataCollectionThread
        {
            get
            {
                bool retValue;

                // Get the device collection thread stop flag
                lock (m_analyzer.DeviceLock)
                {
                    retValue = m_stopDataCollectionThread;
                }

                return retValue;
            }
            set
            {
                // Set the device collection thread stop flag
                lock (m_analyzer.DeviceLock)
                {
                    m_stopDataCollectionThread = value;
                }
            }
        }
        #endregion

        #region METHODS

        /// <summary>
        /// StartDataCollectingThread method will create data collection thread.
        /// </summary>
        public void StartDataCollectingThread()
        {
            if (m_dataCollectionThread == null)
            {
                // A stopped thread still holds the capture mapping and reads the stop flag until
                // its last read returns, so it has to end before the flag is cleared.
                if (m_stoppedDataCollectionThread != null)
                    m_stoppedDataCollectionThread.Join();

                // Clear the thread stop flag first
                lock (m_analyzer.DeviceLock)
                {
                    m_stopDataCollectionThread = false;
                }

                // Begin the data collection
                m_dataCollectionThread = new Thread(this.CollectPDData);

                // These threads are the backgroud threads
                m_dataCollectionThread.IsBackground = true;

                // Select the priority of each thread
                m_dataCollectionThread.Priority = ThreadPriority.Highest;

                // Start the thread
                m_dataCollectionThread.Start();
            }
        }


        /// <summary>
        /// StopDataCollectingThread method will stop the data collection thread.
        /// </summary>
        public void StopDataCollectingThread()
        {
            if (m_dataCollectionThread != null)
            {
                // Stop the thread
                lock (m_analyzer.DeviceLock)
                {
                    m_stopDataCollectionThread = true;
                }

                // Clear the thread reference
                m_stoppedDataCollectionThread = m_dataCollectionThread;
                m_dataCollectionThread = null;
            }
        }

        /// <summary>
        /// CollectPDData method will call collect data from BulkEP and InterruptEP.
        /// </summary>
        private void CollectPDData()
        {
            try
            {
                // If the named memory-mapped file already exists, another instance is capturing;
                // this one stops the device and puts the start button back.
                using (MemoryMappedFile.OpenExisting(Resources.MemoryMappedFileName))
                {
                    UpdateStatus(Resources.StatusDevStopped);
                    // The message and the control updates run on the UI thread.
                    m_analyzer.BeginInvoke(new MethodInvoker(() =>
                    {
                        MessageBox.Show(Resources.MultipleInstanceError, 
                                        Resources.ApplicationName, MessageBoxButtons.OK, 
                                        MessageBoxIcon.Information);
                        m_device.StopCapturing();
                        m_analyzer.StartStopButton.Image = Resources.StartNew;
                        m_analyzer.StartStopButton.ToolTipText = Resources.StartToolstrip;
                        m_analyzer.DeviceStarted = false;
                        m_analyzer.StartStopToolStripMenu.Image = Resources.StartNew;
                        m_analyzer.StartStopToolStripMenu.Text = Resources.StartToolstrip;
                    }));
                }
            }
            catch (Exception e)
            {
                // Only a missing mapping (FileNotFoundException) leads to capture; any other
                // exception ends the thread silently.
                if (e is FileNotFoundException)
                {
                    // The mapping is held open for the whole capture, so a second instance that
                    // checks for it will refuse to start.
                    using (MemoryMappedFile.CreateNew(Resources.MemoryMappedFileName, 10000))
                    {
                        Boolean mutexDidntExist;
                        // Requests initial ownership of the named mutex, which is granted only
                        // when this call creates it; it is released and closed when capture ends.
                        using (Mutex mutex = new Mutex(true, Resources.MutexName, out mutexDidntExist))
                        {
                            CollectData();
                            if (mutexDidntExist)
                                mutex.ReleaseMutex();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determine if the data collection thread should be stopped
        /// </summary>
        private bool StopDataCollectionThreadSet()
        {
            // Validate the thread stop flag
            lock (m_analyzer.DeviceLock)
            {
                if (m_stopDataCollectionThread)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// CollectData method will collect the data from BulkEP and InterruptEP.
        /// </summary>
        private void CollectData()
        {
            long previousTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;

            // Loop until requested to shutdown
            while (!StopDataCollectionThreadSet())
            {
                // Only process data if device is running
                if (m_analyzer.Running)
                {
                    try
                    {
                        GetDataFromBulkEP();
                        // The running status and packet count are published once per start, on the
                        // first pass after a bulk read.
                        if (m_analyzer.RunningStatusNotSet)
                        {
                            UpdateStatus(Resources.StatusRunning);
                            UpdateTotalPkt(Resources.StatusPDPktCnt 
                                           + (m_analyzer.CCLineData.RowCount - 1));
                            m_analyzer.RunningStatusNotSet = false;
                        }

                        ValidateDisplayThread();
                        // The limit counts as reached on record SetLimit + 1. The loop ends only
                        // once parsing has caught up with every received message.
                        if (m_analyzer.InCount == m_analyzer.SetLimit +1)
                        {
                            m_analyzer.MaxLimitReached = true;
                            if (m_analyzer.ReceivedMsg == m_analyzer.ParsedPDPacket)
                            {
                                // All received packets are parsed, exit the loop.
                                break;
                            }
                        }

                        // Gets the time of the previous VBUS read, so VBUS is read about every
                        // 500 ms however often records arrive.
                        GetDataFromInterruptEp(previousTime);

                        if ((DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) - previousTime > 500)
                            previousTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // On exit the VBUS readouts are reset to zero, and if the limit was hit the device is
            // stopped and the user told, all on the UI thread.
            m_analyzer.BeginInvoke(new MethodInvoker(() =>
            {
                m_analyzer.VBusVoltToolStripTxtBox.Text = Resources.Volt0;
                m_analyzer.VBusCurrentToolStripTxtBox.Text = Resources.Amph0;

                if (m_analyzer.MaxLimitReached)
                {
                    //Stop the Capturing data coming from device.
                    m_device.StopCapturing();
                    MessageBox.Show(Resources.MaxLimitReachedInfo, 
                                    Resources.ApplicationName, MessageBoxButtons.OK, 
                                    MessageBoxIcon.Error);
                }
            }));
        }

        /// <summary>
        /// GetDataFromInterruptEp method will read 4 bytes of VBUS voltage and 
        /// current information from InInterruptEP
        /// </summary>
        /// <param name="previousTime">Read current after 500ms from previous Time.</param>
        private void GetDataFromInterruptEp(long previousTime)
        {
            int inInterruptDataLength = CY_IN_INTERRUPT_XFERSIZE;
            if ((DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) - previousTime > 500)
            {
                if (!m_device.InterruptInEP.XferData(ref m_inInterruptData, ref inInterruptDataLength))
                {
                    return;
                }
                if (inInterruptDataLength != CY_IN_INTERRUPT_XFERSIZE)
                {
                    return;
                }

                int Current, Voltage;

                // Same 4-byte layout and scaling as in FenraNexVBUSInfo: the first word is
                // scaled as current and the second as voltage.
                Current = (m_inInterruptData[0]) | (m_inInterruptData[1] << 8);
                Voltage = (m_inInterruptData[2]) | (m_inInterruptData[3] << 8);

                double CurrentRes;
                if (Current < VBUS_CURRENT_THRESHOLD)
                {
                    CurrentRes = -((VBUS_CURRENT_THRESHOLD - Current) 
                                    / (double)VBUS_CURRENT_DIVISOR);
                }
                else
                {
                    CurrentRes = (Current - VBUS_CURRENT_THRESHOLD) 
                                    / (double)VBUS_CURRENT_DIVISOR;
                }

                double VoltRes = (Voltage * VBUS_VOLT_VALUE_DIVIDER_VALUE) 
                                    / VBUS_VOLT_VALUE_DIVISOR / 1000.0;
                m_analyzer.BeginInvoke(new MethodInvoker(() =>
                {
                    m_analyzer.VBusVoltToolStripTxtBox.Text = Math.Round(VoltRes, 2) 
                                                                + Resources.VoltWithSpace;

                    if (VoltRes > 1)
                    {
                        m_analyzer.VBusCurrentToolStripTxtBox.Text = Math.Round(CurrentRes, 2) 
                                                                        + Resources.AmphWithSapce;
                    }
                    else
                    {
                        m_analyzer.VBusCurrentToolStripTxtBox.Text = Resources.Amph0;
                    }
                }));
            }
        }

        /// <summary>
        /// GetDataFromBulkEP method will read the PD information like 
        /// channel and status from BulkEP.
        /// Move data from temporary byte buffer into permanent uint
        /// buffer
        /// Add data collected from IN EP to the packet list
        /// </summary>
        private unsafe void GetDataFromBulkEP()
        {
            int inDataLength = CY_IN_XFERSIZE;

            // Two words longer than one record; only the first sixteen are filled.
            UInt32[] tempData = new UInt32[CY_IN_WORDS + 2];

            // Generate the vendor request (IN) and validate
            if (m_device.BulkInEp.XferData(ref m_inData, ref inDataLength) 
                && !m_analyzer.MaxLimitReached && inDataLength == CY_IN_XFERSIZE)
            {
                fixed (Byte* tempDataPtr = &m_inData[0])
                {
                    // Reinterprets the bytes as native-endian uints, which is little-endian on
                    // Windows.
                    UInt32* inWordsPtr = (UInt32*)tempDataPtr;

                    for (int i = 0; i < (CY_IN_WORDS); i++)
                    {
                        tempData[i] = inWordsPtr[i];
                    }
                }
                // After a clear, records are discarded until one whose first word is 1, so the
                // list starts on that record.
                if (m_analyzer.ClearFlag)
                {
                    if (tempData[0] != 0x01)
                    {
                        return;
                    }
                    m_analyzer.ClearFlag = false;
                }
                m_analyzer.CCMsgList.Add(tempData);
                m_analyzer.InCount++;
                m_analyzer.ReceivedMsg++;
                // Any new record makes the existing sorted view out of date.
                m_analyzer.SortTableCreated = false;
            }
        }

        private void ValidateDisplayThread()
        {
            // Shutdown parsing thread only in this function or in 
            // exception scenario if current packet is the last one.
            if (m_analyzer.ReceivedMsg == m_analyzer.ParsedPDPacket)
            {
                PDParsing.StopParsingThread();
            }
            else
            {
                // Validate & Start parsing thread
                if (m_analyzer.ParsingThread == null)
                {                    
                    PDParsing.StartParsingThread(PDParsing);                    
                }
            }
        }
        #endregion
    }
}

using System;
using System.Threading;
using System.Windows.Forms;
using CCGxProAnalyzer.Properties;
using CyUSB;

namespace FenraNex
{
    /// <summary>
    /// Polls the analyzer's interrupt endpoint on a background thread and shows bus voltage and
    /// current in the main form's tool strip, separately from packet capture.
    /// </summary>
    public class FenraNexVBUSInfo
    {
        #region CONSTANTS

        private const int CY_OUTWORDS = 16;        
        private const int CY_IN_XFERSIZE = 64;     
        private const int CY_IN_INTERRUPT_XFERSIZE = 4;
        private const int CY_IN_WORDS = 16;        
        private const byte DEVICE_REQUEST_COMMAND_START_CAPTURING = 1;
        /// <summary>
        /// Raw reading at which the current is zero; readings below it give negative current,
        /// readings above it positive current.
        /// </summary>
        private const uint VBUS_CURRENT_THRESHOLD = 2048;
        /// <summary>
        /// Raw counts per ampere: a reading of 2768 gives (2768 - 2048) / 360 = 2.0 A.
        /// </summary>
        private const uint VBUS_CURRENT_DIVISOR = 360;
        /// <summary>
        /// Voltage scaling is raw * 11 / 2 / 1000: a raw 1000 gives 5.5 V.
        /// </summary>
        private const int VBUS_VOLT_VALUE_DIVIDER_VALUE = 11;
        private const int VBUS_VOLT_VALUE_DIVISOR = 2;

        #endregion

        #region VARIABLES

        private CyAnalyzer m_analyzer;
        private CyUiUpdateStatus m_UiStatusUpdate;

        private Thread m_inXferForVBus;
        private bool m_stopTransferThreadForVBus;

        /// <summary>
        /// Reused on every poll; only one thread at a time is expected to fill it.
        /// </summary>
        private byte[] m_inInterruptData = new byte[CY_IN_INTERRUPT_XFERSIZE];

        #endregion

        #region EVENT HANDLERS

        public delegate void StatusUpdateEventHandler(object source, StatusEventArgs e);

        // Event to output user warning information
        public event StatusUpdateEventHandler OnStatusUpdate;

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
        /// FenraNexVBUSInfo will initialize a CyUiUpdateStatus object 
        /// that provides an input parameter.
        /// </summary>
        /// <param name="EZPDAnalyzer">
        /// Reference to an instance of the CyAnalyzer object.
        /// </param>
        public FenraNexVBUSInfo(CyAnalyzer EZPDAnalyzer)
        {
            // Update analyzer's reference in this class
            m_analyzer = EZPDAnalyzer;

            //Update EZPD analyzer status to the UI.
            m_UiStatusUpdate = new CyUiUpdateStatus(m_analyzer);

            // Initialize the device collection thread stop flag
            lock (m_analyzer.DeviceLock)
            {
                // Starts in the stopped state so a loop can only run after
                // StartDataCollectingThreadForVBus clears the flag.
                m_stopTransferThreadForVBus = true;
            }
        }

        #endregion

        /// <summary>
        /// StopDataCollectingThreadForVBus method will stop the thread which collects
        /// the VBUS voltage and current information.
        /// </summary>
        public void StopDataCollectingThreadForVBus()
        {
            // Sets the flag and waits for the thread to finish its current poll, so a start right
            // after this cannot clear the flag under a thread that is still running.
            if (m_inXferForVBus != null)
            {
                // Stop the thread
                lock (m_analyzer.DeviceLock)
                {
                    m_stopTransferThreadForVBus = true;
                }
                m_inXferForVBus.Join();

                // Clear the thread reference
                m_inXferForVBus = null;
            }
        }

        /// <summary>
        /// StartDataCollectingThreadForVBus method will initiate a thread which starts reading
        /// the VBUS voltage and current information.
        /// </summary>
        public void StartDataCollectingThreadForVBus()
        {
            // A poll thread that is still running makes a second call do nothing; one that ended
            // after a failed read is replaced.
            if (m_inXferForVBus == null || !m_inXferForVBus.IsAlive)
            {
                // Clear the thread stop flag first
                lock (m_analyzer.DeviceLock)
                {
                    // The flag is cleared before Start so the new loop does not see the stopped
                    // state and exit at once.
                    m_stopTransferThreadForVBus = false;
                }

                // Begin the communication and display thread
                m_inXferForVBus = new Thread(this.TransfersThreadForVBus);

                // These threads are the backgroud threads
                m_inXferForVBus.IsBackground = true;

                // Select the priority of each thread
                m_inXferForVBus.Priority = ThreadPriority.Highest;

                // Start the threads
                m_inXferForVBus.Start();
            }
        }

        /// <summary>
        /// Connect the device if not already, reset it and start the thread
        /// which collects VBUS votlage and current information.
        /// </summary>
        public void StartDeviceForVBus()
        {
            // Only used while no capture is running; during a capture CyDataCollecting reads the
            // same interrupt endpoint itself.
            if (!m_analyzer.Running)
            {
                // Only connect the CY device if it is not already connected
                if (!m_analyzer.Device.ConnectDevice())
                {
                    UpdateStatus(CCGxProAnalyzer.Properties.Resources.StatusDevNotconnected);
                    return;
                }

                // Resets the device in order to issue a USB start collection command 
                // after programming.
                try
                {
                    // If Reset throws, the thread is not started and the user sees the same
                    // not-connected status as a failed connect.
                    m_analyzer.Device.MyDevice.Reset();
                }
                catch (Exception)
                {
                    UpdateStatus(CCGxProAnalyzer.Properties.Resources.StatusDevNotconnected);
                    return;
                }

                // Start separate Thread to collect data from InInterruptEP.
                StartDataCollectingThreadForVBus();
            }
        }

        /// <summary>
        /// Send a start collecting command and report a failure to the UI.
        /// </summary>
        private void StartAnalyzerForVBus()
        {
            // The command is padded to a full 64-byte packet, and success requires that all 64
            // bytes were written.
            byte[] outCmd = new byte[CY_IN_XFERSIZE];
            outCmd[0] = DEVICE_REQUEST_COMMAND_START_CAPTURING;
            outCmd[1] = 0;
            outCmd[2] = 0;
            outCmd[3] = 0;

            int outLength = CY_IN_XFERSIZE;

            // Generate the vendor request (OUT) and validate
            if (m_analyzer.Device.BulkOutEp.XferData(ref outCmd, ref outLength) &&
                outLength == CY_IN_XFERSIZE)
            {
                return;
            }

            UpdateStatus(CCGxProAnalyzer.Properties.Resources.StatusStartCommandFailed);
        }
        private bool StopTransferThreadForVBusSet()
        {
            lock (m_analyzer.DeviceLock)
            {
                if (m_stopTransferThreadForVBus == true)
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
        /// TransferThreadForVBus method will read 4 bytes of VBUS votlage and current 
        /// information from InInterruptEP
        /// </summary>
        private void TransfersThreadForVBus()
        {
            int inInterruptDataLength;
            // Millisecond timestamp of the last successful poll; it paces reads to no more than
            // about one every 500 ms.
            long previousTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;

            // The flag is read under DeviceLock each time round, so a stop request is seen within
            // one loop pass.
            while (!StopTransferThreadForVBusSet())
            {
                try
                {
                    inInterruptDataLength = CY_IN_INTERRUPT_XFERSIZE;
                    if ((DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond) - previousTime > 500)
                    {
                        if (!m_analyzer.Device.InterruptInEP.XferData(ref m_inInterruptData, 
                                                                      ref inInterruptDataLength))
                        {
                            // A failed or short read ends the thread; the next
                            // StartDataCollectingThreadForVBus starts a new one.
                            break;
                        }
                        if (inInterruptDataLength != CY_IN_INTERRUPT_XFERSIZE)
                        {
                            break;
                        }

                        int Current, Voltage;

                        // Both fields are 16-bit little-endian: the first word is the current and
                        // the second the voltage.
                        Current = (m_inInterruptData[0]) | (m_inInterruptData[1] << 8);
                        Voltage = (m_inInterruptData[2]) | (m_inInterruptData[3] << 8);

                        double CurrentRes;
                        if (Current < VBUS_CURRENT_THRESHOLD)
                        {
                            // Subtraction is done in uint and must stay inside this branch, where
                            // the threshold is larger, so it cannot wrap.
                            CurrentRes = -((VBUS_CURRENT_THRESHOLD - Current) / (double)VBUS_CURRENT_DIVISOR);
                        }
                        else
                        {
                            CurrentRes = (Current - VBUS_CURRENT_THRESHOLD) / (double)VBUS_CURRENT_DIVISOR;
                        }

                        double VoltRes = (Voltage * VBUS_VOLT_VALUE_DIVIDER_VALUE) 
                                         / VBUS_VOLT_VALUE_DIVISOR / 1000.0;

                        // BeginInvoke is used because controls may only be touched on the UI
                        // thread; it queues the update and does not wait for it.
                        m_analyzer.BeginInvoke(new MethodInvoker(() =>
                        {
                            m_analyzer.VBusVoltToolStripTxtBox.Text = Math.Round(VoltRes, 2) 
                                                                      + Resources.VoltWithSpace;

                            // At 1 V or less the bus is treated as unpowered and the current shows
                            // as the zero text, not as offset noise.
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

                        // Only updated after a full read, so after an exception the next pass
                        // tries again right away.
                        previousTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
                    }
                }
                catch (Exception)
                {
                }
                // Yields between passes so the 500 ms check does not spin a core.
                Thread.Sleep(1);
            }
        }
    }
        

}

/*
 * Finds the capture device in a CyUSB device list by vendor and product ID, binds its bulk OUT,
 * bulk IN and interrupt IN endpoints, and sends it 64-byte command packets whose first byte is the
 * command and next three bytes are zero. SetupDevice must bind the endpoints before StartAnalyzer
 * or StopAnalyzer can send. Starting capture also starts the analyzer's collecting and parsing
 * threads and sets Running under DeviceLock; stopping clears Running and stops those threads.
 * Attach and remove events enable or disable the UI and VBus monitoring, and removal can offer to
 * save captured rows before clearing them.
 */
using System;
using System.Windows.Forms;
using CyUSB;
using System.Drawing;
using System.Runtime.InteropServices;

namespace FenraNex
{
    public class FenraNexDevice
    {
        #region MACROS
        /// <summary>
        /// Vendor and product IDs used to index m_usbDevices when looking for the device.
        /// </summary>
        const int m_vid = 0x4B4;
        const int m_pid = 0x78;
        const int CY_OUTWORDS = 16;
        /// <summary>
        /// Length of the hardware-version reply read by GetHWVersion.
        /// </summary>
        const int CY_NUM_OF_BYTES = 4;
        /// <summary>
        /// Every command is sent as a full 64-byte transfer.
        /// </summary>
        const int CY_OUT_XFERSIZE = 64;
        const int CY_IN_XFERSIZE = 64;
        const int CY_IN_INTERRUPT_XFERSIZE = 4;
        const int CY_IN_WORDS = 16;
        // Hard code the EP addresses until the API stabilizes 
        const int m_bulkInEpNumber = 0x81;
        /// <summary>
        /// Under the USB addressing rule the high bit marks an IN endpoint, so 0x81 and 0x84 are IN
        /// endpoints 1 and 4 and 0x02 is OUT endpoint 2.
        /// </summary>
        const int m_bulkOutEpNumber = 0x02;
        const int m_interruptIntEpNumber = 0x84;

        /// <summary>
        /// CyUSB endpoint timeouts are in milliseconds; SetupDevice applies these values.
        /// </summary>
        const int m_bulkEpTimeout = 1000;          // EP read/write timeout.
        const int m_interruptEpTimeout = 500;      // EP read/write timeout.

        // EZ-PD Device commands
        const byte DEVICE_REQUEST_COMMAND_START_CAPTURING = 0x01;
        /// <summary>
        /// Stop command, written by StopAnalyzer as byte 0 of m_outData.
        /// </summary>
        const byte DEVICE_REQUEST_COMMAND_STOP_CAPTURING = 0x03;

        const byte HW_VERSION_2 = 0x02;
        const byte DEVICE_REQUEST_COMMAND_GET_HW_VERSION = 0x09; //Device command to get the Hardware version information
        #endregion

        #region Variables
        CyUSBDevice m_myDevice;     //USB Device
        USBDeviceList m_usbDevices;     //To store the USB device list

        //End points
        private CyBulkEndPoint m_inEndpoint;
        /// <summary>
        /// All three endpoints stay null until SetupDevice binds them.
        /// </summary>
        private CyBulkEndPoint m_outEndpoint;
        private CyInterruptEndPoint m_inInterruptEndpoint;

        //Update device status
        public delegate void StatusUpdateEventHandler(object source, StatusEventArgs e);
        /// <summary>
        /// OnStatusUpdate carries device-state text and OnTotalPktUpdate the captured-packet count
        /// text; both are raised only when someone has subscribed.
        /// </summary>
        public event StatusUpdateEventHandler OnStatusUpdate;
        public event StatusUpdateEventHandler OnTotalPktUpdate;

        /// <summary>
        /// Shared analyzer object that owns the UI controls, thread objects, counters and the
        /// DeviceLock used for Running.
        /// </summary>
        CyAnalyzer m_analyzer;
        #endregion

        #region Get/Set Function
        //To get and set interrupt in EP
        public CyInterruptEndPoint InterruptInEP
        {
            get
            {
                return m_inInterruptEndpoint;
            }
            set
            {
                m_inInterruptEndpoint = value;
            }
        }

        //To get and set Bulk In EP
        public CyBulkEndPoint BulkInEp
        {
            get
            {
                return m_inEndpoint;
            }
            set
            {
                m_inEndpoint = value;
            }
        }

        //To get and set Bulk Out EP
        public CyBulkEndPoint BulkOutEp
        {
            get
            {
                return m_outEndpoint;
            }
            set
            {
                m_outEndpoint = value;
            }
        }

        //To get and set usb device list
        public USBDeviceList UsbDevices
        {
            get
            {
                return m_usbDevices;
            }
            set
            {
                m_usbDevices = value;
            }
        }

        //To get and set the USB device
        public CyUSBDevice MyDevice
        {
            get
            {
                return m_myDevice;
            }
            set
            {
                m_myDevice = value;
            }
        }
        #endregion

        #region Device EP buffer

        // Device Out Buffer
        private byte[] m_outData = new byte[CY_OUT_XFERSIZE];     //Out data
        private byte[] m_inData = new byte[CY_IN_XFERSIZE];       //Read data
        private byte[] m_inInterruptData = new byte[CY_IN_INTERRUPT_XFERSIZE];    //Read data from interrupt EP

        #endregion

        #region Constructor
        public FenraNexDevice(CyAnalyzer PDAnalyzer)
        {
            m_analyzer = PDAnalyzer;
            // Lists devices bound to the CyUSB driver; the constructor does not open the device,
            // which is left to SetupDevice or ConnectDevice.
            m_usbDevices = new USBDeviceList(CyConst.DEVICES_CYUSB);        //Create connected USB device instance

            //When device is Connected to USB Port event
            m_usbDevices.DeviceAttached += new EventHandler(usbDevices_DeviceAttached);

            //When device is removed from USB Port event
            m_usbDevices.DeviceRemoved += new EventHandler(usbDevices_DeviceRemoved);
        }
        #endregion

        #region Constructors Internal functions
        /// <summary>
        /// Raised by the device list for any removal; UsbDeviceRemovedAction itself checks whether
        /// this device is still present.
        /// </summary>
        void usbDevices_DeviceRemoved(object sender, EventArgs e)
        {
            UsbDeviceRemovedAction();
        }

        private void usbDevices_DeviceAttached(object sender, EventArgs e)
        {
            UsbDeviceAttachedAction();
        }
        #endregion

        #region Event Functions
        /// <summary>
        /// Wraps the text in StatusEventArgs and raises OnStatusUpdate; subclasses can override
        /// this to change how status is reported.
        /// </summary>
        protected virtual void UpdateStatus(string Status)
        {
            StatusEventArgs args = new StatusEventArgs(Status);
            if (OnStatusUpdate != null)
            {
                OnStatusUpdate(this, args);
            }
        }

        protected virtual void UpdateTotalPkt(string Status)
        {
            StatusEventArgs args = new StatusEventArgs(Status);
            if (OnTotalPktUpdate != null)
            {
                OnTotalPktUpdate(this, args);
            }
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Sends the start command and, only if it goes out in full, switches the Start/Stop
        /// controls to Stop, starts the collecting and parsing threads and sets Running under
        /// DeviceLock; returns true only in that case. Needs SetupDevice to have bound
        /// m_outEndpoint.
        /// </summary>
        public bool StartAnalyzer(CyDataParsing DataParsingObj)
        {
            bool retValue = false;
            int xferCount;

            UpdateTotalPkt(CCGxProAnalyzer.Properties.Resources.StatusPDPktCnt + (m_analyzer.CCLineData.RowCount - 1).ToString());
            //Format transfer buffer
            m_outData[0] = DEVICE_REQUEST_COMMAND_START_CAPTURING;     //Command
            // The three bytes after the command are always sent as zero; the buffer is shared with
            // StopAnalyzer, which writes the same layout.
            m_outData[1] = 0;     //Reserved
            m_outData[2] = 0;     //Reserved
            m_outData[3] = 0;     //Reserved

            //Out XFER
            xferCount = CY_OUT_XFERSIZE;

            //Send start command to EZ-PD
            retValue = m_outEndpoint.XferData(ref m_outData, ref xferCount);
            // A send counts only when XferData returns true and xferCount comes back as 64;
            // anything else, such as 32, takes the failure branch.
            if ((retValue == true) && (xferCount == CY_OUT_XFERSIZE))
            {
                UpdateStatus(CCGxProAnalyzer.Properties.Resources.StatusRunning);
                m_analyzer.StartStopButton.Image = CCGxProAnalyzer.Properties.Resources.StopNew;
                m_analyzer.StartStopButton.ToolTipText = CCGxProAnalyzer.Properties.Resources.StopToolstrip;
                m_analyzer.StartStopToolStripMenu.Image = CCGxProAnalyzer.Properties.Resources.StopNew;
                m_analyzer.StartStopToolStripMenu.Text = CCGxProAnalyzer.Properties.Resources.StopToolstrip;
                m_analyzer.DeviceStarted = true;

                m_analyzer.DataCollection.StartDataCollectingThread();
                // DataParsingObj is passed through as the object whose DataParsingThread loop the
                // new thread runs.
                m_analyzer.PDDataParsing.StartParsingThread(DataParsingObj);
                m_analyzer.FirstMsg = false;
                // Running is set last, under the same lock the threads use, after both threads
                // have been started.
                lock (m_analyzer.DeviceLock)
                {
                    m_analyzer.Running = true;
                }
                retValue = true;
            }
            else
            {
                UpdateStatus(CCGxProAnalyzer.Properties.Resources.StatusStartCommandFailed);
                retValue = false;
            }
            return retValue;
        }

        //To check if EZ-PD device avaiable
        public bool isEZPDAnalyzerConnected()
        {
            // A null result, whether no device matches these IDs or the entry is not a
            // CyUSBDevice, reports not connected.
            CyUSBDevice dev = m_usbDevices[m_vid, m_pid] as CyUSBDevice;
            if(dev == null) return false; 
            return true;
        }

        //To get and set end pointer
        public bool SetupDevice()
        {
            //Get EZPDAnalyzer device
            m_myDevice = m_usbDevices[m_vid, m_pid] as CyUSBDevice;
            // With no matching device the method returns false and leaves the endpoint fields as
            // they were.
            if (m_myDevice == null)
            {
                return false;
            }
            try
            {
                // Endpoints are looked up by address; each gets its timeout and is reset before
                // any transfer uses it.
                m_outEndpoint = m_myDevice.EndPointOf(m_bulkOutEpNumber) as CyBulkEndPoint;
                m_inEndpoint = m_myDevice.EndPointOf(m_bulkInEpNumber) as CyBulkEndPoint;
                m_inInterruptEndpoint = m_myDevice.EndPointOf(m_interruptIntEpNumber) as CyInterruptEndPoint;
                m_outEndpoint.TimeOut = m_bulkEpTimeout;
                m_inEndpoint.TimeOut = m_bulkEpTimeout;
                m_inInterruptEndpoint.TimeOut = m_interruptEpTimeout;
                m_outEndpoint.Reset();
                m_inEndpoint.Reset();
                m_inInterruptEndpoint.Reset();

                UpdateStatus(CCGxProAnalyzer.Properties.Resources.StatusDevConnected);
                UpdateTotalPkt(CCGxProAnalyzer.Properties.Resources.StatusPDPktCnt + (m_analyzer.CCLineData.RowCount - 1).ToString());

                return true;
            }
            catch (ArgumentException)
            {
                // An ArgumentException during binding is shown to the user and reported as a
                // failed setup.
                MessageBox.Show(CCGxProAnalyzer.Properties.Resources.DeviceSetupError, CCGxProAnalyzer.Properties.Resources.ApplicationName, 
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return false;
            }
        }

        //Setup Device
        public bool ConnectDevice()
        {
            // Binds the device only when none is held yet; once m_myDevice is set the method
            // reports connected without checking the device again.
            UpdateTotalPkt(CCGxProAnalyzer.Properties.Resources.StatusPDPktCnt + (m_analyzer.CCLineData.RowCount - 1).ToString());

            //Check whether the device is available
            if (m_myDevice == null)
            {
                //Check whether the device is setup
                if (SetupDevice())
                {
                    UpdateStatus(CCGxProAnalyzer.Properties.Resources.StatusDevConnected);
                    return true;
                }
                else
                {
                    UpdateStatus(CCGxProAnalyzer.Properties.Resources.StatusDevDisconnected);
                    return false;
                }
            }
            else
            {
                UpdateStatus(CCGxProAnalyzer.Properties.Resources.StatusDevConnected);
                return true;
            }
        }
        #endregion

        //Perform desired actions of USB disconnection
        private void UsbDeviceRemovedAction()
        {
            // Any USB removal raises this, so it returns early while a device with these IDs is
            // still listed.
            if (isEZPDAnalyzerConnected()) return;

            //Notify that application that device is removed
            m_analyzer.DeviceVbus.StopDataCollectingThreadForVBus();
            // Capture threads are stopped before Running is cleared; StopParsingThread waits for
            // the parsing thread to exit.
            m_analyzer.DataCollection.StopDataCollectingThread();
            m_analyzer.PDDataParsing.StopParsingThread();

            lock (m_analyzer.DeviceLock)
            {
                m_analyzer.Running = false;
            }

            //Clear the UI
            m_analyzer.VBusVoltToolStripTxtBox.Text = CCGxProAnalyzer.Properties.Resources.Volt0;
            m_analyzer.VBusCurrentToolStripTxtBox.Text = CCGxProAnalyzer.Properties.Resources.Amph0;
            m_analyzer.StartStopButton.Image = CCGxProAnalyzer.Properties.Resources.StartNew;
            m_analyzer.StartStopButton.ToolTipText = CCGxProAnalyzer.Properties.Resources.StartToolstrip;
            // Start controls and device menu items stay disabled until UsbDeviceAttachedAction
            // enables them again.
            m_analyzer.StartStopButton.Enabled = false;
            m_analyzer.StartStopToolStripMenu.Image = CCGxProAnalyzer.Properties.Resources.StartNew;
            m_analyzer.StartStopToolStripMenu.Text = CCGxProAnalyzer.Properties.Resources.StartToolstrip;
            m_analyzer.StartStopToolStripMenu.Enabled = false;
            m_analyzer.DeviceStarted = false;
            m_analyzer.getFirmwareVersionToolStripMenuItem.Enabled = false;
            m_analyzer.downloadFirmwareToolStripMenuItem.Enabled = false;
            m_analyzer.CCTerminationSettingsToolStripMenuItem.Enabled = false;

            // Dropping the device makes the next ConnectDevice call run SetupDevice again.
            m_myDevice = null;

            //Clear UI trigger option when usb is disconnected
            m_analyzer.ClearTriggerInUI();

            // The settings object is disposed in the finally block even if clearing the UI throws.
            CyCCSettings CCSettingsObj = new CyCCSettings(m_analyzer);

            try
            {
                //Clear CC Settings in UI when usb is disconnected
                CCSettingsObj.ClearCCSettingsInUI();
                //Clear CC Settings in Backend when usb is disconnected
                m_analyzer.TerminationSettingsCC1 = 0;
                m_analyzer.TerminationSettingsCC2 = 0;
            }
            finally
            {
                if(CCSettingsObj != null)
                {
                    CCSettingsObj.Dispose();
                }
            }

            //If the file is not opened and there are some packets captured in grid, ask user to save the data
            if ((!m_analyzer.FileOpened) && (m_analyzer.CCLineData.RowCount > 1))
            {
                // RowCount above 1 means at least one captured packet row, matching the RowCount -
                // 1 packet count; the data is cleared whether or not the user chooses to save.
                DialogResult Result = MessageBox.Show(CCGxProAnalyzer.Properties.Resources.WarningOnClearData, CCGxProAnalyzer.Properties.Resources.ApplicationName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (Result == DialogResult.Yes)
                {
                    CySaveData SaveDataObj = new CySaveData(m_analyzer);
                    SaveDataObj.SaveDataAsPerRequestedFormat();
                }

                //Clear Data captured 
                m_analyzer.ClearData();
            }
            // Presence is checked again so the status reflects whether a matching device is still
            // listed after cleanup.
            if (!isEZPDAnalyzerConnected())
            {
                UpdateStatus(CCGxProAnalyzer.Properties.Resources.StatusDevDisconnected);
            }
            else
            {
                UpdateStatus(CCGxProAnalyzer.Properties.Resources.StatusDevConnected);
            }
            UpdateTotalPkt(CCGxProAnalyzer.Properties.Resources.StatusPDPktCnt + (m_analyzer.CCLineData.RowCount - 1).ToString());
            m_analyzer.StatusBar.Refresh();
        }

        //Perform desired actions of USB connection
        public void UsbDeviceAttachedAction()
        {
            // Acts only when a matching device is listed and Running is false, so an attach during
            // capture changes nothing.
            if (isEZPDAnalyzerConnected() && !m_analyzer.Running)
            {
                //Setup if device type is known
                SetupDevice();
                //Change the Start Stop Button on HOME to START
                m_analyzer.StartStopButton.Image = CCGxProAnalyzer.Properties.Resources.StartNew;
                m_analyzer.StartStopButton.ToolTipText = CCGxProAnalyzer.Properties.Resources.StartToolstrip;
                m_analyzer.StartStopButton.Enabled = true;
                m_analyzer.StartStopToolStripMenu.Enabled = true;
                m_analyzer.StartStopToolStripMenu.Image = CCGxProAnalyzer.Properties.Resources.StartNew;
                m_analyzer.StartStopToolStripMenu.Text = CCGxProAnalyzer.Properties.Resources.StartToolstrip;
                m_analyzer.DeviceStarted = false;
                m_analyzer.getFirmwareVersionToolStripMenuItem.Enabled = true;
                m_analyzer.downloadFirmwareToolStripMenuItem.Enabled = true;
                m_analyzer.CCTerminationSettingsToolStripMenuItem.Enabled = true;

                m_analyzer.DeviceVbus.StartDeviceForVBus();
            }
        }

        //Function to stop EZ-PD device
        public void StopCapturing()
        {
            // Clearing FileOpened means a later device removal with rows in the grid prompts to
            // save them.
            m_analyzer.FileOpened = false;
            m_analyzer.setCaptureLimitToolStripMenuItem.Enabled = true;
            m_analyzer.DataFilterToolstrip.Enabled = true;

            //Stop device
            StopHardware();

            m_analyzer.DataCollection.StopDataCollectingThread();
            m_analyzer.PDDataParsing.StopParsingThread();

            // Counters are reset only after StopParsingThread has waited for the parsing thread,
            // so no late parse can increment ParsedPDPacket after it is zeroed.
            m_analyzer.ReceivedMsg = 0;
            m_analyzer.ParsedPDPacket = 0;
            m_analyzer.DisplayedMsg = 0;

            m_analyzer.VBusVoltToolStripTxtBox.Text = CCGxProAnalyzer.Properties.Resources.Volt0;
            m_analyzer.VBusCurrentToolStripTxtBox.Text = CCGxProAnalyzer.Properties.Resources.Amph0;
        }

        //To get Hardware version
        byte GetHWVersion()
        {
            // Builds a 64-byte command with the version request in byte 0, then reads a 4-byte
            // reply from bulk IN and returns its first byte.
            byte[] cmdBuf = new byte[CY_OUT_XFERSIZE];
            int xferCount;
            bool returnValue;
            int bytesRead = CY_NUM_OF_BYTES;

            cmdBuf[0] = DEVICE_REQUEST_COMMAND_GET_HW_VERSION;
            cmdBuf[1] = 0;
            cmdBuf[2] = 0;
            cmdBuf[3] = 0;

            xferCount = CY_OUT_XFERSIZE;
            //Write out the command
            returnValue = m_analyzer.Device.BulkOutEp.XferData(ref cmdBuf, ref xferCount);
            if ((returnValue == true) && (xferCount == CY_OUT_XFERSIZE))
            {
                //get hw number
                byte[] bytes = new byte[bytesRead];
                int readLength = CY_NUM_OF_BYTES;

                if (m_analyzer.Device.BulkInEp.XferData(ref bytes, ref readLength) == true)
                {
                    return bytes[0];  //return HW version 
                }
            }
            else
            {
                MessageBox.Show(CCGxProAnalyzer.Properties.Resources.HWVersionInfoFailed, CCGxProAnalyzer.Properties.Resources.ApplicationName, 
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
            // 0 is returned after a failed write or a failed read; only the write failure shows a
            // message box.
            return 0;
        }

        //Stop EZ PD device hardware
        public void StopHardware()
        {
            // Sends the stop command only while Running is true; otherwise it only reports that
            // the device is already stopped.
            UpdateTotalPkt(CCGxProAnalyzer.Properties.Resources.StatusPDPktCnt + (m_analyzer.CCLineData.RowCount - 1).ToString());

            //Check device is ready to Stop
            if (m_analyzer.Running)
            {
                //Stop CC Debug Device
                StopAnalyzer();
            }
            else
            {
                UpdateStatus(CCGxProAnalyzer.Properties.Resources.StatusDevAlreadyStopped);
            }
        }

        //To stop EZ-PD Device
        private void StopAnalyzer()
        {
            int xferCount;
            // Running is cleared before the command is sent, so it stays false even if the stop
            // command fails.
            lock (m_analyzer.DeviceLock)
            {
                m_analyzer.Running = false;
            }

            m_outData[0] = DEVICE_REQUEST_COMMAND_STOP_CAPTURING;     //Command
            m_outData[1] = 0;     //Reserved
            m_outData[2] = 0;     //Reserved
            m_outData[3] = 0;     //Reserved

            xferCount = CY_OUT_XFERSIZE;

            //Send stop command to CC Debug Device
            if (m_outEndpoint.XferData(ref m_outData, ref xferCount))
            {
                // Controls switch back to Start only when XferData reports success.
                UpdateStatus(CCGxProAnalyzer.Properties.Resources.StatusDevStopped);
                m_analyzer.StartStopButton.Image = CCGxProAnalyzer.Properties.Resources.StartNew;
                m_analyzer.StartStopButton.ToolTipText = CCGxProAnalyzer.Properties.Resources.StartToolstrip;
                m_analyzer.StartStopToolStripMenu.Image = CCGxProAnalyzer.Properties.Resources.StartNew;
                m_analyzer.StartStopToolStripMenu.Text = CCGxProAnalyzer.Properties.Resources.StartToolstrip;
                m_analyzer.DeviceStarted = false;
            }
            else
            {
                UpdateStatus(CCGxProAnalyzer.Properties.Resources.StatusStopCommandFailed);
            }
        }
    }
}

/*
 * Switches the analyzer to its bootloader and runs the firmware download dialog. A device counts
 * as in bootloader mode when a HID device with the VID/PID pair below can be found; if none is
 * found, DownLoadFirmware first sends the jump command to the running device over its bulk OUT
 * endpoint. After the modal download dialog closes, the HID list is built again and stored on the
 * analyzer, and the user is told if the bootloader device is still there. Status text reaches the
 * main form through the two events.
 */
using CCGxProAnalyzer.Properties;
using CyUSB;
using System.Windows.Forms;

namespace FenraNex
{
    public class CyFirmwareDownload : Form
    {
        #region CONSTANTS
        //Getting updated from Enter Boot Loader Command
        private const byte DEVICE_REQUEST_COMMAND_JUMP_TO_BOOTLOADER = 5;
        #endregion
        
        #region VARIABLES
        
        /// <summary>
        /// Shared main form: the download path reads its Device and StatusLabel and overwrites its
        /// UsbHIDDevicesList and BootLoaderHIDDevice.
        /// </summary>
        private CyAnalyzer m_analyzer;
        private CyUiUpdateStatus m_UiStatusUpdate;
      
        #endregion        

        #region Event handlers
        /// <summary>
        /// EZPD Analyzer Status updation to main form. 
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        public delegate void StatusUpdateEventHandler(object source, StatusEventArgs e);
        // Event to output user status information
        public event StatusUpdateEventHandler OnStatusUpdate;
        /// <summary>
        /// Raised with an empty string after every jump attempt, so the packet count text is
        /// cleared along with the status.
        /// </summary>
        public event StatusUpdateEventHandler OnTotalPktUpdate;

        // Event wrapper methods
        protected virtual void UpdateTotalPkt(string Status)
        {
            StatusEventArgs myArgs = new StatusEventArgs(Status);

            // Raising the event with no subscriber would throw NullReferenceException, so it is
            // skipped instead.
            if (OnTotalPktUpdate != null)
            {
                OnTotalPktUpdate(this, myArgs);
            }
        }

        protected virtual void UpdateStatus(string Status)
        {
            StatusEventArgs myArgs = new StatusEventArgs(Status);

            if (OnStatusUpdate != null)
            {
                OnStatusUpdate(this, myArgs);
            }
        }
        #endregion

        #region CONSTRUCTORS
        public CyFirmwareDownload(CyAnalyzer EZPDAnalyzer)
        {
            m_analyzer = EZPDAnalyzer;

            //Update EZPD analyzer status to the UI.
            m_UiStatusUpdate = new CyUiUpdateStatus(m_analyzer);
        }

        #endregion

        #region PRIVATE VARIABLES
        /// <summary>
        /// Key pair used for every HID lookup in this class, both in the connection check and
        /// around the download.
        /// </summary>
        int CY_VID = 0x04B4;
        int CY_HID_PID = 0xB71D;

        #endregion

        #region PRIVATE FUNCTIONS
       
        /// <summary>
        /// Check for device in bootloader mode
        /// </summary>
        /// <returns> False if device is not in bootloader mode</returns>
        public bool isBootLoaderDeviceConnected()
        {
            // A new list is built on each call so the answer reflects the devices enumerated right
            // now.
            USBDeviceList myUSBHidDevices = new USBDeviceList(CyConst.DEVICES_HID);
            // The lookup yields null when no device matches, and the as cast also yields null for
            // a device that is not a CyHidDevice.
            CyHidDevice bootloaderDevice = myUSBHidDevices[CY_VID, CY_HID_PID] as CyHidDevice;
            if (null != bootloaderDevice)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Download firmware on device
        /// </summary>
        /// <returns>True or False</returns>
        public bool DownLoadFirmware()
        {
            bool returnval = false;

            m_analyzer.UsbHIDDevicesList = new USBDeviceList(CyConst.DEVICES_HID);
            m_analyzer.BootLoaderHIDDevice = m_analyzer.UsbHIDDevicesList[CY_VID, CY_HID_PID] 
                                             as CyHidDevice;
            // No bootloader device yet, so the running device has to be told to jump before the
            // dialog is shown.
            if (null == m_analyzer.BootLoaderHIDDevice)
            {
                //Push device into bootloader mode 
                returnval = JumpToBootloader();
                if (returnval)
                {
                    // ShowDialog blocks until the user closes the form; the using block disposes
                    // it afterwards.
                    using (CyDownloadFirmwareForm frmUpdateFirmware = 
                                                      new CyDownloadFirmwareForm(m_analyzer.StatusLabel))
                    {
                        frmUpdateFirmware.ShowDialog();
                    }
                    // The list is enumerated again because the earlier list and device reference
                    // predate the download.
                    m_analyzer.UsbHIDDevicesList = new USBDeviceList(CyConst.DEVICES_HID);
                    m_analyzer.BootLoaderHIDDevice = m_analyzer.UsbHIDDevicesList[CY_VID, CY_HID_PID] 
                                                     as CyHidDevice;

                    if (null != m_analyzer.BootLoaderHIDDevice)
                    {
                        MessageBox.Show(Resources.BootLoaderModeInfo, Resources.ApplicationName, 
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    return true;
                }
                else
                {

                    // The dialog is skipped when the jump command could not be sent.
                    return false;
                }
            }
            else
            {
                // Already in bootloader mode, so no jump command is sent.
                using (CyDownloadFirmwareForm frmUpdateFirmware = 
                                                  new CyDownloadFirmwareForm(m_analyzer.StatusLabel))
                {
                    frmUpdateFirmware.ShowDialog();
                }
                m_analyzer.UsbHIDDevicesList = new USBDeviceList(CyConst.DEVICES_HID);
                m_analyzer.BootLoaderHIDDevice = m_analyzer.UsbHIDDevicesList[CY_VID, CY_HID_PID] 
                                                 as CyHidDevice;

                if (null != m_analyzer.BootLoaderHIDDevice)
                {
                    MessageBox.Show(Resources.BootLoaderModeInfo, Resources.ApplicationName, 
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                return true;
            }
        }
        /// <summary>
        /// This function will push the device to boot loader mode.
        /// </summary>
        /// <returns>False if the device is not connected</returns>
        private bool JumpToBootloader()
        {
            // A full 64-byte OUT packet; only the first byte is set, the rest stay zero.
            int outLength = 64;
            byte[] outData = new byte[outLength];
            // Without a connected device there is no bulk endpoint to send on.
            if (null == m_analyzer.Device.MyDevice)
            {
                UpdateStatus(Resources.StatusDeviceNotConnected);
                UpdateTotalPkt(string.Empty);
                return false;
            }
            // Prepare the jump to bootloader command.
            outData[0] = DEVICE_REQUEST_COMMAND_JUMP_TO_BOOTLOADER;

            // XferData takes the length by reference and writes back the number of bytes
            // transferred, so a copy is passed and compared with outLength.
            int transferLength = outLength;

            if (m_analyzer.Device.BulkOutEp.XferData(ref outData, ref transferLength) 
                && transferLength == outLength)
            {
                UpdateStatus(Resources.StatusDevPushedToBootLoader);
                UpdateTotalPkt(string.Empty);
                return true;
            }

            // Reached when the transfer fails or sends fewer than 64 bytes.
            UpdateStatus(Resources.StatusBootloaderFailed);
            UpdateTotalPkt(string.Empty);
            return true;                
        }

        #endregion
    }
}

/*
 * Lets a user pick a .cyacd firmware file and flash it over USB HID to a device found by one fixed
 * vendor and product ID. Load_File_Click stores the path, counts the file's lines to size the
 * progress step, and plugs the form's OpenConnection, CloseConnection, ReadData and WriteData into
 * the communications data used by Bootloader_Utils.CyBtldr_Program. Program_Button_Click starts a
 * background thread that checks, on the UI thread, that a file was chosen and a device is present,
 * then runs the programming call and reports the outcome back on the UI thread. GetHidDevice looks
 * the device up again on every call and runs on the UI thread, so each packet transfer uses the
 * device as currently enumerated. DrawingControl holds static helpers that turn on double
 * buffering or pause and resume a control's redraw.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Runtime.InteropServices;
using System.Threading;
using CyUSB;
using System.IO;
using CCGxProAnalyzer;
namespace FenraNex
{
  public class CyDownloadFirmwareForm : Form
  {
    // ********************** Declaration Section *************************

    #region Constants

    internal const int ERR_SUCCESS = 0;
    /// <summary>
    /// Error codes returned by the connection callbacks that Bootloader_Utils calls; ERR_SUCCESS is
    /// zero and every failure is nonzero.
    /// </summary>
    internal const int ERR_OPEN = 1;
    internal const int ERR_CLOSE = 2;
    internal const int ERR_READ = 3;
    internal const int ERR_WRITE = 4;

    // Vendor and product IDs of the device in bootloader mode
    private const int CY_VID = 0x04B4;
    /// <summary>
    /// GetHidDevice, the constructor and the attach handler all index the device list with this
    /// pair, so a device with any other ID is never picked up.
    /// </summary>
    private const int CY_HID_PID = 0xB71D;

    #endregion

    #region Members

    /// <summary>
    /// Replaced on every GetHidDevice call and on device attach, so it is only as current as the
    /// last lookup.
    /// </summary>
    public CyHidDevice m_bootloaderHIDDevice = null;
    public USBDeviceList m_usbHIDDevices = null;
      
    /// <summary>
    /// Checked by StartFirmwareDownloadThread so a second download is not started while one is
    /// still running.
    /// </summary>
    private Thread m_firmwareDownloadThread = null;

    /// <summary>
    /// Set only after a file is chosen; the download thread stops before programming while this is
    /// false.
    /// </summary>
    private bool m_cyacdFound = false;

    //Parameters declaration
    private string m_chosenFileCyacd = String.Empty;
    /// <summary>
    /// Carries the four connection delegates and the 64-byte transfer size; it is filled in
    /// Load_File_Click and passed by ref to CyBtldr_Program.
    /// </summary>
    private Bootloader_Utils.CyBtldr_CommunicationsData m_commData = new Bootloader_Utils.CyBtldr_CommunicationsData();
    /// <summary>
    /// Number of lines in the chosen file minus one, used as the expected number of progress
    /// callbacks.
    /// </summary>
    private int m_lines = 0;
    private double m_progressBarProgress = 0.0;
    /// <summary>
    /// Percent added per progress callback: 100 divided by m_lines, so 200 lines gives 0.5.
    /// </summary>
    private double m_progressBarStepSize = 0.0;

    private ToolStripLabel m_statusLabel;

    private enum CyBootloadAction
         {
             PROGRAM = 0,
             ERASE = 1,
             VERIFY = 2
         };

    #endregion
    // ********************** Methods Implementation ***********************

    #region Methods

    public int OpenConnection()
    {
      int error_status = 0;
      // Success depends only on whether the device can be found; nothing is opened here.
      error_status = GetHidDevice() ? 0 : ERR_OPEN;
      return error_status;
    }

    public int CloseConnection()
    {
      int error_status = 0;
      // Drops the reference only; the list keeps the device and the next GetHidDevice call finds
      // it again.
      m_bootloaderHIDDevice = null;
      return error_status;
    }

    public int ReadData(IntPtr buffer, int size)
    {
      int error_status;
      bool txStatus = false;
      byte[] readData = new byte[size];

      if (GetHidDevice())
      {
        // Reads one input report from the device into Inputs.DataBuf.
        txStatus = m_bootloaderHIDDevice.ReadInput();
        if (txStatus == true)
        {
          readData = m_bootloaderHIDDevice.Inputs.DataBuf;
          // Starts at index 1 because byte 0 of the HID buffer is the report ID; the payload after
          // it goes to the caller's unmanaged buffer.
          Marshal.Copy(readData, 1, buffer, Math.Min(size, readData.Length));
        }
        error_status = txStatus ? ERR_SUCCESS : ERR_READ;
      }
      else
        error_status = ERR_READ;
      return error_status;
    }

    public int WriteData(IntPtr buffer, int size)
    {
      // size must be at most 64, the buffer length, or the copy below throws.
      byte[] writeData = new byte[64];
      bool txStatus = true;
      Marshal.Copy(buffer, writeData, 0, size);
      if (GetHidDevice())
      {
        // Byte 0 of an output report must hold the report ID, so the payload is shifted up by one:
        // caller byte i goes to DataBuf[i + 1].
        m_bootloaderHIDDevice.Outputs.DataBuf[0] = m_bootloaderHIDDevice.Outputs.ID;
        for (int index = 1; index <= size; index++)
          m_bootloaderHIDDevice.Outputs.DataBuf[index] = writeData[index - 1];
        txStatus = m_bootloaderHIDDevice.WriteOutput();

        if (txStatus == false)
          return ERR_WRITE;
        else
          return ERR_SUCCESS;
      }
      return ERR_WRITE;
    }

    public void ProgressUpdate(byte arrayID, ushort rowNum)
    {
      // Called from the download thread through the bootloader callback, so the UI update is
      // posted to the UI thread without waiting.
      this.BeginInvoke((MethodInvoker)delegate
      {
        // Progress is capped at 90 while rows are written; only the success branch of the download
        // sets 100. With a step of 0.5, the bar stops rising after 180 callbacks.
        if (Statusbar.Value <= 90)
        {
          m_progressBarProgress += m_progressBarStepSize;
          if (m_progressBarProgress <= 90)
            Statusbar.Value = (int)m_progressBarProgress;
          this.Refresh();
        }
        this.Refresh();
      });
    }

    public uint MaxTransferSize
    {
      get
      {
        // Reports the device's feature report length; the transfer size given to the bootloader is
        // the fixed 64 set in Load_File_Click.
        return (uint)(m_bootloaderHIDDevice.Features.RptByteLen);
      }
    }

    public CyDownloadFirmwareForm(ToolStripLabel label)
    {
      InitializeComponent();
      m_usbHIDDevices = new USBDeviceList(CyConst.DEVICES_HID);
      m_statusLabel = label;
      m_firmwareDownloadThread = null;
      m_usbHIDDevices.DeviceAttached += new EventHandler(usbHIDDevices_DeviceAttached);
      m_usbHIDDevices.DeviceRemoved += new EventHandler(usbHIDDevices_DeviceRemoved);
      // Program stays disabled until a file is loaded, and FileLoad stays disabled until a
      // bootloader device is present.
      this.Program.Enabled = false;
      m_bootloaderHIDDevice = m_usbHIDDevices[CY_VID, CY_HID_PID] as CyHidDevice;
      if (m_bootloaderHIDDevice != null)
        FileLoad.Enabled = true;
      // Called to set the status label for the device's current state.
      GetHidDevice();
      //Adding F1 Userguide shortcut by key
      this.KeyUp += new KeyEventHandler(KeyEventF1);
    }

    // Method to start the flash downloading in a thread
    // so that UI feedback is possible.
    // This is something required only for the USB Download
    private void StartFirmwareDownloadThread()
    {
      // Only one download thread runs at a time; once it has ended, Program starts a new one.
      if (m_firmwareDownloadThread == null || !m_firmwareDownloadThread.IsAlive)
      {
        // A background thread ends with the process, so closing the application does not wait for
        // an unfinished download.
        m_firmwareDownloadThread = new Thread(new ThreadStart(DownloadFirmwareToDevice));
        m_firmwareDownloadThread.IsBackground = true;
        m_firmwareDownloadThread.Priority = ThreadPriority.Highest;
        m_firmwareDownloadThread.Start();
      }
    }

    // KeyUp event to view the userguide
    private void KeyEventF1(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.F1)
      {
        try
        {
          // Opens whatever path or URL the UserGuide resource holds with its associated program;
          // any failure shows an error box.
          System.Diagnostics.Process.Start(CCGxProAnalyzer.Properties.Resources.UserGuide);
        }
        catch (Exception)
        {
          MessageBox.Show(CCGxProAnalyzer.Properties.Resources.UserGuideError, CCGxProAnalyzer.Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }

    // Checks if there is a HID device in bootloader mode
		public bool GetHidDevice()
		{
			// The download thread calls this for every packet, and the status label may only be
			// set on the UI thread.
			if (InvokeRequired)
				return (bool)Invoke(new Func<bool>(GetHidDevice));
			// Each call looks the device up again, so a device removed mid-download makes the next
			// ReadData or WriteData fail.
			bool isDeviceConnected = false;
			try
			{
				m_bootloaderHIDDevice = m_usbHIDDevices[CY_VID, CY_HID_PID] as CyHidDevice;
				if (m_bootloaderHIDDevice != null)
				{
					m_statusLabel.Text = CCGxProAnalyzer.Properties.Resources.StatusBootloaderHIDDev + CY_VID.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion) + CCGxProAnalyzer.Properties.Resources.CommaWith0X + CY_HID_PID.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion) + CCGxProAnalyzer.Properties.Resources.StatusBootloaderHIDBootloader;
					isDeviceConnected = true;
				}
				else
				{
					m_statusLabel.Text = CCGxProAnalyzer.Properties.Resources.StatusNoBootloaderDevConnected;
					isDeviceConnected = false;
				}
				return isDeviceConnected;
			}
			catch
			{
				// A lookup exception shows an error box and reports the device as absent.
				MessageBox.Show(CCGxProAnalyzer.Properties.Resources.DeviceNotConnectedError, CCGxProAnalyzer.Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return isDeviceConnected;
			}
		}

    // Event handler for device removed event
    private void usbHIDDevices_DeviceRemoved(object sender, EventArgs e)
    {
      // Only logs the removal; the device field and button states are left for the next lookup to
      // change.
      StatusTxtBox.AppendText(CCGxProAnalyzer.Properties.Resources.StatusBootloaderHIDDevInHex + CY_VID.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion) + CCGxProAnalyzer.Properties.Resources.CommaWith0X + CY_HID_PID.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion) + CCGxProAnalyzer.Properties.Resources.StatusBootloaderDisconnected + CCGxProAnalyzer.Properties.Resources.NewLineString);
    }

    // Event handler for device attached event
    private void usbHIDDevices_DeviceAttached(object sender, EventArgs e)
    {
      // The attach event fires for any HID device, so the lookup checks whether the bootloader
      // device itself is now present.
      m_bootloaderHIDDevice = m_usbHIDDevices[CY_VID, CY_HID_PID] as CyHidDevice;
      if (m_bootloaderHIDDevice != null)
      {
        StatusTxtBox.AppendText(CCGxProAnalyzer.Properties.Resources.StatusDeviceInHdx + CY_VID.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion) + CCGxProAnalyzer.Properties.Resources.CommaWith0X + CY_HID_PID.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion) + CCGxProAnalyzer.Properties.Resources.StatusConnectedString + CCGxProAnalyzer.Properties.Resources.NewLineString);
        StatusTxtBox.AppendText(CCGxProAnalyzer.Properties.Resources.StatusDevInBootloaderMode + CCGxProAnalyzer.Properties.Resources.NewLineString);
        m_statusLabel.Text = CCGxProAnalyzer.Properties.Resources.StatusBootloaderHIDDev + CY_VID.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion) + CCGxProAnalyzer.Properties.Resources.CommaWith0X + CY_HID_PID.ToString(CCGxProAnalyzer.Properties.Resources.HexConversion) + CCGxProAnalyzer.Properties.Resources.StatusBootloaderHIDBootloader;
        FileLoad.Enabled = true;
      }
      else
      {
        StatusTxtBox.AppendText(CCGxProAnalyzer.Properties.Resources.StautsNoDevConnected + CCGxProAnalyzer.Properties.Resources.NewLineString);
      }
    }

    //Method to call file path when clicked button
    private void Load_File_Click(object sender, System.EventArgs e)
    {
      openFileDialog1.Title = CCGxProAnalyzer.Properties.Resources.OpenCyacdFile;
      openFileDialog1.FileName = string.Empty;
      openFileDialog1.Filter = CCGxProAnalyzer.Properties.Resources.CyacdFileFormat;
      // The delegates are assigned before the dialog opens, so they are in place even when the
      // user cancels.
      m_commData.OpenConnection = new Bootloader_Utils.OpenConnection_USB(OpenConnection);
      m_commData.CloseConnection = new Bootloader_Utils.CloseConnection_USB(CloseConnection);
      m_commData.ReadData = new Bootloader_Utils.ReadData_USB(ReadData);
      m_commData.WriteData = new Bootloader_Utils.WriteData_USB(WriteData);
      m_commData.MaxTransferSize = 64u;

      if (openFileDialog1.ShowDialog() == DialogResult.OK)
      {
        m_chosenFileCyacd = openFileDialog1.FileName;
        StatusTxtBox.AppendText(CCGxProAnalyzer.Properties.Resources.StatusFwFile + m_chosenFileCyacd + CCGxProAnalyzer.Properties.Resources.NewLineString);
        m_statusLabel.Text = CCGxProAnalyzer.Properties.Resources.StatusFwFileSelection + m_chosenFileCyacd + CCGxProAnalyzer.Properties.Resources.Dot;
        // Example: a file of 201 lines gives m_lines 200 and a step of 0.5. A one-line file gives
        // m_lines 0, and the double division then yields positive infinity rather than throwing.
        m_lines = (File.ReadAllLines(m_chosenFileCyacd).Length - 1);
        m_progressBarStepSize = 100d / m_lines;
        m_cyacdFound = true;
        this.Program.Enabled = true;
      }
    }
    // Method for Program Button Click event
    private void Program_Button_Click(object sender, System.EventArgs e)
    {
      // An unmanaged 64-byte buffer is allocated for one read and freed in finally even if the
      // read throws.
      IntPtr buffer = Marshal.AllocHGlobal(64);
      // Both buttons are disabled for the duration of the download; only the success branch sets
      // them again, and it keeps them disabled.
      FileLoad.Enabled = false;
      this.Program.Enabled = false;
      try
      {
        // Reads and discards one input report before the download starts; the return code is
        // ignored.
        ReadData(buffer, 64);
      }
      finally
      {
        Marshal.FreeHGlobal(buffer);
      }
      // Blocks the UI thread for 100 ms before the download thread starts.
      Thread.Sleep(100);
      StartFirmwareDownloadThread();
    }

    // Method to start Firmware Download to the chip
    private void DownloadFirmwareToDevice()
    {
      byte arrayId = 1;
      long siliconID = Int64.Parse("000000000000", System.Globalization.NumberStyles.HexNumber);
      // For a nonzero ID, the 8 bytes are reversed to big-endian and then shifted left by two, so
      // indices 0 to 5 hold the low 48 bits, most significant byte first. A zero ID is passed on
      // as null.
      byte[] siliconIdBytes = BitConverter.GetBytes(siliconID);
      int index;
      Array.Reverse(siliconIdBytes);
      if (siliconID == 0)
        siliconIdBytes = null;
      else
      {
        for (index = 0; index < 6; index++)
        {
          siliconIdBytes[index] = siliconIdBytes[index + 2];
        }
      }
      // The UI checks run on the UI thread while this thread waits, and a failed check ends the
      // download before CyBtldr_Program is called.
      bool readyToProgram = false;
      // Invoke waits for the delegate to finish, so readyToProgram is set before it is read below;
      // a return inside the delegate only leaves the delegate.
      this.Invoke((MethodInvoker)delegate
      {
        if (m_cyacdFound == false)
        {
          m_statusLabel.Text = CCGxProAnalyzer.Properties.Resources.StatusNoFileChosen;
          this.Program.Enabled = false;
          MessageBox.Show(CCGxProAnalyzer.Properties.Resources.NoFileSelectedError, CCGxProAnalyzer.Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        if (GetHidDevice() == false)
        {
          m_statusLabel.Text = CCGxProAnalyzer.Properties.Resources.StautsNoDevConnected;
          StatusTxtBox.AppendText(CCGxProAnalyzer.Properties.Resources.StautsNoDevConnected + CCGxProAnalyzer.Properties.Resources.NewLineString);
          this.Program.Enabled = false;
          MessageBox.Show(CCGxProAnalyzer.Properties.Resources.NoDeviceConnectedError, CCGxProAnalyzer.Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
        readyToProgram = true;
        DateTime saveNow = DateTime.Now;
        string timeText = saveNow.ToString();
        StatusTxtBox.AppendText(CCGxProAnalyzer.Properties.Resources.StatusDLStartedat + timeText + CCGxProAnalyzer.Properties.Resources.NewLineString);
        m_statusLabel.Text = CCGxProAnalyzer.Properties.Resources.StatusDownloadingFw;
      });
      if (!readyToProgram)
        return;
      CyReturnCodes status = CyReturnCodes.CYRET_SUCCESS;
      Bootloader_Utils.CyBtldr_ProgressUpdate progressUpdate = null;
      try
      {
        progressUpdate = new Bootloader_Utils.CyBtldr_ProgressUpdate(ProgressUpdate);
        // Blocks this thread for the whole download; the library calls back into ReadData,
        // WriteData and ProgressUpdate.
        status = (CyReturnCodes)Bootloader_Utils.CyBtldr_Program(m_chosenFileCyacd, siliconIdBytes, arrayId, ref m_commData, progressUpdate);

      }
      catch (Exception)
      {
        // The failure branch below shows the failure message and sets the failed status.
        status = CyReturnCodes.CYRET_ERR_DEVICE;
      }
      // Posted to the UI thread without waiting, so this thread can end while the result is still
      // being shown.
      this.BeginInvoke((MethodInvoker)delegate
         {
           DateTime saveNow = DateTime.Now;
           if (status == CyReturnCodes.CYRET_SUCCESS)
           {
             string timeText = saveNow.ToString();
             StatusTxtBox.AppendText(CCGxProAnalyzer.Properties.Resources.StatusDownloadSuccess + CCGxProAnalyzer.Properties.Resources.NewLineString + CCGxProAnalyzer.Properties.Resources.StatusDownloadEndat + timeText + CCGxProAnalyzer.Properties.Resources.NewLineString);
             m_statusLabel.Text = CCGxProAnalyzer.Properties.Resources.StatusDownloadSuccess;
             FileLoad.Enabled = false;
             this.Program.Enabled = false;
             Statusbar.Value = 100;
             return;
           }
           else if (CyReturnCodes.CYRET_ERR_COMM_MASK == (status & CyReturnCodes.CYRET_ERR_COMM_MASK))
           {
             MessageBox.Show(CCGxProAnalyzer.Properties.Resources.CommunicationError, CCGxProAnalyzer.Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
             m_statusLabel.Text = CCGxProAnalyzer.Properties.Resources.StatusDownloadFailed;
           }
           else
           {
             m_statusLabel.Text = CCGxProAnalyzer.Properties.Resources.StatusDownloadFailed;
             MessageBox.Show(CCGxProAnalyzer.Properties.Resources.ProgramFailedError, CCGxProAnalyzer.Properties.Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
           }
           // Both failure paths reset the stored progress along with the bar, so a retry starts
           // counting from zero.
           m_progressBarProgress = 0;
           Statusbar.Value = 0;
           this.Refresh();
         });
    }

    // Close button click event
    private void Close_Click(object sender, System.EventArgs e)
    {
      base.Close();
    }

    #endregion

    // Dispose of the allocated resources when exiting
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
        // Removing a new delegate works because delegates compare equal by target and method,
        // which detaches the handlers added in the constructor.
        m_usbHIDDevices.DeviceAttached -= new EventHandler(usbHIDDevices_DeviceAttached);
        m_usbHIDDevices.DeviceRemoved -= new EventHandler(usbHIDDevices_DeviceRemoved);
        // The device list is disposed after the handlers are detached, so no attach or remove
        // event reaches a disposed form.
        m_usbHIDDevices.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CyDownloadFirmwareForm));
			this.StatusTxtBox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.Statusbar = new System.Windows.Forms.ProgressBar();
			this.Program = new System.Windows.Forms.Button();
			this.FileLoad = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.label1 = new System.Windows.Forms.Label();
			this.Close = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// StatusTxtBox
			// 
			this.StatusTxtBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.StatusTxtBox.BackColor = System.Drawing.Color.White;
			this.StatusTxtBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.StatusTxtBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.StatusTxtBox.Location = new System.Drawing.Point(12, 28);
			this.StatusTxtBox.Multiline = true;
			this.StatusTxtBox.Name = "StatusTxtBox";
			this.StatusTxtBox.ReadOnly = true;
			this.StatusTxtBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.StatusTxtBox.Size = new System.Drawing.Size(391, 65);
			this.StatusTxtBox.TabIndex = 27;
			this.StatusTxtBox.TabStop = false;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 9);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 13);
			this.label3.TabIndex = 26;
			this.label3.Text = "Download Status";
			// 
			// Statusbar
			// 
			this.Statusbar.Location = new System.Drawing.Point(12, 98);
			this.Statusbar.Name = "Statusbar";
			this.Statusbar.Size = new System.Drawing.Size(391, 10);
			this.Statusbar.TabIndex = 25;
			// 
			// Program
			// 
			this.Program.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.Program.Location = new System.Drawing.Point(246, 114);
			this.Program.Name = "Program";
			this.Program.Size = new System.Drawing.Size(75, 23);
			this.Program.TabIndex = 23;
			this.Program.Text = "&Program";
			this.Program.UseVisualStyleBackColor = true;
			this.Program.Click += new System.EventHandler(this.Program_Button_Click);
			// 
			// FileLoad
			// 
			this.FileLoad.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.FileLoad.Enabled = false;
			this.FileLoad.Location = new System.Drawing.Point(165, 114);
			this.FileLoad.Name = "FileLoad";
			this.FileLoad.Size = new System.Drawing.Size(75, 23);
			this.FileLoad.TabIndex = 17;
			this.FileLoad.Text = "&Load File...";
			this.FileLoad.UseVisualStyleBackColor = true;
			this.FileLoad.Click += new System.EventHandler(this.Load_File_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(1, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(0, 13);
			this.label1.TabIndex = 21;
			// 
			// Close
			// 
			this.Close.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.Close.Location = new System.Drawing.Point(327, 114);
			this.Close.Name = "Close";
			this.Close.Size = new System.Drawing.Size(75, 23);
			this.Close.TabIndex = 28;
			this.Close.Text = "E&xit";
			this.Close.UseVisualStyleBackColor = true;
			this.Close.Click += new System.EventHandler(this.Close_Click);
			// 
			// CyDownloadFirmwareForm
			// 
			this.AcceptButton = this.FileLoad;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.ClientSize = new System.Drawing.Size(414, 148);
			this.Controls.Add(this.Close);
			this.Controls.Add(this.StatusTxtBox);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.Statusbar);
			this.Controls.Add(this.Program);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.FileLoad);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CyDownloadFirmwareForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Download Firmware";
			this.ResumeLayout(false);
			this.PerformLayout();

    }
    #endregion

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TextBox StatusTxtBox;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ProgressBar Statusbar;
    private System.Windows.Forms.Button Program;
    private System.Windows.Forms.Button FileLoad;
    private System.Windows.Forms.OpenFileDialog openFileDialog1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button Close;
  }
    /// <summary>
    /// Static helpers that change how a control paints; SuspendDrawing and ResumeDrawing are meant
    /// to be called in pairs.
    /// </summary>
    public static class DrawingControl
    {
        //Constant value was found in the "windows.h" header file.
        private const int WM_SETREDRAW = 11;

        /// <summary>
        /// Win32 SendMessage from user32, declared with a bool wParam so true and false pass as 1
        /// and 0.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern int SendMessage(IntPtr hWnd, int wMsg, bool wParam, int lParam);

        public static void SetDoubleBuffered(System.Windows.Forms.Control control)
        {
            //Turning on the double-buffering property

            //Do not use control double-buffering when the application runs remotely
            if (System.Windows.Forms.SystemInformation.TerminalServerSession)
                return;

            // DoubleBuffered is a protected property of Control, so it is set through reflection
            // with the NonPublic and Instance flags.
            typeof(System.Windows.Forms.Control).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.SetProperty, null, control, new object[] { true });
        }

        public static void SuspendDrawing(System.Windows.Forms.Control control)
        {
            // With wParam false, the window stops repainting until the same message is sent with
            // true.
            SendMessage(control.Handle, WM_SETREDRAW, false, 0);
        }

        public static void ResumeDrawing(System.Windows.Forms.Control control)
        {
            SendMessage(control.Handle, WM_SETREDRAW, true, 0);
            // Forces a repaint so changes made while drawing was off become visible at once.
            control.Refresh();
        }
    }
}

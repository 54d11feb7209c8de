using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Threading;
using CCGxProAnalyzer;
using CCGxProAnalyzer.Properties;
using CyUSB;

namespace FenraNex
{
    /// <summary>
    /// The main window: the CC-line grid, the detailed view of the selected packet, the device
    /// controls and the status bar. It owns the capture state that the other classes share.
    /// </summary>
    public partial class CyAnalyzer : Form
    {
        #region CONSTANTS
        private const int CY_OUT_XFERSIZE = 64;
        // Device command that sets the CC1 and CC2 termination codes in bytes 1 and 2.
        private const byte DEVICE_REQUEST_COMMAND_SET_CC_TERMINATION = 0x07;
        private const int DEFAULT_CAPTURE_LIMIT = 15000;
        private const int CAPTURE_THREAD_END_WAIT = 1500;
        // Hidden grid column that holds the row's index in CCMsgList.
        private const int RECORD_INDEX_COLUMN = 15;
        private const int SOP_TYPE_COLUMN = 2;
        private const int STATUS_COLUMN = 1;
        #endregion

        #region Private Members
        private object m_deviceLock = new object();
        private List<UInt32[]> m_ccMsgList = new List<UInt32[]>();
        private Queue<string[]> m_dataGridList = new Queue<string[]>();
        private DataTable m_dataTable = new DataTable();
        private int m_inCount = 1;
        private int m_dataGridCount = 1;
        private int m_receivedMsg;
        private int m_parsedPDPacket;
        private int m_displayedMsg;
        private int m_setLimit = DEFAULT_CAPTURE_LIMIT;
        private int m_goToPktLimit;
        private bool m_running;
        private bool m_deviceStarted;
        private bool m_fileOpened;
        private string m_fileName;
        private bool m_firstMsg;
        private bool m_clearFlag;
        private bool m_maxLimitReached;
        private bool m_resumeDevice;
        private bool m_runningStatusNotSet;
        private bool m_sortFlag;
        private bool m_sortTableCreated;
        private byte m_terminationSettingsCC1;
        private byte m_terminationSettingsCC2;
        private Thread m_parsingThread;
        private Dispatcher m_uiDispatcher;
        private USBDeviceList m_usbHIDDevicesList;
        private CyHidDevice m_bootLoaderHIDDevice;
        private FenraNexDevice m_device;
        private CyDataCollecting m_dataCollection;
        private CyDataParsing m_pdDataParsing;
        private FenraNexVBUSInfo m_deviceVbus;
        private CyUiUpdate m_uiUpdate;
        private CyUiUpdateStatus m_UiStatusUpdate;
        #endregion

        #region Properties
        public object DeviceLock { get { return m_deviceLock; } }
        public List<UInt32[]> CCMsgList { get { return m_ccMsgList; } set { m_ccMsgList = value; } }
        public Queue<string[]> DataGridList { get { return m_dataGridList; } }
        public int DataGridListCount { get { lock (m_deviceLock) { return m_dataGridList.Count; } } }
        public DataTable DataTable { get { return m_dataTable; } }
        public int InCount { get { return m_inCount; } set { m_inCount = value; } }
        public int DataGridCount { get { return m_dataGridCount; } set { m_dataGridCount = value; } }
        public int ReceivedMsg { get { return m_receivedMsg; } set { m_receivedMsg = value; } }
        public int ParsedPDPacket { get { return m_parsedPDPacket; } set { m_parsedPDPacket = value; } }
        public int DisplayedMsg { get { return m_displayedMsg; } set { m_displayedMsg = value; } }
        public int SetLimit { get { return m_setLimit; } set { m_setLimit = value; } }
        public int GoToPktLimit { get { return m_goToPktLimit; } set { m_goToPktLimit = value; } }
        public bool Running { get { return m_running; } set { m_running = value; } }
        public bool DeviceStarted { get { return m_deviceStarted; } set { m_deviceStarted = value; } }
        public bool FileOpened { get { return m_fileOpened; } set { m_fileOpened = value; } }
        public string FileName { get { return m_fileName; } set { m_fileName = value; } }
        public bool FirstMsg { get { return m_firstMsg; } set { m_firstMsg = value; } }
        public bool ClearFlag { get { return m_clearFlag; } set { m_clearFlag = value; } }
        public bool MaxLimitReached { get { return m_maxLimitReached; } set { m_maxLimitReached = value; } }
        public bool ResumeDevice { get { return m_resumeDevice; } set { m_resumeDevice = value; } }
        public bool RunningStatusNotSet { get { return m_runningStatusNotSet; } set { m_runningStatusNotSet = value; } }
        public bool SortFlag { get { return m_sortFlag; } set { m_sortFlag = value; } }
        public bool SortTableCreated { get { return m_sortTableCreated; } set { m_sortTableCreated = value; } }
        public byte TerminationSettingsCC1 { get { return m_terminationSettingsCC1; } set { m_terminationSettingsCC1 = value; } }
        public byte TerminationSettingsCC2 { get { return m_terminationSettingsCC2; } set { m_terminationSettingsCC2 = value; } }
        public Thread ParsingThread { get { return m_parsingThread; } set { m_parsingThread = value; } }
        public Dispatcher UIDispatcher { get { return m_uiDispatcher; } }
        public USBDeviceList UsbHIDDevicesList { get { return m_usbHIDDevicesList; } set { m_usbHIDDevicesList = value; } }
        public CyHidDevice BootLoaderHIDDevice { get { return m_bootLoaderHIDDevice; } set { m_bootLoaderHIDDevice = value; } }
        public FenraNexDevice Device { get { return m_device; } }
        public CyDataCollecting DataCollection { get { return m_dataCollection; } }
        public CyDataParsing PDDataParsing { get { return m_pdDataParsing; } }
        public FenraNexVBUSInfo DeviceVbus { get { return m_deviceVbus; } }
        /// <summary>
        /// The one object that moves parsed rows from DataGridList into the grid.
        /// </summary>
        public CyUiUpdate UIUpdate { get { return m_uiUpdate; } }
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the parts and, when fileName is not empty, opens that capture.
        /// </summary>
        public CyAnalyzer(string fileName)
        {
            InitializeComponent();
            m_uiDispatcher = Dispatcher.CurrentDispatcher;
            m_UiStatusUpdate = new CyUiUpdateStatus(this);
            SopComboBox.Items.AddRange(new object[] { Resources.None, Resources.SOP_TYPE_SOP, Resources.SOP_TYPE_SOP_PRIME,
                Resources.SOP_TYPE_SOP_DPRIME, Resources.SOP_TYPE_SOP_PRIME_DEBUG, Resources.SOP_TYPE_SOP_DPRIME_DEBUG,
                Resources.SOP_TYPE_HARD_RESET, Resources.SOP_TYPE_CABLE_RESET, Resources.Invalid });
            StatusComboBox.Items.AddRange(new object[] { Resources.None, Resources.OK, Resources.Error });
            SopComboBox.SelectedIndex = 0;
            StatusComboBox.SelectedIndex = 0;
            SopComboBox.SelectedIndexChanged += FilterComboBox_SelectedIndexChanged;
            StatusComboBox.SelectedIndexChanged += FilterComboBox_SelectedIndexChanged;

            m_device = new FenraNexDevice(this);
            m_device.OnStatusUpdate += StatusUpdated;
            m_device.OnTotalPktUpdate += TotalPktUpdated;
            m_pdDataParsing = new CyDataParsing(this);
            m_dataCollection = new CyDataCollecting(this);
            m_dataCollection.OnStatusUpdate += StatusUpdated;
            m_dataCollection.OnTotalPktUpdate += TotalPktUpdated;
            m_deviceVbus = new FenraNexVBUSInfo(this);
            m_deviceVbus.OnStatusUpdate += StatusUpdated;
            m_uiUpdate = new CyUiUpdate(this);
            m_uiUpdate.OnTotalPktUpdate += TotalPktUpdated;

            if (m_device.ConnectDevice())
                m_device.UsbDeviceAttachedAction();

            if (!string.IsNullOrEmpty(fileName))
            {
                FileName = fileName;
                CyOpenSavedFile openSavedFile = NewOpenSavedFile();
                if (openSavedFile.LoadFromForm())
                    openSavedFile.ParseFileData();
            }
        }
        #endregion

        #region Status events
        /// <summary>
        /// Shows a status text from any part, on the UI thread.
        /// </summary>
        private void StatusUpdated(object source, StatusEventArgs e)
        {
            OnUIThread(() => m_UiStatusUpdate.UiUpdateStatus(e.Info));
        }

        /// <summary>
        /// Shows a packet-count text from any part, on the UI thread.
        /// </summary>
        private void TotalPktUpdated(object source, StatusEventArgs e)
        {
            OnUIThread(() => m_UiStatusUpdate.UiUpdateTotalPkt(e.Info));
        }

        /// <summary>
        /// Texts from other threads go through UIDispatcher, in order with the grid updates.
        /// </summary>
        private void OnUIThread(MethodInvoker action)
        {
            if (InvokeRequired)
                m_uiDispatcher.BeginInvoke(action, DispatcherPriority.ApplicationIdle, null);
            else
                action();
        }

        private CyOpenSavedFile NewOpenSavedFile()
        {
            CyOpenSavedFile openSavedFile = new CyOpenSavedFile(this);
            openSavedFile.OnStatusUpdate += StatusUpdated;
            openSavedFile.OnTotalPktUpdate += TotalPktUpdated;
            return openSavedFile;
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Empties the records, the queue, both grids and the counters. During a capture it sets
        /// ClearFlag and restarts the capture, so that the list starts again on record 1.
        /// </summary>
        public void ClearData()
        {
            CCLineData.Rows.Clear();
            DetailedView.Rows.Clear();
            lock (m_deviceLock)
            {
                m_ccMsgList.Clear();
                m_dataGridList.Clear();
            }
            InCount = 1;
            DataGridCount = 1;
            ReceivedMsg = 0;
            ParsedPDPacket = 0;
            DisplayedMsg = 0;
            SortFlag = false;
            SortTableCreated = false;
            m_UiStatusUpdate.UiUpdateTotalPkt(Resources.StatusPDPktCnt + (CCLineData.RowCount - 1));
            if (Running)
            {
                ClearFlag = true;
                Device.StartAnalyzer(PDDataParsing);
            }
        }

        /// <summary>
        /// Starts a capture: the idle VBUS poll stops and the capture loop reads VBUS instead.
        /// </summary>
        public void StartDevice()
        {
            DeviceVbus.StopDataCollectingThreadForVBus();
            if (!Device.ConnectDevice())
                return;
            RunningStatusNotSet = true;
            setCaptureLimitToolStripMenuItem.Enabled = false;
            DataFilterToolstrip.Enabled = false;
            Device.StartAnalyzer(PDDataParsing);
        }

        /// <summary>
        /// Copies the grid's rows into DataTable, one column per grid column, unless the table
        /// already holds them.
        /// </summary>
        public void StoreDataInTableForFiltering()
        {
            if (SortTableCreated)
                return;
            m_dataTable = new DataTable();
            foreach (DataGridViewColumn column in CCLineData.Columns)
                m_dataTable.Columns.Add(column.HeaderText);
            for (int i = 0; i < CCLineData.RowCount - 1; i++)
            {
                object[] values = new object[CCLineData.ColumnCount];
                for (int j = 0; j < values.Length; j++)
                    values[j] = CCLineData.Rows[i].Cells[j].Value;
                m_dataTable.Rows.Add(values);
            }
            SortTableCreated = true;
        }

        /// <summary>
        /// Sends the CC1 and CC2 termination codes (0 none, 1 Rp, 2 Ra, 3 Rd) to the device and
        /// keeps them when the device took them.
        /// </summary>
        public void SendCCTerminationSetttings(byte cc1, byte cc2)
        {
            byte[] outData = new byte[CY_OUT_XFERSIZE];
            int xferCount = CY_OUT_XFERSIZE;
            outData[0] = DEVICE_REQUEST_COMMAND_SET_CC_TERMINATION;
            outData[1] = cc1;
            outData[2] = cc2;
            if (Device.BulkOutEp != null && Device.BulkOutEp.XferData(ref outData, ref xferCount) && xferCount == CY_OUT_XFERSIZE)
            {
                TerminationSettingsCC1 = cc1;
                TerminationSettingsCC2 = cc2;
                m_UiStatusUpdate.UiUpdateStatus(Resources.StatusCCTerminationSet);
            }
            else
            {
                m_UiStatusUpdate.UiUpdateStatus(Resources.StatusCCTerminationFailed);
            }
        }

        /// <summary>
        /// The window has no trigger control, so there is nothing to clear.
        /// </summary>
        public void ClearTriggerInUI()
        {
        }
        #endregion

        #region Event Handlers
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewOpenSavedFile().OpenFile();
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CySaveData saveData = new CySaveData(this);
            saveData.OnStatusUpdate += StatusUpdated;
            saveData.OnTotalPktUpdate += TotalPktUpdated;
            saveData.SaveDataAsPerRequestedFormat();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A capture still running stops with the window. Its thread ends after its last bulk
        /// read, which times out within a second, and then posts to this window, so the window
        /// waits for it.
        /// </summary>
        private void CyAnalyzer_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (Running)
            {
                Device.StopCapturing();
                Thread.Sleep(CAPTURE_THREAD_END_WAIT);
            }
        }

        private void goToPacketToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GoToPktLimit = 0;
            using (CyGoToLine goToLine = new CyGoToLine(this))
            {
                goToLine.ShowDialog(this);
            }
            for (int i = 0; i < CCLineData.RowCount - 1; i++)
            {
                if (Convert.ToString(CCLineData.Rows[i].Cells[0].Value) == GoToPktLimit.ToString())
                {
                    CCLineData.ClearSelection();
                    CCLineData.CurrentCell = CCLineData.Rows[i].Cells[0];
                    CCLineData.FirstDisplayedScrollingRowIndex = i;
                    break;
                }
            }
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ClearData();
        }

        private void StartStopButton_Click(object sender, EventArgs e)
        {
            if (DeviceStarted)
                Device.StopCapturing();
            else
                StartDevice();
        }

        private void setCaptureLimitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (CySetCaptureLimit captureLimit = new CySetCaptureLimit(this))
            {
                captureLimit.ShowDialog(this);
            }
        }

        private void CCTerminationSettingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (CyCCSettings ccSettings = new CyCCSettings(this))
            {
                ccSettings.ShowDialog(this);
            }
        }

        private void getFirmwareVersionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MessageBox.Show(Resources.FWVersion + Resources.Space + Resources.HexString + Device.MyDevice.BcdDevice.ToString(Resources.HexConversion),
                            Resources.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void downloadFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CyFirmwareDownload firmwareDownload = new CyFirmwareDownload(this);
            firmwareDownload.OnStatusUpdate += StatusUpdated;
            firmwareDownload.OnTotalPktUpdate += TotalPktUpdated;
            firmwareDownload.DownLoadFirmware();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (CyAboutPDAnalyzerForm about = new CyAboutPDAnalyzerForm())
            {
                about.ShowDialog(this);
            }
        }

        /// <summary>
        /// Shows the decoded fields of the selected packet.
        /// </summary>
        private void CCLineData_SelectionChanged(object sender, EventArgs e)
        {
            DataGridViewRow row = CCLineData.CurrentRow;
            if (Disposing || row == null || row.IsNewRow || row.Cells[RECORD_INDEX_COLUMN].Value == null)
                return;
            DetailedView.Rows.Clear();
            lock (m_deviceLock)
            {
                CyParsePDMessage.ParseAndUpdateDataObjForDetailedView(DetailedView, CCMsgList, Convert.ToInt32(row.Cells[RECORD_INDEX_COLUMN].Value));
            }
        }

        /// <summary>
        /// Mono's row clone keeps the selection of row 0, which CyGridRow can't clear before the
        /// row is in the grid: a new row starts unselected, so that its colours show.
        /// </summary>
        private void CCLineData_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
            {
                if (CCLineData.Rows[i] != CCLineData.CurrentRow)
                    CCLineData.Rows[i].Selected = false;
            }
        }

        /// <summary>
        /// Shows only the rows whose SOP type and status match the two boxes; None matches all.
        /// </summary>
        private void FilterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            StoreDataInTableForFiltering();
            CCLineData.Rows.Clear();
            DetailedView.Rows.Clear();
            lock (m_deviceLock)
            {
                m_dataGridList.Clear();
                foreach (DataRow dataRow in m_dataTable.Rows)
                {
                    if ((SopComboBox.Text == Resources.None || SopComboBox.Text == Convert.ToString(dataRow[SOP_TYPE_COLUMN]))
                        && (StatusComboBox.Text == Resources.None || StatusComboBox.Text == Convert.ToString(dataRow[STATUS_COLUMN])))
                    {
                        m_dataGridList.Enqueue(Array.ConvertAll(dataRow.ItemArray, Convert.ToString));
                    }
                }
            }
            SortFlag = true;
            m_uiUpdate.UpdateDataInUI();
        }
        #endregion

        #region Grid row
        /// <summary>
        /// The rows of both grids. Rows are cloned from row 0 and styled one by one; Mono's clone
        /// shares the row style, so a clone gets its own style here.
        /// </summary>
        private class CyGridRow : DataGridViewRow
        {
            public override object Clone()
            {
                DataGridViewRow row = (DataGridViewRow)base.Clone();
                row.DefaultCellStyle = new DataGridViewCellStyle(DefaultCellStyle);
                return row;
            }
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using CyUSB;
using Properties = CCGxProAnalyzer.Properties;

namespace FenraNex
    {
   public class CyOpenSavedFile : Form
    {
        #region Private Member
        private CyAnalyzer m_analyzer; 
        /// <summary>
        /// This object is for using comman Ui functions which is common for all analyzers.
        /// </summary>
        private CyUiUpdateStatus m_UiStatusUpdate;
        private CyDeviceState m_devLastState;
        #endregion

        /// <summary>
        /// This Constructor is for CCGx Statistics Open Saved File
        /// </summary>
        /// <param name="EZPDAnalyzer"></param>
        public CyOpenSavedFile(CyAnalyzer EZPDAnalyzer)
        {
            m_analyzer = EZPDAnalyzer;
            m_UiStatusUpdate = new CyUiUpdateStatus(m_analyzer);
        }

        
        /// <summary>
        /// Opens any file that is saved earlier.
        /// </summary>
        public void OpenFile()
        {
            // Resets sorting and filter selections so the loaded trace is shown unsorted and
            // unfiltered.
            m_analyzer.SortTableCreated = false;
            m_analyzer.SopComboBox.Text = Properties.Resources.None;
            m_analyzer.StatusComboBox.Text = Properties.Resources.None;
            // Live capture is stopped first so incoming packets do not mix with the file contents.
            if (m_analyzer.Running == true)
            {
                m_analyzer.Device.StopCapturing();
            }
            LoadFromBin();
            // Parsing runs only when a list was actually loaded; a cancelled or failed open leaves
            // the current display unchanged.
            if (m_analyzer.FileOpened)
                ParseFileData();
            // VBus monitoring is restarted after loading only when an analyzer is attached.
            if(m_analyzer.Device.isEZPDAnalyzerConnected())
                m_analyzer.DeviceVbus.StartDeviceForVBus();
        }

        /// <summary>
        /// This function is used to open any saved files directly from form .
        /// </summary> 
        public bool LoadFromForm()
        {
            // Only files with the saved trace extension are accepted; anything else is rejected
            // before any existing data is cleared.
            string fileExt = Path.GetExtension(m_analyzer.FileName);

            //Checks file extenstion format.
            if (fileExt != Properties.Resources.CCGxFileFormat)
            {
                UpdateStatus(Properties.Resources.StatusInvalidFileFormatError + m_analyzer.FileName);
                return false;
            }

            m_analyzer.FileOpened = false;
            UpdateStatus(Properties.Resources.StatusOpeningSavedFile);
            UpdateTotalPkt(string.Empty);
            try
            {
                using (FileStream ccgxDatstream = new FileStream(m_analyzer.FileName, FileMode.Open))
                {
                    // Removes existing data and sets display to the first line
                    m_analyzer.CCLineData.Rows.Clear();
                    m_analyzer.DetailedView.Rows.Clear();


                    // InCount is one more than the number of messages to parse; the parse loop
                    // decrements it and stops at zero.
                    m_analyzer.InCount = 1;
                    m_analyzer.DataGridCount = 1;
                    m_analyzer.CCMsgList.Clear();

                    // Needed for C64 bug
                    m_analyzer.FirstMsg = false;
                    
                    //if CCGx file are empty
                    if (ccgxDatstream.Length == 0)
                    {
                        UpdateStatus(Properties.Resources.StatusFileEmpty);
                    }

                    //if file are not empty
                    else
                    {
                        
                        BinaryFormatter binaryFormatter = new BinaryFormatter();
                        // The binder limits deserialization to the packet list types, so a file
                        // holding any other type fails here and is reported as a read error.
                        binaryFormatter.Binder = new CyMsgListBinder();
                        m_analyzer.CCMsgList = (List<UInt32[]>)binaryFormatter.Deserialize(ccgxDatstream);
                        // One more than the message count, so ParsePDPacket runs once per loaded
                        // message.
                        m_analyzer.InCount = m_analyzer.CCMsgList.Count + 1;
                        m_analyzer.FileOpened = true;
                    }
                }
            }
            catch (Exception)
            {
                UpdateStatus(Properties.Resources.StatusFileReadError + m_analyzer.FileName);
                return false;
            }

            //after opening the file UI changes.
            if (m_analyzer.FileOpened)
            {
                UpdateStatus(string.Format(Properties.Resources.FileOpenedString, m_analyzer.FileName + Properties.Resources.Dot));
                UpdateTotalPkt(Properties.Resources.StatusPDPktCnt + m_analyzer.CCMsgList.Count);
            }
            return true;
        }




        /// <summary>
        /// This is method for opening saved files which browses for the file to load.
        /// </summary>
        public void LoadFromBin()
        {
            Stream ccgxDatstream = null;
            m_analyzer.FileOpened = false;
            UpdateStatus(Properties.Resources.StatusOpeningSavedFile);
            UpdateTotalPkt(string.Empty);
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = Properties.Resources.OpentxtFile;
            openFileDialog.Filter = Properties.Resources.CcgxFiles;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Existing data is cleared only after deserialization succeeds, so a bad or
                    // cancelled file keeps the current trace on screen.
                    if ((ccgxDatstream = openFileDialog.OpenFile()) != null)
                    {

                        using (ccgxDatstream)
                        {
                            try
                            {
                                List<UInt32[]> parsedPdMsgs;
                                BinaryFormatter binaryFormatter = new BinaryFormatter();
                                binaryFormatter.Binder = new CyMsgListBinder();
                                if ((parsedPdMsgs = (List<UInt32[]>)binaryFormatter.Deserialize(ccgxDatstream)) != null)
                                {
                                    // Removes existing data and sets display to the first line
                                    m_analyzer.ClearData();
                                    m_analyzer.CCLineData.Rows.Clear();
                                    m_analyzer.DetailedView.Rows.Clear();

                                    m_analyzer.InCount = 1;
                                   m_analyzer.DataGridCount = 1;
                                   m_analyzer.CCMsgList.Clear();
                                   
                                    // Needed for C64 bug
                                   m_analyzer.FirstMsg = false;

                                    m_analyzer.CCMsgList=parsedPdMsgs;
                                    m_analyzer.InCount = m_analyzer.CCMsgList.Count + 1;
                                    m_analyzer.FileOpened = true;
                                    // FileName is updated only on success, so the status message
                                    // below names the file actually loaded.
                                    m_analyzer.FileName = openFileDialog.FileName;
                                }
                            }
                            catch (Exception)
                            {
                                System.Windows.Forms.MessageBox.Show(Properties.Resources.StatusFileReadError, Properties.Resources.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                UpdateStatus(Properties.Resources.StatusFileReadError);
                            }
                        }
                    }

                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show(Properties.Resources.StatusFileOpenError, Properties.Resources.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    UpdateStatus(Properties.Resources.StatusFileReadError);
                }

            }
            else
            {
                UpdateStatus(Properties.Resources.StatusOperationCanceled);
            }

            //after opening the file UI changes.
            if (m_analyzer.FileOpened)
            {
                UpdateStatus(string.Format(Properties.Resources.FileOpenedString, m_analyzer.FileName + Properties.Resources.Dot));
                UpdateTotalPkt(Properties.Resources.StatusPDPktCnt + m_analyzer.CCMsgList.Count);
            }
        }

        /// <summary>
        /// After file IO, parsed data to EZ - PD analyzer data structure.
        /// </summary>
        public void ParseFileData()
        {
          
                // The starting count is kept so InCount can be restored after the loop has run it
                // down to zero.
                int saveCount = m_analyzer.InCount;
                m_analyzer.ResumeDevice = false;
                while(true)
                {
                    // When sorting has added rows, the countdown restarts from the grid row count
                    // instead of the message count.
                    if (m_analyzer.SortFlag)    // When this flag is set we have new rows
                    {
                        m_analyzer.InCount = m_analyzer.CCLineData.RowCount;
                        m_analyzer.SortFlag = false;
                    }
                    try
                    {
                        // The count is tested before decrementing, so a start value of n gives n
                        // minus one parse calls.
                        if (m_analyzer.InCount-- != 0)
                        {
                            if (m_analyzer.CCMsgList.Count != 0)
                            {                               
                                  m_analyzer.PDDataParsing.ParsePDPacket();
                            }
                        }
                        else
                        {

                            // If we are here we've parsed all of the data in the file
                            if (m_analyzer.FileOpened)
                            {

                                {
                                    // Restores InCount to the message count plus one so later code
                                    // sees the loaded size.
                                    m_analyzer.InCount = saveCount;
                                    // m_devLastState is never assigned in this class, so it keeps
                                    // its default of DEVICE_STOPPED and ResumeDevice is not set
                                    // here.
                                    if (m_devLastState == CyDeviceState.DEVICE_RUNNING)
                                        m_analyzer.ResumeDevice = true;
                                }
                            }
                            break;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
        }


        /// <summary>
        /// To Store the Device State.
        /// </summary>
        public enum CyDeviceState : byte
        {
            DEVICE_STOPPED = 0,
            DEVICE_RUNNING = 1,
            DEVICE_FILE_OPENING = 2,
            DEVICE_REMOVED = 3
        }

        /// <summary>
        /// Restricts deserialization of saved files to the packet list types.
        /// </summary>
        private sealed class CyMsgListBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // Resolves without throwing; an unknown type gives null, which fails the check and
                // is rejected.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                // Only the packet list and its UInt32 array element types may be created; any
                // other type in the stream stops deserialization.
                if (type != typeof(List<UInt32[]>) && type != typeof(UInt32[]) && type != typeof(UInt32[][]))
                    throw new SerializationException(typeName);
                return type;
            }
        }

        /// <summary>
        /// The OnStatusUpdate event is used to notify
        /// subscribers of the status messages they wish to see.
        /// </summary>
        public event StatusUpdateEventHandler OnStatusUpdate;
        /// <summary>
        /// The OnTotalPktUpdate event is used to notify subscribers
        /// of the Total PD packet count which is to be displayed on the lower-right corner of the Status Monitor Panel on the Main Page.
        /// </summary>
        public event StatusUpdateEventHandler OnTotalPktUpdate;
        public delegate void StatusUpdateEventHandler(object source, StatusEventArgs e);
        protected virtual void UpdateTotalPkt(string Status)
        {
            StatusEventArgs e = new StatusEventArgs(Status);

            if (OnTotalPktUpdate != null)
                OnTotalPktUpdate(this, e);
        }

        protected virtual void UpdateStatus(string Status)
        {
            StatusEventArgs e = new StatusEventArgs(Status);
            if (OnStatusUpdate != null)
                OnStatusUpdate(this, e);
        }
    
}
}

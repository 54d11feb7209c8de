/*
 * Exports the analyzer's captured packets in one of three formats chosen in a save dialog.
 * SaveDataAsPerRequestedFormat checks that there is data, shows the dialog, and hands the dialog
 * to SaveToBin, SaveToExcel or SaveToCSV according to the selected filter. The binary path
 * serializes the raw message list, the Excel path writes the analyzer's DataTable, and the CSV
 * path walks the grid rows directly. Each path reports progress and outcome through the
 * OnStatusUpdate and OnTotalPktUpdate events.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Data;
using Properties = CCGxProAnalyzer.Properties;


namespace FenraNex
{
    public class CySaveData
    {
        public delegate void StatusUpdateEventHandler(object source, StatusEventArgs e);

        /// <summary>
        /// This Contructor is for CCGx statistcs saving.
        /// </summary>
        /// <param name="EZPDAnalyzer"></param>
        public CySaveData(CyAnalyzer EZPDAnalyzer)
        {
            m_analyzer = EZPDAnalyzer;
            m_UiStatusUpdate = new CyUiUpdateStatus(m_analyzer);
        }

        /// <summary>
        /// Saves the File in the format selected in the save dialog.
        /// </summary>
        public void SaveDataAsPerRequestedFormat()
        {
            // Packet counts elsewhere in this class are RowCount - 1, so a grid with one row or
            // none is treated as holding no packets, and the method returns before any dialog is
            // shown.
            if (m_analyzer.CCLineData.RowCount<=1)
            {
                MessageBox.Show(Properties.Resources.EmptyDataSaveError
                                        , Properties.Resources.ApplicationName
                                        , MessageBoxButtons.OK
                                        , MessageBoxIcon.Asterisk);
                return;
            }
            UpdateStatus(Properties.Resources.StatusSavingDataToFile);
            UpdateTotalPkt(string.Empty);
           using(SaveFileDialog saveFileDialog = new SaveFileDialog())
           {
                saveFileDialog.Filter = Properties.Resources.SaveFilter;
                saveFileDialog.FilterIndex = 0;
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.Title = Properties.Resources.SaveAs;
                // Cancelling the dialog returns before any file is touched; the status line then
                // reads as cancelled.
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    UpdateStatus(Properties.Resources.StatusOperationCanceled);
                    return;
                }
                // FilterIndex is one-based, so it is compared with the constants 1 to 3. The
                // constants are distinct, so at most one branch runs, and an index matching none
                // of them writes nothing.
                if (saveFileDialog.FilterIndex == FORMAT_CCGX)
                    SaveToBin(saveFileDialog);
                if (saveFileDialog.FilterIndex == FORMAT_EXCEL)
                    SaveToExcel(saveFileDialog);
                if (saveFileDialog.FilterIndex == FORMAT_CSV)
                    SaveToCSV(saveFileDialog);
           }
        }

        /// <summary>
        /// Saves the file in EXCEL Format.
        /// </summary>
        public void SaveToExcel(SaveFileDialog saveFileDialog)
        {
            UpdateStatus(Properties.Resources.StatusSaving);
            UpdateTotalPkt(string.Empty);
            // Runs before m_analyzer.DataTable is read below, so the sheet is built from the table
            // as this call leaves it.
            m_analyzer.StoreDataInTableForFiltering();
            
            try
            {
                DataTable dataTable = m_analyzer.DataTable;
                OfficeOpenXml.ExcelPackage pck = new OfficeOpenXml.ExcelPackage();
                OfficeOpenXml.ExcelWorksheet ws = pck.Workbook.Worksheets.Add(Properties.Resources.WorkSheetName);
                // Passing true writes the column names as the header row in A1, with data starting
                // on row 2.
                ws.Cells["A1"].LoadFromDataTable(dataTable, true);
                // Dimension is the used cell range after the load, so every filled column is
                // auto-sized to its content.
                ws.Cells[ws.Dimension.Address].AutoFitColumns();
                // File.Create replaces any existing file at the chosen path.
                using (System.IO.Stream stream = File.Create(saveFileDialog.FileName))
                {
                   pck.SaveAs(stream);
                }
                
                UpdateStatus(Properties.Resources.StatusExcelFileCreation + Properties.Resources.Space + saveFileDialog.FileName);
                // The reported count excludes one grid row, so a grid of 11 rows reports 10
                // packets.
                UpdateTotalPkt(Properties.Resources.DotWithSpace + Properties.Resources.StatusPDPktCnt+(m_analyzer.CCLineData.RowCount - 1));
            }
            catch (Exception)
            {
                // Any failure while building or writing the workbook is reported as an Excel
                // error, and the packet count text is cleared.
                UpdateStatus(Properties.Resources.ExcelError);
                UpdateTotalPkt(string.Empty);
                return;
            }
        }

        /// <summary>
        /// Saves the file in CSV Format.
        /// </summary>
        public void SaveToCSV(SaveFileDialog saveFileDialog)
        {
            try
            {
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.CreatePrompt = true;
                saveFileDialog.Title = Properties.Resources.StatusExportCsv;
                string exportCsvFilePath = saveFileDialog.FileName;
                UpdateStatus(Properties.Resources.StatusCSVCreating);
                UpdateTotalPkt(string.Empty);
                if (m_analyzer.CCLineData.RowCount > 0)
                {
                    string cellText = string.Empty;
                    DataGridViewRow row;

                    using (StreamWriter sw = new StreamWriter(exportCsvFilePath))
                    {
                        // The bound Count - 3 leaves out the last two columns; with 8 columns,
                        // indices 0 to 5 are written. The data loop below uses the same bound, so
                        // headers and values stay aligned.
                        for (int i = 0; i <= m_analyzer.CCLineData.Columns.Count - 3; i++)
                        {
                            if (i > 0)
                            {
                                sw.Write(Properties.Resources.Comma);
                            }
                            sw.Write(m_analyzer.CCLineData.Columns[i].HeaderText);
                        }
                        sw.WriteLine();
                        // Rows.Count - 2 skips the last grid row; with 11 rows, rows 0 to 9 are
                        // written.
                        for (int i = 0; i <= m_analyzer.CCLineData.Rows.Count-2; i++)
                        {
                            // The line break comes before each row except the first, so the file
                            // does not end with an empty line. The header line is already ended by
                            // the WriteLine above.
                            if (i > 0)
                            {
                                sw.WriteLine();
                            }
                            row = m_analyzer.CCLineData.Rows[i];
                            for (int j = 0; j <= m_analyzer.CCLineData.Columns.Count - 3; j++)
                            {
                                if (j > 0)
                                {
                                    sw.Write(Properties.Resources.Comma);
                                }
                                // A cell whose Value is null throws here. The outer catch then
                                // reports the operation as cancelled, and the rows already written
                                // stay in the file.
                                cellText = row.Cells[j].Value.ToString();
                                // Values are written unquoted, so an embedded comma would split
                                // the value into an extra column; it is replaced with a space
                                // instead.
                                cellText = cellText.Replace(',', ' ');
                                // Line breaks inside a cell would start a new CSV record, so they
                                // are turned into spaces.
                                cellText = cellText.Replace(Environment.NewLine, Properties.Resources.Space);
                                sw.Write(cellText);
                            }
                            
                        }
                        sw.Close();
                    }
                }
                UpdateStatus(Properties.Resources.StatusCsvFileCreated + Properties.Resources.Space + exportCsvFilePath);
                UpdateTotalPkt(Properties.Resources.Dot + Properties.Resources.StatusPDPktCnt + (m_analyzer.CCLineData.RowCount - 1));
            }
            catch(Exception)
            {
                UpdateStatus(Properties.Resources.StatusOperationCanceled);
                UpdateTotalPkt(string.Empty);
            }

        }

        /// <summary>
        /// This method is for saving bin file.
        /// </summary>
        public void SaveToBin(SaveFileDialog saveFileDialog)
        {
            try
            {
            UpdateStatus(Properties.Resources.StatusSavingDataToFile);
            UpdateTotalPkt(string.Empty);
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.RestoreDirectory = true;
            saveFileDialog.CreatePrompt = true;
            saveFileDialog.Title = Properties.Resources.StatusExportDataFileTo;
            string exportCcgxFilePath = saveFileDialog.FileName;
            UpdateStatus(Properties.Resources.StatusCreatingCCgxFile);
            UpdateTotalPkt(string.Empty);
            // FileMode.Create truncates an existing file, so the saved list fully replaces its
            // earlier content.
            using (Stream ccgxDatstream = File.Open(exportCcgxFilePath, FileMode.Create))
            {
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                // Serializes the whole List<UInt32[]> of captured messages. This is the type that
                // CyOpenSavedFile deserializes and that its binder accepts.
                binaryFormatter.Serialize(ccgxDatstream, m_analyzer.CCMsgList);
               
            }
            UpdateStatus(Properties.Resources.StatusCCGxFileCreatedAt+Properties.Resources.Space+exportCcgxFilePath);
            // The count comes from the grid rows, not from CCMsgList.Count, so it matches the grid
            // rather than the serialized list.
            UpdateTotalPkt(Properties.Resources.DotWithSpace + Properties.Resources.StatusPDPktCnt + (m_analyzer.CCLineData.RowCount-1));
            }
            catch(Exception)
            {
                // Any open, write or serialization failure is reported as a cancelled operation.
                UpdateStatus(Properties.Resources.StatusOperationCanceled);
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

        /// <summary>
        /// Both helpers wrap the text in StatusEventArgs and raise their event only when a
        /// subscriber is attached; with no subscribers the message is dropped.
        /// </summary>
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

        #region Private Member
        private CyAnalyzer m_analyzer;
        /// <summary>
        /// This object is for using comman Ui functions which is common for all analyzers.
        /// </summary>
        private CyUiUpdateStatus m_UiStatusUpdate;

        //Saves File constants
        private uint FORMAT_CCGX = 1;
        private uint FORMAT_EXCEL = 2;
        private uint FORMAT_CSV = 3;
        #endregion
    }
}

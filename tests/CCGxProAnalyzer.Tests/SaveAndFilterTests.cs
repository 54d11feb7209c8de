/*
 * Saves a loaded capture as .ccgx, Excel and CSV, and filters the grid through the SOP and status
 * combo boxes. Saver makes a CySaveData for the window and collects every status message it
 * raises. The tests hand it a SaveFileDialog whose FileName is the target, then check the last
 * message and read the written file back. The filter test sets the combo boxes and pumps until the
 * grid's pending list is empty before it reads the shown rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FenraNex;
using OfficeOpenXml;
using Xunit;
using Res = CCGxProAnalyzer.Properties.Resources;
using static CCGxProAnalyzer.Tests.TestSupport;

namespace CCGxProAnalyzer.Tests
{
    /// <summary>
    /// Saving a capture in the three formats and filtering the grid, through the main window.
    /// </summary>
    public class SaveAndFilterTests
    {
        public SaveAndFilterTests()
        {
            // Cleared so that these tests run without a device.
            Environment.SetEnvironmentVariable("FENRANEX_DEVICE", null);
        }

        private static CySaveData Saver(CyAnalyzer analyzer, List<string> status)
        {
            CySaveData save = new CySaveData(analyzer);
            // Every status message from the saver is appended, so tests look at the last one,
            // which names the created file.
            save.OnStatusUpdate += (source, e) => status.Add(e.Info);
            return save;
        }

        [Fact]
        public void SavedCcgxReopensWithTheSameRows()
        {
            CyAnalyzer analyzer = StartAnalyzer(SaveCcgx(Capture()));
            string saved = TempFile(".ccgx");
            // Rows are read before saving, so the reopened grid is compared with exactly what was
            // on screen, hidden columns included.
            List<string[]> rows = GridRows(analyzer.CCLineData);
            List<string> status = new List<string>();
            // The target is passed only through the dialog's FileName.
            Saver(analyzer, status).SaveToBin(new SaveFileDialog { FileName = saved });
            Close(analyzer);
            Assert.Equal(Res.StatusCCGxFileCreatedAt + Res.Space + saved, status.Last());

            analyzer = StartAnalyzer(saved);
            // Reopening has to give every cell of every row back unchanged.
            Assert.Equal(rows, GridRows(analyzer.CCLineData));
            Close(analyzer);
        }

        [Fact]
        public void ExcelHoldsTheHeaderAndOneRowPerPacket()
        {
            CyAnalyzer analyzer = StartAnalyzer(SaveCcgx(Capture()));
            string saved = TempFile(".xlsx");
            try
            {
                List<string> status = new List<string>();
                Saver(analyzer, status).SaveToExcel(new SaveFileDialog { FileName = saved });
                Assert.Equal(Res.StatusExcelFileCreation + Res.Space + saved, status.Last());
                using (ExcelPackage package = new ExcelPackage(new FileInfo(saved)))
                {
                    // Index 1 is the first worksheet here.
                    ExcelWorksheet sheet = package.Workbook.Worksheets[1];
                    Assert.Equal(Res.WorkSheetName, sheet.Name);
                    // Six rows: one header row plus one row for each of the five packets.
                    Assert.Equal(6, sheet.Dimension.End.Row);
                    // Sheet cells count from 1 and grid columns count from 0, so cell (1,4) holds
                    // the header of grid column 3.
                    Assert.Equal(analyzer.CCLineData.Columns[3].HeaderText, sheet.Cells[1, 4].Text);
                    Assert.Equal(Res.MSG_TYPE_SRC, sheet.Cells[2, 4].Text);
                    // Row 6 is the fifth packet, and its column 3 is the SOP type, which is a hard
                    // reset.
                    Assert.Equal(Res.SOP_TYPE_HARD_RESET, sheet.Cells[6, 3].Text);
                }
            }
            finally
            {
                Close(analyzer);
            }
        }

        [Fact]
        public void CsvLeavesOutTheHiddenColumns()
        {
            CyAnalyzer analyzer = StartAnalyzer(SaveCcgx(Capture()));
            string saved = TempFile(".csv");
            try
            {
                List<string> status = new List<string>();
                Saver(analyzer, status).SaveToCSV(new SaveFileDialog { FileName = saved });
                Assert.Equal(Res.StatusCsvFileCreated + Res.Space + saved, status.Last());
                string[] lines = File.ReadAllLines(saved);
                // One header line plus five packet lines.
                Assert.Equal(6, lines.Length);
                string[] header = lines[0].Split(',');
                // Only the first 14 grid columns are written; the rest count as hidden.
                Assert.Equal(14, header.Length);
                Assert.Equal(analyzer.CCLineData.Columns[13].HeaderText, header[13]);
                // The first packet's line equals its first 14 cells joined by commas, so these
                // values are written without quoting.
                Assert.Equal(string.Join(",", GridRows(analyzer.CCLineData)[0].Take(14)), lines[1]);
            }
            finally
            {
                Close(analyzer);
            }
        }

        [Fact]
        public void SaveMenuRefusesAnEmptyGridAndReportsCancel()
        {
            CyAnalyzer analyzer = StartAnalyzer();
            try
            {
                // With nothing loaded, Save shows only the empty-data message and no file dialog.
                Assert.Equal(new[] { Res.EmptyDataSaveError }, Dialogs(analyzer.saveToolStripMenuItem.PerformClick));

                // Records are added straight to the list. InCount is set to one more than their
                // count, matching Clear, which leaves InCount at 1 with no records.
                analyzer.CCMsgList.AddRange(Capture());
                analyzer.InCount = 6;
                NewRowsFromRecords(analyzer);
                // This time the save dialog opens, and pressing Cancel has to leave the
                // operation-cancelled status.
                Dialogs(analyzer.saveToolStripMenuItem.PerformClick, dialog => Click(dialog, "Cancel"));
                Assert.Equal(Res.StatusOperationCanceled, analyzer.StatusLabel.Text);
            }
            finally
            {
                Close(analyzer);
            }
        }

        private static void NewRowsFromRecords(CyAnalyzer analyzer)
        {
            // Builds the grid rows from CCMsgList in the same way as when a saved file is opened.
            new CyOpenSavedFile(analyzer).ParseFileData();
            // Waits until every record has a row, plus the placeholder row.
            Pump(() => analyzer.CCLineData.RowCount == analyzer.CCMsgList.Count + 1);
        }

        [Fact]
        public void FilterShowsOnlyMatchingRowsAndNoneShowsAll()
        {
            CyAnalyzer analyzer = StartAnalyzer(SaveCcgx(Capture()));
            try
            {
                analyzer.SopComboBox.SelectedItem = Res.SOP_TYPE_SOP_PRIME;
                // The filter's result is read only once the pending grid list has drained.
                Pump(() => analyzer.DataGridListCount == 0);
                Assert.Equal(new[] { "3" }, GridRows(analyzer.CCLineData).Select(r => r[0]));

                analyzer.SopComboBox.SelectedItem = Res.SOP_TYPE_HARD_RESET;
                Pump(() => analyzer.DataGridListCount == 0);
                Assert.Equal(new[] { "5" }, GridRows(analyzer.CCLineData).Select(r => r[0]));

                analyzer.SopComboBox.SelectedItem = Res.SOP_TYPE_SOP;
                // Both filters apply together: SOP plus Error leaves only packet 4.
                analyzer.StatusComboBox.SelectedItem = Res.Error;
                Pump(() => analyzer.DataGridListCount == 0);
                Assert.Equal(new[] { "4" }, GridRows(analyzer.CCLineData).Select(r => r[0]));
                // A filtered row keeps the colour it had in the full grid.
                Assert.Equal(Color.Tomato, analyzer.CCLineData.Rows[0].DefaultCellStyle.BackColor);

                analyzer.StatusComboBox.SelectedItem = Res.OK;
                Pump(() => analyzer.DataGridListCount == 0);
                Assert.Equal(new[] { "1", "2" }, GridRows(analyzer.CCLineData).Select(r => r[0]));
                // Combining both filters sets SortFlag.
                Assert.True(analyzer.SortFlag);

                // Setting None in both boxes brings back all five rows with their first colours.
                analyzer.SopComboBox.SelectedItem = Res.None;
                analyzer.StatusComboBox.SelectedItem = Res.None;
                Pump(() => analyzer.DataGridListCount == 0);
                Assert.Equal(new[] { "1", "2", "3", "4", "5" }, GridRows(analyzer.CCLineData).Select(r => r[0]));
                Assert.Equal(Color.PowderBlue, analyzer.CCLineData.Rows[0].DefaultCellStyle.BackColor);
            }
            finally
            {
                Close(analyzer);
            }
        }
    }
}

/*
 * Starts the main window with FENRANEX_DEVICE cleared, so no device is attached, and checks what
 * it shows. Most tests feed it a capture: the five-record list from Capture is serialized by
 * SaveCcgx and passed on the command line or through File > Open. Tests drive the window by
 * setting grid cells and clicking menu items, then let the message loop run with
 * Application.DoEvents or Pump before asserting. Modal dialogs are answered through Dialogs. Every
 * test closes the analyzer with Close, which stops its VBus thread and USB devices before the form
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FenraNex;
using Xunit;
using Res = CCGxProAnalyzer.Properties.Resources;
using static CCGxProAnalyzer.Tests.TestSupport;

namespace CCGxProAnalyzer.Tests
{
    /// <summary>
    /// The main window as Program starts it, without the analyzer device.
    /// </summary>
    public class MainWindowTests
    {
        public MainWindowTests()
        {
            // Cleared in the constructor, which xUnit runs once per test, so a value left behind
            // by another class cannot bring in a device.
            Environment.SetEnvironmentVariable("FENRANEX_DEVICE", null);
        }

        [Fact]
        public void StartWithoutDeviceDisablesTheDeviceControls()
        {
            CyAnalyzer analyzer = StartAnalyzer();
            try
            {
                Assert.Equal(Res.StatusDevDisconnected, analyzer.StatusLabel.Text);
                Assert.False(analyzer.StartStopButton.Enabled);
                Assert.False(analyzer.StartStopToolStripMenu.Enabled);
                Assert.False(analyzer.getFirmwareVersionToolStripMenuItem.Enabled);
                Assert.False(analyzer.downloadFirmwareToolStripMenuItem.Enabled);
                Assert.False(analyzer.CCTerminationSettingsToolStripMenuItem.Enabled);
                // 15000 is the limit the window starts with when no file or device changes it.
                Assert.Equal(15000, analyzer.SetLimit);
            }
            finally
            {
                Close(analyzer);
            }
        }

        [Fact]
        public void CommandLineCaptureShowsOneColouredRowPerRecord()
        {
            // Capture holds records 1 to 5, and only record 4 lacks the RECEIVED_OK bit, using
            // 0x20000000 instead.
            string file = SaveCcgx(Capture());
            CyAnalyzer analyzer = StartAnalyzer(file);
            try
            {
                // GridRows skips the grid's trailing new-row placeholder, so five records give
                // five rows here while RowCount is 6.
                List<string[]> rows = GridRows(analyzer.CCLineData);
                Assert.Equal(new[] { "1", "2", "3", "4", "5" }, rows.Select(r => r[0]));
                // Record 4, the one without RECEIVED_OK, is the only row that shows Error.
                Assert.Equal(new[] { Res.OK, Res.OK, Res.OK, Res.Error, Res.OK }, rows.Select(r => r[1]));
                Assert.Equal(new[] { Res.SOP_TYPE_SOP, Res.SOP_TYPE_SOP, Res.SOP_TYPE_SOP_PRIME, Res.SOP_TYPE_SOP, Res.SOP_TYPE_HARD_RESET }, rows.Select(r => r[2]));
                Assert.Equal(Res.MSG_TYPE_SRC, rows[0][3]);
                Assert.Equal(Color.PowderBlue, analyzer.CCLineData.Rows[0].DefaultCellStyle.BackColor);
                Assert.Equal(Color.AliceBlue, analyzer.CCLineData.Rows[1].DefaultCellStyle.BackColor);
                // The error row is coloured Tomato; rows 0 and 1 get different colours by message
                // type.
                Assert.Equal(Color.Tomato, analyzer.CCLineData.Rows[3].DefaultCellStyle.BackColor);
                Assert.Equal(Res.StatusPDPktCnt + "5", analyzer.TotalPkt.Text);
                // The status text puts the opened file's path into the FileOpenedString format,
                // followed by Res.Dot.
                Assert.Equal(string.Format(Res.FileOpenedString, file + Res.Dot), analyzer.StatusLabel.Text);
            }
            finally
            {
                Close(analyzer);
            }
        }

        [Fact]
        public void CommandLineRejectsOtherExtensionsAndUnreadableFiles()
        {
            string text = TempFile(".txt");
            File.WriteAllText(text, "not a capture");
            CyAnalyzer analyzer = StartAnalyzer(text);
            // A wrong extension is refused by name, and the grid keeps only its placeholder row,
            // so RowCount is 1.
            Assert.Equal(Res.StatusInvalidFileFormatError + text, analyzer.StatusLabel.Text);
            Assert.Equal(1, analyzer.CCLineData.RowCount);
            Close(analyzer);

            string broken = TempFile(".ccgx");
            File.WriteAllText(broken, "not a capture");
            analyzer = StartAnalyzer(broken);
            // A .ccgx that cannot be deserialized gives the read error instead, again with the
            // path appended.
            Assert.Equal(Res.StatusFileReadError + broken, analyzer.StatusLabel.Text);
            Assert.Equal(1, analyzer.CCLineData.RowCount);
            Close(analyzer);
        }

        [Fact]
        public void FileOpenLoadsTheChosenCapture()
        {
            // Only the first three records are saved, so the expected counts differ from the
            // command-line test.
            string file = SaveCcgx(Capture().Take(3).ToList());
            CyAnalyzer analyzer = StartAnalyzer();
            try
            {
                // The open dialog is answered by typing the path and pressing Open.
                Dialogs(analyzer.openToolStripMenuItem.PerformClick,
                        dialog => ChooseFile(dialog, file, "Open"));
                // Waits for three rows plus the placeholder, since the rows can show up only after
                // the dialog has returned.
                Pump(() => analyzer.CCLineData.RowCount == 4);
                Assert.Equal(new[] { "1", "2", "3" }, GridRows(analyzer.CCLineData).Select(r => r[0]));
                Assert.Equal(Res.StatusPDPktCnt + "3", analyzer.TotalPkt.Text);
                Assert.Equal(file, analyzer.FileName);
            }
            finally
            {
                Close(analyzer);
            }
        }

        [Fact]
        public void SelectingARowShowsItsRecordInTheDetailedView()
        {
            CyAnalyzer analyzer = StartAnalyzer(SaveCcgx(Capture()));
            try
            {
                // Changing CurrentCell and then pumping lets the selection handlers fill
                // DetailedView.
                analyzer.CCLineData.CurrentCell = analyzer.CCLineData.Rows[2].Cells[0];
                Application.DoEvents();
                List<string> details = Details(analyzer.DetailedView);
                // Row 2 is the SOP' record, and its detail list starts with the SOP type.
                Assert.Equal(Res.SOP_TYPE + " = " + Res.SOP_TYPE_SOP_PRIME, details[0]);
                // The record's header word also holds RECEIVED_OK and SOP_PRIME, yet only 0x164F
                // is shown, so the view keeps just the low 16 bits.
                Assert.Contains(Res.Header + " = 0x164F", details);

                analyzer.CCLineData.CurrentCell = analyzer.CCLineData.Rows[0].Cells[0];
                Application.DoEvents();
                // In the same way, record 1's header RECEIVED_OK | 0x2161 shows as 0x2161.
                Assert.Contains(Res.Header + " = 0x2161", Details(analyzer.DetailedView));
            }
            finally
            {
                Close(analyzer);
            }
        }

        [Fact]
        public void GoToPacketSelectsThatRowAndRefusesOthers()
        {
            CyAnalyzer analyzer = StartAnalyzer(SaveCcgx(Capture()));
            try
            {
                // The GoTo dialog stays open through the refused inputs, so all three entries go
                // through one dialog. Each refusal opens a message box, which the else branch
                // closes.
                List<string> seen = Dialogs(analyzer.goToPacketToolStripMenuItem.PerformClick, dialog =>
                {
                    if (dialog is CyGoToLine)
                    {
                        // Pasted text that is no number is refused like an out-of-range one.
                        Control<TextBox>(dialog, "GoToTextBox").Text = "x";
                        Click(dialog, "OK");
                        Control<TextBox>(dialog, "GoToTextBox").Text = "9";
                        Click(dialog, "OK");
                        Control<TextBox>(dialog, "GoToTextBox").Text = "4";
                        Click(dialog, "OK");
                    }
                    else
                    {
                        dialog.Close();
                    }
                });
                // Both "x" and "9" give InvalidPDNumber, since five records exist and 9 is past
                // them.
                Assert.Equal(2, seen.Count(text => text == Res.InvalidPDNumber));
                Assert.Equal(4, analyzer.GoToPktLimit);
                // Packet number 4 selects zero-based row 3.
                Assert.Equal(3, analyzer.CCLineData.CurrentRow.Index);
                Assert.True(analyzer.CCLineData.CurrentRow.Selected);
            }
            finally
            {
                Close(analyzer);
            }
        }

        [Fact]
        public void ClearEmptiesGridsRecordsAndCounters()
        {
            CyAnalyzer analyzer = StartAnalyzer(SaveCcgx(Capture()));
            try
            {
                analyzer.CCLineData.CurrentCell = analyzer.CCLineData.Rows[1].Cells[0];
                Application.DoEvents();
                // A row is selected first, so that Clear also has to empty the detailed view.
                analyzer.clearToolStripMenuItem.PerformClick();
                Application.DoEvents();
                // Both grids go back to only their placeholder row.
                Assert.Equal(1, analyzer.CCLineData.RowCount);
                Assert.Equal(1, analyzer.DetailedView.RowCount);
                Assert.Empty(analyzer.CCMsgList);
                Assert.Equal(0, analyzer.DataGridListCount);
                // InCount and DataGridCount go back to 1 while no record is held, not to 0.
                Assert.Equal(1, analyzer.InCount);
                Assert.Equal(1, analyzer.DataGridCount);
                Assert.False(analyzer.ClearFlag);
                Assert.Equal(Res.StatusPDPktCnt + "0", analyzer.TotalPkt.Text);
            }
            finally
            {
                Close(analyzer);
            }
        }

        [Fact]
        public void AboutShowsTitleVersionAndCopyright()
        {
            CyAboutPDAnalyzerForm about = null;
            CyAnalyzer analyzer = StartAnalyzer();
            try
            {
                // Assertions run inside the answer; if one throws, Dialogs closes the form and
                // rethrows once the menu click has returned.
                Dialogs(analyzer.aboutToolStripMenuItem.PerformClick, dialog =>
                {
                    about = (CyAboutPDAnalyzerForm)dialog;
                    Assert.Equal("About " + about.ProductTitle, about.Text);
                    Assert.Equal(about.ProductTitle, Control<Label>(about, "ProductTitleLabel").Text);
                    Assert.Equal("Version " + about.ProductVersion, Control<Label>(about, "VersionLabel").Text);
                    Assert.Equal(about.CopyRightsDetail, Control<Label>(about, "CopyrightLabel").Text);
                    // Closing the form ends ShowDialog, so the click that opened it can return.
                    about.Close();
                });
                // Confirms that the About dialog actually opened and was checked.
                Assert.NotNull(about);
            }
            finally
            {
                Close(analyzer);
            }
        }
    }
}

/*
 * Runs the firmware download dialog end to end against a traffic file. The constructor writes the
 * traffic file and points FENRANEX_DEVICE at it before starting the analyzer, and Dispose clears
 * the variable after the analyzer is closed. Cyacd writes a three-row download file whose
 * checksums are right, or off by one for a chosen row. Download opens the dialog through the given
 * action, answers the file dialog and the message boxes through Dialogs, and stores the dialog's
 * log and progress bar before pressing Exit. The tests then check the status texts, the message
 * boxes and whether the analyzer's controls become usable again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FenraNex;
using Xunit;
using Res = CCGxProAnalyzer.Properties.Resources;
using static CCGxProAnalyzer.Tests.TestSupport;

namespace CCGxProAnalyzer.Tests
{
    /// <summary>
    /// Firmware download through the analyzer's bootloader, as the Device menu starts it.
    /// </summary>
    public class FirmwareTests : IDisposable
    {
        /// <summary>
        /// Path of the traffic file; the bad-checksum test moves it away and back to act out
        /// unplugging the device.
        /// </summary>
        private readonly string m_traffic;
        private readonly CyAnalyzer m_analyzer;
        /// <summary>
        /// Set by Download from the dialog's status box just before Exit, because the dialog is
        /// gone once Download returns.
        /// </summary>
        private string m_log;
        private int m_progress;

        public FirmwareTests()
        {
            // A single received GoodCRC record is all the traffic the analyzer gets.
            m_traffic = TrafficFile(new[] { Record(1, RECEIVED_OK | GOOD_CRC) });
            // Set before StartAnalyzer, so the analyzer starts with this file already in place.
            Environment.SetEnvironmentVariable("FENRANEX_DEVICE", m_traffic);
            m_analyzer = StartAnalyzer();
        }

        public void Dispose()
        {
            Close(m_analyzer);
            // Cleared only after Close, so the analyzer never runs without its file while the test
            // is still open.
            Environment.SetEnvironmentVariable("FENRANEX_DEVICE", null);
        }

        /// <summary>
        /// A .cyacd file: a header line, then three rows of 64 bytes; badRow gets a wrong checksum.
        /// </summary>
        private static string Cyacd(int badRow = -1)
        {
            List<string> lines = new List<string> { "1E0011A10000" };
            for (int row = 0; row < 3; row++)
            {
                // The third byte carries the row index and the fifth carries 64, the number of
                // data bytes that follow.
                List<byte> bytes = new List<byte> { 0, 0, (byte)row, 0, 64 };
                // Data byte i is i*row, so row 0 is all zeros and row 2 reaches 126 at most, which
                // always fits a byte.
                bytes.AddRange(Enumerable.Range(0, 64).Select(i => (byte)(i * row)));
                byte sum = 0;
                foreach (byte b in bytes)
                    sum += b;
                // Makes all bytes of the row sum to 0 mod 256. Row 0 sums to 64, so its checksum
                // is (byte)-64 = 0xC0. Row 1 sums to 2081 (33 mod 256), which gives 0xDF, or 0xE0
                // when it is the bad row.
                bytes.Add((byte)(-sum + (row == badRow ? 1 : 0)));
                lines.Add(":" + string.Concat(bytes.Select(b => b.ToString("X2"))));
            }
            string path = TempFile(".cyacd");
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>
        /// Opens the download dialog with open, lets inspect look at it, loads cyacd, programs
        /// it and exits. Returns the texts of the message boxes.
        /// </summary>
        private List<string> Download(Action open, string cyacd, Action<Form> inspect = null)
        {
            // Three kinds of window reach the answer: the download dialog, a message box, and any
            // other window, which is taken to be the file dialog that Load File... opens.
            return Dialogs(open, dialog =>
            {
                if (dialog is CyDownloadFirmwareForm)
                {
                    // inspect runs before anything is loaded, while the analyzer still shows the
                    // state it was in when the dialog opened.
                    if (inspect != null)
                        inspect(dialog);
                    Click(dialog, "Load File...");
                    Click(dialog, "Program");
                    TextBox log = Control<TextBox>(dialog, "StatusTxtBox");
                    // Waits up to 10 s for either outcome. On a timeout it goes on anyway, and the
                    // assertions catch the failure.
                    Pump(() => log.Text.Contains(Res.StatusDownloadSuccess) || m_analyzer.StatusLabel.Text == Res.StatusDownloadFailed, 10000);
                    // A short extra pump lets the last log lines and progress updates arrive
                    // before they are read.
                    Wait(300);
                    m_log = log.Text;
                    m_progress = Control<ProgressBar>(dialog, "Statusbar").Value;
                    Click(dialog, "Exit");
                }
                else if (dialog.GetType().Name == "MessageBoxForm")
                {
                    dialog.Close();
                }
                else
                {
                    ChooseFile(dialog, cyacd, "Open");
                }
            });
        }

        [Fact]
        public void DownloadProgramsAValidFileAndTheAnalyzerComesBack()
        {
            bool loadEnabled = false, bootloaderConnected = false;
            string status = null;
            // Reads the Load button, the bootloader connection and the analyzer's status while the
            // dialog is open and before programming starts.
            List<string> seen = Download(m_analyzer.downloadFirmwareToolStripMenuItem.PerformClick, Cyacd(), dialog =>
            {
                loadEnabled = Control<Button>(dialog, "FileLoad").Enabled;
                bootloaderConnected = ((CyDownloadFirmwareForm)dialog).GetHidDevice();
                status = m_analyzer.StatusLabel.Text;
            });
            Assert.True(loadEnabled);
            Assert.True(bootloaderConnected);
            Assert.StartsWith(Res.StatusBootloaderHIDDev, status);
            Assert.EndsWith(Res.StatusBootloaderHIDBootloader, status);
            // Only the dialog title and the file dialog title are seen, so no message box
            // appeared.
            Assert.Equal(new[] { "Download Firmware", Res.OpenCyacdFile }, seen);
            Assert.Equal(100, m_progress);
            Assert.Contains(Res.StatusDLStartedat, m_log);
            Assert.Contains(Res.StatusDownloadSuccess, m_log);
            Assert.Contains(Res.StatusDownloadEndat, m_log);
            // After Exit, Start/Stop has to come back within 5 s.
            Assert.True(Pump(() => m_analyzer.StartStopButton.Enabled, 5000));
        }

        [Fact]
        public void ARowWithABadChecksumFailsTheDownload()
        {
            // Row 1 gets a wrong checksum, so Program has to fail with a message box.
            List<string> seen = Download(m_analyzer.downloadFirmwareToolStripMenuItem.PerformClick, Cyacd(badRow: 1));
            Assert.Contains(Res.ProgramFailedError, seen);
            Assert.Equal(0, m_progress);
            Assert.DoesNotContain(Res.StatusDownloadSuccess, m_log);
            Assert.Equal(Res.StatusDownloadFailed, m_analyzer.StatusLabel.Text);
            // A failed download leaves the analyzer unusable until the device comes back.
            Assert.False(m_analyzer.StartStopButton.Enabled);

            // Unplugging the device left in bootloader mode and plugging it back in brings the analyzer back.
            File.Move(m_traffic, m_traffic + ".unplugged");
            // Keeps the file away for 600 ms before restoring it.
            Wait(600);
            File.Move(m_traffic + ".unplugged", m_traffic);
            Assert.True(Pump(() => m_analyzer.StartStopButton.Enabled, 5000));
            Assert.True(m_analyzer.downloadFirmwareToolStripMenuItem.Enabled);
            Assert.True(m_analyzer.getFirmwareVersionToolStripMenuItem.Enabled);
            Assert.Equal(Res.StatusDevConnected, m_analyzer.StatusLabel.Text);
        }

        [Fact]
        public void F1WithoutAUserGuideSaysSo()
        {
            // Calls the protected Control.OnKeyUp through reflection, so the dialog's KeyUp
            // handlers see F1. Because inspect runs first, the download still loads and programs
            // afterwards.
            List<string> seen = Download(m_analyzer.downloadFirmwareToolStripMenuItem.PerformClick, Cyacd(), dialog =>
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { new KeyEventArgs(Keys.F1) }));
            Assert.Contains(Res.UserGuideError, seen);
            Assert.True(Pump(() => m_analyzer.StartStopButton.Enabled, 5000));
        }
    }
}

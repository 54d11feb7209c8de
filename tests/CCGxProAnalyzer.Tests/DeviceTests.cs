/*
 * Drives a whole CyAnalyzer window against the simulated analyzer, which reads its records from a
 * traffic file named by the FENRANEX_DEVICE environment variable. Each test gets a fresh file of
 * ten records and a fresh window from the constructor, clicks the window's buttons and menu items,
 * and uses Pump to wait until the grid, status bar or VBUS boxes reach the expected state, since
 * device polling runs on a timer and reaches the form through posted callbacks. Moving the file
 * away makes the device vanish, and moving it back makes it return.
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
    /// Live capture and the device menus, with the analyzer stand-in replaying a traffic file.
    /// </summary>
    public class DeviceTests : IDisposable
    {
        private readonly string m_traffic;
        private readonly CyAnalyzer m_analyzer;

        /// <summary>
        /// Ten records, serial numbers 1 to 10; the first reads 5 V and 2 A.
        /// </summary>
        public DeviceTests()
        {
            // Every record starts as a plain received GoodCRC; the first becomes a one-object
            // Source Capabilities whose word 13, 2768, reads as 2 A, and record 5 gets the CRC
            // error bit in its status word so its row turns Tomato.
            List<uint[]> records = Enumerable.Range(1, 10).Select(i => Record((uint)i, RECEIVED_OK | GOOD_CRC)).ToList();
            records[0] = Record(1, RECEIVED_OK | SOURCE_CAP, 0x0001912C);
            records[0][13] = 2768;
            records[4][1] = 0x20000000 | GOOD_CRC;
            m_traffic = TrafficFile(records);
            // The variable is set before StartAnalyzer so the window finds the device at start-up.
            Environment.SetEnvironmentVariable("FENRANEX_DEVICE", m_traffic);
            m_analyzer = StartAnalyzer();
        }

        public void Dispose()
        {
            // A capture thread ends after its last read times out.
            Wait(1500);
            // The variable is cleared only once the window is closed, so the test's file backs the
            // device for the window's whole life.
            Close(m_analyzer);
            Environment.SetEnvironmentVariable("FENRANEX_DEVICE", null);
        }

        private void StartStop()
        {
            // The same button starts and stops, so successive calls alternate between the two.
            m_analyzer.StartStopButton.PerformClick();
        }

        [Fact]
        public void StartUpWithTheDeviceShowsItConnectedWithVbus()
        {
            Assert.Equal(Res.StatusDevConnected, m_analyzer.StatusLabel.Text);
            Assert.True(m_analyzer.StartStopButton.Enabled);
            Assert.True(m_analyzer.StartStopToolStripMenu.Enabled);
            Assert.True(m_analyzer.CCTerminationSettingsToolStripMenuItem.Enabled);
            // VBUS is read even before any capture, so the boxes fill while idle; the wait allows
            // several seconds for the first reading.
            Assert.True(Pump(() => m_analyzer.VBusVoltToolStripTxtBox.Text == "5 V", 3000));
            Assert.Equal("2 A", m_analyzer.VBusCurrentToolStripTxtBox.Text);
        }

        [Fact]
        public void StartFillsTheGridAndStopStopsIt()
        {
            StartStop();
            Assert.True(m_analyzer.DeviceStarted);
            Assert.False(m_analyzer.DataFilterToolstrip.Enabled);
            Assert.False(m_analyzer.setCaptureLimitToolStripMenuItem.Enabled);
            // The grid keeps one row beyond the records, so ten records give eleven rows, and the
            // first column holds the serial numbers in order.
            Assert.True(Pump(() => m_analyzer.CCLineData.RowCount == 11));
            Assert.Equal(Enumerable.Range(1, 10).Select(i => i.ToString()), GridRows(m_analyzer.CCLineData).Select(r => r[0]));
            Assert.Equal(Color.PowderBlue, m_analyzer.CCLineData.Rows[0].DefaultCellStyle.BackColor);
            Assert.Equal(Color.Tomato, m_analyzer.CCLineData.Rows[4].DefaultCellStyle.BackColor);
            // The VBUS boxes keep updating during capture; on failure the message shows what they
            // held.
            Assert.True(Pump(() => m_analyzer.VBusVoltToolStripTxtBox.Text == "5 V" && m_analyzer.VBusCurrentToolStripTxtBox.Text == "0 A", 3000), m_analyzer.VBusVoltToolStripTxtBox.Text + m_analyzer.VBusCurrentToolStripTxtBox.Text);

            StartStop();
            Assert.False(m_analyzer.DeviceStarted);
            Assert.Equal(Res.StatusDevStopped, m_analyzer.StatusLabel.Text);
            // The packet counter shows all ten records.
            Assert.Equal(Res.StatusPDPktCnt + "10", m_analyzer.TotalPkt.Text);
            Assert.Equal(Res.StartToolstrip, m_analyzer.StartStopToolStripMenu.Text);
            Assert.True(m_analyzer.DataFilterToolstrip.Enabled);

            // Starting again at once, while the stopped capture still waits on its last read,
            // captures the ten records again.
            List<string> seen = Dialogs(() =>
            {
                StartStop();
                // Twenty-one rows are both runs' ten records plus the extra row.
                Pump(() => m_analyzer.CCLineData.RowCount == 21, 5000);
            });
            Assert.Empty(seen);
            Assert.True(m_analyzer.DeviceStarted);
            Assert.Equal(21, m_analyzer.CCLineData.RowCount);
        }

        [Fact]
        public void ClearDuringCaptureRefillsFromRecordOne()
        {
            StartStop();
            Assert.True(Pump(() => m_analyzer.CCLineData.RowCount == 11));
            // Clear empties the grid at once while the capture goes on and refills it from serial
            // 1.
            m_analyzer.clearToolStripMenuItem.PerformClick();
            Assert.True(m_analyzer.CCLineData.RowCount < 11);
            Assert.True(Pump(() => m_analyzer.CCLineData.RowCount == 11));
            // The pause lets late records arrive; CCMsgList must still hold exactly ten, with none
            // left over from before the clear.
            Wait(500);
            Assert.Equal(10, m_analyzer.CCMsgList.Count);
            Assert.Equal(Enumerable.Range(1, 10).Select(i => i.ToString()), GridRows(m_analyzer.CCLineData).Select(r => r[0]));
        }

        private List<string> SetCaptureLimit(string limit)
        {
            // Dialogs runs the menu click and hands each window that opens to the callback; its
            // result holds the message texts, which the callers check.
            return Dialogs(m_analyzer.setCaptureLimitToolStripMenuItem.PerformClick, dialog =>
            {
                if (dialog is CySetCaptureLimit)
                {
                    Control<TextBox>(dialog, "MaxLimitTextBox").Text = limit;
                    Click(dialog, "OK");
                    // A refused value shows a message and leaves the limit dialog open, so it is
                    // closed here for the test to go on.
                    if (dialog.Visible)
                        dialog.Close();
                }
                else
                {
                    // Any other window is closed unanswered.
                    dialog.Close();
                }
            });
        }

        [Fact]
        public void CaptureStopsAtTheLimit()
        {
            SetCaptureLimit("5");
            Assert.Equal(5, m_analyzer.SetLimit);
            List<string> seen = Dialogs(() =>
            {
                StartStop();
                // The analyzer stops itself once five records are in; the half-second wait lets
                // any late message box show before the list is checked.
                Pump(() => m_analyzer.MaxLimitReached && !m_analyzer.DeviceStarted, 10000);
                Wait(500);
            });
            Assert.Equal(new[] { Res.MaxLimitReachedInfo }, seen);
            // Exactly the limit of records reaches the grid, not counting the extra row.
            Assert.Equal(5, m_analyzer.CCLineData.RowCount - 1);
            Assert.Equal(Res.StatusDevStopped, m_analyzer.StatusLabel.Text);

            // Once the limit is reached, setting the same limit again is refused with
            // AlredyReachedLimit.
            Assert.Contains(Res.AlredyReachedLimit, SetCaptureLimit("5"));
            Assert.Equal(5, m_analyzer.SetLimit);
            // Pasted text that is no number is refused and keeps the limit.
            Assert.Contains(Res.InvalidCaptureLimit, SetCaptureLimit("5x"));
            Assert.Equal(5, m_analyzer.SetLimit);
        }

        [Fact]
        public void UnplugStopsTheCaptureAndPlugEnablesStartAgain()
        {
            StartStop();
            Assert.True(Pump(() => m_analyzer.CCLineData.RowCount == 11));
            string away = m_traffic + ".away";
            List<string> seen = Dialogs(() =>
            {
                // The device list polls every 250 ms, so the removal shows within the wait; the
                // clear-data question that follows is answered No.
                File.Move(m_traffic, away);
                Pump(() => m_analyzer.StatusLabel.Text == Res.StatusDevDisconnected, 5000);
            }, dialog => Click(dialog, "No"));
            Assert.Equal(new[] { Res.WarningOnClearData }, seen);
            // After removal the capture has stopped, the device items are disabled and the grid
            // holds only its extra row.
            Assert.False(m_analyzer.Running);
            Assert.False(m_analyzer.StartStopButton.Enabled);
            Assert.False(m_analyzer.getFirmwareVersionToolStripMenuItem.Enabled);
            Assert.Equal(1, m_analyzer.CCLineData.RowCount);

            // Moving the file back raises an attach on a later poll, which enables Start again.
            File.Move(away, m_traffic);
            Assert.True(Pump(() => m_analyzer.StartStopButton.Enabled, 5000));
            Assert.Equal(Res.StatusDevConnected, m_analyzer.StatusLabel.Text);
        }

        [Fact]
        public void CCTerminationIsSentKeptAndReset()
        {
            Action<Form> chooseRdRa = dialog =>
            {
                Control<RadioButton>(dialog, "RdCC1").Checked = true;
                Control<RadioButton>(dialog, "RaCC2").Checked = true;
                Click(dialog, "OK");
            };
            Dialogs(m_analyzer.CCTerminationSettingsToolStripMenuItem.PerformClick, chooseRdRa);
            Assert.Equal(3, m_analyzer.TerminationSettingsCC1);
            Assert.Equal(2, m_analyzer.TerminationSettingsCC2);
            Assert.Equal(Res.StatusCCTerminationSet, m_analyzer.StatusLabel.Text);

            bool rpLeftOnCC1 = false;
            Dialogs(m_analyzer.CCTerminationSettingsToolStripMenuItem.PerformClick, dialog =>
            {
                Assert.True(Control<RadioButton>(dialog, "RdCC1").Checked);
                Assert.True(Control<RadioButton>(dialog, "RaCC2").Checked);
                // Reset clears the choices at once, and the cleared values stick even though the
                // dialog is then closed without OK.
                Click(dialog, "Reset");
                Assert.False(Control<RadioButton>(dialog, "RdCC1").Checked);
                // Ra on CC2, then Rp on CC2: Rp is the one choice left on CC1.
                Control<RadioButton>(dialog, "RaCC2").Checked = true;
                Control<RadioButton>(dialog, "RpCC2").Checked = true;
                rpLeftOnCC1 = Control<RadioButton>(dialog, "RpCC1").Enabled && !Control<RadioButton>(dialog, "RaCC1").Enabled;
                dialog.Close();
            });
            Assert.Equal(0, m_analyzer.TerminationSettingsCC1);
            Assert.Equal(0, m_analyzer.TerminationSettingsCC2);
            Assert.Equal(Res.CCSettingCleared, m_analyzer.StatusLabel.Text);
            Assert.True(rpLeftOnCC1);
        }

        [Fact]
        public void FirmwareVersionIsTheDevicesOwn()
        {
            List<string> seen = Dialogs(m_analyzer.getFirmwareVersionToolStripMenuItem.PerformClick);
            // The text joins FWVersion, a space, HexString and the device's BcdDevice formatted
            // with HexConversion, so it must match the firmware number the device reports.
            Assert.Equal(new[] { Res.FWVersion + Res.Space + Res.HexString + m_analyzer.Device.MyDevice.BcdDevice.ToString(Res.HexConversion) }, seen);
        }
    }
}

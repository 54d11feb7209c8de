using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using System.Windows.Forms;
using FenraNex;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace CCGxProAnalyzer.Tests
{
    /// <summary>
    /// Builds capture records and files, and drives the program's windows as a user would: the
    /// message loop runs while a test waits, and dialogs that open are answered by the test.
    /// </summary>
    internal static class TestSupport
    {
        public const uint RECEIVED_OK = 0x80000000;
        public const uint SOP_PRIME = 1u << 16;
        public const uint HARD_RESET = 5u << 16;
        // PD headers: type, data role (bit 5), spec revision 2.0 (bit 6), power role (bit 8),
        // message id (bits 9-11), object count (bits 12-14).
        public const uint SOURCE_CAP = 0x2161, GOOD_CRC = 0x0041, REQUEST = 0x1042;

        public static uint[] Record(uint serial, uint header, params uint[] objects)
        {
            uint[] record = new uint[16];
            record[0] = serial;
            record[1] = header;
            objects.CopyTo(record, 2);
            record[10] = serial * 1000;
            record[11] = serial * 1000 + 40;
            record[12] = 909;
            record[13] = 2048;
            record[15] = 1;
            return record;
        }

        /// <summary>
        /// Five records: Source Capabilities (DFP), GoodCRC, SOP' Discover Identity, a GoodCRC
        /// with a CRC error, and a hard reset.
        /// </summary>
        public static List<uint[]> Capture()
        {
            return new List<uint[]>
            {
                Record(1, RECEIVED_OK | SOURCE_CAP, 0x0001912C, 0x0002D12C),
                Record(2, RECEIVED_OK | GOOD_CRC),
                Record(3, RECEIVED_OK | SOP_PRIME | 0x164F, 0xFF008001),
                Record(4, 0x20000000 | GOOD_CRC),
                Record(5, RECEIVED_OK | HARD_RESET),
            };
        }

        public static string TempFile(string extension)
        {
            return Path.Combine(Path.GetTempPath(), "fenranex-" + Guid.NewGuid().ToString("N") + extension);
        }

        public static string SaveCcgx(List<uint[]> records)
        {
            string path = TempFile(".ccgx");
            using (Stream stream = File.Create(path))
                new BinaryFormatter().Serialize(stream, records);
            return path;
        }

        /// <summary>
        /// A traffic file for the analyzer stand-in: one record a line, 16 hex words.
        /// </summary>
        public static string TrafficFile(IEnumerable<uint[]> records)
        {
            string path = TempFile(".txt");
            File.WriteAllLines(path, records.Select(r => string.Join(" ", r.Select(w => w.ToString("X8")))));
            return path;
        }

        /// <summary>
        /// Runs the message loop until the condition holds; false after the timeout.
        /// </summary>
        public static bool Pump(Func<bool> until, int timeoutMs = 15000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < timeoutMs)
            {
                Application.DoEvents();
                if (until())
                    return true;
                Thread.Sleep(10);
            }
            return until();
        }

        public static void Wait(int ms)
        {
            Pump(() => false, ms);
        }

        /// <summary>
        /// Runs action; each modal window that opens meanwhile is given to answer (null: it is
        /// closed). Returns the texts of the message boxes and the titles of the other windows.
        /// </summary>
        public static List<string> Dialogs(Action action, Action<Form> answer = null)
        {
            List<string> seen = new List<string>();
            HashSet<Form> handled = new HashSet<Form>();
            Exception failure = null;
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (!form.Modal || !form.Visible || handled.Contains(form))
                            continue;
                        handled.Add(form);
                        seen.Add(MessageText(form));
                        // Answered from the message loop, so that a window the answer opens is
                        // answered in turn.
                        Form dialog = form;
                        dialog.BeginInvoke((MethodInvoker)delegate
                        {
                            try
                            {
                                if (answer != null)
                                    answer(dialog);
                                else
                                    dialog.Close();
                            }
                            catch (Exception e)
                            {
                                // A failure inside a modal window closes it and fails the test
                                // once the window's caller has returned.
                                failure = failure ?? e;
                                dialog.Close();
                            }
                        });
                    }
                };
                timer.Start();
                action();
                timer.Stop();
            }
            if (failure != null)
                throw new InvalidOperationException("A window's answer failed", failure);
            return seen;
        }

        public static string MessageText(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return text != null ? (string)text.GetValue(form) : form.Text;
        }

        public static T Control<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static void Click(Form form, string buttonText)
        {
            foreach (Button button in All<Button>(form))
            {
                if (button.Text.Replace("&", "") == buttonText)
                {
                    button.PerformClick();
                    return;
                }
            }
            throw new InvalidOperationException(buttonText);
        }

        public static IEnumerable<T> All<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T)
                    yield return (T)child;
                foreach (T grandChild in All<T>(child))
                    yield return grandChild;
            }
        }

        /// <summary>
        /// Answers Mono's file dialog: types the path into the file name box and presses the
        /// dialog's accept button.
        /// </summary>
        public static void ChooseFile(Form dialog, string path, string acceptText)
        {
            ComboBox fileName = All<ComboBox>(dialog).First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox));
            fileName.Text = path;
            Click(dialog, acceptText);
        }

        public static CyAnalyzer StartAnalyzer(string fileName = "")
        {
            CyAnalyzer analyzer = new CyAnalyzer(fileName);
            analyzer.Show();
            Pump(() => analyzer.DataGridListCount == 0, 5000);
            Wait(200);
            return analyzer;
        }

        public static void Close(CyAnalyzer analyzer)
        {
            analyzer.DeviceVbus.StopDataCollectingThreadForVBus();
            analyzer.Device.UsbDevices.Dispose();
            Dialogs(() => analyzer.Close());
            analyzer.Dispose();
            Wait(300);
        }

        public static List<string[]> GridRows(DataGridView grid)
        {
            List<string[]> rows = new List<string[]>();
            for (int i = 0; i < grid.RowCount - 1; i++)
                rows.Add(grid.Rows[i].Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray());
            return rows;
        }

        /// <summary>
        /// Column 0 and 1 of the detailed view, one "item = value" line a row.
        /// </summary>
        public static List<string> Details(DataGridView grid)
        {
            return GridRows(grid).Select(r => r[0] + " = " + r[1]).ToList();
        }
    }
}

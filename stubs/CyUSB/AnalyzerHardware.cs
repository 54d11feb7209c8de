// Stand-in for the analyzer hardware behind the vendor USB library, which can't be had: see
// README. The device is plugged in while the environment variable FENRANEX_DEVICE names an
// existing file; that file is the traffic it replays, one record a line, 16 hexadecimal 32-bit
// words, word 0 first.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;

namespace CyUSB
{
    internal static class AnalyzerHardware
    {
        private const int VID = 0x04B4;
        private const int ANALYZER_PID = 0x0078;
        private const int BOOTLOADER_PID = 0xB71D;
        private const ushort FIRMWARE_VERSION = 0x0102;
        private const int RECORD_WORDS = 16;

        // Bulk OUT commands (byte 0 of a 64-byte packet)
        private const byte COMMAND_START_CAPTURING = 0x01;
        private const byte COMMAND_STOP_CAPTURING = 0x03;
        private const byte COMMAND_JUMP_TO_BOOTLOADER = 0x05;
        private const byte COMMAND_SET_CC_TERMINATION = 0x07;

        // Bootloader packets: command, array ID, row (2 bytes), offset (2 bytes), data length,
        // data, checksum (the two's complement of the sum of the bytes before it).
        private const byte BOOTLOADER_PROGRAM_ROW = 0x02;
        private const byte BOOTLOADER_EXIT = 0x03;
        private const int BOOTLOADER_PACKET_HEADER = 7;

        private static readonly object s_lock = new object();
        private static readonly CyUSBDevice s_analyzer = new CyUSBDevice(VID, ANALYZER_PID, FIRMWARE_VERSION);
        private static readonly CyHidDevice s_bootloader = new CyHidDevice(VID, BOOTLOADER_PID, FIRMWARE_VERSION);
        private static bool s_inBootloader;
        private static bool s_exitPending;
        private static bool s_running;
        private static List<uint[]> s_records = new List<uint[]>();
        private static int s_nextRecord;
        private static uint[] s_lastSent;
        private static readonly Dictionary<int, byte[]> s_flash = new Dictionary<int, byte[]>();

        /// <summary>
        /// The CC termination codes last sent to the device.
        /// </summary>
        internal static byte TerminationCC1, TerminationCC2;

        private static string TrafficFile
        {
            get { return Environment.GetEnvironmentVariable("FENRANEX_DEVICE"); }
        }

        /// <summary>
        /// The device is plugged in while the traffic file exists. Unplugged, it loses power: it
        /// stops capturing and leaves bootloader mode.
        /// </summary>
        private static bool Plugged
        {
            get
            {
                string file = TrafficFile;
                if (!string.IsNullOrEmpty(file) && File.Exists(file))
                    return true;
                lock (s_lock)
                    s_inBootloader = s_exitPending = s_running = false;
                return false;
            }
        }

        internal static bool AnalyzerPresent
        {
            get { return Plugged && !s_inBootloader; }
        }

        internal static bool BootloaderPresent
        {
            get { return Plugged && s_inBootloader; }
        }

        internal static List<USBDevice> PresentDevices(byte deviceMask)
        {
            List<USBDevice> devices = new List<USBDevice>();
            if ((deviceMask & CyConst.DEVICES_CYUSB) != 0 && AnalyzerPresent)
                devices.Add(s_analyzer);
            if ((deviceMask & CyConst.DEVICES_HID) != 0 && BootloaderPresent)
                devices.Add(s_bootloader);
            return devices;
        }

        /// <summary>
        /// Reads the traffic file; a line that does not parse ends the list.
        /// </summary>
        private static List<uint[]> LoadRecords()
        {
            List<uint[]> records = new List<uint[]>();
            try
            {
                foreach (string line in File.ReadAllLines(TrafficFile))
                {
                    string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    if (words.Length == 0)
                        continue;
                    uint[] record = new uint[RECORD_WORDS];
                    for (int i = 0; i < RECORD_WORDS && i < words.Length; i++)
                        record[i] = uint.Parse(words[i], NumberStyles.HexNumber);
                    records.Add(record);
                }
            }
            catch (Exception)
            {
            }
            return records;
        }

        /// <summary>
        /// One 64-byte command on bulk OUT; false when the analyzer is gone or the command unknown.
        /// </summary>
        internal static bool Command(byte[] buf, int len)
        {
            lock (s_lock)
            {
                if (!AnalyzerPresent || len < 3)
                    return false;
                switch (buf[0])
                {
                    case COMMAND_START_CAPTURING:
                        s_records = LoadRecords();
                        s_nextRecord = 0;
                        s_lastSent = null;
                        s_running = true;
                        return true;
                    case COMMAND_STOP_CAPTURING:
                        s_running = false;
                        return true;
                    case COMMAND_JUMP_TO_BOOTLOADER:
                        s_running = false;
                        s_inBootloader = true;
                        return true;
                    case COMMAND_SET_CC_TERMINATION:
                        TerminationCC1 = buf[1];
                        TerminationCC2 = buf[2];
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// The next replayed record as 64 little-endian bytes; null after waiting timeOut ms when
        /// the analyzer is stopped, gone or past the last record.
        /// </summary>
        internal static byte[] ReadRecord(int timeOut)
        {
            lock (s_lock)
            {
                if (AnalyzerPresent && s_running && s_nextRecord < s_records.Count)
                {
                    s_lastSent = s_records[s_nextRecord++];
                    byte[] data = new byte[RECORD_WORDS * 4];
                    for (int i = 0; i < data.Length; i++)
                        data[i] = (byte)(s_lastSent[i / 4] >> (8 * (i % 4)));
                    return data;
                }
            }
            Thread.Sleep(timeOut);
            return null;
        }

        /// <summary>
        /// Four bytes: the raw VBUS current (word 13) and voltage (word 12), 16 bits each, of the
        /// last record sent, or of the file's first record while idle.
        /// </summary>
        internal static byte[] ReadVBus()
        {
            lock (s_lock)
            {
                if (!AnalyzerPresent)
                    return null;
                uint[] record = s_lastSent;
                if (!s_running || record == null)
                {
                    List<uint[]> records = LoadRecords();
                    record = records.Count > 0 ? records[0] : new uint[RECORD_WORDS];
                }
                return new byte[] { (byte)record[13], (byte)(record[13] >> 8), (byte)record[12], (byte)(record[12] >> 8) };
            }
        }

        /// <summary>
        /// The host has read the reply to the last packet: after the exit packet the device
        /// leaves bootloader mode and comes back as the analyzer.
        /// </summary>
        internal static void ReplyRead()
        {
            lock (s_lock)
            {
                if (s_exitPending)
                    s_inBootloader = s_exitPending = false;
            }
        }

        /// <summary>
        /// One bootloader packet; the one-byte reply (0 = done), or null when the packet is refused.
        /// </summary>
        internal static byte[] BootloaderPacket(byte[] packet)
        {
            lock (s_lock)
            {
                if (!BootloaderPresent || packet.Length <= BOOTLOADER_PACKET_HEADER)
                    return null;
                int length = packet[BOOTLOADER_PACKET_HEADER - 1];
                if (BOOTLOADER_PACKET_HEADER + length >= packet.Length)
                    return null;
                byte sum = 0;
                for (int i = 0; i <= BOOTLOADER_PACKET_HEADER + length; i++)
                    sum += packet[i];
                if (sum != 0)
                    return null;
                int row = (packet[1] << 16) | packet[2] | (packet[3] << 8);
                int offset = packet[4] | (packet[5] << 8);
                switch (packet[0])
                {
                    case BOOTLOADER_PROGRAM_ROW:
                        byte[] flashRow;
                        if (!s_flash.TryGetValue(row, out flashRow) || flashRow.Length < offset + length)
                        {
                            byte[] grown = new byte[offset + length];
                            if (flashRow != null)
                                Array.Copy(flashRow, grown, flashRow.Length);
                            s_flash[row] = flashRow = grown;
                        }
                        Array.Copy(packet, BOOTLOADER_PACKET_HEADER, flashRow, offset, length);
                        return new byte[] { 0 };
                    case BOOTLOADER_EXIT:
                        s_exitPending = true;
                        return new byte[] { 0 };
                    default:
                        return null;
                }
            }
        }
    }
}

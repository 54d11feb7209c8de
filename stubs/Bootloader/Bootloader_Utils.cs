// Stand-in for the vendor's bootloader host library, which can't be had: see README. It reads a
// .cyacd file and sends its rows to the device in this project's own packet layout, which the
// bootloader device in stubs/CyUSB understands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;

namespace CCGxProAnalyzer
{
    public enum CyReturnCodes
    {
        CYRET_SUCCESS = 0,
        CYRET_ERR_FILE = 1,
        CYRET_ERR_CHECKSUM = 2,
        CYRET_ERR_DEVICE = 3,
        CYRET_ERR_COMM_MASK = 0x2000
    }

    public static class Bootloader_Utils
    {
        public delegate int OpenConnection_USB();
        public delegate int CloseConnection_USB();
        public delegate int ReadData_USB(IntPtr buffer, int size);
        public delegate int WriteData_USB(IntPtr buffer, int size);
        public delegate void CyBtldr_ProgressUpdate(byte arrayID, ushort rowNum);

        public struct CyBtldr_CommunicationsData
        {
            public OpenConnection_USB OpenConnection;
            public CloseConnection_USB CloseConnection;
            public ReadData_USB ReadData;
            public WriteData_USB WriteData;
            public uint MaxTransferSize;
        }

        // Packet: command, array ID, row (2 bytes), offset (2 bytes), data length, data, checksum.
        private const byte PROGRAM_ROW = 0x02;
        private const byte EXIT_BOOTLOADER = 0x03;
        private const int PACKET_OVERHEAD = 8;

        private class CyacdRow
        {
            public byte ArrayId;
            public ushort RowNumber;
            public byte[] Data;
        }

        /// <summary>
        /// Programs every row of the .cyacd file (a header line, then ':' rows of array ID, row
        /// number, data length, data and checksum) and leaves the bootloader. The caller passes no
        /// silicon ID to check, and the rows carry their own array IDs, so siliconId and arrayId
        /// are not used. Returns a CyReturnCodes value, with
        /// CYRET_ERR_COMM_MASK set on a communication error.
        /// </summary>
        public static int CyBtldr_Program(string file, byte[] siliconId, byte arrayId, ref CyBtldr_CommunicationsData commData, CyBtldr_ProgressUpdate update)
        {
            List<CyacdRow> rows = new List<CyacdRow>();
            string[] lines;
            try
            {
                lines = File.ReadAllLines(file);
            }
            catch (Exception)
            {
                return (int)CyReturnCodes.CYRET_ERR_FILE;
            }
            if (lines.Length < 2)
                return (int)CyReturnCodes.CYRET_ERR_FILE;
            for (int i = 1; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0)
                    continue;
                byte[] bytes;
                try
                {
                    if (line[0] != ':' || line.Length % 2 == 0)
                        return (int)CyReturnCodes.CYRET_ERR_FILE;
                    bytes = new byte[(line.Length - 1) / 2];
                    for (int b = 0; b < bytes.Length; b++)
                        bytes[b] = byte.Parse(line.Substring(1 + 2 * b, 2), NumberStyles.HexNumber);
                }
                catch (FormatException)
                {
                    return (int)CyReturnCodes.CYRET_ERR_FILE;
                }
                if (bytes.Length < 6 || bytes.Length != 6 + ((bytes[3] << 8) | bytes[4]))
                    return (int)CyReturnCodes.CYRET_ERR_FILE;
                byte sum = 0;
                foreach (byte b in bytes)
                    sum += b;
                if (sum != 0)
                    return (int)CyReturnCodes.CYRET_ERR_CHECKSUM;
                CyacdRow row = new CyacdRow { ArrayId = bytes[0], RowNumber = (ushort)((bytes[1] << 8) | bytes[2]), Data = new byte[bytes.Length - 6] };
                Array.Copy(bytes, 5, row.Data, 0, row.Data.Length);
                rows.Add(row);
            }

            int status = commData.OpenConnection();
            if (status != 0)
                return (int)CyReturnCodes.CYRET_ERR_COMM_MASK | status;
            IntPtr buffer = Marshal.AllocHGlobal((int)commData.MaxTransferSize);
            try
            {
                int chunk = (int)commData.MaxTransferSize - PACKET_OVERHEAD;
                foreach (CyacdRow row in rows)
                {
                    for (int offset = 0; offset < row.Data.Length || offset == 0; offset += chunk)
                    {
                        status = SendPacket(ref commData, buffer, PROGRAM_ROW, row, offset, Math.Min(chunk, row.Data.Length - offset));
                        if (status != (int)CyReturnCodes.CYRET_SUCCESS)
                            return status;
                    }
                    update(row.ArrayId, row.RowNumber);
                }
                return SendPacket(ref commData, buffer, EXIT_BOOTLOADER, new CyacdRow { Data = new byte[0] }, 0, 0);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
                commData.CloseConnection();
            }
        }

        /// <summary>
        /// Writes one packet and reads the device's reply: 0 means done.
        /// </summary>
        private static int SendPacket(ref CyBtldr_CommunicationsData commData, IntPtr buffer, byte command, CyacdRow row, int offset, int length)
        {
            byte[] packet = new byte[PACKET_OVERHEAD + length];
            packet[0] = command;
            packet[1] = row.ArrayId;
            packet[2] = (byte)row.RowNumber;
            packet[3] = (byte)(row.RowNumber >> 8);
            packet[4] = (byte)offset;
            packet[5] = (byte)(offset >> 8);
            packet[6] = (byte)length;
            Array.Copy(row.Data, offset, packet, 7, length);
            byte sum = 0;
            for (int i = 0; i < packet.Length - 1; i++)
                sum += packet[i];
            packet[packet.Length - 1] = (byte)-sum;
            Marshal.Copy(packet, 0, buffer, packet.Length);
            int status = commData.WriteData(buffer, packet.Length);
            if (status == 0)
                status = commData.ReadData(buffer, (int)commData.MaxTransferSize);
            if (status != 0)
                return (int)CyReturnCodes.CYRET_ERR_COMM_MASK | status;
            return Marshal.ReadByte(buffer) == 0 ? (int)CyReturnCodes.CYRET_SUCCESS : (int)CyReturnCodes.CYRET_ERR_DEVICE;
        }
    }
}

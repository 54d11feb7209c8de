// Stand-in for the vendor USB library (namespace CyUSB), which can't be had: see README.
namespace CyUSB
{
    /// <summary>
    /// An endpoint of the analyzer. Bit 7 of the address marks an IN endpoint.
    /// </summary>
    public class CyUSBEndPoint
    {
        public byte Address { get; private set; }
        /// <summary>
        /// How long, in ms, a transfer waits for data before it fails.
        /// </summary>
        public int TimeOut { get; set; }

        internal CyUSBEndPoint(byte address)
        {
            Address = address;
            TimeOut = 10000;
        }

        public bool Reset()
        {
            return AnalyzerHardware.AnalyzerPresent;
        }

        /// <summary>
        /// OUT: sends len bytes of buf. IN: fills buf and sets len to the bytes read. Returns
        /// false, with len 0 for IN, when the transfer fails.
        /// </summary>
        public bool XferData(ref byte[] buf, ref int len)
        {
            if ((Address & 0x80) == 0)
                return AnalyzerHardware.Command(buf, len);
            byte[] data = Address == 0x84 ? AnalyzerHardware.ReadVBus() : AnalyzerHardware.ReadRecord(TimeOut);
            if (data == null || buf.Length < data.Length)
            {
                len = 0;
                return false;
            }
            System.Array.Copy(data, buf, data.Length);
            len = data.Length;
            return true;
        }
    }

    public class CyBulkEndPoint : CyUSBEndPoint
    {
        internal CyBulkEndPoint(byte address) : base(address) { }
    }

    public class CyInterruptEndPoint : CyUSBEndPoint
    {
        internal CyInterruptEndPoint(byte address) : base(address) { }
    }
}

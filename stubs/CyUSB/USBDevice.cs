// Stand-in for the vendor USB library (namespace CyUSB), which can't be had: see README.
namespace CyUSB
{
    /// <summary>
    /// A device on the simulated bus, identified by vendor and product ID.
    /// </summary>
    public class USBDevice
    {
        public int VendorID { get; private set; }
        public int ProductID { get; private set; }
        /// <summary>
        /// The device release number from the device descriptor: the firmware version.
        /// </summary>
        public ushort BcdDevice { get; private set; }

        protected USBDevice(int vendorId, int productId, ushort bcdDevice)
        {
            VendorID = vendorId;
            ProductID = productId;
            BcdDevice = bcdDevice;
        }
    }

    /// <summary>
    /// The capture device in analyzer mode, with its bulk and interrupt endpoints.
    /// </summary>
    public class CyUSBDevice : USBDevice
    {
        private readonly CyUSBEndPoint[] m_endPoints;

        internal CyUSBDevice(int vendorId, int productId, ushort bcdDevice) : base(vendorId, productId, bcdDevice)
        {
            m_endPoints = new CyUSBEndPoint[]
            {
                new CyBulkEndPoint(0x02),
                new CyBulkEndPoint(0x81),
                new CyInterruptEndPoint(0x84)
            };
        }

        /// <summary>
        /// The endpoint with this address, or null.
        /// </summary>
        public CyUSBEndPoint EndPointOf(byte address)
        {
            foreach (CyUSBEndPoint endPoint in m_endPoints)
            {
                if (endPoint.Address == address)
                    return endPoint;
            }
            return null;
        }

        public bool Reset()
        {
            return AnalyzerHardware.AnalyzerPresent;
        }
    }

    /// <summary>
    /// One HID report buffer: byte 0 is the report ID, the payload follows it.
    /// </summary>
    public class CyHidReport
    {
        public byte ID { get; private set; }
        public byte[] DataBuf { get; private set; }
        public int RptByteLen { get { return DataBuf.Length; } }

        internal CyHidReport(byte id, int length)
        {
            ID = id;
            DataBuf = new byte[length];
        }
    }

    /// <summary>
    /// The capture device in bootloader mode: one output report takes a packet, one input report
    /// gives the reply to the last packet.
    /// </summary>
    public class CyHidDevice : USBDevice
    {
        private byte[] m_reply;

        public CyHidReport Inputs { get; private set; }
        public CyHidReport Outputs { get; private set; }
        public CyHidReport Features { get; private set; }

        internal CyHidDevice(int vendorId, int productId, ushort bcdDevice) : base(vendorId, productId, bcdDevice)
        {
            Inputs = new CyHidReport(0, 65);
            Outputs = new CyHidReport(0, 65);
            Features = new CyHidReport(0, 65);
        }

        /// <summary>
        /// Sends Outputs.DataBuf[1..] to the bootloader; false when the device is gone or refuses
        /// the packet.
        /// </summary>
        public bool WriteOutput()
        {
            byte[] packet = new byte[Outputs.RptByteLen - 1];
            System.Array.Copy(Outputs.DataBuf, 1, packet, 0, packet.Length);
            m_reply = AnalyzerHardware.BootloaderPacket(packet);
            return m_reply != null;
        }

        /// <summary>
        /// Fills Inputs.DataBuf[1..] with the reply to the last packet; false when there is none.
        /// </summary>
        public bool ReadInput()
        {
            if (m_reply == null || !AnalyzerHardware.BootloaderPresent)
                return false;
            System.Array.Clear(Inputs.DataBuf, 0, Inputs.RptByteLen);
            Inputs.DataBuf[0] = Inputs.ID;
            System.Array.Copy(m_reply, 0, Inputs.DataBuf, 1, m_reply.Length);
            m_reply = null;
            AnalyzerHardware.ReplyRead();
            return true;
        }
    }
}

// Stand-in for the vendor USB library (namespace CyUSB), which can't be had: see README.
namespace CyUSB
{
    /// <summary>
    /// Driver classes a USBDeviceList can be asked to list.
    /// </summary>
    public static class CyConst
    {
        public const byte DEVICES_CYUSB = 0x01;
        public const byte DEVICES_HID = 0x04;
    }
}

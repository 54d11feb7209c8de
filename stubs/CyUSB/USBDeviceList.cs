// Stand-in for the vendor USB library (namespace CyUSB), which can't be had: see README.
using System;
using System.Collections.Generic;
using System.Threading;

namespace CyUSB
{
    /// <summary>
    /// The devices of the requested driver classes that are plugged in now. A timer looks at the
    /// simulated bus every 250 ms and raises DeviceAttached / DeviceRemoved on the thread that
    /// created the list (through its SynchronizationContext) when the set of devices changes.
    /// </summary>
    public class USBDeviceList : IDisposable
    {
        private readonly byte m_deviceMask;
        private readonly SynchronizationContext m_context;
        private readonly Timer m_pollTimer;
        private List<USBDevice> m_devices;

        public event EventHandler DeviceAttached;
        public event EventHandler DeviceRemoved;

        public USBDeviceList(byte deviceMask)
        {
            m_deviceMask = deviceMask;
            m_context = SynchronizationContext.Current;
            m_devices = AnalyzerHardware.PresentDevices(m_deviceMask);
            m_pollTimer = new Timer(Poll, null, 250, 250);
        }

        public int Count
        {
            get { return AnalyzerHardware.PresentDevices(m_deviceMask).Count; }
        }

        /// <summary>
        /// The plugged-in device with this vendor and product ID, or null.
        /// </summary>
        public USBDevice this[int vendorId, int productId]
        {
            get
            {
                foreach (USBDevice device in AnalyzerHardware.PresentDevices(m_deviceMask))
                {
                    if (device.VendorID == vendorId && device.ProductID == productId)
                        return device;
                }
                return null;
            }
        }

        private void Poll(object state)
        {
            List<USBDevice> now = AnalyzerHardware.PresentDevices(m_deviceMask);
            bool removed = m_devices.Exists(d => !now.Contains(d));
            bool attached = now.Exists(d => !m_devices.Contains(d));
            m_devices = now;
            if (removed)
                Raise(DeviceRemoved);
            if (attached)
                Raise(DeviceAttached);
        }

        private void Raise(EventHandler handler)
        {
            if (handler == null)
                return;
            if (m_context != null)
                m_context.Post(_ => handler(this, EventArgs.Empty), null);
            else
                handler(this, EventArgs.Empty);
        }

        public void Dispose()
        {
            m_pollTimer.Dispose();
        }
    }
}

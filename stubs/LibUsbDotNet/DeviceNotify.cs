// Stand-in for LibUsbDotNet.DeviceNotify (the LibUsbDotNet library is not served by NuGet): only
// the members the program calls. The notifier watches the stand-in box's sensor file.
using System;
using System.Threading;

namespace LibUsbDotNet.DeviceNotify
{
    public enum EventType
    {
        DeviceArrival,
        DeviceRemoveComplete
    }

    public class UsbDeviceNotifyInfo
    {
        public int IdVendor;
        public int IdProduct;
    }

    public class DeviceNotifyEventArgs : EventArgs
    {
        public UsbDeviceNotifyInfo Device;
        public EventType EventType;
    }

    public interface IDeviceNotifier
    {
        event EventHandler<DeviceNotifyEventArgs> OnDeviceNotify;
    }

    public static class DeviceNotifier
    {
        public static IDeviceNotifier OpenDeviceNotifier()
        {
            return new PlugNotifier();
        }

        /// <summary>
        /// Looks about once a second whether the box is plugged in, and raises DeviceArrival or
        /// DeviceRemoveComplete for it when that changes.
        /// </summary>
        private class PlugNotifier : IDeviceNotifier
        {
            public event EventHandler<DeviceNotifyEventArgs> OnDeviceNotify;
            private bool PluggedIn = InterfaceBox.PluggedIn();
            private readonly Timer PollTimer;

            public PlugNotifier()
            {
                PollTimer = new Timer(Poll, null, 1000, 1000);
            }

            private void Poll(object state)
            {
                bool now = InterfaceBox.PluggedIn();
                if (now == PluggedIn)
                {
                    return;
                }
                PluggedIn = now;
                var handler = OnDeviceNotify;
                if (handler != null)
                {
                    handler(this, new DeviceNotifyEventArgs
                    {
                        Device = new UsbDeviceNotifyInfo { IdVendor = InterfaceBox.Vid, IdProduct = InterfaceBox.Pid },
                        EventType = now ? EventType.DeviceArrival : EventType.DeviceRemoveComplete
                    });
                }
            }
        }
    }
}

// Stand-in for LibUsbDotNet.UsbDevice (the LibUsbDotNet library is not served by NuGet): only the
// members the program calls, over the stand-in interface box of InterfaceBox.cs.
using System;
using System.IO;
using LibUsbDotNet.Main;

namespace LibUsbDotNet
{
    public class UsbDevice
    {
        /// <summary>
        /// The file that the stand-in driver installer (stubs/Drivers) leaves in the program's
        /// folder once the driver is installed.
        /// </summary>
        public const string DriverInstalledFile = "USB-wdi.installed";

        private readonly InterfaceBox Box;

        private UsbDevice(InterfaceBox box)
        {
            Box = box;
        }

        /// <summary>
        /// Gives the interface box while it is plugged in and its driver is installed, else null.
        /// </summary>
        public static UsbDevice OpenUsbDevice(UsbDeviceFinder finder)
        {
            if (finder.Vid != InterfaceBox.Vid || finder.Pid != InterfaceBox.Pid || !InterfaceBox.PluggedIn() ||
                !File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DriverInstalledFile)))
            {
                return null;
            }
            return new UsbDevice(new InterfaceBox(InterfaceBox.SensorFile()));
        }

        /// <summary>
        /// Runs one control transfer; false once the box is unplugged.
        /// </summary>
        public bool ControlTransfer(ref UsbSetupPacket setupPacket, byte[] buffer, int bufferLength, out int lengthTransferred)
        {
            return Box.Transfer(setupPacket.Request, buffer, bufferLength, out lengthTransferred);
        }
    }
}

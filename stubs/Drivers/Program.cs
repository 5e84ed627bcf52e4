// Stand-in for the Windows driver installer USB-wdi (a host program these machines lack). It
// records that the interface box's driver is installed, in a file in its working directory (the
// program's folder, where the stand-in LibUsbDotNet looks for it), and prints what the program's
// DriverInstall looks for.
using System;
using System.IO;

namespace USBwdi
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.WriteLine("Installing driver for USB\\VID_16C0&PID_05DF");
            File.WriteAllText("USB-wdi.installed", "VID_16C0&PID_05DF" + Environment.NewLine);
            Console.WriteLine("Success");
            return 0;
        }
    }
}

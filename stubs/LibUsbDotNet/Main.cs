// Stand-in for LibUsbDotNet.Main (the LibUsbDotNet library is not served by NuGet): only the
// members the program calls.
namespace LibUsbDotNet.Main
{
    /// <summary>
    /// Names the USB device to open by vendor and product id.
    /// </summary>
    public class UsbDeviceFinder
    {
        public int Vid;
        public int Pid;

        public UsbDeviceFinder(int vid, int pid)
        {
            Vid = vid;
            Pid = pid;
        }
    }

    /// <summary>
    /// The setup stage of a USB control transfer.
    /// </summary>
    public struct UsbSetupPacket
    {
        public byte RequestType;
        public byte Request;
        public short Value;
        public short Index;
        public short Length;

        public UsbSetupPacket(byte requestType, byte request, short value, short index, short length)
        {
            RequestType = requestType;
            Request = request;
            Value = value;
            Index = index;
            Length = length;
        }
    }
}

/*
 * Detects the USB configurator identified by Constants.VID and Constants.PID, opens it, and
 * installs its driver. A LibUsbDotNet device notifier calls OnDeviceNotifyEvent, which records the
 * latest matching arrival or removal in a field that callers poll with GetDeviceEvent and clear
 * with ResetDeviceEvent. LookForConfigurator scans WMI Plug and Play entities and logs their IDs,
 * ConnectToConfigurator opens the device, and DriverInstall runs a bundled installer and judges
 * success from its output. DriverInstalled links these steps: a successful open sets it, an
 * install attempt clears it first, and removal events are recorded only while it is true.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;

using System.Management;
using System.ComponentModel;
using System.Threading;
using LibUsbDotNet;
using LibUsbDotNet.Main;
using LibUsbDotNet.DeviceNotify;
using QG40NConfiguratorToolV2.Configurator_interface.Data;

namespace QG40NConfiguratorToolV2.Configurator_interface
{
    public class USBDriver_C
    {
        public enum DeviceEvent_T
        {
            DeNoEvent = 0,
            DeConfiguratorConnected,
            DeConfiguratorDisconnected,
       
        }

        //
        // Link the USB driver to the USB device notifier.
        // When there is a PNP event, our handler gets called.
        //
        public IDeviceNotifier UsbDeviceNotifier = DeviceNotifier.OpenDeviceNotifier();

        /// <summary>
        /// The last recognized event persists until ResetDeviceEvent or a later notification
        /// overwrites it, so a polling caller must reset it after handling it.
        /// </summary>
        DeviceEvent_T DeviceEvent;
        bool DriverInstalled;

        /// <summary>
        /// Milliseconds DriverInstall pauses after a refused or failed install before it returns.
        /// </summary>
        int DriverInstallSleep = 2000;

        public USBDriver_C()
        {
            DeviceEvent = DeviceEvent_T.DeNoEvent;
            // The notifier field is opened by its initializer before this body runs, so the
            // handler receives every later notification.
            UsbDeviceNotifier.OnDeviceNotify += OnDeviceNotifyEvent;

           
        }

        //
        // Triggers when Windows PnP system notifies drived of attach/detach 
        // Receives info about the device (PID, VID, path, etc) and PnP event type
        //
        void OnDeviceNotifyEvent(object sender, DeviceNotifyEventArgs e)
        {
            
            // Matching arrivals set Connected. Matching removals set Disconnected only while
            // DriverInstalled is true. Arrivals or removals of other devices leave the field as it
            // was, and any other event type clears it to DeNoEvent.
            if (e.Device != null)
            {
                switch (e.EventType)
                {
                    case EventType.DeviceArrival:
                        if (e.Device.IdProduct == Constants.PID && e.Device.IdVendor == Constants.VID)
                        {
                            DeviceEvent = DeviceEvent_T.DeConfiguratorConnected;
                        }
                        break;
                    case EventType.DeviceRemoveComplete:
                        if (e.Device.IdProduct == Constants.PID && e.Device.IdVendor == Constants.VID && DriverInstalled)
                        {
                            DeviceEvent = DeviceEvent_T.DeConfiguratorDisconnected;
                        }
                        break;
                    default:
                        DeviceEvent = DeviceEvent_T.DeNoEvent;
                        break;
                }
            }
        }

        public void ResetDeviceEvent()
        {
            DeviceEvent = DeviceEvent_T.DeNoEvent;
        }


        public DeviceEvent_T GetDeviceEvent()
        {
            return DeviceEvent;
        }


        public bool LookForConfigurator()
        {
            bool ConfiguratorFound = false;

            ManagementObjectSearcher deviceSearch = new ManagementObjectSearcher("SELECT * FROM Win32_PnPEntity");
            foreach (ManagementObject device in deviceSearch.Get())
            {
                try
                {
                    // A missing property gives a null Value, so ToString throws and the empty
                    // catch skips that entity.
                    string DeviceData   = device.Properties["DeviceID"].Value.ToString();
                    string DeviceInfo   = device.Properties["Description"].Value.ToString(); //Name, Description 
                    if ((DeviceData.Contains("USB")) || (DeviceData.Contains("HID")))
                    {
                        if (DeviceData.Contains("VID"))
                        {
                            // Cuts the ID down to its VID/PID part: "USB\VID_16C0&PID_05DF\6&1A"
                            // becomes "VID_16C0&PID_05DF". If no backslash follows, IndexOf
                            // returns -1, Substring throws, and the entity is skipped.
                            DeviceData = DeviceData.Substring(DeviceData.IndexOf("VID"));
                            DeviceData = DeviceData.Substring(0, DeviceData.IndexOf("\\"));

                            // Hex is formatted without padding, so PID 0x05DF becomes "5DF", which
                            // still matches "05DF" as a substring.
                            if (DeviceData.Contains(Constants.VID.ToString("X")))
                            {
                                if (DeviceData.Contains(Constants.PID.ToString("X")))
                                {
                                    ConfiguratorFound = true;
                                    MainForm.DebugTextEnqueue(DeviceData + "\t" + DeviceInfo + "  <---Configurator detected");
                                    // Skips the plain log line so a match is logged once, with the
                                    // marker. The scan then goes on and logs the remaining
                                    // devices.
                                    continue;
                                }
                            }

                            MainForm.DebugTextEnqueue(DeviceData + "\t" + DeviceInfo);
                        }
                    }
                }
                catch (Exception ex)
                {

                }

            }

            return ConfiguratorFound;
        }

        public UsbDevice ConnectToConfigurator()
        {
            // Returns null when no device with these IDs can be opened. DriverInstalled is only
            // raised here on success and never cleared.
            UsbDevice UsbDevice = UsbDevice.OpenUsbDevice(new UsbDeviceFinder((int)Constants.VID, (int)Constants.PID));
            if (UsbDevice != null)
            {
                DriverInstalled = true;
            }
            return UsbDevice;
        }



        //---------------------------------------------------------------------------
        // This is routine to install the USB driver without the need of Zadig program
        // you only need the right driver in the Driver subfolder
        // You can download a new one from http://zadig.akeo.ie/
        //---------------------------------------------------------------------------
        public  bool DriverInstall()
        {
            // Cleared first, so a refused or failed attempt returns false, and removal events are
            // ignored until a later success.
            DriverInstalled = false;
            string BusyProcess = WindowsInstallerIsBusy();
            if (BusyProcess != null)
            {
 
                MainForm.DebugTextEnqueue("Het programma \"" + BusyProcess + "\" staat open sluit dit af");
                System.Threading.Thread.Sleep(DriverInstallSleep);
                return DriverInstalled;
            }


            string ReturnOut = "";
            string ExitCode = "Not executed";
            string Bits = "32"; //default doe 32bit
            // Pointer size reflects the process bitness: 8 bytes selects the 64-bit installer, and
            // anything else keeps the 32-bit one.
            if (IntPtr.Size == 4)
            {
                Bits ="32";
            } else
            if (IntPtr.Size == 8)
            {
                Bits ="64";
            }

            ProcessStartInfo procInfo = new ProcessStartInfo();
            procInfo.FileName = Application.StartupPath +"\\Drivers\\USB-wdi-" + Bits+ ".exe";
            procInfo.UseShellExecute = false;
            procInfo.RedirectStandardInput = true;
            procInfo.RedirectStandardOutput = true;
            procInfo.RedirectStandardError = true;
            procInfo.CreateNoWindow = true;
            procInfo.Verb = "runas";

            Process m_Proc = new Process();
            m_Proc.EnableRaisingEvents = true;
            m_Proc.StartInfo = procInfo;
            m_Proc.StartInfo.WorkingDirectory = Application.StartupPath;
            System.Threading.Tasks.Task<string> StandardOutput = null, StandardError = null;
            try
            {
                m_Proc.Start();
                // Both pipes are read while the installer runs, so an installer writing more than
                // the pipe buffer holds is not blocked before it can exit.
                StandardOutput = m_Proc.StandardOutput.ReadToEndAsync();
                StandardError = m_Proc.StandardError.ReadToEndAsync();

                // Polls once a second until the installer exits, then waits one more second before
                // the results are read.
                do
                {
                } while (!m_Proc.WaitForExit(1000));
                System.Threading.Thread.Sleep(1000);
            }
            catch (Exception Ex)
            {
                MainForm.DebugTextEnqueue("Error: " + Ex.Message + ": " + m_Proc.StartInfo.FileName);
            }
            finally
            {
                try
                {
                    // If Start threw, the tasks are still null and this line throws. ReturnOut
                    // then stays empty and ExitCode stays "Not executed", which is logged below as
                    // an error code.
                    ReturnOut = StandardOutput.Result + StandardError.Result;
                    ExitCode = m_Proc.ExitCode.ToString();
                }catch  (Exception Ex){
                
                }
                m_Proc.Dispose();
          

            }

            if (ExitCode.Trim() != "0")
            {
                MainForm.DebugTextEnqueue("Installer exited with an error code: " + ExitCode);
               
            }


            // Success needs all four phrases in the combined output, compared in lowercase; a zero
            // exit code alone does not count as success.
            if (ReturnOut.ToLower().Contains("installing driver") && (ReturnOut.ToLower().Contains("vid_16c0") && (ReturnOut.ToLower().Contains("pid_05df")) && (ReturnOut.ToLower().Contains("success"))))
            {
                DriverInstalled = true;
            }    
            else
            {
                MainForm.DebugTextEnqueue("Driver installation failed");
                System.Threading.Thread.Sleep(DriverInstallSleep);
            }
            MainForm.DebugTextEnqueue(ReturnOut + "\n\n" + ExitCode);
            return DriverInstalled;
          
        }

        //Check om te kijken of het driver installer programma al draait
        public string WindowsInstallerIsBusy()
        {
            // Returns the name of the first running process whose name contains either text, or
            // null if none does. The match is by substring, so any rundll32 instance counts.
            foreach (Process c in Process.GetProcesses())
            {
                 if (c.ProcessName.Contains("dinotify") || c.ProcessName.Contains("rundll32"))
                {
                 
                    return c.ProcessName;
                }
            }
            return null;
        }


    }
}

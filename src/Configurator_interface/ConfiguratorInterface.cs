using System;
using System.Threading;
using System.Windows.Forms;
using LibUsbDotNet;
using QG40NConfiguratorToolV2.Configurator_interface.Data;

namespace QG40NConfiguratorToolV2.Configurator_interface
{
    /// <summary>
    /// Owns the background thread that finds, installs, connects and watches the configurator, and
    /// wraps register access with user prompts.
    /// </summary>
    public static class ConfiguratorInterface
    {
        public enum USBInterfaceState_T
        {
            UiStart,
            UiLookForConfigurator,
            UiWaitForConfigurator,
            UiConnectToConfigurator,
            UiDriverInstall,
            UiConnection,
        };

        /* vars */

        public static Thread T_USBInterfaceStateMachine;
        public static UsbDevice QG40NConfigurator = null;
        public static USBDriver_C USBDriver;

        /// <summary>
        /// Only ever set to false here, when the user cancels a failed register access; setting it
        /// back to true is left to the caller.
        /// </summary>
        public static bool GetSetRegisterOkeFlag = false;



        /*
         * Name:	        StartConfiguratorInterface
         * 
         * Description:	start the interface state machine
         *              
         * In:			
         * 
         * Out:         
         * 
         */
        public static void StartConfiguratorInterface()
        {
            // A new USBDriver_C is created on every call, even when the thread is already running;
            // the running thread then reads this new instance.
            USBDriver = new USBDriver_C();

            /* start state relation machine thread if it is not already running */
            if (ConfiguratorInterface.T_USBInterfaceStateMachine == null)
            {
                ConfiguratorInterface.T_USBInterfaceStateMachine =
                    new Thread(new ThreadStart(ConfiguratorInterface.USBInterfaceStateMachine));

                // A background thread, so it does not keep the process alive; the state machine
                // loop never exits on its own.
                ConfiguratorInterface.T_USBInterfaceStateMachine.IsBackground = true;
                ConfiguratorInterface.T_USBInterfaceStateMachine.Name = "USBInterfaceStateMachine";
                ConfiguratorInterface.T_USBInterfaceStateMachine.Start();
            }

        }
        /*
    * Name:	        USBInterfaceStateMachine
    * 
    * Description:	Statemachine that controls the USB boardinterface procedures.
    *              Connects to USB device, start coms, stops coms. 
    * In:			
    * 
    * Out:         
    * 
    */
        public static void USBInterfaceStateMachine()
        {

            USBInterfaceState_T USBInterfaceState = USBInterfaceState_T.UiStart;

            while (true)
            {
                // Logs every state on each pass, including each pass through UiStart.
                MainForm.DebugTextEnqueue(Enum.GetName(typeof(USBInterfaceState_T), USBInterfaceState));
                switch (USBInterfaceState)
                {
                    case USBInterfaceState_T.UiStart:
                        USBInterfaceState = USBInterfaceState_T.UiLookForConfigurator;
                        break;

                    case USBInterfaceState_T.UiLookForConfigurator:

                        if (ConfiguratorInterface.USBDriver.LookForConfigurator() == true)
                        {
                            USBInterfaceState = USBInterfaceState_T.UiConnectToConfigurator;
                            Flags.ConfiguratorDisconnected = false;
                        }
                        else
                        {
                            /* did not find configurator, wait for event from startup that indicates a device is connected/disconnected */
                            MainForm.DebugTextEnqueue("Configurator niet gevonden, sluit hem aan");
                            USBInterfaceState = USBInterfaceState_T.UiWaitForConfigurator;
                        }
                        break;

                    case USBInterfaceState_T.UiWaitForConfigurator:

                        // This is set before polling, so a failed search marks the device as
                        // disconnected even if it was never connected.
                        Flags.ConfiguratorDisconnected = true;

                        // Polls once per second and blocks the thread until a connect event
                        // arrives; other events are ignored.
                        while (USBDriver.GetDeviceEvent() != USBDriver_C.DeviceEvent_T.DeConfiguratorConnected)
                        {
                            System.Threading.Thread.Sleep(Constants.PollSleep);
                        }
                        // The event is reset so the same connect event does not trigger again
                        // later.
                        USBDriver.ResetDeviceEvent();
                        USBInterfaceState = USBInterfaceState_T.UiLookForConfigurator;
                        break;

                    case USBInterfaceState_T.UiConnectToConfigurator:
                        // A null result is taken to mean the driver is missing, so it moves to
                        // driver install.
                        if ((QG40NConfigurator = ConfiguratorInterface.USBDriver.ConnectToConfigurator()) != null)
                        {
                            USBInterfaceState = USBInterfaceState_T.UiConnection;
                        }
                        else
                        {
                            USBInterfaceState = USBInterfaceState_T.UiDriverInstall;
                        }
                        break;

                    case USBInterfaceState_T.UiDriverInstall:

                        /* notify user of driver install */
                        Flags.DriverInstallStarted = true;

                        /* installing driver */
                        if (USBDriver.DriverInstall() == true)
                        {
                            USBInterfaceState = USBInterfaceState_T.UiConnectToConfigurator;
                        }
                        else
                        {
                            // A failed install goes back to searching, which can lead to repeated
                            // install attempts while the device stays plugged in.
                            USBInterfaceState = USBInterfaceState_T.UiLookForConfigurator;
                        }
                        // The flag is only true while DriverInstall runs, for the user notice.
                        Flags.DriverInstallStarted = false;
                        break;

                    case USBInterfaceState_T.UiConnection:

                        /* notify the rest of the application that the configurator is ready */
                        Flags.ConfiguratorConnection = true;
                        MainForm.DebugTextEnqueue("Configurator connected");

                        /* this thread will be trapped here */
                        while (ConfiguratorInterface.USBDriver.GetDeviceEvent() != USBDriver_C.DeviceEvent_T.DeConfiguratorDisconnected)
                        {
                            System.Threading.Thread.Sleep(Constants.PollSleep);
                        }

                        /* notify the rest of the application that the configurator is unplugged */
                        Flags.ConfiguratorDisconnected = true;
                        MainForm.DebugTextEnqueue("Configurator disconnected");

                        USBDriver.ResetDeviceEvent();
                        // ConfiguratorConnection is cleared after the disconnect flag is set, so
                        // for a short time both are true; SendCommand keeps sending until this
                        // line runs.
                        Flags.ConfiguratorConnection = false;
                        USBInterfaceState = USBInterfaceState_T.UiStart;
                        break;

                }//end select

            }//endwhile

        }

        /* wrap function for receiving driver buffer output to not overrun buffer logic */
        public static int SendCommand(Request_T Command)
        {
            return ConfiguratorDriver.SendCommand(Command);
        }


        /*
* name:             get_register
* function:         read register of device
* params:			
* returns:          "0" or the data at address xnn
*/
        public static string GetRegister(int Register)
        {

            // Slow mode adds a per-command sleep and doubles MaxRetries for the whole register
            // exchange; it must be paired with SlowData(false) on every path.
            ConfiguratorInterface.SlowData(true);
            /* send read command to sensor */
            string value = SensorDriver.SensorRegister(Register, null);

            /* we do not throw an exception here because these functions should return integers */
            while (value.Contains("Error"))
            {
                // Retry reads the register again; Cancel replaces the value with "0" and clears
                // GetSetRegisterOkeFlag.
                if (MessageBox.Show(Register + " \n" + value, "", MessageBoxButtons.RetryCancel) == DialogResult.Cancel)
                {
                    ConfiguratorInterface.GetSetRegisterOkeFlag = false;
                    value = "0";
                }
                else
                {
                    value = SensorDriver.SensorRegister(Register, null);
                }
            }
            ConfiguratorInterface.SlowData(false);
            return value;
        }


        /*
* name:             set_register
* function:         write register of device
* params:			
* returns:          "0" or the data at address xnn
*/
        public static string SetRegister(int Register, object Value)
        {
            // Same slow-mode pairing as GetRegister; Value is passed on to SensorRegister as the
            // data to write.
            ConfiguratorInterface.SlowData(true);
            string value = SensorDriver.SensorRegister(Register, Value);

            /* we do not throw an exception here because these functions should return integers */
            while (value.Contains("Error"))
            {
                if (MessageBox.Show(Register + " \n" + value, "", MessageBoxButtons.RetryCancel) ==
                    System.Windows.Forms.DialogResult.Cancel)
                {
                    ConfiguratorInterface.GetSetRegisterOkeFlag = false;
                    value = "0";
                }
                else
                {
                    value = SensorDriver.SensorRegister(Register, Value);
                }
            }

            ConfiguratorInterface.SlowData(false);
            return value;
        }

        private static void SlowData(bool Enable)
        {
            /* need to wait for sensor response */

            if (Enable == true)
            {
                Constants.StdCommandSleep = 2;
                // Doubling and then halving restores the value only if the calls are strictly
                // paired and not nested. An odd MaxRetries loses one: for example 3*2=6, 6/2=3,
                // but an unpaired halving of 3 gives 1.
                Constants.MaxRetries *= 2;
            }
            else
            {
                // Disabling sets the sleep to 0 instead of restoring the earlier value.
                Constants.StdCommandSleep = 0;
                Constants.MaxRetries /= 2;
            }
        }
    }





}

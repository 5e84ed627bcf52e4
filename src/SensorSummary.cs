/*
 * Runs the connected page on one background thread, started on Load. The thread reads the sensor,
 * then loops, reading output values and switch states and posting them to the labels through the
 * main form's BeginInvoke. The buttons set static Flags, and each pass checks them in a fixed
 * order: edit window, zero adjustment, then the data read. Removing the page from its parent
 * clears SensorSummaryActive, which ends the loop at its next check. On exit the loop stops
 * streaming and clears all four request flags, so no later page acts on a stale request.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using QG40NConfiguratorToolV2.Configurator_interface;
using QG40NConfiguratorToolV2.Configurator_interface.Data;

namespace QG40NConfiguratorToolV2
{
    /// <summary>
    /// The main page once the configurator is connected: reads the sensor, shows its summary and
    /// monitors its outputs. All USB exchanges of this page run on the monitor thread; the buttons
    /// only set the flags that thread acts on.
    /// </summary>
    public partial class SensorSummary : UserControl
    {
        /// <summary>
        /// Checked by the monitor loop at the top of every pass; cleared when the page is removed
        /// or the edit window is opened.
        /// </summary>
        public bool SensorSummaryActive = true;

        /// <summary>
        /// Created only on the first Load; the null check keeps a repeated Load from starting a
        /// second loop.
        /// </summary>
        private Thread T_MonitorSensor;

        /// <summary>
        /// The main form, used for progress feedback, for running label updates on the UI thread
        /// and for swapping the page.
        /// </summary>
        private MainForm GlobalData;

        public SensorSummary(MainForm Data)
        {
            GlobalData = Data;
            InitializeComponent();
        }

        private void SensorSummary_Load(object sender, EventArgs e)
        {
            if (T_MonitorSensor == null)
            {
                // A background thread does not keep the process alive once the main form has
                // closed.
                T_MonitorSensor = new Thread(MonitorSensor)
                                      {
                                          IsBackground = true,
                                          Name = "MonitorSensor"
                                      };
                T_MonitorSensor.Start();
            }
        }

        private void SensorSummary_ParentChanged(object sender, EventArgs e)
        {
            // Taken out of the UI container: the page is left and the monitor thread ends.
            if (Parent == null)
            {
                SensorSummaryActive = false;
            }
        }

        /// <summary>
        /// Reads the sensor, then monitors it until the page is left or the connection drops. When
        /// the sensor stops answering or is swapped, it is read again as on load.
        /// </summary>
        public void MonitorSensor()
        {
            bool SensorRead = false;
            while (SensorSummaryActive && Flags.ConfiguratorConnection)
            {
                if (!SensorRead)
                {
                    // Retries after PollSleep until the sensor answers; continue re-checks the
                    // loop condition, so leaving the page also stops the retries.
                    SensorRead = ReadSensor();
                    if (!SensorRead)
                    {
                        Thread.Sleep(Constants.PollSleep);
                        continue;
                    }
                    // A sensor without monitor registers streams its outputs instead.
                    if (!ThisSensor.Settings.HasMonitorRegisters)
                    {
                        // StopMonitoring only switches streaming off while Flags.MonitorMode is
                        // set.
                        SensorDriver.MonitorMode(true);
                    }
                }

                // This branch returns and so skips the cleanup after the loop; it stops streaming
                // and clears its own flag here instead.
                if (Flags.ToEditWindow)
                {
                    StopMonitoring();
                    Flags.ToEditWindow = false;
                    SensorSummaryActive = false;
                    GlobalData.ChangeUIContainer(new TiltEditWindow(GlobalData));
                    return;
                }

                if (Flags.PerformZeroAdjustment)
                {
                    GlobalData.ChangeFeedback("Zero adjustment", 50);
                    SensorDriver.PerformZeroAdjustment();
                    // The flag is cleared only after the adjustment returns, so a click made
                    // during it starts no second adjustment.
                    Flags.PerformZeroAdjustment = false;
                    GlobalData.ChangeFeedback("Zero adjustment done", 100);
                }

                string[] Values = SensorDriver.GetMonitorData();
                bool[] Switches = SensorDriver.GetSwitchState();
                // The flags are checked after both reads, so data from a pass in which either flag
                // was set is thrown away. Resetting SensorRead makes the next pass read the sensor
                // again.
                if (Flags.ExitMonitorMode || Flags.FindNewSensor)
                {
                    Flags.ExitMonitorMode = false;
                    Flags.FindNewSensor = false;
                    StopMonitoring();
                    GlobalData.ChangeFeedback("Connection lost", 0);
                    SensorRead = false;
                    continue;
                }
                ShowMonitorData(Values, Switches);

                // The pause between passes depends on whether values come from registers or from
                // the stream.
                if (ThisSensor.Settings.HasMonitorRegisters)
                {
                    Thread.Sleep(Constants.MonitorSleepwithRegisters);
                }
                else
                {
                    Thread.Sleep(Constants.MonitorSleepwithoutRegisters);
                }
            }
            // Runs when the page is left or the connection drops.
            StopMonitoring();
            Flags.PerformZeroAdjustment = false;
            Flags.ToEditWindow = false;
            Flags.ExitMonitorMode = false;
            Flags.FindNewSensor = false;
        }

        /// <summary>
        /// Reads the type code and the registers and shows the summary; false when the sensor does
        /// not answer.
        /// </summary>
        private bool ReadSensor()
        {
            GlobalData.ChangeFeedback("Reading sensor", 10);
            // A nonzero result means the sensor did not answer; MonitorSensor waits and tries
            // again.
            if (SensorDriver.SensorEnterFactoryMode() != 0)
            {
                return false;
            }
            // Register 1000 is stored before the spec lookups that follow.
            ThisSensor.Summary.OriginalSensorName = ConfiguratorInterface.GetRegister(1000);
            SensorDriver.GetSpecsFromSensorName();
            GlobalData.ChangeFeedback("Reading sensor", 40);
            SensorDriver.GetSpecsFromRegisters();
            if (ThisSensor.Settings.HasProductName)
            {
                SensorDriver.DetermineRealSensorName();
            }
            ShowSummary();
            GlobalData.ChangeFeedback("Sensor read", 100);
            return true;
        }

        /// <summary>
        /// Switches the streaming of a sensor without monitor registers off again.
        /// </summary>
        private void StopMonitoring()
        {
            if (Flags.MonitorMode)
            {
                SensorDriver.MonitorMode(false);
                Flags.MonitorMode = false;
            }
        }

        private void ShowSummary()
        {
            // The ten lines follow the order of the titles in SummaryTitlesLabel, so each value
            // sits beside its title; change both lists together.
            string Summary = ThisSensor.Summary.RealSensorName + "\n" +
                             ThisSensor.Summary.OriginalSensorName + "\n" +
                             ThisSensor.Summary.Type + "\n" +
                             ThisSensor.Summary.SensitiveAxes + "\n" +
                             ThisSensor.Summary.Mounting + "\n" +
                             "±" + ThisSensor.Summary.RealRange + ThisSensor.Summary.units + "\n" +
                             ThisSensor.Summary.OutputConfiguration + "\n" +
                             ThisSensor.Summary.PowerSupply + "\n" +
                             ThisSensor.Summary.SerialNumber + "\n" +
                             ThisSensor.Summary.UserInformation;
            string Outputs = "";
            // Only outputs the sensor has get a line, in the same order ShowMonitorData writes
            // their values, so names and values line up.
            for (int i = 0; i < 3; i++)
            {
                if (ThisSensor.Settings.HasOutput[i])
                {
                    Outputs += "Output " + (i + 1) + ": " + ThisSensor.Settings.FuncionName[i] + "\n";
                }
            }
            // The labels belong to the UI thread. The text is built first, so the posted code only
            // assigns it. The old values and switch state are cleared so nothing from an earlier
            // sensor stays on screen.
            GlobalData.BeginInvoke((MethodInvoker)(() =>
            {
                SummaryValuesLabel.Text = Summary;
                OutputNamesLabel.Text = Outputs;
                OutputValuesLabel.Text = "";
                SwitchStateLabel.Text = "";
                ZeroButton.Visible = ThisSensor.Settings.HasZeroFunction;
                SettingsButton.Visible = ThisSensor.Settings.IsTilt;
            }));
        }

        private void ShowMonitorData(string[] Values, bool[] Switches)
        {
            string Outputs = "";
            for (int i = 0; i < 3; i++)
            {
                if (ThisSensor.Settings.HasOutput[i])
                {
                    int Value;
                    if (int.TryParse(Values[i], out Value))
                    {
                        Outputs += ThisSensor.Analog.ConvertOutputValue(Value, i) + ThisSensor.Summary.units + "\n";
                    }
                    else
                    {
                        // Text that is not an integer is shown as read, without a unit.
                        Outputs += Values[i] + "\n";
                    }
                }
            }
            string SwitchState = "";
            if (ThisSensor.Settings.IsTilt)
            {
                // Switches {true, false} gives "Switch 1: on" and "Switch 2: off" on two lines.
                SwitchState = "Switch 1: " + (Switches[0] ? "on" : "off") + "\nSwitch 2: " + (Switches[1] ? "on" : "off");
            }
            GlobalData.BeginInvoke((MethodInvoker)(() =>
            {
                OutputValuesLabel.Text = Outputs;
                SwitchStateLabel.Text = SwitchState;
            }));
        }

        private void ZeroButton_Click(object sender, EventArgs e)
        {
            // Acted on at the next pass of the monitor loop, so a click can wait up to one monitor
            // pause.
            Flags.PerformZeroAdjustment = true;
        }

        private void SettingsButton_Click(object sender, EventArgs e)
        {
            Flags.ToEditWindow = true;
        }
    }
}

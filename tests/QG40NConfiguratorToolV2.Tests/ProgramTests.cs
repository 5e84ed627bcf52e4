/*
 * Drives the running main window end to end through the shared ProgramFixture, plugging and
 * unplugging the box by writing or deleting the sensor file and reading, setting and clicking
 * controls by name on the UI thread. All tests share one window and one set of static flags, so
 * each starts with Plug, Unplug or OpenTiltSettings to put the program on a known page instead of
 * relying on the previous test. Click and SetText wait for the UI thread to finish the handler, so
 * assertions right after them see its effects. Work that happens later, such as a sensor read, is
 * awaited with WaitFor.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QG40NConfiguratorToolV2;
using QG40NConfiguratorToolV2.Configurator_interface;
using QG40NConfiguratorToolV2.Configurator_interface.Data;
using Xunit;

/// <summary>
/// What the program does, each through the running program and the stand-in interface box.
/// </summary>
[Collection("Program")]
public class ProgramTests
{
    private readonly ProgramFixture Program;

    /// <summary>
    /// xUnit passes in the one ProgramFixture of the "Program" collection, so every test class
    /// drives the same window.
    /// </summary>
    public ProgramTests(ProgramFixture Program)
    {
        this.Program = Program;
    }

    /// <summary>
    /// Plugs a fresh tilt sensor and then waits for the status line that follows loading all
    /// parameters. Without that wait, the text boxes checked afterwards could still be empty.
    /// </summary>
    private void OpenTiltSettings()
    {
        Program.Plug(ProgramFixture.Sample("tilt-sensor.txt"));
        Program.Click("SettingsButton");
        Program.WaitForPage<TiltEditWindow>();
        Program.WaitFor(() => Program.Text("MainFeedbackTextLabel") == "Status: All parameters loaded", "the settings read");
    }

    [Fact]
    public void Start_ShowsTheStartupPageWhileNoBoxIsPluggedIn()
    {
        Program.Unplug();
        Program.WaitFor(() => Program.Text("FeedbackLabel") == "Configurator disconnected, please connect the configurator", "the notice");
        // The box being absent must not end the USB state-machine thread.
        Assert.True(ConfiguratorInterface.T_USBInterfaceStateMachine.IsAlive);
    }

    [Fact]
    public void PluggingInTheBox_InstallsItsDriverAndShowsTheSensorSummary()
    {
        Program.Unplug();
        string DriverInstalled = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "USB-wdi.installed");
        // Without the marker file UsbDevice.OpenUsbDevice returns null, so a connection needs the
        // installer to recreate it, which the File.Exists assertion below checks.
        File.Delete(DriverInstalled);
        bool InstallNoticeShown = false;
        // The install notice may show only briefly, so a separate thread samples it every 50 ms
        // until the connection flag is set, and |= keeps any single sighting.
        var Watch = new Thread(() =>
        {
            while (!Flags.ConfiguratorConnection)
            {
                InstallNoticeShown |= Flags.DriverInstallStarted && Program.Text("MainFeedbackTextLabel").Contains(UserMessages.InstallingDriver);
                Thread.Sleep(50);
            }
        });
        Watch.Start();

        Program.Plug(ProgramFixture.Sample("tilt-sensor.txt"));

        // Join waits for the watcher's loop to see the connection flag before its result is read.
        Watch.Join();
        Assert.True(InstallNoticeShown);
        Assert.True(File.Exists(DriverInstalled));
        string Summary = Program.Text("SummaryValuesLabel");
        Assert.StartsWith("QG40N-DXYH-025-ASN-X\nqg40n-dxyh-45-asn-x-\nDual axis inclination\nXY\nHorizontal\n±25°\nSwitching output NPN\n10 - 30 V dc\nts123456\npump 3", Summary);
        Assert.Equal("Output 1: X horizontal\nOutput 2: Y horizontal\n", Program.Text("OutputNamesLabel"));

        // The rebuilt type code keeps the mounting letters after the axes in their order.
        Program.Plug(ProgramFixture.Sample("tilt-sensor.txt").Replace("w1000=QG40N-DXYH-", "w1000=QG40N-DXYHV-"));
        Assert.StartsWith("QG40N-DXYHV-025-ASN-X\n", Program.Text("SummaryValuesLabel"));
    }

    [Fact]
    public void UnpluggingTheBox_ReturnsToTheStartupPage_AndPluggingItInAgainReconnects()
    {
        Program.Plug(ProgramFixture.Sample("tilt-sensor.txt"));
        // The file is deleted directly instead of through Unplug, so the return to the startup
        // page is seen without Unplug's flag checks.
        File.Delete(Program.SensorFile);
        Program.WaitForPage<StartupDriverInstall>();
        Program.WaitFor(() => Program.Text("FeedbackLabel") == "Configurator disconnected, please connect the configurator", "the notice");

        // Writing the file back without the Plug helper shows that the program finds the box again
        // on its own; output1=2250 in the sample is shown as 22,5°.
        File.WriteAllText(Program.SensorFile, ProgramFixture.Sample("tilt-sensor.txt"));
        Program.WaitForPage<SensorSummary>();
        Program.WaitFor(() => Program.Text("OutputValuesLabel") == "22,5°\n-1,3°\n", "the outputs");
    }

    [Fact]
    public void SummaryPage_MonitorsTheOutputsAndSwitches()
    {
        Program.Plug(ProgramFixture.Sample("tilt-sensor.txt"));
        Program.WaitFor(() => Program.Text("OutputValuesLabel") == "22,5°\n-1,3°\n", "the outputs");
        Assert.Equal("Switch 1: on\nSwitch 2: off", Program.Text("SwitchStateLabel"));

        // Rewriting the file while connected changes the values the summary keeps reading, so
        // output1=3000 appears as 30,0° with no replug.
        File.WriteAllText(Program.SensorFile, ProgramFixture.Sample("tilt-sensor.txt").Replace("output1=2250", "output1=3000").Replace("switch2=y", "switch2=n"));
        Program.WaitFor(() => Program.Text("OutputValuesLabel") == "30,0°\n-1,3°\n", "the new output");
        Program.WaitFor(() => Program.Text("SwitchStateLabel") == "Switch 1: on\nSwitch 2: on", "the new switch state");
    }

    [Fact]
    public void AnalogSensor_StreamsItsOutputsToTheSummaryPage()
    {
        Program.Plug(ProgramFixture.Sample("analog-sensor.txt"));
        Assert.StartsWith("QG40N-DXYH-045-AV-X\nqg40n-dxyh-45-av-x-\nDual axis inclination\nXY\nHorizontal\n±45°\nAnalog voltage 0,5 - 4,5 V", Program.Text("SummaryValuesLabel"));
        // An analog sensor puts the program in monitor mode, where the outputs stream in and the
        // settings button stays hidden.
        Assert.True(Flags.MonitorMode);
        Program.WaitFor(() => Program.Text("OutputValuesLabel") == "22,5°\n-1,3°\n", "the streamed outputs");
        Control SettingsButton = Program.Find("SettingsButton");
        Assert.False(Program.OnUi(() => SettingsButton.Visible));
    }

    [Fact]
    public void ZeroButton_SetsTheShownOutputsToZero()
    {
        Program.Plug(ProgramFixture.Sample("tilt-sensor.txt"));
        Program.Click("ZeroButton");
        Program.WaitFor(() => Program.Text("OutputValuesLabel") == "0,0°\n0,0°\n", "the zeroed outputs");
    }

    [Fact]
    public void TiltSettings_AreReadShownEditedAndSavedToTheSensor()
    {
        OpenTiltSettings();
        Assert.Equal("10", Program.Text("WarningSetPointSW1TextBox"));
        Assert.Equal("30", Program.Text("WarningDelayOnTimeSW1TextBox"));
        Assert.Equal("20", Program.Text("AlarmSetPointSW1TextBox"));
        Assert.Equal("60", Program.Text("FilterFactorTextBox"));
        Assert.Equal("7,4Hz", Program.Text("FilterCutOffFrequencyLabel"));
        Assert.Equal("30 %", Program.Text("FilterValueLabel"));
        var WarningSW2Disabled = (RadioButton)Program.Find("WarningSW2DisableRadioButton");
        Assert.True(Program.OnUi(() => WarningSW2Disabled.Checked));

        Program.SetText("FilterFactorTextBox", "fast");
        // A non-number in the filter box is caught as it is set, before any save: the cut-off
        // label shows Wrong value.
        Assert.Equal("Wrong value", Program.Text("FilterCutOffFrequencyLabel"));
        Program.SetText("FilterFactorTextBox", "90");
        Program.SetText("AlarmSetPointSW1TextBox", "21,5");
        Program.SetText("AlarmSetPointSW2TextBox", "30");
        Program.Click("SaveToSensorButton");

        // Click returns only after the save handler has run, so the registers can be read back at
        // once; 21,5 arrives as 2150, the angle times 100.
        Assert.Equal("2150", SensorDriver.SensorRegister(1321, null));
        // The filter value 90 arrives as 6, the same division by 15 that turns 60 into 4 in
        // RuleTests.
        Assert.Equal("6", SensorDriver.SensorRegister(1105, null));
        // A disabled warning is stored as the alarm values.
        Assert.Equal("3000", SensorDriver.SensorRegister(1307, null));
        Assert.Equal("1000", SensorDriver.SensorRegister(1306, null));
        Assert.Equal("21,5", Program.Text("AlarmSetPointSW1TextBox"));
        // After a save, the close button offers to return rather than to undo.
        Assert.Equal("Return to main menu", Program.Text("CloseButton"));
    }

    [Fact]
    public void UndoRestoresTheSettings_AndReturnGoesBackToTheSummary()
    {
        OpenTiltSettings();
        Program.SetText("AlarmHysteresisSW1TextBox", "2");
        // Editing one box switches the close button to undo. Clicking it brings back the value
        // read from the sensor, 1, and the button's normal text.
        Assert.Equal("Undo configurator changes", Program.Text("CloseButton"));
        Program.Click("CloseButton");
        Assert.Equal("1", Program.Text("AlarmHysteresisSW1TextBox"));
        Assert.Equal("Return to main menu", Program.Text("CloseButton"));

        // With nothing left to undo, the same button leaves the page.
        Program.Click("CloseButton");
        Program.WaitForPage<SensorSummary>();
        Program.WaitFor(() => Program.Text("OutputValuesLabel") == "22,5°\n-1,3°\n", "the outputs");
    }

    [Fact]
    public void SavingToFile_WritesTheReportAndTheBatchFile_AndLoadingTheBatchFileShowsItsValues()
    {
        OpenTiltSettings();
        var Settings = (TiltEditWindow)Program.Page;
        string[] Report = Program.OnUi(() => Settings.CreatePDFFile());
        Assert.Contains("low pass filter: enabled (time: 60ms, Frequency: 7,4Hz)", Report);
        Assert.Contains("Alarm setpoint: 20°", Report);
        Assert.Contains("Safe to unsafe delay time: 30 ms", Report);
        Assert.Contains("Warning disabled", Report);
        // The batch lines are joined and split on newlines, so Assert.Contains compares single
        // lines even if one returned element holds several.
        string[] Batch = string.Join("\n", Program.OnUi(() => Settings.CreateTXTFile())).Split('\n');
        Assert.Contains("w1321=2000", Batch);
        Assert.Contains("w1307=2500", Batch);

        // Load from file: ReadFromTxt's reading of the lines, after the open dialog.
        Program.OnUi(() =>
        {
            foreach (string Line in Batch)
            {
                // Comment lines and lines of six characters or fewer are skipped.
                if (Line.Length > 6 && Line[0] != '#')
                {
                    // For a line such as w1321=2000, the four characters after w give the register
                    // and the text after = gives the value. The value is changed to 2400 so the
                    // loaded file can be told apart from the sensor's own 20.
                    Settings.WriteValueToRegister(Line.Substring(1, 4), Line.Substring(Line.IndexOf("=") + 1).Trim().Replace("2000", "2400"));
                }
            }
            // LoadUserInterface is private, so reflection is used to refresh the boxes from the
            // registers just written.
            typeof(TiltEditWindow).GetMethod("LoadUserInterface", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Settings, null);
        });
        // 2400 shows as 24, while the untouched warning register still shows 10.
        Assert.Equal("24", Program.Text("AlarmSetPointSW1TextBox"));
        Assert.Equal("10", Program.Text("WarningSetPointSW1TextBox"));
    }

    [Fact]
    public void DebugPanel_OpensAfterItsClickSequence_FiltersItsLogAndCloses()
    {
        Program.Unplug();
        // OpenDebug counts progress through the click sequence; it is reset so clicks from an
        // earlier test don't count.
        Program.OnUi(() => Program.Form.OpenDebug = 0);
        int NormalWidth = Program.OnUi(() => Program.Form.Width);
        Program.Click("MainFeedbackTextLabel");
        Program.Click("MainFeedbackTextLabel");
        // Clicking the same control twice does not advance the count.
        Assert.Equal(0, Program.Form.OpenDebug);
        // Only the alternation of label and progress bar, five clicks starting and ending on the
        // label, opens the panel.
        foreach (string Name in new[] { "MainFeedbackTextLabel", "MainProgressBar", "MainFeedbackTextLabel", "MainProgressBar", "MainFeedbackTextLabel" })
        {
            Program.Click(Name);
        }
        Assert.True(MainForm.ShowDebugWindow);
        // The panel opens by widening the window by more than 500 pixels, which closing it undoes
        // exactly.
        Assert.True(Program.OnUi(() => Program.Form.Width) > NormalWidth + 500);

        // Each click moves the log filter on: the first gives Serial and two more give Error.
        Program.Click("LogButton");
        Assert.Equal("Serial", Program.Text("LogButton"));
        Program.Click("LogButton");
        Program.Click("LogButton");
        Assert.Equal("Error", Program.Text("LogButton"));
        Program.Click("ClearButton");
        Assert.Equal("", Program.Text("DebugUSBTextBox"));
        Program.Click("CloseButton");
        Assert.False(MainForm.ShowDebugWindow);
        Assert.Equal(NormalWidth, Program.OnUi(() => Program.Form.Width));
    }

    [Fact]
    public void DebugPanel_ReadsAndWritesARegister()
    {
        OpenTiltSettings();
        Program.SetText("RegisterTextBox", "1322");
        Program.Click("ReadButton");
        // The sample sensor holds 2500 in register 1322.
        Assert.Equal("2500", Program.Text("ValueTextBox"));
        Program.SetText("ValueTextBox", "2700");
        Program.Click("WriteButton");
        // Write sends the value box to the sensor before the click returns, as the read-back
        // shows.
        Assert.Equal("2700", SensorDriver.SensorRegister(1322, null));
    }

    [Fact]
    public void InterfaceBoxButtons_SendTheLedAndPowerCommands()
    {
        OpenTiltSettings();
        // USBErrors is taken before the clicks, so a failed transfer among the LED and power
        // commands would show as a change.
        int Errors = ConfiguratorDriver.USBErrors;
        string Led = Program.Text("LedButton");
        Program.Click("LedButton");
        Program.Click("PowerButton");
        Program.Click("PowerButton");
        Assert.NotEqual(Led, Program.Text("LedButton"));
        // Two power clicks bring the button back to Power off.
        Assert.Equal("Power off", Program.Text("PowerButton"));
        Assert.Equal(Errors, ConfiguratorDriver.USBErrors);
    }

    [Fact]
    public void StartupPage_ShowsItsHiddenMessageAfterItsClickSequence()
    {
        Program.Unplug();
        // The same five-click alternation as the debug panel, here on the startup page's label and
        // image.
        foreach (string Name in new[] { "FeedbackLabel", "UI_StartWindowImage", "FeedbackLabel", "UI_StartWindowImage", "FeedbackLabel" })
        {
            Program.Click(Name);
        }
        Assert.Equal(Calculate.Feedback, Program.Text("FeedbackLabel"));
        // After 1.5 s the message must still be shown, so it is not replaced within that time.
        Thread.Sleep(1500);
        Assert.Equal(Calculate.Feedback, Program.Text("FeedbackLabel"));
    }
}

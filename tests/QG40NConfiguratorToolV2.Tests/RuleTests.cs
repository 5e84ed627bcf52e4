/*
 * Checks the program's conversion and decoding rules by calling its static helpers and a settings
 * page directly. It uses the same ProgramFixture as ProgramTests, so the shared static state in
 * ThisSensor and the sensor registers is set up through the running program. Tests that fill
 * ThisSensor by hand first unplug, which leaves no sensor connected. Register tests plug a sample
 * with lines removed to produce the missing-register cases.
 */
using QG40NConfiguratorToolV2;
using QG40NConfiguratorToolV2.Configurator_interface;
using QG40NConfiguratorToolV2.Configurator_interface.Data;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The rules the program rests on: conversions and checks of the settings page, the type code, the
/// output values and the register exchange with the sensor.
/// </summary>
[Collection("Program")]
public class RuleTests
{
    private readonly ProgramFixture Program;

    public RuleTests(ProgramFixture Program)
    {
        this.Program = Program;
    }

    [Fact]
    public void RegisterTextConvertsToTheTextShownAndBack()
    {
        // Register text is scaled by a fixed factor each way: 1250 over 100 gives 12,5, and 4
        // times 15 gives 60.
        Assert.Equal("12,5", Calculate.DivideString("1250", 100));
        Assert.Equal("60", Calculate.MultiplyString("4", 15));
        // A value of ? passes through both conversions unchanged.
        Assert.Equal("?", Calculate.DivideString("?", 100));
        Assert.Equal("?", Calculate.MultiplyString("?", 15));

        // The page is built on the UI thread because it is a control.
        var Settings = Program.OnUi(() => new TiltEditWindow(null));
        // CheckAngle accepts a comma or a dot and multiplies by 100.
        Assert.Equal("1250", Settings.CheckAngle("12,5", "angle"));
        Assert.Equal("1250", Settings.CheckAngle("12.5", "angle"));
        // A negative angle loses its sign, so -30 gives 3000.
        Assert.Equal("3000", Settings.CheckAngle("-30", "angle"));
        Assert.Equal("4", Settings.CheckDelay("60", "delay"));
        // CheckDelay divides by 15, so 65535 gives 4369.
        Assert.Equal("4369", Settings.CheckDelay("65535", "delay"));

        // Where the decimal separator is a dot, the boxes still hold the comma that
        // KeyPressAngleHandler types, and the dot of the text shown.
        CultureInfo Culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
        try
        {
            Assert.Equal("1250", Settings.CheckAngle("12,5", "angle"));
            Assert.Equal("1250", Settings.CheckAngle(Calculate.DivideString("1250", 100), "angle"));
        }
        finally
        {
            // Restored in finally, so the changed culture does not leak into later code on this
            // thread when an assertion fails.
            Thread.CurrentThread.CurrentCulture = Culture;
        }
    }

    [Fact]
    public void FilterTimeConvertsToAveragesAndCutOffFrequency()
    {
        Assert.Equal("60", Calculate.CalculateMafTime("4"));
        Assert.Equal("4", Calculate.CalculateMafAverages(Calculate.CalculateMafTime("4")));
        // Converting back keeps whole averages, so 62 ms still gives 4.
        Assert.Equal("4", Calculate.CalculateMafAverages("62"));
        Assert.Equal("7,4Hz", Calculate.CalculateCutOffFrequency("60"));
        // A time of 0 means the filter is off, shown with its own message instead of a frequency.
        Assert.Equal(UserMessages.FilterValueOff, Calculate.CalculateCutOffFrequency("0"));
        Assert.True(Calculate.CheckIfStringIsNumber("62,5"));
        Assert.False(Calculate.CheckIfStringIsNumber("fast"));
    }

    [Fact]
    public void TypeCodeGivesTheSensorsSpecifications()
    {
        Program.Unplug();
        // Setting the raw name and calling GetSpecsFromSensorName derives every field checked
        // below from the name alone.
        ThisSensor.Summary.OriginalSensorName = "qg40n-ayzhv-2-2asp521-x-5v";
        SensorDriver.GetSpecsFromSensorName();
        Assert.True(ThisSensor.Settings.HasProductName);
        Assert.Equal("Acceleration", ThisSensor.Summary.Type);
        Assert.Equal(" g", ThisSensor.Summary.units);
        Assert.False(ThisSensor.Settings.IsInclino);
        Assert.Equal("YZ", ThisSensor.Summary.SensitiveAxes);
        Assert.Equal("Horizontal/vertical", ThisSensor.Summary.Mounting);
        Assert.Equal(2, ThisSensor.Summary.OriginalRange);
        Assert.Equal("Switching output PNP (5 A output)", ThisSensor.Summary.OutputConfiguration);
        Assert.True(ThisSensor.Settings.IsTilt);
        Assert.False(ThisSensor.Settings.IsNpnType);
        Assert.Equal("5 V dc", ThisSensor.Summary.PowerSupply);

        // A name without a type code reports no product name but still counts as tilt.
        ThisSensor.Summary.OriginalSensorName = "tilt 2";
        SensorDriver.GetSpecsFromSensorName();
        Assert.False(ThisSensor.Settings.HasProductName);
        Assert.True(ThisSensor.Settings.IsTilt);
    }

    [Fact]
    public void OutputValuesShowInDegreesOrInG()
    {
        Program.Unplug();
        // The inclinometer path turns 2250 into 22,5.
        ThisSensor.Settings.IsInclino = true;
        Assert.Equal("22,5", ThisSensor.Analog.ConvertOutputValue(2250, 0));
        ThisSensor.Settings.IsInclino = false;
        // The g path reads AccelRange and the output's IncliRange entry, so both are set before
        // the call; it shows two decimals.
        ThisSensor.Analog.AccelRange = 200;
        ThisSensor.Analog.IncliRange[1] = 4000;
        Assert.Equal("1,00", ThisSensor.Analog.ConvertOutputValue(2000, 1));
    }

    [Fact]
    public void SensorRegisterReadsWritesAndRefusesRegisters()
    {
        // With w1011 removed from the sample, reading that register returns an Error12 text rather
        // than throwing.
        Program.Plug(ProgramFixture.Sample("tilt-sensor.txt").Replace("w1011=0\n", ""));
        Program.Click("SettingsButton");
        Program.WaitForPage<TiltEditWindow>();
        Program.WaitFor(() => Program.Text("MainFeedbackTextLabel") == "Status: All parameters loaded", "the settings read");

        Assert.Equal("100", SensorDriver.SensorRegister(1324, null));
        // Passing a value writes it and returns it, and the next read returns it too.
        Assert.Equal("150", SensorDriver.SensorRegister(1324, 150));
        Assert.Equal("150", SensorDriver.SensorRegister(1324, null));
        Assert.Equal("Error12: Sensor not recognized register", SensorDriver.SensorRegister(1011, null));
        // Register 1020 comes back as an empty text, not an error.
        Assert.Equal("", SensorDriver.SensorRegister(1020, null));
    }

    [Fact]
    public void SummaryProbesTheOptionalRegisters()
    {
        // Dropping w1001 and setting w1010 to 0 makes the last summary line read -, clears the
        // user-information flag and hides the zero button, while the monitor registers are still
        // found.
        Program.Plug(ProgramFixture.Sample("tilt-sensor.txt").Replace("w1001=pump 3\n", "").Replace("w1010=1", "w1010=0"));
        Assert.EndsWith("ts123456\n-", Program.Text("SummaryValuesLabel"));
        Assert.False(ThisSensor.Settings.HasUserInformation);
        Control ZeroButton = Program.Find("ZeroButton");
        Assert.False(Program.OnUi(() => ZeroButton.Visible));
        Assert.True(ThisSensor.Settings.HasMonitorRegisters);
    }
}

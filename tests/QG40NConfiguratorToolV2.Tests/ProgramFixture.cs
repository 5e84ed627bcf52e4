using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QG40NConfiguratorToolV2;
using QG40NConfiguratorToolV2.Configurator_interface.Data;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the program's main window on a UI thread of its own, with the stand-in interface box
/// plugged in and out through its sensor file, as a user of the README's start command would.
/// </summary>
public class ProgramFixture : IDisposable
{
    public readonly string SensorFile = Path.Combine(Path.GetTempPath(), "configurator-test-sensor.txt");
    public MainForm Form;

    public ProgramFixture()
    {
        File.Delete(SensorFile);
        Environment.SetEnvironmentVariable("CONFIGURATOR_SENSOR", SensorFile);
        var Shown = new ManualResetEvent(false);
        var UiThread = new Thread(() =>
        {
            Form = new MainForm();
            Form.Shown += (s, e) => Shown.Set();
            Application.Run(Form);
        });
        UiThread.SetApartmentState(ApartmentState.STA);
        UiThread.IsBackground = true;
        UiThread.Start();
        Assert.True(Shown.WaitOne(60000), "the main window did not show");
    }

    public static string Sample(string Name)
    {
        return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Name));
    }

    /// <summary>
    /// Runs on the UI thread; a call that does not come back (a prompt) fails the test.
    /// </summary>
    public T OnUi<T>(Func<T> Function)
    {
        IAsyncResult Result = Form.BeginInvoke(Function);
        Assert.True(Result.AsyncWaitHandle.WaitOne(60000), "the UI did not answer (a prompt?)");
        return (T)Form.EndInvoke(Result);
    }

    public void OnUi(Action Action)
    {
        OnUi(() => { Action(); return true; });
    }

    public Control Page
    {
        get { return OnUi(() => Form.Controls.Find("UIContainer", true)[0].Controls.Cast<Control>().FirstOrDefault()); }
    }

    /// <summary>
    /// The control of that name on the page shown, else on the main window.
    /// </summary>
    public Control Find(string Name)
    {
        Control Shown = Page;
        return OnUi(() => (Shown != null ? Shown.Controls.Find(Name, true) : new Control[0]).Concat(Form.Controls.Find(Name, true)).First());
    }

    public string Text(string Name)
    {
        Control Found = Find(Name);
        return OnUi(() => Found.Text);
    }

    public void SetText(string Name, string Text)
    {
        Control Found = Find(Name);
        OnUi(() => Found.Text = Text);
    }

    /// <summary>
    /// Clicks a control through its Click event, as the mouse does.
    /// </summary>
    public void Click(string Name)
    {
        Control Found = Find(Name);
        OnUi(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Found, new object[] { EventArgs.Empty }));
    }

    public void WaitFor(Func<bool> Condition, string What, int Seconds = 60)
    {
        DateTime End = DateTime.Now.AddSeconds(Seconds);
        while (!Condition())
        {
            Assert.True(DateTime.Now < End, "waited in vain for: " + What);
            Thread.Sleep(100);
        }
    }

    public void WaitForPage<T>()
    {
        WaitFor(() => Page is T, "the page " + typeof(T).Name);
    }

    /// <summary>
    /// Plugs the box in afresh with a sensor described by Sensor (a sensor file's text) and waits
    /// until the summary page has read it.
    /// </summary>
    public void Plug(string Sensor)
    {
        Unplug();
        File.WriteAllText(SensorFile, Sensor);
        WaitForPage<SensorSummary>();
        WaitFor(() => Text("MainFeedbackTextLabel") == "Status: Sensor read" && Text("OutputValuesLabel") != "", "the sensor read");
    }

    public void Unplug()
    {
        File.Delete(SensorFile);
        WaitFor(() => Flags.ConfiguratorDisconnected && !Flags.ConfiguratorConnection, "the disconnect");
        WaitForPage<StartupDriverInstall>();
    }

    public void Dispose()
    {
        File.Delete(SensorFile);
    }
}

[CollectionDefinition("Program")]
public class ProgramCollection : ICollectionFixture<ProgramFixture>
{
}

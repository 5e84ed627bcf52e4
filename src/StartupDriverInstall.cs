/*
 * A startup screen that waits for the configurator to connect and shows driver-install and
 * connection status meanwhile. The constructor starts a background thread that checks the shared
 * flags in Data.Flags every half second. A connection swaps the main container to a SensorSummary
 * and ends the thread. A started driver install shows a message and raises the main form's
 * feedback value once per second. The disconnect flag switches the label between a prompt and the
 * default text, with label updates marshalled to the UI thread.
 */
using System;
using System.Windows.Forms;
using QG40NConfiguratorToolV2.Configurator_interface;
using Data = QG40NConfiguratorToolV2.Configurator_interface.Data;
using System.Threading;
using System.IO.Ports;

namespace QG40NConfiguratorToolV2
{
    public partial class StartupDriverInstall : UserControl
    {
        /// <summary>
        /// The poll loop checks this once per half-second pass and exits when it is false.
        /// </summary>
        public bool StartupDriverInstallActive = true;

        private Thread T_PollFlag;

        private MainForm GlobalData;

        public int ClickSequence = 0;

        public StartupDriverInstall(MainForm Data)
        {
            GlobalData = Data;
            InitializeComponent();
            if (T_PollFlag == null)
            {
                T_PollFlag = new Thread(PollFlag)
                                 {
                                     IsBackground = true, 
                                     Name = "PollFlag"
                                 };
                T_PollFlag.Start();
            }
        }

        public void PollFlag()
        {
            while (StartupDriverInstallActive)
            {
                Thread.Sleep(500);

                if (Data.Flags.ConfiguratorConnection)
                {
                    GlobalData.ChangeUIContainer(new SensorSummary(GlobalData));
                    // Ends the thread right after requesting the switch, so no other flag is
                    // checked in that pass.
                    Thread.CurrentThread.Abort();
                }

                if (Data.Flags.DriverInstallStarted)
                {
                    ChangeFeedbackText(Data.UserMessages.InstallingDriver);
                    GlobalData.ChangeFeedback(Data.UserMessages.InstallingDriver, 20);
                    // Progress starts at 20 and climbs one per second to at most 80. Seconds is
                    // compared before it is incremented, so the 60th pass sets 80 and later passes
                    // leave it there.
                    var Seconds = 0;
                    while (Data.Flags.DriverInstallStarted)
                    {
                        if (Seconds++ < 60)
                            GlobalData.ChangeFeedback(Data.UserMessages.InstallingDriver, 20 + Seconds);

                        Thread.Sleep(1000);
                    }
                    ChangeFeedbackText("Establishing connection...");
                }

                if (Data.Flags.ConfiguratorDisconnected)
                {
                    // Keeps the hidden-sequence message on screen rather than overwriting it with
                    // the prompt.
                    if (FeedbackLabel.Text != Calculate.Feedback)
                        ChangeFeedbackText("Configurator disconnected, please connect the configurator");
                }
                else
                {
                    // Only the disconnect prompt is replaced, so other text such as "Establishing
                    // connection..." stays.
                    if (FeedbackLabel.Text == "Configurator disconnected, please connect the configurator")
                        ChangeFeedbackText("Establishing connection");
                }
            }
        }

        private void UI_StartWindowImage_Click(object sender, EventArgs e)
        {
            // Once the sequence is complete, image clicks no longer change it.
            if (ClickSequence == 4)
                return;
            // Hidden sequence: label, image, label, image (ClickSequence 0→1→2→3→4), then a label
            // click shows the special message. Image clicks advance only from odd counts, label
            // clicks only from even ones. Any out-of-order click resets to 0.
            if (Calculate.IsOdd(ClickSequence))
                ClickSequence++;
            else
                ClickSequence = 0;
        }

        private void FeedbackLabel_Click(object sender, EventArgs e)
        {
            // With the sequence complete, every label click shows the message and the count stays
            // at 4.
            if (ClickSequence == 4)
            {
                FeedbackLabel.Text = Calculate.Feedback;
                return;
            }
            if (Calculate.IsEven(ClickSequence))
                ClickSequence++;
            else
                ClickSequence = 0;
        }

        public void ChangeFeedbackText(string Text)
        {
            // BeginInvoke queues the update on the control's UI thread and returns at once, so the
            // poll thread never waits on it.
            BeginInvoke((MethodInvoker)(() => FeedbackLabel.Text = Text));
        }

        private void StartupDriverInstall_Leave(object sender, EventArgs e)
        {
            // Stops polling once focus leaves this control.
            T_PollFlag.Abort();
        }
    }
}

/*
 * Main window of the tool. It hosts a panel whose user control can be swapped, a status label with
 * a progress bar, and a debug pane that stays off-screen until unlocked. Any thread can pass debug
 * text to DebugTextEnqueue, which puts it on a shared queue guarded by DebugWindowQueueLock. A
 * background thread started in MainForm_Load waits on that lock, takes each line off the queue,
 * filters it by the log mode shown on LogButton and posts it to the UI thread. The window switches
 * between a normal and a debug width, both taken from the positions of two marker labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Media;
using LibUsbDotNet;
using QG40NConfiguratorToolV2.Configurator_interface;
using Data = QG40NConfiguratorToolV2.Configurator_interface.Data;

namespace QG40NConfiguratorToolV2
{
    public class MainForm : Form
    {
        //the USB device
        public static LibUsbDotNet.UsbDevice MyUsbDevice;
        /// <summary>
        /// Holds debug lines waiting for display; read and written only while DebugWindowQueueLock
        /// is held.
        /// </summary>
        public static Queue DebugWindowQueue = new Queue();
        public static readonly object DebugWindowQueueLock = new object();
        /// <summary>
        /// While false, DebugTextEnqueue drops every line except the disconnect notice.
        /// </summary>
        public static bool ShowDebugWindow = false;
        /// <summary>
        /// Margin added to both coordinates of a marker label to get the window size, e.g. the
        /// normal marker at (599, 605) gives a 601 x 607 window.
        /// </summary>
        public static int DebugScreenWidth = 2;
        public static int DebugScreenHeight = -10;
        private Thread T_DebugWindowQueueHandler;
        public UserControl NextUserControlType;
        /// <summary>
        /// Counts progress of the click sequence that unlocks the debug pane; 4 means it is ready
        /// to open.
        /// </summary>
        public int OpenDebug = 0;

        private System.ComponentModel.IContainer components = null;
        private Button LogButton;
        private RichTextBox DebugUSBTextBox;
        private Button LedButton;
        private Button PowerButton;
        private Label MainFeedbackTextLabel;
        private Panel UIContainer;
        private Button ClearButton;
        private CustomPbar.Pbar MainProgressBar;
        private Button CloseButton;
        private Label label1;
        private TextBox RegisterTextBox;
        private TextBox ValueTextBox;
        private Label label2;
        private Button WriteButton;
        private Button ReadButton;
        private GroupBox groupBox1;
        private Label NormalScreenLabel;
        private Label DebugScreenLabel;

        public MainForm()
        {
            this.InitializeComponent();
            // At 601 px wide, the window cuts off everything from x 608 onward, so the debug pane
            // and debug controls are hidden.
            this.Size = new Size(NormalScreenLabel.Location.X + DebugScreenWidth, NormalScreenLabel.Location.Y + DebugScreenWidth);
            CenterForm(this);
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The startup screen is queued before the interface starts, so it is posted before any
            // other call to ChangeUIContainer.
            ChangeUIContainer(new StartupDriverInstall(this));
            ConfiguratorInterface.StartConfiguratorInterface();

            // Starts the consumer thread only once. As a background thread, it does not keep the
            // process alive after the form exits.
            if (T_DebugWindowQueueHandler == null)
            {
                T_DebugWindowQueueHandler = new Thread(new ThreadStart(DebugWindowQueueHandler));
                T_DebugWindowQueueHandler.IsBackground = true;
                T_DebugWindowQueueHandler.Name = "DebugWindowQueueHandler";
                T_DebugWindowQueueHandler.Start();
            }
        }

        public void ChangeUIContainer(UserControl UserControlType)
        {
            // BeginInvoke queues the swap on the UI thread without waiting, so any thread can call
            // this.
            this.BeginInvoke((MethodInvoker)(() =>
            {
                UIContainer.Controls.Clear();
                UIContainer.Controls.Add(UserControlType);
            }));
        }

        public void ChangeFeedback(string Text, int Number)
        {
            // Invoke is synchronous, so the caller waits until the label and bar have been
            // updated.
            this.Invoke((MethodInvoker)(() =>
            {
                // Keeps a shown "Connection lost" message in place while the configurator is
                // flagged as disconnected.
                if (MainFeedbackTextLabel.Text.Contains("Connection lost") && Data.Flags.ConfiguratorDisconnected)
                {
                    return;
                }

                // Limits the bar to 0..100, e.g. 150 becomes 100 and -5 becomes 0.
                if (Number >= 100)
                {
                    Number = 100;
                }
                else if (Number < 0)
                {
                    Number = 0;
                }

                MainFeedbackTextLabel.Text = ("Status: " + Text);
                MainProgressBar.Value = Number;

            }));
        }

        public void DebugWindowQueueHandler()
        {
            string Output = string.Empty;

            while (true)
            {
                lock (DebugWindowQueueLock)
                {
                    if (DebugWindowQueue.Count == 0)
                    {
                        // Wait releases the lock until DebugTextEnqueue pulses it, then takes the
                        // lock back before the dequeue.
                        Monitor.Wait(DebugWindowQueueLock);
                    }
                    Output = (string)DebugWindowQueue.Dequeue();
                }
                // Display happens outside the lock, so producers are not blocked while the UI is
                // updated.
                AddTextOnDebugWindow(Output);
            }
        }

        public void AddTextOnDebugWindow(string Text)
        {
            // Runs before the log filter, so a disconnect always returns the UI to the startup
            // screen, whatever the log mode.
            if(Text.Contains("Configurator disconnected"))
            {
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    ChangeFeedback("Configurator disconnected", 10);
                    ChangeUIContainer(new StartupDriverInstall(this));
                }));
            }

            // In "Error" mode, only lines containing "Error" pass. "Serial" also lets through
            // lines with both " > " and "SensorRegister". "All" passes everything.
            if (LogButton.Text == "Error")
            {
                if (!Text.Contains("Error"))
                {
                    return;
                }
            }
            else if (LogButton.Text == "Serial")
            {
                if (!(Text.Contains("Error") || (Text.Contains(" > ") && Text.Contains("SensorRegister"))))
                {
                    return;                
                }
            }

            try
            {
                this.BeginInvoke((MethodInvoker)(() =>
                {
                    // Inserting at index 0 puts the newest line at the top.
                    DebugUSBTextBox.Text = DebugUSBTextBox.Text.Insert(0, Text + "\n");
                }));
            }
            catch (Exception)
            {
                // If posting fails, it waits 500 ms and tries once more, then reports the failure
                // in a message box.
                Thread.Sleep(500);
                try
                {
                    this.BeginInvoke((MethodInvoker)(() =>
                    {
                        DebugUSBTextBox.Text = DebugUSBTextBox.Text.Insert(0, Text + "\n");
                    }));
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Error displaying: " + Text + "\n" + "Error: " + exc);
                }
            }
        }

        public static void DebugTextEnqueue(string Text)
        {
            // Compares the raw text before the prefix is added. The resulting "X -> Configurator
            // disconnected" still matches the Contains check in AddTextOnDebugWindow.
            if (ShowDebugWindow == false && Text != "Configurator disconnected")
            {
                return;
            }
            // Frame 1 is the caller. Its name is cut at the first underscore, so a line sent from
            // ReadButton_Click is prefixed "ReadButton -> ".
            System.Reflection.MethodBase m = new StackFrame(1).GetMethod();
            string methodName = m.Name.Split('_').First(); //Only displays desired function names.
            methodName = methodName + " -> ";

            
            lock (DebugWindowQueueLock) //Multithreaded access to Queue.
            {
                DebugWindowQueue.Enqueue(methodName + Text);
                // Wakes the consumer thread waiting in DebugWindowQueueHandler.
                Monitor.PulseAll(DebugWindowQueueLock);
            }
        }

        private void LedButton_Click(object sender, EventArgs e)
        {
            // The button text names the next action. It starts as "Led uit", so the first click
            // sends DISABLE_LEDS.
            if (LedButton.Text == "Led aan")
            {
                ConfiguratorInterface.SendCommand(Data.Request_T.INTERFACE_ENABLE_LEDS);
                LedButton.Text = "Led uit";
            }
            else
            {
                ConfiguratorInterface.SendCommand(Data.Request_T.INTERFACE_DISABLE_LEDS);
                LedButton.Text = "Led aan";
            }
        }

        private void PowerButton_Click(object sender, EventArgs e)
        {

            // Same scheme as the LED button: it starts at "Power off", so the first click disables
            // the supply.
            if (PowerButton.Text == "Power off")
            {
                PowerButton.Text = "Power on";
                ConfiguratorInterface.SendCommand(Data.Request_T.INTERFACE_DISABLE_POWER_SUPPLY);
            }
            else
            {
                PowerButton.Text = "Power off";
                ConfiguratorInterface.SendCommand(Data.Request_T.INTERFACE_ENABLE_POWER_SUPPLY);
            }
        }


        private void DebugLabel_Click(object sender, EventArgs e)
        {

           
        }

        private void MainProgressBar_Click(object sender, EventArgs e)
        {
            // Works with MainFeedbackTextLabel_Click. If IsOdd and IsEven test parity, clicking
            // label, bar, label, bar takes OpenDebug from 0 to 4, and any click out of order
            // resets it to 0. A bar click at 4 leaves it unchanged.
            if (OpenDebug == 4)
            {
                return;
            }
            else if (Calculate.IsOdd(OpenDebug) == true)
            {
                OpenDebug++;
            }
            else
            {
                OpenDebug = 0;
            }
        }

        private void ClearButton_Click(object sender, EventArgs e)
        {
            DebugUSBTextBox.Text = "";
        }

        private void LogButton_Click(object sender, EventArgs e)
        {
            // Cycles the filter Error -> Serial -> All -> Error.
            if (LogButton.Text == "Error")
            {
                LogButton.Text = "Serial";
            }
            else if (LogButton.Text == "Serial")
            {
                LogButton.Text = "All";
            }
            else if (LogButton.Text == "All")
            {
                LogButton.Text = "Error";
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Removes the hosted control before the consumer thread is aborted.
            UIContainer.Controls.Clear();
            T_DebugWindowQueueHandler.Abort();
        }

        private void MainFeedbackTextLabel_Click(object sender, EventArgs e)
        {
            if (OpenDebug == 4)
            {
                // A fifth label click at count 4 widens the window to 1194 x 607, which shows the
                // debug pane, and lets debug lines be queued.
                this.Size = new Size(DebugScreenLabel.Location.X + DebugScreenWidth, DebugScreenLabel.Location.Y + DebugScreenWidth);
                CenterForm(this);
                ShowDebugWindow = true;
            }
            else if (Calculate.IsEven(OpenDebug) == true)
            {
                this.OpenDebug++;
            }
            else
            {
                OpenDebug = 0;
            }
        }


        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Resets the unlock sequence, shrinks the window back to normal and stops debug lines
            // from being queued.
            OpenDebug = 0;
            this.Size = new Size(NormalScreenLabel.Location.X + DebugScreenWidth, NormalScreenLabel.Location.Y + DebugScreenWidth);
            CenterForm(this);
            ShowDebugWindow = false;
        }

        private void ReadButton_Click(object sender, EventArgs e)
        {
            int Register = 0;
            // Text that is not a number, or a number outside 1000..9999, is ignored silently.
            if (int.TryParse(RegisterTextBox.Text, out Register))
            {
                if ((Register >= 1000) && (Register <= 9999))
                {
                    string Output = ConfiguratorInterface.GetRegister(Register);
                    ValueTextBox.Text = Output;
                }
            }      
        }

        private void WriteButton_Click(object sender, EventArgs e)
        {
            int Register = 0;
            string Value = ValueTextBox.Text;
            if (int.TryParse(RegisterTextBox.Text, out Register))
            {
                if ((Register >= 1000) && (Register <= 9999))
                {
                    // The reply to the write replaces whatever was typed in the value box.
                    string Output = ConfiguratorInterface.SetRegister(Register, Value);
                    ValueTextBox.Text = Output;
                }
            }
        }

        void CenterForm(Form yourForm)
        {
            // Centers the form on the screen whose working area contains its top-left corner. If
            // no screen contains it, the position is left unchanged.
            foreach (var screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.Contains(yourForm.Location))
                {
                    int desktopHeight = screen.WorkingArea.Height / 2;
                    int desktopWidth = screen.WorkingArea.Width / 2;
                    // Example: a 1920 x 1040 working area at (0,0) with a 601 x 607 form gives y =
                    // 520 - 303 = 217 and x = 960 - 300 = 660.
                    var y = (desktopHeight + (screen.WorkingArea.Top - yourForm.Height / 2));
                    var x = (desktopWidth + (screen.WorkingArea.Left - yourForm.Width / 2));
                    yourForm.Location = new System.Drawing.Point(x, y);
                    break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit dispose, not from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The NormalScreenLabel and DebugScreenLabel positions set the two
        /// window sizes, and the text on LogButton, LedButton and PowerButton sets the initial
        /// modes.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.LogButton = new System.Windows.Forms.Button();
            this.DebugUSBTextBox = new System.Windows.Forms.RichTextBox();
            this.LedButton = new System.Windows.Forms.Button();
            this.PowerButton = new System.Windows.Forms.Button();
            this.MainFeedbackTextLabel = new System.Windows.Forms.Label();
            this.UIContainer = new System.Windows.Forms.Panel();
            this.ClearButton = new System.Windows.Forms.Button();
            this.MainProgressBar = new CustomPbar.Pbar();
            this.CloseButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.RegisterTextBox = new System.Windows.Forms.TextBox();
            this.ValueTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.WriteButton = new System.Windows.Forms.Button();
            this.ReadButton = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.NormalScreenLabel = new System.Windows.Forms.Label();
            this.DebugScreenLabel = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // LogButton
            // 
            this.LogButton.Location = new System.Drawing.Point(689, 477);
            this.LogButton.Name = "LogButton";
            this.LogButton.Size = new System.Drawing.Size(75, 23);
            this.LogButton.TabIndex = 0;
            this.LogButton.Text = "Error";
            this.LogButton.UseVisualStyleBackColor = true;
            this.LogButton.Click += new System.EventHandler(this.LogButton_Click);
            // 
            // DebugUSBTextBox
            // 
            this.DebugUSBTextBox.Location = new System.Drawing.Point(608, 12);
            this.DebugUSBTextBox.Name = "DebugUSBTextBox";
            this.DebugUSBTextBox.Size = new System.Drawing.Size(564, 459);
            this.DebugUSBTextBox.TabIndex = 5;
            this.DebugUSBTextBox.Text = "";
            // 
            // LedButton
            // 
            this.LedButton.Location = new System.Drawing.Point(770, 477);
            this.LedButton.Name = "LedButton";
            this.LedButton.Size = new System.Drawing.Size(75, 23);
            this.LedButton.TabIndex = 6;
            this.LedButton.Text = "Led uit";
            this.LedButton.UseVisualStyleBackColor = true;
            this.LedButton.Click += new System.EventHandler(this.LedButton_Click);
            // 
            // PowerButton
            // 
            this.PowerButton.Location = new System.Drawing.Point(851, 477);
            this.PowerButton.Name = "PowerButton";
            this.PowerButton.Size = new System.Drawing.Size(75, 23);
            this.PowerButton.TabIndex = 7;
            this.PowerButton.Text = "Power off";
            this.PowerButton.UseVisualStyleBackColor = true;
            this.PowerButton.Click += new System.EventHandler(this.PowerButton_Click);
            // 
            // MainFeedbackTextLabel
            // 
            this.MainFeedbackTextLabel.BackColor = System.Drawing.Color.Transparent;
            this.MainFeedbackTextLabel.Location = new System.Drawing.Point(7, 521);
            this.MainFeedbackTextLabel.Name = "MainFeedbackTextLabel";
            this.MainFeedbackTextLabel.Size = new System.Drawing.Size(556, 16);
            this.MainFeedbackTextLabel.TabIndex = 10;
            this.MainFeedbackTextLabel.Text = "Status: Starting...";
            this.MainFeedbackTextLabel.Click += new System.EventHandler(this.MainFeedbackTextLabel_Click);
            // 
            // UIContainer
            // 
            this.UIContainer.BackColor = System.Drawing.Color.Transparent;
            this.UIContainer.Location = new System.Drawing.Point(0, 0);
            this.UIContainer.Name = "UIContainer";
            this.UIContainer.Size = new System.Drawing.Size(585, 520);
            this.UIContainer.TabIndex = 11;
            // 
            // ClearButton
            // 
            this.ClearButton.Location = new System.Drawing.Point(932, 477);
            this.ClearButton.Name = "ClearButton";
            this.ClearButton.Size = new System.Drawing.Size(75, 23);
            this.ClearButton.TabIndex = 12;
            this.ClearButton.Text = "Clear";
            this.ClearButton.UseVisualStyleBackColor = true;
            this.ClearButton.Click += new System.EventHandler(this.ClearButton_Click);
            // 
            // MainProgressBar
            // 
            this.MainProgressBar.BackColor = System.Drawing.Color.Transparent;
            this.MainProgressBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.MainProgressBar.BottomColor = System.Drawing.Color.FromArgb(0, 118, 191);
            this.MainProgressBar.Location = new System.Drawing.Point(8, 535);
            this.MainProgressBar.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MainProgressBar.Name = "MainProgressBar";
            this.MainProgressBar.Size = new System.Drawing.Size(574, 23);
            this.MainProgressBar.TabIndex = 14;
            this.MainProgressBar.TopColor = System.Drawing.Color.FromArgb(14, 157, 210);
            this.MainProgressBar.Value = 0;
            this.MainProgressBar.Click += new System.EventHandler(this.MainProgressBar_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(608, 477);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 15;
            this.CloseButton.Text = "Close";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Register:";
            // 
            // RegisterTextBox
            // 
            this.RegisterTextBox.Location = new System.Drawing.Point(80, 16);
            this.RegisterTextBox.Name = "RegisterTextBox";
            this.RegisterTextBox.Size = new System.Drawing.Size(100, 20);
            this.RegisterTextBox.TabIndex = 45;
            this.RegisterTextBox.Text = "1000";
            // 
            // ValueTextBox
            // 
            this.ValueTextBox.Location = new System.Drawing.Point(243, 16);
            this.ValueTextBox.Name = "ValueTextBox";
            this.ValueTextBox.Size = new System.Drawing.Size(101, 20);
            this.ValueTextBox.TabIndex = 47;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(203, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 46;
            this.label2.Text = "Value:";
            // 
            // WriteButton
            // 
            this.WriteButton.Location = new System.Drawing.Point(474, 12);
            this.WriteButton.Name = "WriteButton";
            this.WriteButton.Size = new System.Drawing.Size(75, 23);
            this.WriteButton.TabIndex = 48;
            this.WriteButton.Text = "Write";
            this.WriteButton.UseVisualStyleBackColor = true;
            this.WriteButton.Click += new System.EventHandler(this.WriteButton_Click);
            // 
            // ReadButton
            // 
            this.ReadButton.Location = new System.Drawing.Point(392, 12);
            this.ReadButton.Name = "ReadButton";
            this.ReadButton.Size = new System.Drawing.Size(75, 23);
            this.ReadButton.TabIndex = 49;
            this.ReadButton.Text = "Read";
            this.ReadButton.UseVisualStyleBackColor = true;
            this.ReadButton.Click += new System.EventHandler(this.ReadButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.WriteButton);
            this.groupBox1.Controls.Add(this.ReadButton);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.RegisterTextBox);
            this.groupBox1.Controls.Add(this.ValueTextBox);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(608, 506);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(564, 44);
            this.groupBox1.TabIndex = 50;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Debug Interface";
            // 
            // NormalScreenLabel
            // 
            this.NormalScreenLabel.AutoSize = true;
            this.NormalScreenLabel.Location = new System.Drawing.Point(599, 605);
            this.NormalScreenLabel.Name = "NormalScreenLabel";
            this.NormalScreenLabel.Size = new System.Drawing.Size(49, 13);
            this.NormalScreenLabel.TabIndex = 51;
            this.NormalScreenLabel.Text = "599; 605";
            // 
            // DebugScreenLabel
            // 
            this.DebugScreenLabel.AutoSize = true;
            this.DebugScreenLabel.Location = new System.Drawing.Point(1192, 605);
            this.DebugScreenLabel.Name = "DebugScreenLabel";
            this.DebugScreenLabel.Size = new System.Drawing.Size(55, 13);
            this.DebugScreenLabel.TabIndex = 52;
            this.DebugScreenLabel.Text = "1192; 605";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::QG40NConfiguratorToolV2.Properties.Resources.achtergrond_raster;
            this.ClientSize = new System.Drawing.Size(1300, 652);
            this.Controls.Add(this.DebugScreenLabel);
            this.Controls.Add(this.NormalScreenLabel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.CloseButton);
            this.Controls.Add(this.MainProgressBar);
            this.Controls.Add(this.ClearButton);
            this.Controls.Add(this.UIContainer);
            this.Controls.Add(this.PowerButton);
            this.Controls.Add(this.LedButton);
            this.Controls.Add(this.DebugUSBTextBox);
            this.Controls.Add(this.LogButton);
            this.Controls.Add(this.MainFeedbackTextLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QG40N Configurator Tool V2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

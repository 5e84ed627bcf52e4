/*
 * Edits the tilt switch settings of a connected sensor: alarm and warning set points, hysteresis
 * and delays for two outputs, plus filtering and a user text. On load it calls
 * SensorDriver.SensorEnterFactoryMode, reads the sensor registers into the shared Data.ThisSensor
 * model, fills the form from that model, and only then hooks change tracking. Saving first
 * validates the form back into the model. It then either writes the registers and reads them back,
 * or exports the model as a one-page PDF summary or as a text batch of "wNNNN=value" entries.
 * Loading such a batch file fills the model from the file and refreshes the form. The model keeps
 * angles in hundredths of a degree and delays as counts of Calculate.SamplePeriod, while the form
 * shows degrees and milliseconds.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QG40NConfiguratorToolV2.Configurator_interface;
using QG40NConfiguratorToolV2.Configurator_interface.Data;
using Data = QG40NConfiguratorToolV2.Configurator_interface.Data;
using QG40NConfiguratorToolV2.Properties;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

#endregion

namespace QG40NConfiguratorToolV2
{
    /// <summary>
    /// Designer-built user control that the host MainForm shows as its content. It keeps no copy of
    /// the sensor values of its own. It reads and writes the static Data.ThisSensor model directly,
    /// so anything else that changes that model changes what this control loads, saves or undoes
    /// to.
    /// </summary>
    public class TiltEditWindow : UserControl
    {
        /// <summary>
        /// Host form, used to report progress through ChangeFeedback and to swap this control for a
        /// SensorSummary when the user returns.
        /// </summary>
        private readonly MainForm GlobalData;
        /// <summary>
        /// Full size of a warning box with its fields visible, copied in the constructor from
        /// WarningSW1GroupBox's designer size of 268 by 154.
        /// </summary>
        private readonly Size WarningBoxOpen;
        /// <summary>
        /// Collapsed size that leaves only the Enable and Disable buttons visible, copied from
        /// WarningSW2GroupBox's designer size of 268 by 40; the constructor relies on the two boxes
        /// having these different designer heights.
        /// </summary>
        private readonly Size WarningBoxClosed;
        /// <summary>
        /// True once the user has edited anything since the form was last filled; LoadUserInterface
        /// clears it, while UserInterfaceChangedHandler and LoadFromFileButton_Click set it.
        /// </summary>
        public bool UserInterfaceChanged;
        private IContainer components;
        private TextBox UserFieldTextBox;
        private Label label18;
        private GroupBox FilterGroupBox;
        private Label FilterCutOffFrequencyLabel;
        private Label label17;
        private Label label19;
        private Label label20;
        private TextBox FilterFactorTextBox;
        private Label FilterValueLabel;
        private Label label22;
        private TrackBar FilterTrackBar;
        private GroupBox Switch2GroupBox;
        private GroupBox WarningSW2GroupBox;
        private Label label3;
        private Label WarningSetPointSW2Label;
        private Label label6;
        private TextBox WarningSetPointSW2TextBox;
        private TextBox WarningDelayOnTimeSW2TextBox;
        private TextBox WarningDelayOffTimeSW2TextBox;
        private RadioButton WarningSW2DisableRadioButton;
        private RadioButton WarningSW2EnableRadioButton;
        private Label WarningHysteresisSW2Label;
        private TextBox WarningHysteresisSW2TextBox;
        private GroupBox AlarmSW2GroupBox;
        private Label label7;
        private Label label8;
        private Label label13;
        private TextBox AlarmSetPointSW2TextBox;
        private TextBox AlarmDelayOnTimeSW2TextBox;
        private TextBox AlarmDelayOffTimeSW2TextBox;
        private Label label16;
        private TextBox AlarmHysteresisSW2TextBox;
        private GroupBox Switch1GroupBox;
        private GroupBox WarningSW1GroupBox;
        private Label label1;
        private TextBox WarningDelayOffTimeSW1TextBox;
        private Label label2;
        private Label WarningSetPointSW1Label;
        private TextBox WarningSetPointSW1TextBox;
        private TextBox WarningDelayOnTimeSW1TextBox;
        private RadioButton WarningSW1DisableRadioButton;
        private RadioButton WarningSW1EnableRadioButton;
        private Label WarningHysteresisSW1Label;
        private TextBox WarningHysteresisSW1TextBox;
        private Button SaveToFileButton;
        private Button SaveToSensorButton;
        private Button CloseButton;
        private GroupBox AlarmSW1GroupBox;
        private Label label4;
        private Label label12;
        private Label label5;
        private TextBox AlarmSetPointSW1TextBox;
        private TextBox AlarmDelayOffTimeSW1TextBox;
        private TextBox AlarmDelayOnTimeSW1TextBox;
        private Label label11;
        private TextBox AlarmHysteresisSW1TextBox;
        private Label FunctionNameSW1Label;
        private Label label23;
        private Label FunctionNameSW2Label;
        private Label label26;
        private Label SW2WarningDisabledLabel;
        private Label SW1WarningDisabledLabel;
        private GroupBox UserFieldGroupBox;
        private Button LoadFromFileButton;

        public TiltEditWindow(MainForm Data)
        {
            GlobalData = Data;
            // The controls must exist before the paint handlers are attached and the box sizes are
            // read, so InitializeComponent comes first.
            InitializeComponent();
            Switch1GroupBox.Paint += PaintGroupBoxSW1;
            Switch2GroupBox.Paint += PaintGroupBoxSW2;
            FilterGroupBox.Paint += PaintFilterGroupBox;
            UserFieldGroupBox.Paint += PaintUserFieldGroupBox;
            // Resizing either warning box in the designer changes the open or collapsed size that
            // every later toggle applies to both outputs.
            WarningBoxOpen.Height = WarningSW1GroupBox.Height;
            WarningBoxOpen.Width = WarningSW1GroupBox.Width;
            WarningBoxClosed.Height = WarningSW2GroupBox.Height;
            WarningBoxClosed.Width = WarningSW2GroupBox.Width;
        }

        /// <summary>
        /// The four paint handlers are identical; each passes its own sender so DrawGroupBox
        /// outlines that box in the shared title and border colours.
        /// </summary>
        private void PaintGroupBoxSW1(object sender, PaintEventArgs p)
        {
            DrawGroupBox(sender as GroupBox, p.Graphics, Constants.GroupBoxTitleColor, Constants.GroupBoxBorderColor);
        }

        private void PaintFilterGroupBox(object sender, PaintEventArgs p)
        {
            DrawGroupBox(sender as GroupBox, p.Graphics, Constants.GroupBoxTitleColor, Constants.GroupBoxBorderColor);
        }

        private void PaintGroupBoxSW2(object sender, PaintEventArgs p)
        {
            DrawGroupBox(sender as GroupBox, p.Graphics, Constants.GroupBoxTitleColor, Constants.GroupBoxBorderColor);
        }

        private void PaintUserFieldGroupBox(object sender, PaintEventArgs p)
        {
            DrawGroupBox(sender as GroupBox, p.Graphics, Constants.GroupBoxTitleColor, Constants.GroupBoxBorderColor);
        }

        /// <summary>
        /// Draws a border whose top edge runs through the middle of the caption, with a gap where
        /// the caption text sits. Nothing is drawn when box is null, which is what "sender as
        /// GroupBox" yields for a sender that is not a GroupBox.
        /// </summary>
        public static void DrawGroupBox(GroupBox box, Graphics g, Color textColor, Color borderColor)
        {
            if (box != null)
            {
                var textBrush = new SolidBrush(textColor);
                var borderPen = new Pen(borderColor);
                var strSize = g.MeasureString(box.Text, box.Font);
                // The rectangle starts half a caption height down: a caption measured at 13 pixels
                // high gives an offset of 6, because the int cast truncates 6.5. Width and height
                // each lose one pixel so the right and bottom lines fall inside the client area.
                var rect = new Rectangle(box.ClientRectangle.X,
                    box.ClientRectangle.Y + (int) (strSize.Height/2),
                    box.ClientRectangle.Width - 1,
                    box.ClientRectangle.Height - (int) (strSize.Height/2) - 1);

                // Draw border
                g.DrawLine(borderPen, rect.Location, new Point(rect.X, rect.Y + rect.Height));
                g.DrawLine(borderPen, new Point(rect.X + rect.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y + rect.Height));
                g.DrawLine(borderPen, new Point(rect.X, rect.Y + rect.Height), new Point(rect.X + rect.Width, rect.Y + rect.Height));
                // The top edge is drawn in two pieces. One runs from the left edge to
                // Padding.Left, and the other from Padding.Left plus the measured caption width to
                // the right edge, which leaves the caption's gap open.
                g.DrawLine(borderPen, new Point(rect.X, rect.Y), new Point(rect.X + box.Padding.Left, rect.Y));
                g.DrawLine(borderPen, new Point(rect.X + box.Padding.Left + (int) strSize.Width, rect.Y), new Point(rect.X + rect.Width, rect.Y));
                // Both GDI objects are created anew on every paint and released here before
                // returning.
                borderPen.Dispose();
                textBrush.Dispose();
            }
        }

        /// <summary>
        /// The order matters: the model is read from the sensor before the form is filled, and
        /// change tracking is hooked last, so filling the boxes does not mark the form as edited.
        /// </summary>
        private void TiltEditWindow_Load(object sender, EventArgs e)
        {
            GetCurrentRegisterConfiguration();
            LoadUserInterface();
            MakeTextChangedLinks();
        }

        /// <summary>
        /// Copies each register's raw text into its matching model property. GetSetRegisterOkeFlag
        /// is forced true first and tested before every read. Once it is false, no later register
        /// is read, and those properties keep the values they had before. Register 1001 is read
        /// only when the sensor supports user information. SaveToSensorButton_Click reuses this
        /// method for its read-back, so factory mode is entered again there.
        /// </summary>
        public void GetCurrentRegisterConfiguration()
        {
            SensorDriver.SensorEnterFactoryMode();
            ConfiguratorInterface.GetSetRegisterOkeFlag = true;
            if (Data.ThisSensor.Settings.HasUserInformation && ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Summary.UserInformation = ConfiguratorInterface.GetRegister(1001);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Settings.StaticLowPassFilterEnable = ConfiguratorInterface.GetRegister(1075);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Settings.StaticLowPassFilterBand = ConfiguratorInterface.GetRegister(1080);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Settings.StaticLowPassFilterFactor = ConfiguratorInterface.GetRegister(1085);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Settings.FilterFactor = ConfiguratorInterface.GetRegister(1105);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Tilt.WarningSetPointSW1 = ConfiguratorInterface.GetRegister(1306);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Tilt.WarningSetPointSW2 = ConfiguratorInterface.GetRegister(1307);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Tilt.WarningHysteresisSW1 = ConfiguratorInterface.GetRegister(1309);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Tilt.WarningHysteresisSW2 = ConfiguratorInterface.GetRegister(1310);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Tilt.WarningDelayOffSW1 = ConfiguratorInterface.GetRegister(1312);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Tilt.WarningDelayOffSW2 = ConfiguratorInterface.GetRegister(1313);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Tilt.WarningDelayOnSW1 = ConfiguratorInterface.GetRegister(1315);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Tilt.WarningDelayOnSW2 = ConfiguratorInterface.GetRegister(1316);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Tilt.AlarmSetPointSW1 = ConfiguratorInterface.GetRegister(1321);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Tilt.AlarmSetPointSW2 = ConfiguratorInterface.GetRegister(1322);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Tilt.AlarmHysteresisSW1 = ConfiguratorInterface.GetRegister(1324);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Tilt.AlarmHysteresisSW2 = ConfiguratorInterface.GetRegister(1325);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Tilt.AlarmDelayOffSW1 = ConfiguratorInterface.GetRegister(1327);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Tilt.AlarmDelayOffSW2 = ConfiguratorInterface.GetRegister(1328);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Tilt.AlarmDelayOnSW1 = ConfiguratorInterface.GetRegister(1330);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                Data.ThisSensor.Tilt.AlarmDelayOnSW2 = ConfiguratorInterface.GetRegister(1331);
            }
        }

        /// <summary>
        /// Fills every control from Data.ThisSensor and ends by clearing the edit state, so it also
        /// serves as the undo of CloseButton_Click and the refresh after a save or a file load.
        /// Once MakeTextChangedLinks has run, setting these texts raises the change handler, and
        /// the last lines of this method reverse its effect.
        /// </summary>
        private void LoadUserInterface()
        {
            FunctionNameSW1Label.Text = Data.ThisSensor.Settings.FuncionName[0];
            FunctionNameSW2Label.Text = Data.ThisSensor.Settings.FuncionName[1];
            // Set points and hysteresis are stored in hundredths of a degree and shown divided by
            // 100, so a stored "1250" appears as 12.5 degrees. Delays are stored as sample counts
            // and shown multiplied by Calculate.SamplePeriod to give milliseconds.
            WarningSetPointSW1TextBox.Text = Calculate.DivideString(Data.ThisSensor.Tilt.WarningSetPointSW1, 100);
            WarningSetPointSW2TextBox.Text = Calculate.DivideString(Data.ThisSensor.Tilt.WarningSetPointSW2, 100);
            WarningHysteresisSW1TextBox.Text = Calculate.DivideString(Data.ThisSensor.Tilt.WarningHysteresisSW1, 100);
            WarningHysteresisSW2TextBox.Text = Calculate.DivideString(Data.ThisSensor.Tilt.WarningHysteresisSW2, 100);
            WarningDelayOffTimeSW1TextBox.Text = Calculate.MultiplyString(Data.ThisSensor.Tilt.WarningDelayOffSW1, Calculate.SamplePeriod);
            WarningDelayOffTimeSW2TextBox.Text = Calculate.MultiplyString(Data.ThisSensor.Tilt.WarningDelayOffSW2, Calculate.SamplePeriod);
            WarningDelayOnTimeSW1TextBox.Text = Calculate.MultiplyString(Data.ThisSensor.Tilt.WarningDelayOnSW1, Calculate.SamplePeriod);
            WarningDelayOnTimeSW2TextBox.Text = Calculate.MultiplyString(Data.ThisSensor.Tilt.WarningDelayOnSW2, Calculate.SamplePeriod);
            AlarmSetPointSW1TextBox.Text = Calculate.DivideString(Data.ThisSensor.Tilt.AlarmSetPointSW1, 100);
            AlarmSetPointSW2TextBox.Text = Calculate.DivideString(Data.ThisSensor.Tilt.AlarmSetPointSW2, 100);
            AlarmHysteresisSW1TextBox.Text = Calculate.DivideString(Data.ThisSensor.Tilt.AlarmHysteresisSW1, 100);
            AlarmHysteresisSW2TextBox.Text = Calculate.DivideString(Data.ThisSensor.Tilt.AlarmHysteresisSW2, 100);
            AlarmDelayOffTimeSW1TextBox.Text = Calculate.MultiplyString(Data.ThisSensor.Tilt.AlarmDelayOffSW1, Calculate.SamplePeriod);
            AlarmDelayOffTimeSW2TextBox.Text = Calculate.MultiplyString(Data.ThisSensor.Tilt.AlarmDelayOffSW2, Calculate.SamplePeriod);
            AlarmDelayOnTimeSW1TextBox.Text = Calculate.MultiplyString(Data.ThisSensor.Tilt.AlarmDelayOnSW1, Calculate.SamplePeriod);
            AlarmDelayOnTimeSW2TextBox.Text = Calculate.MultiplyString(Data.ThisSensor.Tilt.AlarmDelayOnSW2, Calculate.SamplePeriod);
            // A disabled warning has no register of its own. It is stored by giving the warning
            // all four of the alarm's values, as CheckUserInterfaceData and CreateTXTFile do, so
            // an output whose warning equals its alarm in set point, hysteresis and both delays is
            // shown here as disabled. The size and label are set here directly because assigning
            // Checked a value it already has raises no CheckedChanged.
            if (Data.ThisSensor.Tilt.WarningSetPointSW1 == Data.ThisSensor.Tilt.AlarmSetPointSW1 &&
                Data.ThisSensor.Tilt.WarningHysteresisSW1 == Data.ThisSensor.Tilt.AlarmHysteresisSW1 &&
                Data.ThisSensor.Tilt.WarningDelayOnSW1 == Data.ThisSensor.Tilt.AlarmDelayOnSW1 &&
                Data.ThisSensor.Tilt.WarningDelayOffSW1 == Data.ThisSensor.Tilt.AlarmDelayOffSW1) //DISABLED SW1
            {
                WarningSW1DisableRadioButton.Checked = true;
                WarningSW1GroupBox.Size = WarningBoxClosed;
                SW1WarningDisabledLabel.Show();
            }
            else
            {
                WarningSW1EnableRadioButton.Checked = true;
                WarningSW1GroupBox.Size = WarningBoxOpen;
                SW1WarningDisabledLabel.Hide();
            }


            if (Data.ThisSensor.Tilt.WarningSetPointSW2 == Data.ThisSensor.Tilt.AlarmSetPointSW2 &&
                Data.ThisSensor.Tilt.WarningHysteresisSW2 == Data.ThisSensor.Tilt.AlarmHysteresisSW2 &&
                Data.ThisSensor.Tilt.WarningDelayOnSW2 == Data.ThisSensor.Tilt.AlarmDelayOnSW2 &&
                Data.ThisSensor.Tilt.WarningDelayOffSW2 == Data.ThisSensor.Tilt.AlarmDelayOffSW2) //DISABLED SW2
            {
                WarningSW2DisableRadioButton.Checked = true;
                WarningSW2GroupBox.Size = WarningBoxClosed;
                SW2WarningDisabledLabel.Show();
            }
            else
            {
                WarningSW2EnableRadioButton.Checked = true;
                WarningSW2GroupBox.Size = WarningBoxOpen;
                SW2WarningDisabledLabel.Hide();
            }
            // An unused output hides its warning and alarm boxes. This runs after the enable and
            // disable branches, so it also hides any disabled label shown there.
            if (Data.ThisSensor.Settings.FuncionName[0] == UserMessages.OutputNotUsed)
            {
                WarningSW1GroupBox.Hide();
                AlarmSW1GroupBox.Hide();
                SW1WarningDisabledLabel.Hide();
            }
            if (Data.ThisSensor.Settings.FuncionName[1] == UserMessages.OutputNotUsed)
            {
                WarningSW2GroupBox.Hide();
                AlarmSW2GroupBox.Hide();
                SW2WarningDisabledLabel.Hide();
            }
            // The stored band is six times the trackbar position, as CalculateFilterPresets writes
            // it. So it is divided by 6 with integer division and clamped to the trackbar maximum.
            // With the default range of 0 to 10, a band of "30" or "35" gives position 5 and a
            // band of "90" is clamped to 10. Convert.ToInt32 throws on a band that is not an
            // integer string.
            int MaxPosition = FilterTrackBar.Maximum;
            int BandValue = (Convert.ToInt32(Data.ThisSensor.Settings.StaticLowPassFilterBand))/6;
            if (BandValue > MaxPosition)
            {
                FilterTrackBar.Value = MaxPosition;
            }
            else
            {
                FilterTrackBar.Value = BandValue;
            }
            // The label shows the position followed by "0 %", so position 5 reads "50 %"; position
            // 0 shows the off text instead.
            if (FilterTrackBar.Value == 0)
            {
                FilterValueLabel.Text = UserMessages.FilterValueOff;
            }
            else
            {
                FilterValueLabel.Text = FilterTrackBar.Value + "0 %";
            }

            // The filter time text comes from FilterFactor through Calculate.CalculateMafTime, and
            // the cut-off label is derived from that text. This assignment also raises
            // FilterFactorTextBox_TextChanged, which computes the same label again.
            FilterFactorTextBox.Text = Calculate.CalculateMafTime(Data.ThisSensor.Settings.FilterFactor);
            FilterCutOffFrequencyLabel.Text = Calculate.CalculateCutOffFrequency(FilterFactorTextBox.Text);


            // Sensors without user information get no user field, and their UserInformation is
            // neither shown nor, in CheckUserInterfaceData, overwritten.
            if (Data.ThisSensor.Settings.HasUserInformation)
            {
                UserFieldTextBox.Text = Data.ThisSensor.Summary.UserInformation;
                UserFieldGroupBox.Show();
            }
            else
            {
                UserFieldGroupBox.Hide();
            }
            // These lines reset the edit state. The close button's text doubles as that state,
            // because CloseButton_Click compares it with this exact string.
            CloseButton.Text = "Return to main menu";
            UserInterfaceChanged = false;
            GlobalData.ChangeFeedback("All parameters loaded", 100);
        }

        /// <summary>
        /// Hooks change tracking and key filtering onto the editable controls. Handlers are added
        /// on each call, so a second call would attach every handler twice; TiltEditWindow_Load
        /// calls it once. Angle boxes get KeyPressAngleHandler and delay boxes get
        /// KeyPressDelayHandler. The filter time and user text boxes get change tracking only.
        /// </summary>
        public void MakeTextChangedLinks()
        {
            WarningSW1EnableRadioButton.CheckedChanged += UserInterfaceChangedHandler;
            WarningSW1DisableRadioButton.CheckedChanged += UserInterfaceChangedHandler;
            WarningSetPointSW1TextBox.TextChanged += UserInterfaceChangedHandler;
            WarningHysteresisSW1TextBox.TextChanged += UserInterfaceChangedHandler;
            WarningDelayOffTimeSW1TextBox.TextChanged += UserInterfaceChangedHandler;
            WarningDelayOnTimeSW1TextBox.TextChanged += UserInterfaceChangedHandler;
            AlarmSetPointSW1TextBox.TextChanged += UserInterfaceChangedHandler;
            AlarmHysteresisSW1TextBox.TextChanged += UserInterfaceChangedHandler;
            AlarmDelayOffTimeSW1TextBox.TextChanged += UserInterfaceChangedHandler;
            AlarmDelayOnTimeSW1TextBox.TextChanged += UserInterfaceChangedHandler;
            WarningSetPointSW1TextBox.KeyPress += KeyPressAngleHandler;
            WarningHysteresisSW1TextBox.KeyPress += KeyPressAngleHandler;
            WarningDelayOffTimeSW1TextBox.KeyPress += KeyPressDelayHandler;
            WarningDelayOnTimeSW1TextBox.KeyPress += KeyPressDelayHandler;
            AlarmSetPointSW1TextBox.KeyPress += KeyPressAngleHandler;
            AlarmHysteresisSW1TextBox.KeyPress += KeyPressAngleHandler;
            AlarmDelayOffTimeSW1TextBox.KeyPress += KeyPressDelayHandler;
            AlarmDelayOnTimeSW1TextBox.KeyPress += KeyPressDelayHandler;

            WarningSW2EnableRadioButton.CheckedChanged += UserInterfaceChangedHandler;
            WarningSW2DisableRadioButton.CheckedChanged += UserInterfaceChangedHandler;
            WarningSetPointSW2TextBox.TextChanged += UserInterfaceChangedHandler;
            WarningHysteresisSW2TextBox.TextChanged += UserInterfaceChangedHandler;
            WarningDelayOffTimeSW2TextBox.TextChanged += UserInterfaceChangedHandler;
            WarningDelayOnTimeSW2TextBox.TextChanged += UserInterfaceChangedHandler;
            AlarmSetPointSW2TextBox.TextChanged += UserInterfaceChangedHandler;
            AlarmHysteresisSW2TextBox.TextChanged += UserInterfaceChangedHandler;
            AlarmDelayOffTimeSW2TextBox.TextChanged += UserInterfaceChangedHandler;
            AlarmDelayOnTimeSW2TextBox.TextChanged += UserInterfaceChangedHandler;
            WarningSetPointSW2TextBox.KeyPress += KeyPressAngleHandler;
            WarningHysteresisSW2TextBox.KeyPress += KeyPressAngleHandler;
            WarningDelayOffTimeSW2TextBox.KeyPress += KeyPressDelayHandler;
            WarningDelayOnTimeSW2TextBox.KeyPress += KeyPressDelayHandler;
            AlarmSetPointSW2TextBox.KeyPress += KeyPressAngleHandler;
            AlarmHysteresisSW2TextBox.KeyPress += KeyPressAngleHandler;
            AlarmDelayOffTimeSW2TextBox.KeyPress += KeyPressDelayHandler;
            AlarmDelayOnTimeSW2TextBox.KeyPress += KeyPressDelayHandler;

            // Scroll is raised only when the user moves the slider, not by the Value assignment in
            // LoadUserInterface, so filling the form never flags the trackbar.
            FilterTrackBar.Scroll += UserInterfaceChangedHandler;
            FilterFactorTextBox.TextChanged += UserInterfaceChangedHandler;
            UserFieldTextBox.TextChanged += UserInterfaceChangedHandler;
        }

        /// <summary>
        /// Acts on the first edit only: it sets the flag, turns the close button into an undo
        /// button and reports the change to the host. Later edits find the flag already set and do
        /// nothing.
        /// </summary>
        private void UserInterfaceChangedHandler(object sender, EventArgs e)
        {
            if (!UserInterfaceChanged)
            {
                UserInterfaceChanged = true;
                CloseButton.Text = "Undo configurator changes";
                GlobalData.ChangeFeedback(UserMessages.ConfigSettingsChanged, 90);
            }
        }
        /// <summary>
        /// Limits keystrokes in angle boxes to digits and a single decimal comma. Once the box
        /// holds six characters, further keys are refused. Setting e.Handled keeps the character
        /// out of the box.
        /// </summary>
        private void KeyPressAngleHandler(object sender, KeyPressEventArgs e)
        {
            var TypeArea = (TextBox) sender;
            string TypedText = TypeArea.Text;
            // Backspace always goes through, except when it would empty the box. In that case the
            // text becomes "0" and is selected, so the next digit replaces it and the box never
            // goes blank.
            if (e.KeyChar == (char) Keys.Back) //BACKSPACE
            {
                if (TypedText.Length == 1)
                {
                    TypeArea.Text = "0";
                    TypeArea.SelectAll();
                    e.Handled = true;
                }
                return;
            }
            // A typed dot is inserted as a comma, or refused if the text already has a comma. A
            // comma typed directly sorts below '0' and is refused by the next branch, so the dot
            // key is the only way to enter one. This branch returns before the length check.
            if (e.KeyChar == '.') //change dot to comma
            {
                e.KeyChar = ',';
                if (TypeArea.Text.Contains(",") && e.KeyChar == ',')
                {
                    e.Handled = true;
                    return;
                }
                return;
            }
            else if (e.KeyChar > '9' || e.KeyChar < '0')
            {
                e.Handled = true;
            }
            // Six characters fit an angle such as "180,00". At that length every key except
            // backspace and the dot is refused, whether or not text is selected.
            if (TypedText.Length >= 6)
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Same scheme for delay boxes, in whole milliseconds: digits only, backspace leaves at
        /// least "0", and five characters at most. So up to 99999 can be typed, and CheckDelay then
        /// caps the value at 65535.
        /// </summary>
        private void KeyPressDelayHandler(object sender, KeyPressEventArgs e)
        {
            var TypeArea = (TextBox) sender;
            string TypedText = TypeArea.Text;
            if (e.KeyChar == (char) Keys.Back) //BACKSPACE
            {
                if (TypedText.Length == 1)
                {
                    TypeArea.Text = "0";
                    TypeArea.SelectAll();
                    e.Handled = true;
                }
                return;
            }
            if (e.KeyChar > '9' || e.KeyChar < '0')
            {
                e.Handled = true;
            }
            if (TypedText.Length >= 5)
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// CheckUserInterfaceData stores the validated form in the model before the format is
        /// chosen. So the model holds the edited values even when the format dialog closes without
        /// a choice. If both format flags are set, PDF is chosen.
        /// </summary>
        private void SaveToFileButton_Click(object sender, EventArgs e)
        {
            if (!CheckUserInterfaceData())
            {
                return;
            }
            var TypeOfFile = new TypeOfFileSelector();
            TypeOfFile.ShowDialog();
            if (TypeOfFile.SavePDFFormat)
            {
                SaveDataToPDF();
            }
            else if (TypeOfFile.SaveTXTFormat)
            {
                SaveDataToTXT();
            }
        }

        /// <summary>
        /// Writes the validated model to the sensor and then reads all registers back. The form
        /// afterwards shows what the sensor returned rather than what was typed. The second
        /// argument of ChangeFeedback rises from 35 to 70 to 100 across these steps.
        /// </summary>
        private void SaveToSensorButton_Click(object sender, EventArgs e)
        {
            if (!CheckUserInterfaceData())
            {
                return;
            }
            GlobalData.ChangeFeedback("Write to sensor", 35);
            SetRegisterConfiguration();

            GlobalData.ChangeFeedback("Read from sensor", 70);
            GetCurrentRegisterConfiguration();

            LoadUserInterface();
            CloseButton.Text = "Return to main menu";
            UserInterfaceChanged = false;
            GlobalData.ChangeFeedback("All parameters loaded", 100);
        }

        /// <summary>
        /// The button's text is the state. With "Return to main menu" the host switches to a new
        /// SensorSummary; otherwise the button acts as undo and refills the form from
        /// Data.ThisSensor. That restores the model's current values, which after a file save or a
        /// file load are the validated or loaded ones rather than the sensor's.
        /// </summary>
        private void CloseButton_Click(object sender, EventArgs e)
        {
            if (CloseButton.Text == "Return to main menu")
            {
                GlobalData.ChangeUIContainer(new SensorSummary(GlobalData));
            }
            else
            {
                LoadUserInterface();
            }
        }

        /// <summary>
        /// Only the Enable buttons have this handler. Because Enable and Disable sit in the same
        /// group box and exclude each other, checking Disable unchecks Enable and raises this
        /// handler too. Collapsing the box hides the fields below the buttons without clearing
        /// their text.
        /// </summary>
        private void WarningSW1EnableRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (WarningSW1EnableRadioButton.Checked)
            {
                WarningSW1GroupBox.Size = WarningBoxOpen;
                SW1WarningDisabledLabel.Hide();
            }
            else
            {
                WarningSW1GroupBox.Size = WarningBoxClosed;
                SW1WarningDisabledLabel.Show();
            }
        }

        /// <summary>
        /// Same as the output 1 handler, applied to output 2's warning box and label.
        /// </summary>
        private void WarningSW2EnableRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (WarningSW2EnableRadioButton.Checked)
            {
                WarningSW2GroupBox.Size = WarningBoxOpen;
                SW2WarningDisabledLabel.Hide();
            }
            else
            {
                WarningSW2GroupBox.Size = WarningBoxClosed;
                SW2WarningDisabledLabel.Show();
            }
        }

        /// <summary>
        /// Position 7 reads "70 %" and position 10 reads "100 %", since the position is followed by
        /// "0 %"; position 0 shows the off text.
        /// </summary>
        private void FilterTrackBar_Scroll(object sender, EventArgs e)
        {
            if (FilterTrackBar.Value != 0)
            {
                FilterValueLabel.Text = FilterTrackBar.Value + "0 %";
            }
            else
            {
                FilterValueLabel.Text = UserMessages.FilterValueOff;
            }
        }

        /// <summary>
        /// Recomputes the cut-off frequency as the filter time is typed. A non-numeric entry shows
        /// "Wrong value", and that text also ends up in the PDF summary if the form is saved that
        /// way.
        /// </summary>
        private void FilterFactorTextBox_TextChanged(object sender, EventArgs e)
        {
            if (Calculate.CheckIfStringIsNumber(FilterFactorTextBox.Text))
            {
                FilterCutOffFrequencyLabel.Text = Calculate.CalculateCutOffFrequency(FilterFactorTextBox.Text);
            }
            else
            {
                FilterCutOffFrequencyLabel.Text = "Wrong value";
            }
        }

        /// <summary>
        /// Turns the trackbar position into the three static low-pass values, each stored as text.
        /// Position 5 gives band "30", factor "20" and enable "1"; position 0 gives "0" for all
        /// three, which switches the filter off. LoadUserInterface reverses only the band, dividing
        /// it by 6.
        /// </summary>
        private void CalculateFilterPresets(int TrackBarValue)
        {
            int BandValue = (TrackBarValue*6);
            int FilterValue = TrackBarValue*4;
            Data.ThisSensor.Settings.StaticLowPassFilterEnable = "1";
            if (BandValue == 0)
            {
                Data.ThisSensor.Settings.StaticLowPassFilterEnable = "0";
            }
            Data.ThisSensor.Settings.StaticLowPassFilterBand = BandValue.ToString();
            Data.ThisSensor.Settings.StaticLowPassFilterFactor = FilterValue.ToString();
        }

        /// <summary>
        /// Validates the form and copies it into Data.ThisSensor, returning false as soon as the
        /// user refuses a correction. Each field is stored as soon as it passes, so on false the
        /// model may already hold some new values, and the undo in CloseButton_Click then shows
        /// those. Outputs whose function is not used are skipped and keep their model values. The
        /// filter and user information are stored only after both outputs pass.
        /// </summary>
        public bool CheckUserInterfaceData()
        {
            double CurrentValue, OriginalValue;
            string TypedText;
            string ParameterName;
            if (FunctionNameSW1Label.Text != UserMessages.OutputNotUsed)
            {
                // Alarm values are checked before warning values, because a disabled warning and
                // the set point comparison below both take the alarm's stored values.
                ParameterName = "Output 1 alarm set point";
                TypedText = CheckAngle(AlarmSetPointSW1TextBox.Text, ParameterName);
                if (TypedText.Contains("Error"))
                    return false;
                Data.ThisSensor.Tilt.AlarmSetPointSW1 = TypedText;

                ParameterName = "Output 1 alarm Hysteresis";
                TypedText = CheckAngle(AlarmHysteresisSW1TextBox.Text, ParameterName);
                if (TypedText.Contains("Error"))
                    return false;
                Data.ThisSensor.Tilt.AlarmHysteresisSW1 = TypedText;

                ParameterName = "Output 1 alarm Delay off time";
                TypedText = CheckDelay(AlarmDelayOffTimeSW1TextBox.Text, ParameterName);
                if (TypedText.Contains("Error"))
                    return false;
                Data.ThisSensor.Tilt.AlarmDelayOffSW1 = TypedText;

                ParameterName = "Output 1 alarm Delay on time";
                TypedText = CheckDelay(AlarmDelayOnTimeSW1TextBox.Text, ParameterName);
                if (TypedText.Contains("Error"))
                    return false;
                Data.ThisSensor.Tilt.AlarmDelayOnSW1 = TypedText;

                // A disabled warning is stored as a copy of the alarm's four values, which is the
                // pattern LoadUserInterface recognises as disabled. The warning boxes' text is not
                // checked in this case.
                if (WarningSW1DisableRadioButton.Checked)
                {
                    Data.ThisSensor.Tilt.WarningSetPointSW1 = Data.ThisSensor.Tilt.AlarmSetPointSW1;
                    Data.ThisSensor.Tilt.WarningHysteresisSW1 = Data.ThisSensor.Tilt.AlarmHysteresisSW1;
                    Data.ThisSensor.Tilt.WarningDelayOffSW1 = Data.ThisSensor.Tilt.AlarmDelayOffSW1;
                    Data.ThisSensor.Tilt.WarningDelayOnSW1 = Data.ThisSensor.Tilt.AlarmDelayOnSW1;
                }
                else
                {
                    ParameterName = "Output 1 Warning set point";
                    TypedText = CheckAngle(WarningSetPointSW1TextBox.Text, ParameterName);
                    if (TypedText.Contains("Error"))
                        return false;
                    Data.ThisSensor.Tilt.WarningSetPointSW1 = TypedText;

                    ParameterName = "Output 1 Warning Hysteresis";
                    TypedText = CheckAngle(WarningHysteresisSW1TextBox.Text, ParameterName);
                    if (TypedText.Contains("Error"))
                        return false;
                    Data.ThisSensor.Tilt.WarningHysteresisSW1 = TypedText;

                    ParameterName = "Output 1 Warning Delay off time";
                    TypedText = CheckDelay(WarningDelayOffTimeSW1TextBox.Text, ParameterName);
                    if (TypedText.Contains("Error"))
                        return false;
                    Data.ThisSensor.Tilt.WarningDelayOffSW1 = TypedText;

                    ParameterName = "Output 1 Warning Delay on time";
                    TypedText = CheckDelay(WarningDelayOnTimeSW1TextBox.Text, ParameterName);
                    if (TypedText.Contains("Error"))
                        return false;
                    Data.ThisSensor.Tilt.WarningDelayOnSW1 = TypedText;

                    // Both set points are compared in hundredths of a degree. With an alarm of
                    // "1000" and a warning of "1200", the warning lies above the alarm and the
                    // message shows 12. On Yes the warning takes all four alarm values, so it is
                    // later shown as disabled.
                    double.TryParse(Data.ThisSensor.Tilt.AlarmSetPointSW1, out CurrentValue);
                    double.TryParse(Data.ThisSensor.Tilt.WarningSetPointSW1, out OriginalValue);
                    if (OriginalValue > CurrentValue)
                    {
                        if (MessageBox.Show(
                            string.Format(UserMessages.WarningSetPoint,
                                OriginalValue/100, "1"), "", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            return false;
                        }
                        Data.ThisSensor.Tilt.WarningSetPointSW1 = Data.ThisSensor.Tilt.AlarmSetPointSW1;
                        Data.ThisSensor.Tilt.WarningHysteresisSW1 = Data.ThisSensor.Tilt.AlarmHysteresisSW1;
                        Data.ThisSensor.Tilt.WarningDelayOffSW1 = Data.ThisSensor.Tilt.AlarmDelayOffSW1;
                        Data.ThisSensor.Tilt.WarningDelayOnSW1 = Data.ThisSensor.Tilt.AlarmDelayOnSW1;
                    }
                }

                // The alarm set point may exceed the calibrated range by at most 5 degrees. With
                // an OriginalRange of 45 the limit is (45 + 5) * 100 = 5000, so a stored "6000"
                // triggers a question and on Yes is replaced by "5000". The warning set point
                // follows only when the warning is disabled; an enabled warning keeps the value
                // checked above.
                double.TryParse(Data.ThisSensor.Tilt.AlarmSetPointSW1, out CurrentValue);
                if (CurrentValue > (Data.ThisSensor.Summary.OriginalRange + 5.0)*100)
                {
                    if (MessageBox.Show(
                        string.Format(UserMessages.ParameterExceededCalibRange,
                            CurrentValue/100, "Output 1 alarm set point",
                            (Data.ThisSensor.Summary.OriginalRange + 5.0)), "",
                        MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return false;
                    }
                    Data.ThisSensor.Tilt.AlarmSetPointSW1 = ((Data.ThisSensor.Summary.OriginalRange + 5.0)*100).ToString();

                    if (WarningSW1DisableRadioButton.Checked)
                    {
                        Data.ThisSensor.Tilt.WarningSetPointSW1 = Data.ThisSensor.Tilt.AlarmSetPointSW1;
                    }
                }
            }
            // Output 2 goes through the same steps as output 1, using its own controls and
            // properties and the output number "2" in messages.
            if (FunctionNameSW2Label.Text != UserMessages.OutputNotUsed)
            {
                ParameterName = "Output 2 alarm set point";
                TypedText = CheckAngle(AlarmSetPointSW2TextBox.Text, ParameterName);
                if (TypedText.Contains("Error"))
                    return false;
                Data.ThisSensor.Tilt.AlarmSetPointSW2 = TypedText;

                ParameterName = "Output 2 alarm Hysteresis";
                TypedText = CheckAngle(AlarmHysteresisSW2TextBox.Text, ParameterName);
                if (TypedText.Contains("Error"))
                    return false;
                Data.ThisSensor.Tilt.AlarmHysteresisSW2 = TypedText;

                ParameterName = "Output 2 alarm Delay off time";
                TypedText = CheckDelay(AlarmDelayOffTimeSW2TextBox.Text, ParameterName);
                if (TypedText.Contains("Error"))
                    return false;
                Data.ThisSensor.Tilt.AlarmDelayOffSW2 = TypedText;

                ParameterName = "Output 2 alarm Delay on time";
                TypedText = CheckDelay(AlarmDelayOnTimeSW2TextBox.Text, ParameterName);
                if (TypedText.Contains("Error"))
                    return false;
                Data.ThisSensor.Tilt.AlarmDelayOnSW2 = TypedText;

                if (WarningSW2DisableRadioButton.Checked)
                {
                    Data.ThisSensor.Tilt.WarningSetPointSW2 = Data.ThisSensor.Tilt.AlarmSetPointSW2;
                    Data.ThisSensor.Tilt.WarningHysteresisSW2 = Data.ThisSensor.Tilt.AlarmHysteresisSW2;
                    Data.ThisSensor.Tilt.WarningDelayOffSW2 = Data.ThisSensor.Tilt.AlarmDelayOffSW2;
                    Data.ThisSensor.Tilt.WarningDelayOnSW2 = Data.ThisSensor.Tilt.AlarmDelayOnSW2;
                }
                else
                {
                    ParameterName = "Output 2 Warning set point";
                    TypedText = CheckAngle(WarningSetPointSW2TextBox.Text, ParameterName);
                    if (TypedText.Contains("Error"))
                        return false;
                    Data.ThisSensor.Tilt.WarningSetPointSW2 = TypedText;

                    ParameterName = "Output 2 Warning Hysteresis";
                    TypedText = CheckAngle(WarningHysteresisSW2TextBox.Text, ParameterName);
                    if (TypedText.Contains("Error"))
                        return false;
                    Data.ThisSensor.Tilt.WarningHysteresisSW2 = TypedText;

                    ParameterName = "Output 2 Warning Delay off time";
                    TypedText = CheckDelay(WarningDelayOffTimeSW2TextBox.Text, ParameterName);
                    if (TypedText.Contains("Error"))
                        return false;
                    Data.ThisSensor.Tilt.WarningDelayOffSW2 = TypedText;

                    ParameterName = "Output 2 Warning Delay on time";
                    TypedText = CheckDelay(WarningDelayOnTimeSW2TextBox.Text, ParameterName);
                    if (TypedText.Contains("Error"))
                        return false;
                    Data.ThisSensor.Tilt.WarningDelayOnSW2 = TypedText;

                    double.TryParse(Data.ThisSensor.Tilt.AlarmSetPointSW2, out CurrentValue);
                    double.TryParse(Data.ThisSensor.Tilt.WarningSetPointSW2, out OriginalValue);
                    if (OriginalValue > CurrentValue)
                    {
                        if (MessageBox.Show(
                            string.Format(UserMessages.WarningSetPoint, OriginalValue/100, "2"), "",
                            MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            return false;
                        }
                        Data.ThisSensor.Tilt.WarningSetPointSW2 = Data.ThisSensor.Tilt.AlarmSetPointSW2;
                        Data.ThisSensor.Tilt.WarningHysteresisSW2 = Data.ThisSensor.Tilt.AlarmHysteresisSW2;
                        Data.ThisSensor.Tilt.WarningDelayOffSW2 = Data.ThisSensor.Tilt.AlarmDelayOffSW2;
                        Data.ThisSensor.Tilt.WarningDelayOnSW2 = Data.ThisSensor.Tilt.AlarmDelayOnSW2;
                    }
                }

                double.TryParse(Data.ThisSensor.Tilt.AlarmSetPointSW2, out CurrentValue);
                if (CurrentValue > (Data.ThisSensor.Summary.OriginalRange + 5.0)*100)
                {
                    if (MessageBox.Show(
                        string.Format(UserMessages.ParameterExceededCalibRange,
                            CurrentValue/100, "Output 2 alarm set point",
                            (Data.ThisSensor.Summary.OriginalRange + 5.0)), "",
                        MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return false;
                    }
                    Data.ThisSensor.Tilt.AlarmSetPointSW2 = ((Data.ThisSensor.Summary.OriginalRange + 5.0)*100).ToString();

                    if (WarningSW2DisableRadioButton.Checked)
                    {
                        Data.ThisSensor.Tilt.WarningSetPointSW2 = Data.ThisSensor.Tilt.AlarmSetPointSW2;
                    }
                }
            }
            // The trackbar and filter time are stored whichever outputs are used. FilterFactor is
            // derived from the filter time text by Calculate.CalculateMafAverages, while loading
            // shows it through CalculateMafTime.
            CalculateFilterPresets(FilterTrackBar.Value);
            Data.ThisSensor.Settings.FilterFactor = Calculate.CalculateMafAverages(FilterFactorTextBox.Text);
            if (Data.ThisSensor.Settings.HasUserInformation)
            {
                Data.ThisSensor.Summary.UserInformation = UserFieldTextBox.Text;
            }
            return true;
        }

        /// <summary>
        /// Checks an angle typed in degrees and returns it in hundredths of a degree as text; with
        /// a comma decimal separator "12,5" gives "1250". A refused input returns "Error", which
        /// callers detect with Contains("Error"). Dots are turned into commas, as
        /// KeyPressAngleHandler does while typing, and the comma is parsed as the decimal
        /// separator in every culture.
        /// </summary>
        public string CheckAngle(string Angle, string ParameterName)
        {
            double CurrentValue;
            Angle = Angle.Replace('.', ',');
            if (double.TryParse(Angle, NumberStyles.Float, new NumberFormatInfo { NumberDecimalSeparator = "," }, out CurrentValue))
            {
                // A negative angle from -180 up to 0 is taken as its size, so "-12,5" is stored as
                // "1250". Below -180 the user may accept 0, and above 180 may accept 180; a No
                // returns "Error". These messages quote the text with its comma, not the parsed
                // number.
                if (CurrentValue >= -180 && CurrentValue < 0)
                {
                    CurrentValue *= -1;
                }
                else if (CurrentValue < 0)
                {
                    if (MessageBox.Show(string.Format(UserMessages.MinimumValueParameter, Angle, ParameterName, "0.00"), "",
                        MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return "Error";
                    }
                    CurrentValue = 0;
                }
                else if (CurrentValue > 180)
                {
                    if (MessageBox.Show(string.Format(UserMessages.MaximumValueParameter, Angle, ParameterName, "180.00"), "",
                        MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return "Error";
                    }
                    CurrentValue = 180;
                }
            }
            else
            {
                MessageBox.Show(string.Format(UserMessages.ParameterNotANumber, Angle, ParameterName));
                return "Error";
            }
            // More than two decimals is detected from the text. "1,239" has length 5 with the
            // comma at index 1, and 5 - 1 = 4 is greater than 3, so the user is offered 1.24.
            // "1,23" gives 3 and passes unchanged.
            if (Angle.Contains(",") && Angle.Length - Angle.IndexOf(',') > 3)
            {
                if (MessageBox.Show(string.Format(UserMessages.ParameterDigits, Angle, ParameterName, Math.Round(CurrentValue, 2)), "",
                    MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return "Error";
                }
                CurrentValue = Math.Round(CurrentValue, 2);
            }
            // Scaling comes after any rounding, so the result is a count of hundredths: 12.5
            // becomes "1250".
            CurrentValue = CurrentValue*100;
            return CurrentValue.ToString();
        }

        /// <summary>
        /// Checks a delay typed in milliseconds and returns it as a number of sample periods in
        /// text. It returns "Error" when the text is not a number or the user refuses a correction.
        /// Unlike CheckAngle, parsing uses the current culture.
        /// </summary>
        public string CheckDelay(string Delay, string ParameterName)
        {
            double CurrentValue;
            if (double.TryParse(Delay, out CurrentValue))
            {
                // The typed value is limited to 0 to 65535 milliseconds before the division. An
                // out-of-range value is clamped only if the user answers Yes.
                if (CurrentValue < 0)
                {
                    if (MessageBox.Show(string.Format(UserMessages.MinimumValueParameter, Delay, ParameterName, "0"), "", MessageBoxButtons.YesNo) !=
                        DialogResult.Yes)
                    {
                        return "Error";
                    }
                    CurrentValue = 0;
                }
                else if (CurrentValue > 65535)
                {
                    if (MessageBox.Show(string.Format(UserMessages.MaximumValueParameter, Delay, ParameterName, "65535"), "", MessageBoxButtons.YesNo) !=
                        DialogResult.Yes)
                    {
                        return "Error";
                    }
                    CurrentValue = 65535;
                }
            }
            else
            {
                MessageBox.Show(string.Format(UserMessages.ParameterNotANumber, Delay, ParameterName));
                return "Error";
            }
            // A delay that is not a whole number of sample periods is rounded to the nearest one,
            // and the user is asked to accept it. Math.Round sends halves to the even count by
            // default, so 2.5 periods becomes 2 and 3.5 becomes 4. The returned text is the count
            // itself, which LoadUserInterface multiplies back into milliseconds.
            double TotMod = CurrentValue/Calculate.SamplePeriod;
            if (TotMod%1 != 0)
            {
                TotMod = Math.Round(CurrentValue/Calculate.SamplePeriod, 0)*Calculate.SamplePeriod;
                if (
                    MessageBox.Show(string.Format(UserMessages.ParameterDivisible, CurrentValue, ParameterName, TotMod), "",
                        MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return "Error";
                }
                CurrentValue = TotMod;
            }
            return (CurrentValue/Calculate.SamplePeriod).ToString();
        }

        /// <summary>
        /// Lays out the entries from CreatePDFFile on one page before asking for a file name, so
        /// the document is built even if the dialog is then cancelled. Unlike SaveDataToTXT, it
        /// does not store the chosen folder in ReadFromTxtDir.
        /// </summary>
        public void SaveDataToPDF()
        {
            /**** create new pdf ***/
            var Pdfdoc = new PdfDocument();
            Pdfdoc.Info.Title = "Sensor summary";
            PdfPage EmptyPdfpage = Pdfdoc.AddPage();
            XGraphics PdfGfx = XGraphics.FromPdfPage(EmptyPdfpage);
            const int PositionX = 80;
            const int StartPositionY = 60;
            const int YmarginAfterLabel = 3;
            const int PdfTitleFontSize = 15;
            var Title1Font = new XFont("Verdana", PdfTitleFontSize, XFontStyle.Bold);
            const int TitleFontSize = 14;
            var TitleFont = new XFont("Verdana", TitleFontSize, XFontStyle.Regular);
            const int RegularFontSize = 12;
            var RegularFont = new XFont("Verdana", RegularFontSize, XFontStyle.Regular);
            var SaveDialog = new SaveFileDialog();
            SaveDialog.Title = "Please select a save location";
            SaveDialog.InitialDirectory = Settings.Default.ReadFromTxtDir;
            SaveDialog.Filter = "PDF(*.pdf)|*.pdf";
            SaveDialog.FilterIndex = 1;
            // The suggested name is the sensor name, an underscore and today's date as
            // day-month-year.
            SaveDialog.FileName = Data.ThisSensor.Summary.RealSensorName + "_" + DateTime.Now.Date.ToString("dd-MM-yyyy");

            string[] PdfLines = CreatePDFFile();
            int PositionY = StartPositionY;
            // The first entry uses the bold 15-point title font. An entry whose fourth character
            // is upper case, such as "SENSOR OVERVIEW" or "OUTPUT 1", uses the 14-point heading
            // font. Every other entry, including empty ones, uses the 12-point font. Each entry
            // moves the next one down by its font size plus 3 points.
            for (int i = 0; i < PdfLines.Length; i++)
            {
                if (i == 0)
                {
                    PdfGfx.DrawString(PdfLines[i], Title1Font, XBrushes.Black,
                        new XRect(PositionX, PositionY, EmptyPdfpage.Width.Point, EmptyPdfpage.Height.Point),
                        XStringFormats.TopLeft);
                    PositionY += PdfTitleFontSize;
                }
                else if (PdfLines[i].Length > 3 && char.IsUpper(PdfLines[i][3]))
                {
                    PdfGfx.DrawString(PdfLines[i], TitleFont, XBrushes.Black,
                        new XRect(PositionX, PositionY, EmptyPdfpage.Width.Point, EmptyPdfpage.Height.Point),
                        XStringFormats.TopLeft);
                    PositionY += TitleFontSize;
                }
                else
                {
                    PdfGfx.DrawString(PdfLines[i], RegularFont, XBrushes.Black,
                        new XRect(PositionX, PositionY, EmptyPdfpage.Width.Point, EmptyPdfpage.Height.Point),
                        XStringFormats.TopLeft);
                    PositionY += RegularFontSize;
                }

                PositionY += YmarginAfterLabel;
            }

            // Any save failure is treated as the file being open elsewhere. The user is asked to
            // close it, and one more save is tried once that message is dismissed. A second
            // failure is reported with the exception message and nothing is saved.
            try
            {
                if (SaveDialog.ShowDialog() == DialogResult.OK && SaveDialog.FileName != "")
                {
                    Pdfdoc.Save(SaveDialog.FileName);
                    OpenPDF(SaveDialog.FileName);
                }
            }
            catch (Exception)
            {
                MessageBox.Show("If file " + SaveDialog.FileName.Split('\\').Last() + " is open, please close the file.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1,
                    (MessageBoxOptions) 0x40000);
                try
                {
                    Pdfdoc.Save(SaveDialog.FileName);
                    OpenPDF(SaveDialog.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error: File not saved: " + "\n" + ex.Message);
                }
            }
        }
        /// <summary>
        /// Offers to open the saved file in whatever program the shell associates with it;
        /// UseShellExecute is what allows a document path, rather than an executable, to be
        /// started. Any failure, including a missing associated program, is ignored.
        /// </summary>
        public void OpenPDF(string Filename)
        {
            try
            {
                if (MessageBox.Show("Do you want to open the file?", "", MessageBoxButtons.YesNo) ==
                    DialogResult.Yes)
                {
                    var Prog = new Process();
                    Prog.StartInfo = new ProcessStartInfo(Filename);
                    Prog.StartInfo.CreateNoWindow = true;
                    Prog.StartInfo.UseShellExecute = true;
                    Prog.Start();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Builds the summary text from the model and also from the form's current state: the
        /// warning Enable buttons, the filter time box and the cut-off label. So it must run after
        /// CheckUserInterfaceData has stored the form. Headings are in capitals, and SaveDataToPDF
        /// picks the heading font by testing the fourth character, so a heading renamed to mixed
        /// case would print as plain text.
        /// </summary>
        public string[] CreatePDFFile()
        {
            var Lines = new List<string>
            {
                "Sensor \"" + Data.ThisSensor.Summary.RealSensorName + "\"",
                ""
            };
            // With product name support, the overview lists more fields and prefixes the range
            // with ±; otherwise only type and range are given.
            if (Data.ThisSensor.Settings.HasProductName)
            {
                Lines.Add("SENSOR OVERVIEW");
                Lines.Add("Original name: " + Data.ThisSensor.Summary.OriginalSensorName);
                Lines.Add("Sensitive axe(s): " + Data.ThisSensor.Summary.SensitiveAxes);
                Lines.Add("Output configuration: " + Data.ThisSensor.Summary.OutputConfiguration);
                Lines.Add("Mounting: " + Data.ThisSensor.Summary.Mounting);
                Lines.Add("Type: " + Data.ThisSensor.Summary.Type);
                Lines.Add("Actual range: ±" + Data.ThisSensor.Summary.RealRange);
                Lines.Add("Supply voltage: " + Data.ThisSensor.Summary.PowerSupply);
            }
            else
            {
                Lines.Add("SENSOR OVERVIEW");
                Lines.Add("Type: " + Data.ThisSensor.Summary.Type);
                Lines.Add("Actual range: " + Data.ThisSensor.Summary.RealRange);
            }
            Lines.Add("Serial number: " + Data.ThisSensor.Summary.SerialNumber);
            if (Data.ThisSensor.Settings.HasUserInformation)
            {
                Lines.Add("User info: " + Data.ThisSensor.Summary.UserInformation);
            }
            else
            {
                Lines.Add("User info: (not supported)");
            }
            Lines.Add("");
            Lines.Add("TECHNICAL INFORMATION");
            if (Data.ThisSensor.Settings.StaticLowPassFilterEnable == "0")
            {
                Lines.Add("Static low pass filter: disabled");
            }
            else
            {
                Lines.Add("Static low pass filter: enabled(band: " + Data.ThisSensor.Settings.StaticLowPassFilterBand + ", factor: " +
                          Data.ThisSensor.Settings.StaticLowPassFilterFactor + ")");
            }
            if (FilterFactorTextBox.Text == "0")
            {
                Lines.Add("low pass filter: disabled");
            }
            else
            {
                Lines.Add("low pass filter: enabled (time: " + FilterFactorTextBox.Text + "ms, Frequency: " +
                          FilterCutOffFrequencyLabel.Text + ")");
            }
            if (Data.ThisSensor.Settings.HasZeroFunction)
            {
                Lines.Add("Zeroïng: enabled");
            }
            else
            {
                Lines.Add("Zeroïng: disabled");
            }
            Lines.Add("");
            Lines.Add("OUTPUT 1");
            Lines.Add("Function: " + Data.ThisSensor.Settings.FuncionName[0]);
            // Settings for an unused output are left out. For a used output, the warning lines
            // appear only when its Enable button is checked, since a disabled warning only mirrors
            // the alarm.
            if (Data.ThisSensor.Settings.FuncionName[0] != UserMessages.OutputNotUsed)
            {
                if (WarningSW1EnableRadioButton.Checked)
                {
                    Lines.Add("Warning setpoint: " + Calculate.DivideString(Data.ThisSensor.Tilt.WarningSetPointSW1, 100) + "°");
                    Lines.Add("Warning Hysteresis: " + Calculate.DivideString(Data.ThisSensor.Tilt.WarningHysteresisSW1, 100) + "°");
                    Lines.Add("Unsafe to safe delay time: " + Calculate.MultiplyString(Data.ThisSensor.Tilt.WarningDelayOffSW1, Calculate.SamplePeriod) + " ms");
                    Lines.Add("Safe to unsafe delay time: " + Calculate.MultiplyString(Data.ThisSensor.Tilt.WarningDelayOnSW1, Calculate.SamplePeriod) + " ms");
                }
                else
                {
                    Lines.Add("Warning disabled");
                }
                Lines.Add("Alarm setpoint: " + Calculate.DivideString(Data.ThisSensor.Tilt.AlarmSetPointSW1, 100) + "°");
                Lines.Add("Alarm Hysteresis: " + Calculate.DivideString(Data.ThisSensor.Tilt.AlarmHysteresisSW1, 100) + "°");
                Lines.Add("Alarm delay (off time): " + Calculate.MultiplyString(Data.ThisSensor.Tilt.AlarmDelayOffSW1, Calculate.SamplePeriod) + " ms");
                Lines.Add("Alarm delay (on time): " + Calculate.MultiplyString(Data.ThisSensor.Tilt.AlarmDelayOnSW1, Calculate.SamplePeriod) + " ms");
            }
            Lines.Add("");
            Lines.Add("OUTPUT 2");
            Lines.Add("Function: " + Data.ThisSensor.Settings.FuncionName[1]);
            if (Data.ThisSensor.Settings.FuncionName[1] != UserMessages.OutputNotUsed)
            {
                if (WarningSW2EnableRadioButton.Checked)
                {
                    Lines.Add("Warning setpoint: " + Calculate.DivideString(Data.ThisSensor.Tilt.WarningSetPointSW2, 100) + "°");
                    Lines.Add("Warning Hysteresis: " + Calculate.DivideString(Data.ThisSensor.Tilt.WarningHysteresisSW2, 100) + "°");
                    Lines.Add("Unsafe to safe delay time: " + Calculate.MultiplyString(Data.ThisSensor.Tilt.WarningDelayOffSW2, Calculate.SamplePeriod) + " ms");
                    Lines.Add("Safe to unsafe delay time: " + Calculate.MultiplyString(Data.ThisSensor.Tilt.WarningDelayOnSW2, Calculate.SamplePeriod) + " ms");
                }
                else
                {
                    Lines.Add("Warning disabled");
                }
                Lines.Add("Alarm setpoint: " + Calculate.DivideString(Data.ThisSensor.Tilt.AlarmSetPointSW2, 100) + "°");
                Lines.Add("Alarm Hysteresis: " + Calculate.DivideString(Data.ThisSensor.Tilt.AlarmHysteresisSW2, 100) + "°");
                Lines.Add("Alarm delay (off time): " + Calculate.MultiplyString(Data.ThisSensor.Tilt.AlarmDelayOffSW2, Calculate.SamplePeriod) + " ms");
                Lines.Add("Alarm delay (on time): " + Calculate.MultiplyString(Data.ThisSensor.Tilt.AlarmDelayOnSW2, Calculate.SamplePeriod) + " ms");
            }

            Lines.Add("");

            return Lines.ToArray();
        }

        /// <summary>
        /// The chosen file's folder is stored in ReadFromTxtDir, which both file dialogs use as
        /// InitialDirectory next time.
        /// </summary>
        public void SaveDataToTXT()
        {
            string[] Lines = CreateTXTFile();
            var SaveDialog = new SaveFileDialog
            {
                Title = "Please select a save location",
                InitialDirectory = Settings.Default.ReadFromTxtDir,
                Filter = "QG40N Batch File | *.dis",
                FilterIndex = 1,
                FileName = Data.ThisSensor.Summary.RealSensorName + "_" + DateTime.Now.Date.ToString("dd-MM-yyyy")
            };
            // Cancelling writes nothing and leaves ReadFromTxtDir as it was.
            if (SaveDialog.ShowDialog() == DialogResult.OK && SaveDialog.FileName != "")
            {
                Settings.Default.ReadFromTxtDir = Path.GetDirectoryName(SaveDialog.FileName);
                Settings.Default.Save();
                // SaveDialog.OpenFile creates or overwrites the chosen file. Entries carry their
                // own "\n" separators, so one entry can span several lines of the file, and blocks
                // end up divided by blank lines.
                var SwSaveData = new StreamWriter(SaveDialog.OpenFile());
                for (int i = 0; i < Lines.Length; i++)
                {
                    SwSaveData.WriteLine(Lines[i]);
                }
                SwSaveData.Dispose();
                SwSaveData.Close();
            }
        }

        /// <summary>
        /// Builds the batch file as "w", a four-digit register, "=" and the raw model value, such
        /// as "w1306=1250", which ReadFromTxt parses back. Header lines start with "#" and are
        /// skipped when the file is read. Each filter value is written to three consecutive
        /// registers, as SetRegisterConfiguration does.
        /// </summary>
        public string[] CreateTXTFile()
        {
            var Lines = new List<string>
            {
                "#QG40N BATCH FILE" +
                "\n" + "#" +
                "\n" + "#Original sensor (source): " + Data.ThisSensor.Summary.OriginalSensorName +
                "\n" + "#Serial number: " + Data.ThisSensor.Summary.SerialNumber +
                "\n" + "#User info: " + Data.ThisSensor.Summary.UserInformation +
                "\n" + "#Created on: " + DateTime.Now +
                "\n" + "#Lines preceded with \"#\" will be ignored during configuring." +
                "\n" + "#================================================================"
            };
            if (Data.ThisSensor.Settings.HasUserInformation)
            {
                Lines.Add("\n" + "w1001=" + Data.ThisSensor.Summary.UserInformation);
            }
            Lines.Add("\n" + "w1075=" + Data.ThisSensor.Settings.StaticLowPassFilterEnable +
                      "\n" + "w1076=" + Data.ThisSensor.Settings.StaticLowPassFilterEnable +
                      "\n" + "w1077=" + Data.ThisSensor.Settings.StaticLowPassFilterEnable +
                      "\n" + "w1080=" + Data.ThisSensor.Settings.StaticLowPassFilterBand +
                      "\n" + "w1081=" + Data.ThisSensor.Settings.StaticLowPassFilterBand +
                      "\n" + "w1082=" + Data.ThisSensor.Settings.StaticLowPassFilterBand +
                      "\n" + "w1085=" + Data.ThisSensor.Settings.StaticLowPassFilterFactor +
                      "\n" + "w1086=" + Data.ThisSensor.Settings.StaticLowPassFilterFactor +
                      "\n" + "w1087=" + Data.ThisSensor.Settings.StaticLowPassFilterFactor +
                      "\n" + "w1105=" + Data.ThisSensor.Settings.FilterFactor +
                      "\n" + "w1106=" + Data.ThisSensor.Settings.FilterFactor +
                      "\n" + "w1107=" + Data.ThisSensor.Settings.FilterFactor);
            // When a warning is disabled, the alarm values go into the warning registers. Reading
            // the file back then gives equal warning and alarm values, which LoadUserInterface
            // shows as disabled. Both outputs are written whether they are used or not.
            if (WarningSW1EnableRadioButton.Checked)
            {
                Lines.Add("\n" + "w1306=" + Data.ThisSensor.Tilt.WarningSetPointSW1 +
                          "\n" + "w1309=" + Data.ThisSensor.Tilt.WarningHysteresisSW1 +
                          "\n" + "w1312=" + Data.ThisSensor.Tilt.WarningDelayOffSW1 +
                          "\n" + "w1315=" + Data.ThisSensor.Tilt.WarningDelayOnSW1);
            }
            else
            {
                Lines.Add("\n" + "w1306=" + Data.ThisSensor.Tilt.AlarmSetPointSW1 +
                          "\n" + "w1309=" + Data.ThisSensor.Tilt.AlarmHysteresisSW1 +
                          "\n" + "w1312=" + Data.ThisSensor.Tilt.AlarmDelayOffSW1 +
                          "\n" + "w1315=" + Data.ThisSensor.Tilt.AlarmDelayOnSW1);
            }
            if (WarningSW2EnableRadioButton.Checked)
            {
                Lines.Add("\n" + "w1307=" + Data.ThisSensor.Tilt.WarningSetPointSW2 +
                          "\n" + "w1310=" + Data.ThisSensor.Tilt.WarningHysteresisSW2 +
                          "\n" + "w1313=" + Data.ThisSensor.Tilt.WarningDelayOffSW2 +
                          "\n" + "w1316=" + Data.ThisSensor.Tilt.WarningDelayOnSW2);
            }
            else
            {
                Lines.Add("\n" + "w1307=" + Data.ThisSensor.Tilt.AlarmSetPointSW2 +
                          "\n" + "w1310=" + Data.ThisSensor.Tilt.AlarmHysteresisSW2 +
                          "\n" + "w1313=" + Data.ThisSensor.Tilt.AlarmDelayOffSW2 +
                          "\n" + "w1316=" + Data.ThisSensor.Tilt.AlarmDelayOnSW2);
            }
            Lines.Add("\n" + "w1321=" + Data.ThisSensor.Tilt.AlarmSetPointSW1 +
                      "\n" + "w1324=" + Data.ThisSensor.Tilt.AlarmHysteresisSW1 +
                      "\n" + "w1327=" + Data.ThisSensor.Tilt.AlarmDelayOffSW1 +
                      "\n" + "w1330=" + Data.ThisSensor.Tilt.AlarmDelayOnSW1 +
                      "\n" + "" +
                      "\n" + "w1322=" + Data.ThisSensor.Tilt.AlarmSetPointSW2 +
                      "\n" + "w1325=" + Data.ThisSensor.Tilt.AlarmHysteresisSW2 +
                      "\n" + "w1328=" + Data.ThisSensor.Tilt.AlarmDelayOffSW2 +
                      "\n" + "w1331=" + Data.ThisSensor.Tilt.AlarmDelayOnSW2
                    );
            return Lines.ToArray();
        }

        /// <summary>
        /// Writes the model to the sensor in this order: user information, then for each used
        /// output the alarm registers before the warning ones, then the filter values, each
        /// repeated into three consecutive registers. The flag is reset first and tested before
        /// every write, so once it is false the remaining writes are skipped. Registers of an
        /// unused output are not written and keep what the sensor has.
        /// </summary>
        public void SetRegisterConfiguration()
        {
            ConfiguratorInterface.GetSetRegisterOkeFlag = true;
            if (Data.ThisSensor.Settings.HasUserInformation && ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                ConfiguratorInterface.SetRegister(1001, Data.ThisSensor.Summary.UserInformation);
            }
            if (FunctionNameSW1Label.Text != UserMessages.OutputNotUsed)
            {
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ConfiguratorInterface.SetRegister(1321, Data.ThisSensor.Tilt.AlarmSetPointSW1);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ConfiguratorInterface.SetRegister(1324, Data.ThisSensor.Tilt.AlarmHysteresisSW1);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ConfiguratorInterface.SetRegister(1327, Data.ThisSensor.Tilt.AlarmDelayOffSW1);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ConfiguratorInterface.SetRegister(1330, Data.ThisSensor.Tilt.AlarmDelayOnSW1);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ConfiguratorInterface.SetRegister(1306, Data.ThisSensor.Tilt.WarningSetPointSW1);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ConfiguratorInterface.SetRegister(1309, Data.ThisSensor.Tilt.WarningHysteresisSW1);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ConfiguratorInterface.SetRegister(1312, Data.ThisSensor.Tilt.WarningDelayOffSW1);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ConfiguratorInterface.SetRegister(1315, Data.ThisSensor.Tilt.WarningDelayOnSW1);
                }
            }
            if (FunctionNameSW2Label.Text != UserMessages.OutputNotUsed)
            {
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ConfiguratorInterface.SetRegister(1322, Data.ThisSensor.Tilt.AlarmSetPointSW2);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ConfiguratorInterface.SetRegister(1325, Data.ThisSensor.Tilt.AlarmHysteresisSW2);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ConfiguratorInterface.SetRegister(1328, Data.ThisSensor.Tilt.AlarmDelayOffSW2);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ConfiguratorInterface.SetRegister(1331, Data.ThisSensor.Tilt.AlarmDelayOnSW2);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ConfiguratorInterface.SetRegister(1307, Data.ThisSensor.Tilt.WarningSetPointSW2);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ConfiguratorInterface.SetRegister(1310, Data.ThisSensor.Tilt.WarningHysteresisSW2);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ConfiguratorInterface.SetRegister(1313, Data.ThisSensor.Tilt.WarningDelayOffSW2);
                }
                if (ConfiguratorInterface.GetSetRegisterOkeFlag)
                {
                    ConfiguratorInterface.SetRegister(1316, Data.ThisSensor.Tilt.WarningDelayOnSW2);
                }
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                ConfiguratorInterface.SetRegister(1075, Data.ThisSensor.Settings.StaticLowPassFilterEnable);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                ConfiguratorInterface.SetRegister(1076, Data.ThisSensor.Settings.StaticLowPassFilterEnable);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                ConfiguratorInterface.SetRegister(1077, Data.ThisSensor.Settings.StaticLowPassFilterEnable);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                ConfiguratorInterface.SetRegister(1080, Data.ThisSensor.Settings.StaticLowPassFilterBand);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                ConfiguratorInterface.SetRegister(1081, Data.ThisSensor.Settings.StaticLowPassFilterBand);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                ConfiguratorInterface.SetRegister(1082, Data.ThisSensor.Settings.StaticLowPassFilterBand);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                ConfiguratorInterface.SetRegister(1085, Data.ThisSensor.Settings.StaticLowPassFilterFactor);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                ConfiguratorInterface.SetRegister(1086, Data.ThisSensor.Settings.StaticLowPassFilterFactor);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                ConfiguratorInterface.SetRegister(1087, Data.ThisSensor.Settings.StaticLowPassFilterFactor);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                ConfiguratorInterface.SetRegister(1105, Data.ThisSensor.Settings.FilterFactor);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                ConfiguratorInterface.SetRegister(1106, Data.ThisSensor.Settings.FilterFactor);
            }
            if (ConfiguratorInterface.GetSetRegisterOkeFlag)
            {
                ConfiguratorInterface.SetRegister(1107, Data.ThisSensor.Settings.FilterFactor);
            }
        }
        /// <summary>
        /// After a file load, the form is filled from the model and then marked as changed,
        /// overriding the reset done by LoadUserInterface, so the user has to save or undo. This
        /// also happens when the open dialog was cancelled and the model is unchanged.
        /// </summary>
        private void LoadFromFileButton_Click(object sender, EventArgs e)
        {
            ReadFromTxt();
            LoadUserInterface();
            UserInterfaceChanged = true;
            CloseButton.Text = "Undo configurator changes";
            GlobalData.ChangeFeedback(UserMessages.ConfigSettingsChanged, 90);
        }

        /// <summary>
        /// Reads a user-chosen batch file into the model. Lines that start with "#" or have six
        /// characters or fewer are skipped, which covers the blank separators. For "w1306=1250",
        /// the register is the four characters after the first one, "1306", and the value is
        /// everything after the first "=", trimmed, "1250". Values enter the model as text and are
        /// checked only when the form is next validated.
        /// </summary>
        public void ReadFromTxt()
        {
            var OpenDialog = new OpenFileDialog
            {
                Title = "Please Select a File",
                InitialDirectory = Settings.Default.ReadFromTxtDir,
                Filter = "QG40N Batch File | *.dis",
                FilterIndex = 1
            };

            if (OpenDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Settings.Default.ReadFromTxtDir = Path.GetDirectoryName(OpenDialog.FileName);
            Settings.Default.Save();
            string[] Lines = File.ReadAllLines(OpenDialog.FileName);
            for (int i = 0; i < Lines.Length; i++)
            {
                if (Lines[i].Length > 6 && Lines[i][0] != '#')
                {
                    string Register = Lines[i].Substring(1, 4);
                    string Value = Lines[i].Substring(Lines[i].IndexOf("=") + 1);
                    Value = Value.Trim();
                    WriteValueToRegister(Register, Value);
                }
            }
        }

        /// <summary>
        /// Maps a register number to its model property. Only the first register of each repeated
        /// filter group and the tilt registers are matched. Any other number, including 1001 and
        /// 1076, is ignored, so user information in a batch file leaves the model unchanged.
        /// </summary>
        public void WriteValueToRegister(string Register, string Value)
        {
            switch (Register)
            {
                case "1075":
                    Data.ThisSensor.Settings.StaticLowPassFilterEnable = Value;
                    break;
                case "1080":
                    Data.ThisSensor.Settings.StaticLowPassFilterBand = Value;
                    break;
                case "1085":
                    Data.ThisSensor.Settings.StaticLowPassFilterFactor = Value;
                    break;
                case "1105":
                    Data.ThisSensor.Settings.FilterFactor = Value;
                    break;
                case "1306":
                    Data.ThisSensor.Tilt.WarningSetPointSW1 = Value;
                    break;
                case "1309":
                    Data.ThisSensor.Tilt.WarningHysteresisSW1 = Value;
                    break;
                case "1312":
                    Data.ThisSensor.Tilt.WarningDelayOffSW1 = Value;
                    break;
                case "1315":
                    Data.ThisSensor.Tilt.WarningDelayOnSW1 = Value;
                    break;
                case "1307":
                    Data.ThisSensor.Tilt.WarningSetPointSW2 = Value;
                    break;
                case "1310":
                    Data.ThisSensor.Tilt.WarningHysteresisSW2 = Value;
                    break;
                case "1313":
                    Data.ThisSensor.Tilt.WarningDelayOffSW2 = Value;
                    break;
                case "1316":
                    Data.ThisSensor.Tilt.WarningDelayOnSW2 = Value;
                    break;
                case "1321":
                    Data.ThisSensor.Tilt.AlarmSetPointSW1 = Value;
                    break;
                case "1324":
                    Data.ThisSensor.Tilt.AlarmHysteresisSW1 = Value;
                    break;
                case "1327":
                    Data.ThisSensor.Tilt.AlarmDelayOffSW1 = Value;
                    break;
                case "1330":
                    Data.ThisSensor.Tilt.AlarmDelayOnSW1 = Value;
                    break;
                case "1322":
                    Data.ThisSensor.Tilt.AlarmSetPointSW2 = Value;
                    break;
                case "1325":
                    Data.ThisSensor.Tilt.AlarmHysteresisSW2 = Value;
                    break;
                case "1328":
                    Data.ThisSensor.Tilt.AlarmDelayOffSW2 = Value;
                    break;
                case "1331":
                    Data.ThisSensor.Tilt.AlarmDelayOnSW2 = Value;
                    break;
            }
        }

        /// <summary>
        /// Disposes the designer's component container; base.Dispose takes care of the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The trackbar's range is not set, so it keeps the TrackBar default of 0
        /// to 10 that LoadUserInterface clamps to. Both Enable buttons start checked.
        /// WarningSW2GroupBox is designed collapsed at 40 pixels high and WarningSW1GroupBox open
        /// at 154, and the constructor takes its two box sizes from them. The user text box accepts
        /// at most 30 characters.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(TiltEditWindow));
            UserFieldTextBox = new TextBox();
            label18 = new Label();
            FilterGroupBox = new GroupBox();
            FilterCutOffFrequencyLabel = new Label();
            label17 = new Label();
            label19 = new Label();
            label20 = new Label();
            FilterFactorTextBox = new TextBox();
            FilterValueLabel = new Label();
            label22 = new Label();
            FilterTrackBar = new TrackBar();
            Switch2GroupBox = new GroupBox();
            FunctionNameSW2Label = new Label();
            label26 = new Label();
            AlarmSW2GroupBox = new GroupBox();
            label7 = new Label();
            label8 = new Label();
            label13 = new Label();
            AlarmSetPointSW2TextBox = new TextBox();
            AlarmDelayOnTimeSW2TextBox = new TextBox();
            AlarmDelayOffTimeSW2TextBox = new TextBox();
            label16 = new Label();
            AlarmHysteresisSW2TextBox = new TextBox();
            SW2WarningDisabledLabel = new Label();
            WarningSW2GroupBox = new GroupBox();
            label3 = new Label();
            WarningSetPointSW2Label = new Label();
            label6 = new Label();
            WarningSetPointSW2TextBox = new TextBox();
            WarningDelayOnTimeSW2TextBox = new TextBox();
            WarningDelayOffTimeSW2TextBox = new TextBox();
            WarningSW2DisableRadioButton = new RadioButton();
            WarningSW2EnableRadioButton = new RadioButton();
            WarningHysteresisSW2Label = new Label();
            WarningHysteresisSW2TextBox = new TextBox();
            Switch1GroupBox = new GroupBox();
            FunctionNameSW1Label = new Label();
            label23 = new Label();
            AlarmSW1GroupBox = new GroupBox();
            label4 = new Label();
            label12 = new Label();
            label5 = new Label();
            AlarmSetPointSW1TextBox = new TextBox();
            AlarmDelayOffTimeSW1TextBox = new TextBox();
            AlarmDelayOnTimeSW1TextBox = new TextBox();
            label11 = new Label();
            AlarmHysteresisSW1TextBox = new TextBox();
            SW1WarningDisabledLabel = new Label();
            WarningSW1GroupBox = new GroupBox();
            label1 = new Label();
            WarningDelayOffTimeSW1TextBox = new TextBox();
            label2 = new Label();
            WarningSetPointSW1Label = new Label();
            WarningSetPointSW1TextBox = new TextBox();
            WarningDelayOnTimeSW1TextBox = new TextBox();
            WarningSW1DisableRadioButton = new RadioButton();
            WarningSW1EnableRadioButton = new RadioButton();
            WarningHysteresisSW1Label = new Label();
            WarningHysteresisSW1TextBox = new TextBox();
            SaveToFileButton = new Button();
            SaveToSensorButton = new Button();
            CloseButton = new Button();
            UserFieldGroupBox = new GroupBox();
            LoadFromFileButton = new Button();
            FilterGroupBox.SuspendLayout();
            ((ISupportInitialize) FilterTrackBar).BeginInit();
            Switch2GroupBox.SuspendLayout();
            AlarmSW2GroupBox.SuspendLayout();
            WarningSW2GroupBox.SuspendLayout();
            Switch1GroupBox.SuspendLayout();
            AlarmSW1GroupBox.SuspendLayout();
            WarningSW1GroupBox.SuspendLayout();
            UserFieldGroupBox.SuspendLayout();
            SuspendLayout();
            // 
            // UserFieldTextBox
            // 
            UserFieldTextBox.Location = new Point(99, 13);
            UserFieldTextBox.MaxLength = 30;
            UserFieldTextBox.Name = "UserFieldTextBox";
            UserFieldTextBox.Size = new Size(188, 20);
            UserFieldTextBox.TabIndex = 41;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new Point(11, 16);
            label18.Name = "label18";
            label18.Size = new Size(86, 13);
            label18.TabIndex = 40;
            label18.Text = "User information:";
            // 
            // FilterGroupBox
            // 
            FilterGroupBox.BackColor = Color.Transparent;
            FilterGroupBox.Controls.Add(FilterCutOffFrequencyLabel);
            FilterGroupBox.Controls.Add(label17);
            FilterGroupBox.Controls.Add(label19);
            FilterGroupBox.Controls.Add(label20);
            FilterGroupBox.Controls.Add(FilterFactorTextBox);
            FilterGroupBox.Controls.Add(FilterValueLabel);
            FilterGroupBox.Controls.Add(label22);
            FilterGroupBox.Controls.Add(FilterTrackBar);
            FilterGroupBox.Location = new Point(9, 364);
            FilterGroupBox.Name = "FilterGroupBox";
            FilterGroupBox.Size = new Size(568, 67);
            FilterGroupBox.TabIndex = 41;
            FilterGroupBox.TabStop = false;
            FilterGroupBox.Text = "Filtering (applied on all outputs) ";
            // 
            // FilterCutOffFrequencyLabel
            // 
            FilterCutOffFrequencyLabel.AutoSize = true;
            FilterCutOffFrequencyLabel.Location = new Point(399, 39);
            FilterCutOffFrequencyLabel.Name = "FilterCutOffFrequencyLabel";
            FilterCutOffFrequencyLabel.Size = new Size(38, 13);
            FilterCutOffFrequencyLabel.TabIndex = 43;
            FilterCutOffFrequencyLabel.Text = "100Hz";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new Point(333, 39);
            label17.Name = "label17";
            label17.Size = new Size(60, 13);
            label17.TabIndex = 42;
            label17.Text = "Frequency:";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new Point(509, 19);
            label19.Name = "label19";
            label19.Size = new Size(20, 13);
            label19.TabIndex = 41;
            label19.Text = "ms";
            // 
            // label20
            // 
            label20.Location = new Point(259, 19);
            label20.Name = "label20";
            label20.Size = new Size(134, 13);
            label20.TabIndex = 40;
            label20.Text = "Low pass filter time:";
            label20.TextAlign = ContentAlignment.TopRight;
            // 
            // FilterFactorTextBox
            // 
            FilterFactorTextBox.Location = new Point(399, 16);
            FilterFactorTextBox.Name = "FilterFactorTextBox";
            FilterFactorTextBox.Size = new Size(104, 20);
            FilterFactorTextBox.TabIndex = 31;
            FilterFactorTextBox.TextChanged += FilterFactorTextBox_TextChanged;
            // 
            // FilterValueLabel
            // 
            FilterValueLabel.AutoSize = true;
            FilterValueLabel.Location = new Point(196, 19);
            FilterValueLabel.Name = "FilterValueLabel";
            FilterValueLabel.Size = new Size(57, 13);
            FilterValueLabel.TabIndex = 38;
            FilterValueLabel.Text = "No filtering";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new Point(6, 19);
            label22.Name = "label22";
            label22.Size = new Size(87, 13);
            label22.TabIndex = 37;
            label22.Text = "Static noise filter:";
            // 
            // FilterTrackBar
            // 
            FilterTrackBar.Location = new Point(99, 13);
            FilterTrackBar.Name = "FilterTrackBar";
            FilterTrackBar.Size = new Size(104, 45);
            FilterTrackBar.TabIndex = 35;
            FilterTrackBar.Scroll += FilterTrackBar_Scroll;
            // 
            // Switch2GroupBox
            // 
            Switch2GroupBox.BackColor = Color.Transparent;
            Switch2GroupBox.Controls.Add(FunctionNameSW2Label);
            Switch2GroupBox.Controls.Add(label26);
            Switch2GroupBox.Controls.Add(AlarmSW2GroupBox);
            Switch2GroupBox.Controls.Add(SW2WarningDisabledLabel);
            Switch2GroupBox.Controls.Add(WarningSW2GroupBox);
            Switch2GroupBox.Location = new Point(297, 15);
            Switch2GroupBox.Name = "Switch2GroupBox";
            Switch2GroupBox.Size = new Size(279, 343);
            Switch2GroupBox.TabIndex = 37;
            Switch2GroupBox.TabStop = false;
            Switch2GroupBox.Text = "Output 2";
            // 
            // FunctionNameSW2Label
            // 
            FunctionNameSW2Label.AutoSize = true;
            FunctionNameSW2Label.Location = new Point(6, 29);
            FunctionNameSW2Label.Name = "FunctionNameSW2Label";
            FunctionNameSW2Label.Size = new Size(28, 13);
            FunctionNameSW2Label.TabIndex = 30;
            FunctionNameSW2Label.Text = "XYZ";
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Location = new Point(6, 16);
            label26.Name = "label26";
            label26.Size = new Size(51, 13);
            label26.TabIndex = 29;
            label26.Text = "Function:";
            // 
            // AlarmSW2GroupBox
            // 
            AlarmSW2GroupBox.BackColor = Color.Transparent;
            AlarmSW2GroupBox.Controls.Add(label7);
            AlarmSW2GroupBox.Controls.Add(label8);
            AlarmSW2GroupBox.Controls.Add(label13);
            AlarmSW2GroupBox.Controls.Add(AlarmSetPointSW2TextBox);
            AlarmSW2GroupBox.Controls.Add(AlarmDelayOnTimeSW2TextBox);
            AlarmSW2GroupBox.Controls.Add(AlarmDelayOffTimeSW2TextBox);
            AlarmSW2GroupBox.Controls.Add(label16);
            AlarmSW2GroupBox.Controls.Add(AlarmHysteresisSW2TextBox);
            AlarmSW2GroupBox.Location = new Point(5, 208);
            AlarmSW2GroupBox.Name = "AlarmSW2GroupBox";
            AlarmSW2GroupBox.Size = new Size(268, 129);
            AlarmSW2GroupBox.TabIndex = 11;
            AlarmSW2GroupBox.TabStop = false;
            AlarmSW2GroupBox.Text = "Alarm";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(6, 45);
            label7.Name = "label7";
            label7.Size = new Size(165, 13);
            label7.TabIndex = 20;
            label7.Text = "\"Operation --> Critical\" delay (ms):";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(6, 71);
            label8.Name = "label8";
            label8.Size = new Size(165, 13);
            label8.TabIndex = 19;
            label8.Text = "\"Critical --> Operation\" delay (ms):";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.BackColor = Color.Transparent;
            label13.Location = new Point(6, 19);
            label13.Name = "label13";
            label13.Size = new Size(177, 13);
            label13.TabIndex = 13;
            label13.Text = "Switch point (°):                              ±";
            // 
            // AlarmSetPointSW2TextBox
            // 
            AlarmSetPointSW2TextBox.Location = new Point(188, 16);
            AlarmSetPointSW2TextBox.Name = "AlarmSetPointSW2TextBox";
            AlarmSetPointSW2TextBox.Size = new Size(74, 20);
            AlarmSetPointSW2TextBox.TabIndex = 17;
            // 
            // AlarmDelayOnTimeSW2TextBox
            // 
            AlarmDelayOnTimeSW2TextBox.Location = new Point(188, 42);
            AlarmDelayOnTimeSW2TextBox.Name = "AlarmDelayOnTimeSW2TextBox";
            AlarmDelayOnTimeSW2TextBox.Size = new Size(74, 20);
            AlarmDelayOnTimeSW2TextBox.TabIndex = 20;
            // 
            // AlarmDelayOffTimeSW2TextBox
            // 
            AlarmDelayOffTimeSW2TextBox.Location = new Point(188, 68);
            AlarmDelayOffTimeSW2TextBox.Name = "AlarmDelayOffTimeSW2TextBox";
            AlarmDelayOffTimeSW2TextBox.Size = new Size(74, 20);
            AlarmDelayOffTimeSW2TextBox.TabIndex = 19;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new Point(6, 97);
            label16.Name = "label16";
            label16.Size = new Size(71, 13);
            label16.TabIndex = 14;
            label16.Text = "Hysteresis (°):";
            // 
            // AlarmHysteresisSW2TextBox
            // 
            AlarmHysteresisSW2TextBox.Location = new Point(188, 95);
            AlarmHysteresisSW2TextBox.Name = "AlarmHysteresisSW2TextBox";
            AlarmHysteresisSW2TextBox.Size = new Size(74, 20);
            AlarmHysteresisSW2TextBox.TabIndex = 18;
            // 
            // SW2WarningDisabledLabel
            // 
            SW2WarningDisabledLabel.AutoSize = true;
            SW2WarningDisabledLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
            SW2WarningDisabledLabel.Location = new Point(92, 133);
            SW2WarningDisabledLabel.Name = "SW2WarningDisabledLabel";
            SW2WarningDisabledLabel.Size = new Size(89, 13);
            SW2WarningDisabledLabel.TabIndex = 25;
            SW2WarningDisabledLabel.Text = "Warning disabled";
            // 
            // WarningSW2GroupBox
            // 
            WarningSW2GroupBox.BackColor = Color.Transparent;
            WarningSW2GroupBox.Controls.Add(label3);
            WarningSW2GroupBox.Controls.Add(WarningSetPointSW2Label);
            WarningSW2GroupBox.Controls.Add(label6);
            WarningSW2GroupBox.Controls.Add(WarningSetPointSW2TextBox);
            WarningSW2GroupBox.Controls.Add(WarningDelayOnTimeSW2TextBox);
            WarningSW2GroupBox.Controls.Add(WarningDelayOffTimeSW2TextBox);
            WarningSW2GroupBox.Controls.Add(WarningSW2DisableRadioButton);
            WarningSW2GroupBox.Controls.Add(WarningSW2EnableRadioButton);
            WarningSW2GroupBox.Controls.Add(WarningHysteresisSW2Label);
            WarningSW2GroupBox.Controls.Add(WarningHysteresisSW2TextBox);
            WarningSW2GroupBox.Location = new Point(5, 48);
            WarningSW2GroupBox.Name = "WarningSW2GroupBox";
            WarningSW2GroupBox.Size = new Size(268, 40);
            WarningSW2GroupBox.TabIndex = 24;
            WarningSW2GroupBox.TabStop = false;
            WarningSW2GroupBox.Text = "Warning";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(6, 76);
            label3.Name = "label3";
            label3.Size = new Size(165, 13);
            label3.TabIndex = 27;
            label3.Text = "\"Operation --> Critical\" delay (ms):";
            // 
            // WarningSetPointSW2Label
            // 
            WarningSetPointSW2Label.AutoSize = true;
            WarningSetPointSW2Label.Location = new Point(6, 50);
            WarningSetPointSW2Label.Name = "WarningSetPointSW2Label";
            WarningSetPointSW2Label.Size = new Size(177, 13);
            WarningSetPointSW2Label.TabIndex = 13;
            WarningSetPointSW2Label.Text = "Switch point (°):                              ±";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(6, 102);
            label6.Name = "label6";
            label6.Size = new Size(165, 13);
            label6.TabIndex = 26;
            label6.Text = "\"Critical --> Operation\" delay (ms):";
            // 
            // WarningSetPointSW2TextBox
            // 
            WarningSetPointSW2TextBox.Location = new Point(188, 47);
            WarningSetPointSW2TextBox.Name = "WarningSetPointSW2TextBox";
            WarningSetPointSW2TextBox.Size = new Size(74, 20);
            WarningSetPointSW2TextBox.TabIndex = 13;
            // 
            // WarningDelayOnTimeSW2TextBox
            // 
            WarningDelayOnTimeSW2TextBox.Location = new Point(188, 73);
            WarningDelayOnTimeSW2TextBox.Name = "WarningDelayOnTimeSW2TextBox";
            WarningDelayOnTimeSW2TextBox.Size = new Size(74, 20);
            WarningDelayOnTimeSW2TextBox.TabIndex = 16;
            // 
            // WarningDelayOffTimeSW2TextBox
            // 
            WarningDelayOffTimeSW2TextBox.Location = new Point(188, 99);
            WarningDelayOffTimeSW2TextBox.Name = "WarningDelayOffTimeSW2TextBox";
            WarningDelayOffTimeSW2TextBox.Size = new Size(74, 20);
            WarningDelayOffTimeSW2TextBox.TabIndex = 15;
            // 
            // WarningSW2DisableRadioButton
            // 
            WarningSW2DisableRadioButton.AutoSize = true;
            WarningSW2DisableRadioButton.Location = new Point(80, 16);
            WarningSW2DisableRadioButton.Name = "WarningSW2DisableRadioButton";
            WarningSW2DisableRadioButton.Size = new Size(60, 17);
            WarningSW2DisableRadioButton.TabIndex = 12;
            WarningSW2DisableRadioButton.Text = "Disable";
            WarningSW2DisableRadioButton.UseVisualStyleBackColor = true;
            // 
            // WarningSW2EnableRadioButton
            // 
            WarningSW2EnableRadioButton.AutoSize = true;
            WarningSW2EnableRadioButton.Checked = true;
            WarningSW2EnableRadioButton.Location = new Point(6, 16);
            WarningSW2EnableRadioButton.Name = "WarningSW2EnableRadioButton";
            WarningSW2EnableRadioButton.Size = new Size(58, 17);
            WarningSW2EnableRadioButton.TabIndex = 11;
            WarningSW2EnableRadioButton.TabStop = true;
            WarningSW2EnableRadioButton.Text = "Enable";
            WarningSW2EnableRadioButton.UseVisualStyleBackColor = true;
            WarningSW2EnableRadioButton.CheckedChanged += WarningSW2EnableRadioButton_CheckedChanged;
            // 
            // WarningHysteresisSW2Label
            // 
            WarningHysteresisSW2Label.AutoSize = true;
            WarningHysteresisSW2Label.Location = new Point(6, 128);
            WarningHysteresisSW2Label.Name = "WarningHysteresisSW2Label";
            WarningHysteresisSW2Label.Size = new Size(71, 13);
            WarningHysteresisSW2Label.TabIndex = 14;
            WarningHysteresisSW2Label.Text = "Hysteresis (°):";
            // 
            // WarningHysteresisSW2TextBox
            // 
            WarningHysteresisSW2TextBox.Location = new Point(188, 125);
            WarningHysteresisSW2TextBox.Name = "WarningHysteresisSW2TextBox";
            WarningHysteresisSW2TextBox.Size = new Size(74, 20);
            WarningHysteresisSW2TextBox.TabIndex = 14;
            // 
            // Switch1GroupBox
            // 
            Switch1GroupBox.BackColor = Color.Transparent;
            Switch1GroupBox.Controls.Add(FunctionNameSW1Label);
            Switch1GroupBox.Controls.Add(label23);
            Switch1GroupBox.Controls.Add(AlarmSW1GroupBox);
            Switch1GroupBox.Controls.Add(SW1WarningDisabledLabel);
            Switch1GroupBox.Controls.Add(WarningSW1GroupBox);
            Switch1GroupBox.Location = new Point(9, 15);
            Switch1GroupBox.Name = "Switch1GroupBox";
            Switch1GroupBox.Size = new Size(279, 343);
            Switch1GroupBox.TabIndex = 36;
            Switch1GroupBox.TabStop = false;
            Switch1GroupBox.Text = "Output 1";
            // 
            // FunctionNameSW1Label
            // 
            FunctionNameSW1Label.AutoSize = true;
            FunctionNameSW1Label.Location = new Point(6, 29);
            FunctionNameSW1Label.Name = "FunctionNameSW1Label";
            FunctionNameSW1Label.Size = new Size(28, 13);
            FunctionNameSW1Label.TabIndex = 28;
            FunctionNameSW1Label.Text = "XYZ";
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Location = new Point(6, 16);
            label23.Name = "label23";
            label23.Size = new Size(51, 13);
            label23.TabIndex = 26;
            label23.Text = "Function:";
            // 
            // AlarmSW1GroupBox
            // 
            AlarmSW1GroupBox.BackColor = Color.Transparent;
            AlarmSW1GroupBox.Controls.Add(label4);
            AlarmSW1GroupBox.Controls.Add(label12);
            AlarmSW1GroupBox.Controls.Add(label5);
            AlarmSW1GroupBox.Controls.Add(AlarmSetPointSW1TextBox);
            AlarmSW1GroupBox.Controls.Add(AlarmDelayOffTimeSW1TextBox);
            AlarmSW1GroupBox.Controls.Add(AlarmDelayOnTimeSW1TextBox);
            AlarmSW1GroupBox.Controls.Add(label11);
            AlarmSW1GroupBox.Controls.Add(AlarmHysteresisSW1TextBox);
            AlarmSW1GroupBox.Location = new Point(5, 208);
            AlarmSW1GroupBox.Name = "AlarmSW1GroupBox";
            AlarmSW1GroupBox.Size = new Size(268, 129);
            AlarmSW1GroupBox.TabIndex = 27;
            AlarmSW1GroupBox.TabStop = false;
            AlarmSW1GroupBox.Text = "Alarm";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(6, 45);
            label4.Name = "label4";
            label4.Size = new Size(165, 13);
            label4.TabIndex = 14;
            label4.Text = "\"Operation --> Critical\" delay (ms):";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(6, 19);
            label12.Name = "label12";
            label12.Size = new Size(177, 13);
            label12.TabIndex = 13;
            label12.Text = "Switch point (°):                              ±";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(6, 71);
            label5.Name = "label5";
            label5.Size = new Size(165, 13);
            label5.TabIndex = 13;
            label5.Text = "\"Critical --> Operation\" delay (ms):";
            // 
            // AlarmSetPointSW1TextBox
            // 
            AlarmSetPointSW1TextBox.Location = new Point(188, 16);
            AlarmSetPointSW1TextBox.Name = "AlarmSetPointSW1TextBox";
            AlarmSetPointSW1TextBox.Size = new Size(74, 20);
            AlarmSetPointSW1TextBox.TabIndex = 7;
            // 
            // AlarmDelayOffTimeSW1TextBox
            // 
            AlarmDelayOffTimeSW1TextBox.Location = new Point(188, 68);
            AlarmDelayOffTimeSW1TextBox.Name = "AlarmDelayOffTimeSW1TextBox";
            AlarmDelayOffTimeSW1TextBox.Size = new Size(74, 20);
            AlarmDelayOffTimeSW1TextBox.TabIndex = 9;
            // 
            // AlarmDelayOnTimeSW1TextBox
            // 
            AlarmDelayOnTimeSW1TextBox.Location = new Point(188, 42);
            AlarmDelayOnTimeSW1TextBox.Name = "AlarmDelayOnTimeSW1TextBox";
            AlarmDelayOnTimeSW1TextBox.Size = new Size(74, 20);
            AlarmDelayOnTimeSW1TextBox.TabIndex = 10;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(6, 97);
            label11.Name = "label11";
            label11.Size = new Size(71, 13);
            label11.TabIndex = 14;
            label11.Text = "Hysteresis (°):";
            // 
            // AlarmHysteresisSW1TextBox
            // 
            AlarmHysteresisSW1TextBox.Location = new Point(188, 95);
            AlarmHysteresisSW1TextBox.Name = "AlarmHysteresisSW1TextBox";
            AlarmHysteresisSW1TextBox.Size = new Size(74, 20);
            AlarmHysteresisSW1TextBox.TabIndex = 8;
            // 
            // SW1WarningDisabledLabel
            // 
            SW1WarningDisabledLabel.AutoSize = true;
            SW1WarningDisabledLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Italic, GraphicsUnit.Point, 0);
            SW1WarningDisabledLabel.Location = new Point(92, 133);
            SW1WarningDisabledLabel.Name = "SW1WarningDisabledLabel";
            SW1WarningDisabledLabel.Size = new Size(89, 13);
            SW1WarningDisabledLabel.TabIndex = 26;
            SW1WarningDisabledLabel.Text = "Warning disabled";
            // 
            // WarningSW1GroupBox
            // 
            WarningSW1GroupBox.BackColor = Color.Transparent;
            WarningSW1GroupBox.Controls.Add(label1);
            WarningSW1GroupBox.Controls.Add(WarningDelayOffTimeSW1TextBox);
            WarningSW1GroupBox.Controls.Add(label2);
            WarningSW1GroupBox.Controls.Add(WarningSetPointSW1Label);
            WarningSW1GroupBox.Controls.Add(WarningSetPointSW1TextBox);
            WarningSW1GroupBox.Controls.Add(WarningDelayOnTimeSW1TextBox);
            WarningSW1GroupBox.Controls.Add(WarningSW1DisableRadioButton);
            WarningSW1GroupBox.Controls.Add(WarningSW1EnableRadioButton);
            WarningSW1GroupBox.Controls.Add(WarningHysteresisSW1Label);
            WarningSW1GroupBox.Controls.Add(WarningHysteresisSW1TextBox);
            WarningSW1GroupBox.Location = new Point(5, 48);
            WarningSW1GroupBox.Name = "WarningSW1GroupBox";
            WarningSW1GroupBox.Size = new Size(268, 154);
            WarningSW1GroupBox.TabIndex = 24;
            WarningSW1GroupBox.TabStop = false;
            WarningSW1GroupBox.Text = "Warning";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(6, 76);
            label1.Name = "label1";
            label1.Size = new Size(165, 13);
            label1.TabIndex = 25;
            label1.Text = "\"Operation --> Critical\" delay (ms):";
            // 
            // WarningDelayOffTimeSW1TextBox
            // 
            WarningDelayOffTimeSW1TextBox.Location = new Point(188, 99);
            WarningDelayOffTimeSW1TextBox.Name = "WarningDelayOffTimeSW1TextBox";
            WarningDelayOffTimeSW1TextBox.Size = new Size(74, 20);
            WarningDelayOffTimeSW1TextBox.TabIndex = 5;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(6, 102);
            label2.Name = "label2";
            label2.Size = new Size(165, 13);
            label2.TabIndex = 24;
            label2.Text = "\"Critical --> Operation\" delay (ms):";
            // 
            // WarningSetPointSW1Label
            // 
            WarningSetPointSW1Label.AutoSize = true;
            WarningSetPointSW1Label.Location = new Point(6, 50);
            WarningSetPointSW1Label.Name = "WarningSetPointSW1Label";
            WarningSetPointSW1Label.Size = new Size(177, 13);
            WarningSetPointSW1Label.TabIndex = 13;
            WarningSetPointSW1Label.Text = "Switch point (°):                              ±";
            // 
            // WarningSetPointSW1TextBox
            // 
            WarningSetPointSW1TextBox.CausesValidation = false;
            WarningSetPointSW1TextBox.Location = new Point(188, 47);
            WarningSetPointSW1TextBox.Name = "WarningSetPointSW1TextBox";
            WarningSetPointSW1TextBox.Size = new Size(74, 20);
            WarningSetPointSW1TextBox.TabIndex = 3;
            // 
            // WarningDelayOnTimeSW1TextBox
            // 
            WarningDelayOnTimeSW1TextBox.Location = new Point(188, 73);
            WarningDelayOnTimeSW1TextBox.Name = "WarningDelayOnTimeSW1TextBox";
            WarningDelayOnTimeSW1TextBox.Size = new Size(74, 20);
            WarningDelayOnTimeSW1TextBox.TabIndex = 6;
            // 
            // WarningSW1DisableRadioButton
            // 
            WarningSW1DisableRadioButton.AutoSize = true;
            WarningSW1DisableRadioButton.Location = new Point(80, 16);
            WarningSW1DisableRadioButton.Name = "WarningSW1DisableRadioButton";
            WarningSW1DisableRadioButton.Size = new Size(60, 17);
            WarningSW1DisableRadioButton.TabIndex = 2;
            WarningSW1DisableRadioButton.Text = "Disable";
            WarningSW1DisableRadioButton.UseVisualStyleBackColor = true;
            // 
            // WarningSW1EnableRadioButton
            // 
            WarningSW1EnableRadioButton.AutoSize = true;
            WarningSW1EnableRadioButton.Checked = true;
            WarningSW1EnableRadioButton.Location = new Point(6, 16);
            WarningSW1EnableRadioButton.Name = "WarningSW1EnableRadioButton";
            WarningSW1EnableRadioButton.Size = new Size(58, 17);
            WarningSW1EnableRadioButton.TabIndex = 1;
            WarningSW1EnableRadioButton.TabStop = true;
            WarningSW1EnableRadioButton.Text = "Enable";
            WarningSW1EnableRadioButton.UseVisualStyleBackColor = true;
            WarningSW1EnableRadioButton.CheckedChanged += WarningSW1EnableRadioButton_CheckedChanged;
            // 
            // WarningHysteresisSW1Label
            // 
            WarningHysteresisSW1Label.AutoSize = true;
            WarningHysteresisSW1Label.Location = new Point(6, 128);
            WarningHysteresisSW1Label.Name = "WarningHysteresisSW1Label";
            WarningHysteresisSW1Label.Size = new Size(71, 13);
            WarningHysteresisSW1Label.TabIndex = 14;
            WarningHysteresisSW1Label.Text = "Hysteresis (°):";
            // 
            // WarningHysteresisSW1TextBox
            // 
            WarningHysteresisSW1TextBox.Location = new Point(188, 125);
            WarningHysteresisSW1TextBox.Name = "WarningHysteresisSW1TextBox";
            WarningHysteresisSW1TextBox.Size = new Size(74, 20);
            WarningHysteresisSW1TextBox.TabIndex = 4;
            // 
            // SaveToFileButton
            // 
            SaveToFileButton.Location = new Point(297, 478);
            SaveToFileButton.Name = "SaveToFileButton";
            SaveToFileButton.Size = new Size(135, 39);
            SaveToFileButton.TabIndex = 35;
            SaveToFileButton.Text = "Save to file";
            SaveToFileButton.UseVisualStyleBackColor = true;
            SaveToFileButton.Click += SaveToFileButton_Click;
            // 
            // SaveToSensorButton
            // 
            SaveToSensorButton.Location = new Point(441, 478);
            SaveToSensorButton.Name = "SaveToSensorButton";
            SaveToSensorButton.Size = new Size(135, 39);
            SaveToSensorButton.TabIndex = 34;
            SaveToSensorButton.Text = "Save to sensor";
            SaveToSensorButton.UseVisualStyleBackColor = true;
            SaveToSensorButton.Click += SaveToSensorButton_Click;
            // 
            // CloseButton
            // 
            CloseButton.FlatAppearance.BorderColor = Color.Green;
            CloseButton.Location = new Point(9, 478);
            CloseButton.Name = "CloseButton";
            CloseButton.Size = new Size(135, 39);
            CloseButton.TabIndex = 33;
            CloseButton.Text = "Return to main menu";
            CloseButton.UseVisualStyleBackColor = true;
            CloseButton.Click += CloseButton_Click;
            // 
            // UserFieldGroupBox
            // 
            UserFieldGroupBox.BackColor = Color.Transparent;
            UserFieldGroupBox.Controls.Add(UserFieldTextBox);
            UserFieldGroupBox.Controls.Add(label18);
            UserFieldGroupBox.Location = new Point(9, 430);
            UserFieldGroupBox.Name = "UserFieldGroupBox";
            UserFieldGroupBox.Size = new Size(568, 43);
            UserFieldGroupBox.TabIndex = 42;
            UserFieldGroupBox.TabStop = false;
            UserFieldGroupBox.Text = " ";
            // 
            // LoadFromFileButton
            // 
            LoadFromFileButton.Location = new Point(153, 478);
            LoadFromFileButton.Name = "LoadFromFileButton";
            LoadFromFileButton.Size = new Size(135, 39);
            LoadFromFileButton.TabIndex = 43;
            LoadFromFileButton.Text = "Load from file";
            LoadFromFileButton.UseVisualStyleBackColor = true;
            LoadFromFileButton.Click += LoadFromFileButton_Click;
            // 
            // TiltEditWindow
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackgroundImage = (Image) resources.GetObject("$this.BackgroundImage");
            Controls.Add(LoadFromFileButton);
            Controls.Add(UserFieldGroupBox);
            Controls.Add(FilterGroupBox);
            Controls.Add(Switch2GroupBox);
            Controls.Add(SaveToFileButton);
            Controls.Add(SaveToSensorButton);
            Controls.Add(CloseButton);
            Controls.Add(Switch1GroupBox);
            Name = "TiltEditWindow";
            Size = new Size(585, 520);
            Load += TiltEditWindow_Load;
            FilterGroupBox.ResumeLayout(false);
            FilterGroupBox.PerformLayout();
            ((ISupportInitialize) FilterTrackBar).EndInit();
            Switch2GroupBox.ResumeLayout(false);
            Switch2GroupBox.PerformLayout();
            AlarmSW2GroupBox.ResumeLayout(false);
            AlarmSW2GroupBox.PerformLayout();
            WarningSW2GroupBox.ResumeLayout(false);
            WarningSW2GroupBox.PerformLayout();
            Switch1GroupBox.ResumeLayout(false);
            Switch1GroupBox.PerformLayout();
            AlarmSW1GroupBox.ResumeLayout(false);
            AlarmSW1GroupBox.PerformLayout();
            WarningSW1GroupBox.ResumeLayout(false);
            WarningSW1GroupBox.PerformLayout();
            UserFieldGroupBox.ResumeLayout(false);
            UserFieldGroupBox.PerformLayout();
            ResumeLayout(false);
        }
    }
}

namespace QG40NConfiguratorToolV2
{
    partial class SensorSummary
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox SummaryGroupBox;

        private System.Windows.Forms.Label SummaryTitlesLabel;

        private System.Windows.Forms.Label SummaryValuesLabel;

        private System.Windows.Forms.GroupBox MonitorGroupBox;

        private System.Windows.Forms.Label OutputNamesLabel;

        private System.Windows.Forms.Label OutputValuesLabel;

        private System.Windows.Forms.Label SwitchStateLabel;

        private System.Windows.Forms.Button ZeroButton;

        private System.Windows.Forms.Button SettingsButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SummaryGroupBox = new System.Windows.Forms.GroupBox();
            this.SummaryTitlesLabel = new System.Windows.Forms.Label();
            this.SummaryValuesLabel = new System.Windows.Forms.Label();
            this.MonitorGroupBox = new System.Windows.Forms.GroupBox();
            this.OutputNamesLabel = new System.Windows.Forms.Label();
            this.OutputValuesLabel = new System.Windows.Forms.Label();
            this.SwitchStateLabel = new System.Windows.Forms.Label();
            this.ZeroButton = new System.Windows.Forms.Button();
            this.SettingsButton = new System.Windows.Forms.Button();
            this.SummaryGroupBox.SuspendLayout();
            this.MonitorGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // SummaryGroupBox
            // 
            this.SummaryGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.SummaryGroupBox.Controls.Add(this.SummaryValuesLabel);
            this.SummaryGroupBox.Controls.Add(this.SummaryTitlesLabel);
            this.SummaryGroupBox.Location = new System.Drawing.Point(9, 3);
            this.SummaryGroupBox.Name = "SummaryGroupBox";
            this.SummaryGroupBox.Size = new System.Drawing.Size(568, 205);
            this.SummaryGroupBox.TabIndex = 0;
            this.SummaryGroupBox.TabStop = false;
            this.SummaryGroupBox.Text = "Sensor summary";
            // 
            // SummaryTitlesLabel
            // 
            this.SummaryTitlesLabel.Location = new System.Drawing.Point(6, 20);
            this.SummaryTitlesLabel.Name = "SummaryTitlesLabel";
            this.SummaryTitlesLabel.Size = new System.Drawing.Size(150, 178);
            this.SummaryTitlesLabel.TabIndex = 0;
            this.SummaryTitlesLabel.Text = "Name:\nOriginal name:\nType:\nSensitive axes:\nMounting:\nRange:\nOutput configuration:\nPower supply:\nSerial number:\nUser information:";
            // 
            // SummaryValuesLabel
            // 
            this.SummaryValuesLabel.Location = new System.Drawing.Point(162, 20);
            this.SummaryValuesLabel.Name = "SummaryValuesLabel";
            this.SummaryValuesLabel.Size = new System.Drawing.Size(400, 178);
            this.SummaryValuesLabel.TabIndex = 1;
            // 
            // MonitorGroupBox
            // 
            this.MonitorGroupBox.BackColor = System.Drawing.Color.Transparent;
            this.MonitorGroupBox.Controls.Add(this.SwitchStateLabel);
            this.MonitorGroupBox.Controls.Add(this.OutputValuesLabel);
            this.MonitorGroupBox.Controls.Add(this.OutputNamesLabel);
            this.MonitorGroupBox.Location = new System.Drawing.Point(9, 214);
            this.MonitorGroupBox.Name = "MonitorGroupBox";
            this.MonitorGroupBox.Size = new System.Drawing.Size(568, 120);
            this.MonitorGroupBox.TabIndex = 1;
            this.MonitorGroupBox.TabStop = false;
            this.MonitorGroupBox.Text = "Outputs";
            // 
            // OutputNamesLabel
            // 
            this.OutputNamesLabel.Location = new System.Drawing.Point(6, 20);
            this.OutputNamesLabel.Name = "OutputNamesLabel";
            this.OutputNamesLabel.Size = new System.Drawing.Size(300, 54);
            this.OutputNamesLabel.TabIndex = 0;
            // 
            // OutputValuesLabel
            // 
            this.OutputValuesLabel.Location = new System.Drawing.Point(312, 20);
            this.OutputValuesLabel.Name = "OutputValuesLabel";
            this.OutputValuesLabel.Size = new System.Drawing.Size(250, 54);
            this.OutputValuesLabel.TabIndex = 1;
            // 
            // SwitchStateLabel
            // 
            this.SwitchStateLabel.Location = new System.Drawing.Point(6, 80);
            this.SwitchStateLabel.Name = "SwitchStateLabel";
            this.SwitchStateLabel.Size = new System.Drawing.Size(300, 34);
            this.SwitchStateLabel.TabIndex = 2;
            // 
            // ZeroButton
            // 
            this.ZeroButton.Location = new System.Drawing.Point(9, 478);
            this.ZeroButton.Name = "ZeroButton";
            this.ZeroButton.Size = new System.Drawing.Size(135, 39);
            this.ZeroButton.TabIndex = 2;
            this.ZeroButton.Text = "Zero";
            this.ZeroButton.UseVisualStyleBackColor = true;
            this.ZeroButton.Visible = false;
            this.ZeroButton.Click += new System.EventHandler(this.ZeroButton_Click);
            // 
            // SettingsButton
            // 
            this.SettingsButton.Location = new System.Drawing.Point(442, 478);
            this.SettingsButton.Name = "SettingsButton";
            this.SettingsButton.Size = new System.Drawing.Size(135, 39);
            this.SettingsButton.TabIndex = 3;
            this.SettingsButton.Text = "Edit settings";
            this.SettingsButton.UseVisualStyleBackColor = true;
            this.SettingsButton.Visible = false;
            this.SettingsButton.Click += new System.EventHandler(this.SettingsButton_Click);
            // 
            // SensorSummary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::QG40NConfiguratorToolV2.Properties.Resources.achtergrond_raster;
            this.Controls.Add(this.SettingsButton);
            this.Controls.Add(this.ZeroButton);
            this.Controls.Add(this.MonitorGroupBox);
            this.Controls.Add(this.SummaryGroupBox);
            this.Name = "SensorSummary";
            this.Size = new System.Drawing.Size(585, 520);
            this.Load += new System.EventHandler(this.SensorSummary_Load);
            this.ParentChanged += new System.EventHandler(this.SensorSummary_ParentChanged);
            this.SummaryGroupBox.ResumeLayout(false);
            this.MonitorGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

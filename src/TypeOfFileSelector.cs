/*
 * Small fixed dialog asking whether the settings are saved as a PDF report or a .dis batch file.
 * Each button sets its own flag and closes, so after ShowDialog the caller finds at most one flag
 * true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QG40NConfiguratorToolV2
{
    /// <summary>
    /// Asks in which format the settings are saved; closed without a choice, both stay false.
    /// </summary>
    public class TypeOfFileSelector : Form
    {
        public bool SavePDFFormat;
        public bool SaveTXTFormat;

        private Label QuestionLabel;
        private Button PDFButton;
        private Button TXTButton;

        public TypeOfFileSelector()
        {
            InitializeComponent();
        }

        private void PDFButton_Click(object sender, EventArgs e)
        {
            // Close ends the dialog, so the other button can no longer set its flag.
            SavePDFFormat = true;
            Close();
        }

        private void TXTButton_Click(object sender, EventArgs e)
        {
            SaveTXTFormat = true;
            Close();
        }

        private void InitializeComponent()
        {
            QuestionLabel = new Label();
            PDFButton = new Button();
            TXTButton = new Button();
            SuspendLayout();
            // 
            // QuestionLabel
            // 
            QuestionLabel.Location = new Point(12, 9);
            QuestionLabel.Name = "QuestionLabel";
            QuestionLabel.Size = new Size(276, 23);
            QuestionLabel.TabIndex = 0;
            QuestionLabel.Text = "Save the settings as:";
            // 
            // PDFButton
            // 
            PDFButton.Location = new Point(12, 40);
            PDFButton.Name = "PDFButton";
            PDFButton.Size = new Size(135, 39);
            PDFButton.TabIndex = 1;
            PDFButton.Text = "PDF report";
            PDFButton.UseVisualStyleBackColor = true;
            PDFButton.Click += PDFButton_Click;
            // 
            // TXTButton
            // 
            TXTButton.Location = new Point(153, 40);
            TXTButton.Name = "TXTButton";
            TXTButton.Size = new Size(135, 39);
            TXTButton.TabIndex = 2;
            TXTButton.Text = "Batch file (.dis)";
            TXTButton.UseVisualStyleBackColor = true;
            TXTButton.Click += TXTButton_Click;
            // 
            // TypeOfFileSelector
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(300, 91);
            Controls.Add(TXTButton);
            Controls.Add(PDFButton);
            Controls.Add(QuestionLabel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "TypeOfFileSelector";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Save to file";
            ResumeLayout(false);
        }
    }
}

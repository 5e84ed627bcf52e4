namespace QG40NConfiguratorToolV2
{
    partial class StartupDriverInstall
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox UI_StartWindowImage;

        private System.Windows.Forms.Label FeedbackLabel;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartupDriverInstall));
            this.UI_StartWindowImage = new System.Windows.Forms.PictureBox();
            this.FeedbackLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.UI_StartWindowImage)).BeginInit();
            this.SuspendLayout();
            // 
            // UI_StartWindowImage
            // 
            this.UI_StartWindowImage.Image = ((System.Drawing.Image)(resources.GetObject("UI_StartWindowImage.Image")));
            this.UI_StartWindowImage.ImageLocation = "";
            this.UI_StartWindowImage.Location = new System.Drawing.Point(132, 57);
            this.UI_StartWindowImage.Name = "UI_StartWindowImage";
            this.UI_StartWindowImage.Size = new System.Drawing.Size(295, 165);
            this.UI_StartWindowImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.UI_StartWindowImage.TabIndex = 3;
            this.UI_StartWindowImage.TabStop = false;
            this.UI_StartWindowImage.Click += new System.EventHandler(this.UI_StartWindowImage_Click);
            // 
            // FeedbackLabel
            // 
            this.FeedbackLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FeedbackLabel.Location = new System.Drawing.Point(3, 322);
            this.FeedbackLabel.Name = "FeedbackLabel";
            this.FeedbackLabel.Size = new System.Drawing.Size(579, 24);
            this.FeedbackLabel.TabIndex = 4;
            this.FeedbackLabel.Text = "Establishing connection";
            this.FeedbackLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.FeedbackLabel.Click += new System.EventHandler(this.FeedbackLabel_Click);
            // 
            // StartupDriverInstall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::QG40NConfiguratorToolV2.Properties.Resources.achtergrond_raster;
            this.Controls.Add(this.FeedbackLabel);
            this.Controls.Add(this.UI_StartWindowImage);
            this.Name = "StartupDriverInstall";
            this.Size = new System.Drawing.Size(585, 520);
            this.Leave += new System.EventHandler(this.StartupDriverInstall_Leave);
            ((System.ComponentModel.ISupportInitialize)(this.UI_StartWindowImage)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

namespace MMBounceManager
{
    partial class ctrlCoreCampaignProcessing
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblStatus = new System.Windows.Forms.Label();
            this.pbProgress = new System.Windows.Forms.ProgressBar();
            this.lblSent = new System.Windows.Forms.Label();
            this.lblFailed = new System.Windows.Forms.Label();
            this.lblDuplicate = new System.Windows.Forms.Label();
            this.lblErrors = new System.Windows.Forms.Label();
            this.timerProgress = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblStatus
            // 
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblStatus.Location = new System.Drawing.Point(12, 12);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(390, 24);
            this.lblStatus.Text = "Sending campaign...";
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(12, 44);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Size = new System.Drawing.Size(390, 20);
            // 
            // lblSent
            // 
            this.lblSent.Location = new System.Drawing.Point(12, 76);
            this.lblSent.Name = "lblSent";
            this.lblSent.Size = new System.Drawing.Size(390, 20);
            this.lblSent.Text = "Sent: 0";
            // 
            // lblFailed
            // 
            this.lblFailed.Location = new System.Drawing.Point(12, 100);
            this.lblFailed.Name = "lblFailed";
            this.lblFailed.Size = new System.Drawing.Size(390, 20);
            this.lblFailed.Text = "Failed: 0";
            // 
            // lblDuplicate
            // 
            this.lblDuplicate.Location = new System.Drawing.Point(12, 124);
            this.lblDuplicate.Name = "lblDuplicate";
            this.lblDuplicate.Size = new System.Drawing.Size(390, 20);
            this.lblDuplicate.Text = "Duplicate: 0";
            // 
            // lblErrors
            // 
            this.lblErrors.Location = new System.Drawing.Point(12, 148);
            this.lblErrors.Name = "lblErrors";
            this.lblErrors.Size = new System.Drawing.Size(390, 60);
            this.lblErrors.Text = "Errors: none";
            // 
            // timerProgress
            // 
            this.timerProgress.Interval = 1000;
            this.timerProgress.Tick += new System.EventHandler(this.timerProgress_Tick);
            // 
            // ctrlCoreCampaignProcessing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblErrors);
            this.Controls.Add(this.lblDuplicate);
            this.Controls.Add(this.lblFailed);
            this.Controls.Add(this.lblSent);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.lblStatus);
            this.Name = "ctrlCoreCampaignProcessing";
            this.Size = new System.Drawing.Size(414, 220);
            this.Load += new System.EventHandler(this.ctrlCoreCampaignProcessing_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ProgressBar pbProgress;
        private System.Windows.Forms.Label lblSent;
        private System.Windows.Forms.Label lblFailed;
        private System.Windows.Forms.Label lblDuplicate;
        private System.Windows.Forms.Label lblErrors;
        private System.Windows.Forms.Timer timerProgress;
    }
}

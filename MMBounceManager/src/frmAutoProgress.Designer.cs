namespace MMBounceManager
{
    partial class frmAutoProgress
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAutoProgress));
            this.timerLoader = new System.Windows.Forms.Timer(this.components);
            this.timerCloser = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timerLoader
            // 
            this.timerLoader.Enabled = true;
            this.timerLoader.Tick += new System.EventHandler(this.timerLoader_Tick);
            // 
            // timerCloser
            // 
            this.timerCloser.Enabled = true;
            this.timerCloser.Interval = 15000;
            this.timerCloser.Tick += new System.EventHandler(this.timerCloser_Tick);
            // 
            // frmAutoProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(424, 324);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(434, 360);
            this.MinimumSize = new System.Drawing.Size(434, 360);
            this.Name = "frmAutoProgress";
            this.Opacity = 0.3;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MelneZo - Auto Campaign Manager";
            this.Load += new System.EventHandler(this.frmAutoProgress_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmAutoProgress_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion        

        private System.Windows.Forms.Timer timerLoader;
        private System.Windows.Forms.Timer timerCloser;
        
    }
}

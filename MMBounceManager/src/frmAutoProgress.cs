/*
 * Shows a window for a running auto campaign. On load it puts the campaign's name in its title and
 * fills itself with a processing control. A loader timer fades the window in, and a closer timer
 * checks every 15 seconds whether Wizards still reports a campaign in process, closing the window
 * once none is. Each close request is turned into hiding, so the form and its timers stay alive.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZENLENIA.Model.Application;

namespace MMBounceManager
{
    public partial class frmAutoProgress : Form
    {
        ctrlCoreCampaignProcessing objProcessingCtrl;        

        public frmAutoProgress()
        {
            InitializeComponent();
        }       
        
        private void frmAutoProgress_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = "MelneZo Auto Campaign - " + Wizards.objCampaign.Name;
                
                objProcessingCtrl = new ctrlCoreCampaignProcessing();
                objProcessingCtrl.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
                objProcessingCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
                objProcessingCtrl.Location = new System.Drawing.Point(0, 0);
                objProcessingCtrl.Name = "objProcessingCtrl";
                // Dock Fill resizes the control to the form's client area, so this size is
                // replaced once the control is added.
                objProcessingCtrl.Size = new System.Drawing.Size(551, 328);
                objProcessingCtrl.TabIndex = 0;

                this.Controls.Add(objProcessingCtrl);
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        private void timerCloser_Tick(object sender, EventArgs e)
        {
            try
            {
                if (!Wizards.IsCampaignInprocess)
                    this.Close();
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        private void timerLoader_Tick(object sender, EventArgs e)
        {
            try
            {
                // Starting from the designer's opacity of 0.3, each tick adds 0.1 until about 0.9,
                // then opacity is fixed at 0.95 and the fade-in stops.
                this.Opacity += 0.1;
                if (this.Opacity >= 0.9)
                {
                    this.Opacity = 0.95;
                    this.timerLoader.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        private void frmAutoProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Cancelling the close keeps the form and its timers alive; Close from timerCloser
                // only hides the window.
                e.Cancel = true;
                this.Visible = false;
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }
    }
}

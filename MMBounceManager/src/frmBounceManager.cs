using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using ZENLENIA.Model.Application;
using ZENLENIA.Model.BusinessLayer;
using ZENLENIA.Model.Engine;

[assembly: InternalsVisibleTo("Tests")]

namespace MMBounceManager
{
    /// <summary>
    /// The bounce manager's main window: after the configured delay it runs the services that the
    /// application settings switch on, one pass after another, and shows what it is doing.
    /// </summary>
    public partial class frmBounceManager : Form
    {
        internal E9MiscAppSettings objAppSettings;
        internal DateTime StartTime;
        internal bool Started;
        private Thread objPassThread;

        public frmBounceManager()
        {
            InitializeComponent();
        }

        private void frmBounceManager_Load(object sender, EventArgs e)
        {
            try
            {
                LoadSettings();
                ShowActivity("Services start at " + StartTime.ToString("HH:mm"));
                timerService.Enabled = true;
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Reads the app settings row; the services start BounceManagerStartAfterMinutes (10 when unset) from now.
        /// </summary>
        internal void LoadSettings()
        {
            List<E9MiscAppSettings> objSettingsList = new E9MiscAppSettingsFactory().GetAll();
            objAppSettings = objSettingsList.Count > 0 ? objSettingsList[0] : new E9MiscAppSettings();
            StartTime = DateTime.Now.AddMinutes(objAppSettings.BounceManagerStartAfterMinutes ?? 10);
        }

        private void timerService_Tick(object sender, EventArgs e)
        {
            try
            {
                ServiceTick(DateTime.Now);
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Waits for the start time, asks first when the settings say so, then starts a pass of the services
        /// whenever the previous one has finished. Returns true when a pass was started.
        /// </summary>
        internal bool ServiceTick(DateTime now)
        {
            if (objPassThread != null && objPassThread.IsAlive)
                return false;
            if (!Started)
            {
                if (now < StartTime)
                {
                    lblStatus.Text = "Waiting: services start in " + Math.Ceiling((StartTime - now).TotalMinutes) + " minute(s)";
                    return false;
                }
                if (objAppSettings.BounceManagerAskQuestionBeforeStart == true
                    && MessageBox.Show("Start the bounce manager services now?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    timerService.Enabled = false;
                    lblStatus.Text = "Services not started";
                    return false;
                }
                Started = true;
            }
            objPassThread = new Thread(RunServices);
            objPassThread.IsBackground = true;
            objPassThread.Start();
            return true;
        }

        /// <summary>
        /// One pass of the services that the settings switch on.
        /// </summary>
        internal void RunServices()
        {
            try
            {
                ShowStatus("Running");
                if (objAppSettings.BounceManagerEnableStatsCollectionService == true)
                    RunStatsCollection();
                if (objAppSettings.BounceManagerRunAutoAttempt == true)
                    RunAutoAttempts();
                ShowStatus("Idle: last pass ended at " + DateTime.Now.ToString("HH:mm:ss"));
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Processes the bounces, receipts and notifications in the sender mailboxes of each email campaign that is
        /// not deleted.
        /// </summary>
        internal void RunStatsCollection()
        {
            ShowActivity("Statistics service: collecting bounces and receipts");
            foreach (E9Campaigns objCampaign in new E9CampaignsFactory().GetAll())
            {
                if (objCampaign.Deleted || objCampaign.Type == Common.Enums.CampaignType.SMS)
                    continue;
                List<E9CampaignsEmailSettings> objSettings = new E9CampaignsEmailSettingsFactory().GetAllBy(E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.CampaignID, objCampaign.ID);
                List<E9SenderAccountsEmail> objMailBoxes = new List<E9SenderAccountsEmail>();
                foreach (E9CampaignSenderAccountsEmail objSender in new E9CampaignSenderAccountsEmailFactory().GetAllBy(E9CampaignSenderAccountsEmail.E9CampaignSenderAccountsEmailFields.CampaignID, objCampaign.ID))
                    if (!objMailBoxes.Exists(m => m.ID == objSender.SenderAccountsEmailID))
                        objMailBoxes.Add(new E9SenderAccountsEmailFactory().GetByPrimaryKey(new E9SenderAccountsEmailKeys(objSender.SenderAccountsEmailID)));
                if (objSettings.Count == 0 || objMailBoxes.Count == 0)
                    continue;

                Wizards.objCampaign = objCampaign;
                POP3Engine objPOP3Engine = new POP3Engine();
                objPOP3Engine.MailBoxAcccountList = objMailBoxes;
                objPOP3Engine.CampaignSettings = objSettings[0];
                ShowActivity("Statistics service: " + objCampaign.Name);
                Thread objVerification = new Thread(objPOP3Engine.StartMailBoxVerification);
                objVerification.IsBackground = true;
                objVerification.Start();
                do
                    ShowStats(objCampaign, objPOP3Engine);
                while (!objVerification.Join(1000));
                ShowStats(objCampaign, objPOP3Engine);
            }
        }

        private void ShowStats(E9Campaigns objCampaign, POP3Engine objPOP3Engine)
        {
            OnWindow(() => lblStats.Text = objCampaign.Name + ":   Inbox: " + objPOP3Engine.InboxSize + "   Processed: " + objPOP3Engine.ProcessedEmails
                + "   Verified: " + objPOP3Engine.VerifiedEmails + "   Deleted: " + objPOP3Engine.DeletedEmails);
        }

        internal void RunAutoAttempts()
        {
            ShowActivity("Automatic campaign service: looking for due attempts");
            E9CampaignScheduleFactory objScheduleFactory = new E9CampaignScheduleFactory();
            List<E9CampaignSchedule> objDueList = objScheduleFactory.GetAll().FindAll(s => s.Status == Common.Enums.AutoCampaignStatus.Pending && s.StartDate <= DateTime.Now);
            objDueList.Sort((a, b) => a.StartDate.CompareTo(b.StartDate));
            foreach (E9CampaignSchedule objSchedule in objDueList)
                RunAutoAttempt(objScheduleFactory, objSchedule);
        }

        /// <summary>
        /// Sends one due attempt through frmAutoProgress, visible when the campaign's AutoShowProgress is set (its
        /// processing control starts once the form has loaded), and waits until the control reports the end and
        /// the form has hidden itself.
        /// </summary>
        private void RunAutoAttempt(E9CampaignScheduleFactory objScheduleFactory, E9CampaignSchedule objSchedule)
        {
            E9Campaigns objCampaign = new E9CampaignsFactory().GetByPrimaryKey(new E9CampaignsKeys(objSchedule.CampaignID));
            ShowActivity("Automatic campaign service: sending attempt " + objSchedule.AttemptID + " of " + objCampaign.Name);
            Wizards.objCampaign = objCampaign;
            Wizards.IsCampaignInprocess = true;
            ctrlCoreCampaignProcessing.AttemptID = objSchedule.AttemptID;
            frmAutoProgress objProgressForm = null;
            Invoke(new Action(() =>
            {
                objProgressForm = new frmAutoProgress();
                objProgressForm.Show();
                if (!objCampaign.AutoShowProgress)
                    objProgressForm.Hide();
            }));
            objSchedule.ActualStartDate = DateTime.Now;
            objSchedule.Status = Common.Enums.AutoCampaignStatus.Started;
            objScheduleFactory.Update(objSchedule);

            // The form hides itself once the campaign is no longer in process.
            while (Wizards.IsCampaignInprocess || objProgressForm.Visible)
                Thread.Sleep(1000);
            Invoke(new Action(objProgressForm.Dispose));
            objSchedule.Status = Common.Enums.AutoCampaignStatus.Completed;
            objScheduleFactory.Update(objSchedule);
            ShowActivity("Automatic campaign service: attempt " + objSchedule.AttemptID + " of " + objCampaign.Name + " finished");
        }

        private void ShowStatus(string text)
        {
            OnWindow(() => lblStatus.Text = text);
        }

        internal void ShowActivity(string text)
        {
            string line = DateTime.Now.ToString("HH:mm:ss") + "  " + text;
            OnWindow(() =>
            {
                lstActivity.Items.Insert(0, line);
                if (lstActivity.Items.Count > 1000)
                    lstActivity.Items.RemoveAt(1000);
            });
        }

        /// <summary>Runs a change of the window on its own thread; the services call from theirs.</summary>
        private void OnWindow(Action change)
        {
            if (InvokeRequired)
                BeginInvoke(change);
            else
                change();
        }
    }
}

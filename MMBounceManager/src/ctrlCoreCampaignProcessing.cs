/*
 * Sends one campaign attempt on a background thread and polls it once a second to show its
 * progress. Load picks SMSEngine when Wizards.objCampaign is an SMS campaign, otherwise
 * SMTPEngine, and builds it through the static factories from the attempt's settings, sender
 * accounts and progress entries, so AttemptID and Wizards.objCampaign must be set before the
 * control loads. Each timer tick reads the engine's TotalCampaignProgress. When the thread is no
 * longer alive, the tick stops the timer and sets Wizards.IsCampaignInprocess to false. A failure
 * while starting also clears that flag, so frmBounceManager.RunAutoAttempt, which waits on it, can
 * go on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ZENLENIA.Model.Application;
using ZENLENIA.Model.BusinessLayer;
using ZENLENIA.Model.Engine;

namespace MMBounceManager
{
    /// <summary>
    /// Sends an attempt of Wizards.objCampaign through SMTPEngine (SMSEngine for an SMS campaign), shows its
    /// progress and clears Wizards.IsCampaignInprocess when the engine has finished.
    /// </summary>
    public partial class ctrlCoreCampaignProcessing : UserControl
    {
        /// <summary>
        /// The attempt to send; the bounce manager sets it from the due schedule row before it opens frmAutoProgress.
        /// </summary>
        internal static long AttemptID;
        /// <summary>
        /// Only one engine is set per load; the tick tells the SMS case from the email case by
        /// whether objSMSEngine is non-null.
        /// </summary>
        private SMTPEngine objEngine;
        private SMSEngine objSMSEngine;
        /// <summary>
        /// Runs the engine's StartCampaign; the tick treats the end of this thread as the end of
        /// the send.
        /// </summary>
        private Thread objEngineThread;

        public ctrlCoreCampaignProcessing()
        {
            InitializeComponent();
        }

        private void ctrlCoreCampaignProcessing_Load(object sender, EventArgs e)
        {
            try
            {
                if (Wizards.objCampaign.Type == Common.Enums.CampaignType.SMS)
                {
                    objSMSEngine = CreateSMSEngine(AttemptID);
                    objEngineThread = new Thread(objSMSEngine.StartCampaign);
                }
                else
                {
                    objEngine = CreateEngine(AttemptID);
                    objEngineThread = new Thread(objEngine.StartCampaign);
                }
                // A background thread does not keep the process alive when the application exits.
                objEngineThread.IsBackground = true;
                objEngineThread.Start();
                // The timer is enabled only after the thread has started, so the tick never sees a
                // null thread or engine.
                timerProgress.Enabled = true;
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
                // Clearing the flag here lets the waiting loop in RunAutoAttempt end even though
                // no engine ran.
                Wizards.IsCampaignInprocess = false;
            }
        }

        /// <summary>
        /// An engine for the attempt of Wizards.objCampaign: its email settings, sender accounts,
        /// progress entries (the engine sends the pending ones), today's stats rows and their total.
        /// </summary>
        internal static SMTPEngine CreateEngine(long attemptID)
        {
            long campaignID = Wizards.objCampaign.ID;
            SMTPEngine objSMTPEngine = new SMTPEngine();
            objSMTPEngine.CampaignSettings = Settings(attemptID);
            objSMTPEngine.SenderEmailsList = Senders(attemptID);
            // Progress sums the entries into the engine's own TotalCampaignProgress object, which
            // the tick later reads.
            objSMTPEngine.CampaignProgressList = Progress(attemptID, objSMTPEngine.TotalCampaignProgress);
            // Only rows of this campaign dated today are kept, out of all stats rows for the
            // attempt.
            objSMTPEngine.CampaignStatsList = new E9CampaignStatsFactory().GetAllBy(E9CampaignStats.E9CampaignStatsFields.AttemptID, attemptID)
                .Where(s => s.CampaignID == campaignID && s.Date.Date == DateTime.Today).ToList();
            return objSMTPEngine;
        }

        /// <summary>
        /// An SMS engine for the attempt of Wizards.objCampaign; it sends the progress entries in Progress, so the
        /// pending ones are put in progress.
        /// </summary>
        internal static SMSEngine CreateSMSEngine(long attemptID)
        {
            SMSEngine objEngine = new SMSEngine();
            objEngine.CampaignSettings = Settings(attemptID);
            objEngine.SenderEmailsList = Senders(attemptID);
            objEngine.CampaignProgressList = Progress(attemptID, objEngine.TotalCampaignProgress);
            // The SMS engine gets its pending entries switched to Progress here before it starts.
            foreach (E9CampaignProgress objProgress in objEngine.CampaignProgressList)
                if (objProgress.Status == Common.Enums.CampaignProgressStatus.Pending)
                    objProgress.Status = Common.Enums.CampaignProgressStatus.Progress;
            return objEngine;
        }

        private static E9CampaignsEmailSettings Settings(long attemptID)
        {
            List<E9CampaignsEmailSettings> objSettings = new E9CampaignsEmailSettingsFactory().GetAllBy(E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.CampaignID, Wizards.objCampaign.ID);
            // This takes the settings row of this attempt, else the campaign's first row. With no
            // rows at all, objSettings[0] throws, and Load catches and logs that.
            return objSettings.FirstOrDefault(s => s.AttemptID == attemptID) ?? objSettings[0];
        }

        private static List<E9SenderAccountsEmail> Senders(long attemptID)
        {
            // Each link row becomes its own primary-key lookup, so an account linked twice appears
            // twice.
            return new E9CampaignSenderAccountsEmailFactory().GetAllBy(E9CampaignSenderAccountsEmail.E9CampaignSenderAccountsEmailFields.AttemptID, attemptID)
                .Where(s => s.CampaignID == Wizards.objCampaign.ID)
                .Select(s => new E9SenderAccountsEmailFactory().GetByPrimaryKey(new E9SenderAccountsEmailKeys(s.SenderAccountsEmailID))).ToList();
        }

        /// <summary>The attempt's progress entries, summed into objTotal.</summary>
        private static List<E9CampaignProgress> Progress(long attemptID, E9CampaignProgress objTotal)
        {
            List<E9CampaignProgress> objProgressList = new E9CampaignProgressFactory().GetAllBy(E9CampaignProgress.E9CampaignProgressFields.AttemptID, attemptID)
                .Where(p => p.CampaignID == Wizards.objCampaign.ID).ToList();
            objTotal.CampaignID = Wizards.objCampaign.ID;
            objTotal.AttemptID = attemptID;
            // The totals add to whatever objTotal already holds. For example, entries with Total
            // 100 and 50 and Sent 40 and 10 raise a zeroed total to Total 150 and Sent 50.
            foreach (E9CampaignProgress objProgress in objProgressList)
            {
                objTotal.Total += objProgress.Total;
                objTotal.Sent += objProgress.Sent;
                objTotal.Failed += objProgress.Failed;
                objTotal.Duplicate += objProgress.Duplicate;
            }
            return objProgressList;
        }

        private void timerProgress_Tick(object sender, EventArgs e)
        {
            try
            {
                E9CampaignProgress objTotal = objSMSEngine != null ? objSMSEngine.TotalCampaignProgress : objEngine.TotalCampaignProgress;
                // Math.Max keeps Maximum at least 1 when Total is 0. Value is capped at Maximum,
                // so with Total 150 and 160 entries handled it shows 150 and does not throw.
                pbProgress.Maximum = (int)Math.Max(1, objTotal.Total);
                pbProgress.Value = (int)Math.Min(pbProgress.Maximum, objTotal.Sent + objTotal.Failed + objTotal.Duplicate);
                lblSent.Text = "Sent: " + objTotal.Sent + " of " + objTotal.Total;
                lblFailed.Text = "Failed: " + objTotal.Failed;
                lblDuplicate.Text = "Duplicate: " + objTotal.Duplicate;
                if (objSMSEngine != null)
                    lblErrors.Text = objSMSEngine.SMSError ? "Error: " + objSMSEngine.SMSErrorDetail : "Errors: none";
                else
                    lblErrors.Text = objEngine.SMTPError ? "Error: " + objEngine.SMTPErrorDetail : "Errors: none";
                // The send has ended once the engine thread is dead, whether it finished or
                // failed.
                if (!objEngineThread.IsAlive)
                {
                    timerProgress.Enabled = false;
                    // Only the SMTP engine reports FinishedWithError, so an SMS send always shows
                    // "Finished".
                    lblStatus.Text = objEngine != null && objEngine.FinishedWithError ? "Finished with errors" : "Finished";
                    Wizards.IsCampaignInprocess = false;
                }
            }
            catch (Exception ex)
            {
                // The timer stays enabled after an error, so the next tick tries the update again.
                Common.Logs.ErrorLog(ex);
            }
        }
    }
}

/*
 * Runs an email campaign. For each pending campaign progress it loads the stored message and the
 * contact rows to mail, then starts one worker thread per contact, taking the sender accounts that
 * passed a POP3 login in turn. Each worker builds a personalized MailMessage under a shared lock
 * (salutation, contact placeholders, tracked links, footer, menu, template and inline images) and
 * then delivers it over SMTP with retries. The calling thread polls the finished workers, updates
 * the progress, daily stats, sender and message counters, saves them through the factories, and
 * records failures as non-processed rows. Those rows are reloaded and resent after each main pass,
 * up to a configured number of passes, while Pause, Stop, a daily send limit and batch delays
 * throttle the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Threading;
using System.IO;
using System.Net.Mail;
using ZENLENIA.Model.BusinessLayer;
using ZENLENIA.Model.Application;
using Common;

namespace ZENLENIA.Model.Engine
{
    /// <summary>
    /// Email Engine class for sending email based on data source collections to recievers, mimics classical
    /// ZENLENIA campaign process engine and main algorithm
    /// </summary>
    public class SMTPEngine
    {
        #region "Private Variables"

        /// <summary>
        /// Global class for campagin
        /// </summary>
        private E9Campaigns objCampaign;
        /// <summary>
        /// Factory class campaign progress
        /// </summary>
        private E9CampaignProgressFactory objCampaignProgressFactory;
        /// <summary>
        /// Factory class for campaign stats
        /// </summary>
        private E9CampaignStatsFactory objCampaignStatsFactory;
        /// <summary>
        /// List of campaign progresses
        /// </summary>
        private List<E9CampaignProgress> objCampaignProgressList;
        /// <summary>
        /// List of campaign stats for each progress
        /// </summary>
        private List<E9CampaignStats> objCampaignStatsList;
        /// <summary>
        /// Backup of active campaign progress for refresh processing
        /// </summary>
        public E9CampaignProgress objActiveCampaignProgress;
        /// <summary>
        /// Active stats for update purpose, appropirate stats for active campaign progres
        /// </summary>
        public E9CampaignStats objActiveStats;
        /// <summary>
        /// Backup of total campaign progress
        /// </summary>
        public E9CampaignProgress objTotalCampaignProgress;
        /// <summary>
        /// Factory class for sender email account
        /// </summary>
        private E9SenderAccountsEmailFactory objSenderEmailFactory;
        /// <summary>
        /// Active sender email object for update purpose
        /// </summary>
        private E9SenderAccountsEmail objSenderEmail;
        /// <summary>
        /// Global campaign settings for campaigns
        /// </summary>
        private E9CampaignsEmailSettings objCampaignSettings;
        /// <summary>
        /// Factory class for compose email object
        /// </summary>
        private E9ComposeBodyEmailFactory objComposeEmailFactory;
        /// <summary>
        /// Active compose email object for update
        /// </summary>
        private E9ComposeBodyEmail objComposedEmail;
        /// <summary>
        /// .NET CLR MailMessage object
        /// </summary>
        private MailMessage objMailMessage;
        /// <summary>
        /// List of sender email account
        /// </summary>
        private List<E9SenderAccountsEmail> objSenderEmailsList;
        /// <summary>
        ///  collections sent
        /// </summary>
        private List<E9DataSourceCollection> objSentList;
        /// <summary>
        /// Non-processed emails in case of failed
        /// </summary>
        private List<E9NonProcessedEmails> objResendEmails;
        /// <summary>
        /// ZENLENIA message object to contain all parameter data
        /// </summary>
        private List<ZENLENIA.Model.Application.Message> objMessageList;
        /// <summary>
        /// Thread list for controlling threads
        /// </summary>
        private List<Thread> objThreadList;
        /// <summary>
        /// Held by a send thread while it composes its message and by the counting of finished sends
        /// </summary>
        private readonly object objComposeLock = new object();
        /// <summary>
        /// Resend the failed emails
        /// </summary>
        private int _ResendSent = 0;
        /// <summary>
        /// Re-failed emails
        /// </summary>
        private int _ResendFailed = 0;
        /// <summary>
        /// Re-processed emails
        /// </summary>
        private int _ResendProcessed = 0;
        /// <summary>
        /// SMTP connection flag
        /// </summary>
        private bool _SMTPConnectionError;
        /// <summary>
        /// Resend flag
        /// </summary>
        private bool _Resend = false;
        /// <summary>
        /// If SMTP connection error occur, details of error will hold in this variable
        /// </summary>
        private string _SMTPConnectionErrorDetail;
        /// <summary>
        /// Pause the process
        /// </summary>
        private bool _Pause = false;
        /// <summary>
        /// Abort the process
        /// </summary>
        private bool _Stop = false;
        /// <summary>
        /// Indicates that process has been completed
        /// </summary>
        private bool _Finished = false;
        /// <summary>
        /// Indicates that process has been completed with some error
        /// </summary>
        private bool _FinishedWithError = false;
        /// <summary>
        /// Reset and connect pop after number of mails
        /// </summary>
        private int _ConnectPopOnFailed;
        /// <summary>
        /// Appropriate email ads, if provided
        /// </summary>
        private string _EmailAds;
        /// <summary>
        /// Email message body to be loaded 
        /// </summary>
        private string _MessageBody;
        /// <summary>
        /// RSS providers names
        /// </summary>
        private string _RssBody;
        /// <summary>
        /// Call while limit is surpassed over the free limit
        /// </summary>
        private bool _CrossedLimit = false;
        /// <summary>
        /// Indicates consective failed
        /// </summary>
        private long _ConsectiveFailed = 0;
        #endregion

        #region "Contructor Section"


        public SMTPEngine()
        {
            // Sets up empty state and reads the current campaign from the wizard. The sender,
            // progress and stats lists start empty, so a caller fills them through the properties
            // before StartCampaign; with no progresses the run ends at once with Finished set.
            InitializeClassMembers();
        }

        #endregion

        #region "Properties"

        /// <summary>
        /// Pause the campaign progress
        /// </summary>
        public bool Pause
        {
            get { return _Pause; }
            // Setting this true makes the send loop and EmptyThreadList sleep in 500 ms steps
            // until it is cleared. Threads that have already started keep running.
            set { _Pause = value; }
        }

        /// <summary>
        /// Stop the campaign progress
        /// </summary>
        public bool Stop
        {
            get { return _Stop; }
            // Read before each contact is handed out and after each progress's main pass. When
            // true, the engine aborts the live send threads, leaves its loops and does not set
            // Finished.
            set { _Stop = value; }
        }

        /// <summary>
        /// Gets or sets the Flag for finished campaign
        /// </summary>
        public bool Finished
        {
            get { return _Finished; }
            // Set true by StartProcessing when a run ends without Stop, and by StartCampaign when
            // no sender account authenticates.
            set { _Finished = value; }
        }

        /// <summary>
        /// Gets or sets the flag for Finished campagin with error
        /// </summary>
        public bool FinishedWithError
        {
            get { return _FinishedWithError; }
            // Set only by StartCampaign, when every sender account fails the POP3 login.
            set { _FinishedWithError = value; }
        }

        /// <summary>
        /// Email ad to be attacched with email footer
        /// </summary>
        public string EmailAds
        {
            get { return this._EmailAds; }
            // AttachAds appends this text unchanged to every non-plain-text body before
            // ResetBodyLinks runs, so any http links in it are also routed through the redirect.
            set { this._EmailAds = value; }
        }

        /// <summary>
        /// Gets or sets flag that indicates that limit has been crossed
        /// </summary>
        public bool CrossedSentLimit
        {
            get { return this._CrossedLimit; }
            // Set by either limit-checking CheckLimit overload once today's total reaches the
            // limit. StartProcessing and StartFailedProcessing read it to stop further progresses
            // and resend passes.
            set { this._CrossedLimit = value; }
        }

        #endregion

        /// <summary>
        /// Initialize Class Members
        /// </summary>
        private void InitializeClassMembers()
        {
            // The campaign comes from the wizard's static field at construction. Its ID goes into
            // every tracked link and into the X-CampaignID header.
            objCampaign = ZENLENIA.Model.Application.Wizards.objCampaign;
            objCampaignProgressFactory = new E9CampaignProgressFactory();
            objCampaignProgressList = new List<E9CampaignProgress>();
            objCampaignStatsList = new List<E9CampaignStats>();
            // Both progress objects start as placeholders. StartProcessing replaces the active one
            // with entries from CampaignProgressList; the total one stays unless a caller sets
            // TotalCampaignProgress.
            objTotalCampaignProgress = new E9CampaignProgress();
            objActiveCampaignProgress = new E9CampaignProgress();
            objCampaignSettings = new E9CampaignsEmailSettings();
            objSenderEmailsList = new List<E9SenderAccountsEmail>();
            objSentList = new List<E9DataSourceCollection>();
            objResendEmails = new List<E9NonProcessedEmails>();
            objMessageList = new List<ZENLENIA.Model.Application.Message>();
            // objMessageList and objThreadList are parallel. SendIntoBatches appends a message and
            // its thread for the same contact, and RefreshThreadList reads and removes them by the
            // same index.
            objThreadList = new List<Thread>();
            objComposedEmail = new E9ComposeBodyEmail();
            objSenderEmailFactory = new E9SenderAccountsEmailFactory();
            objComposeEmailFactory = new E9ComposeBodyEmailFactory();
            // Every send thread replaces this field with a new MailMessage, so it holds whichever
            // message was composed last.
            objMailMessage = new MailMessage();
            objSenderEmail = new E9SenderAccountsEmail();
            // The SMTP error report starts clear; only DeliverToSMTP sets it again.
            _SMTPConnectionError = false;
            _SMTPConnectionErrorDetail = string.Empty;
            _MessageBody = string.Empty;
            _RssBody = string.Empty;
            _Resend = false;
        }

        /// <summary>
        /// Gets SMTP error occured
        /// </summary>
        public bool SMTPError
        {
            // True once a delivery error names the blocklist host that DeliverToSMTP treats as
            // final instead of retrying.
            get { return _SMTPConnectionError; }
            set { _SMTPConnectionError = value; }
        }


        /// <summary>
        /// Gets error details of SMTP
        /// </summary>
        public string SMTPErrorDetail
        {
            get { return _SMTPConnectionErrorDetail; }
            // Holds the message of the last such final error; a later one overwrites it.
            set { _SMTPConnectionErrorDetail = value; }
        }


        /// <summary>
        /// Gets or sets the Total campagin progress
        /// </summary>
        public E9CampaignProgress TotalCampaignProgress
        {
            // RefreshThreadList adds sent, failed and duplicate counts and the highest contact ID
            // here across all progresses of the run. The engine never saves this object itself.
            get { return objTotalCampaignProgress; }
            set { objTotalCampaignProgress = value; }
        }


        /// <summary>
        /// Gets or sets the Active Campaign progress backup
        /// </summary>
        public E9CampaignProgress ActiveCampaignProgress
        {
            // Points to the progress being sent. RefreshThreadList changes it and saves it after
            // every finished send.
            get { return objActiveCampaignProgress; }
            set { objActiveCampaignProgress = value; }
        }


        /// <summary>
        /// Gets or sets the Active Campaign stats
        /// </summary>
        public E9CampaignStats ActiveStats
        {
            // Today's stats row for the active progress. It is chosen or created before each pass,
            // and RefreshThreadList saves it after every finished send.
            get { return objActiveStats; }
            set { objActiveStats = value; }
        }


        /// <summary>
        /// Gets emails to be resend
        /// </summary>
        public List<E9NonProcessedEmails> ResendEmails
        {
            // StartProcessing overwrites this list from the database after each main pass. A
            // direct call to StartFailedProcessing uses whatever it holds at that time.
            get { return this.objResendEmails; }
            set { this.objResendEmails = value; }
        }


        /// <summary>
        /// Gets or sets campaign progresses list
        /// </summary>
        public List<E9CampaignProgress> CampaignProgressList
        {
            // Processed in list order. Only entries with Pending status get a main pass, but every
            // entry reached gets the resend step.
            get { return this.objCampaignProgressList; }
            set { this.objCampaignProgressList = value; }
        }


        /// <summary>
        /// Gets or sets the Campaign stats list
        /// </summary>
        public List<E9CampaignStats> CampaignStatsList
        {
            // Searched for today's row per campaign, attempt and data source. CreateNewStats adds
            // new rows here so a later pass on the same day finds them.
            get { return this.objCampaignStatsList; }
            set { this.objCampaignStatsList = value; }
        }


        /// <summary>
        /// Gets or sets the CampaignSettings
        /// </summary>
        public E9CampaignsEmailSettings CampaignSettings
        {
            // Supplies the message ID, batch sizes and delays, retry count, sending delay and SMTP
            // options that are read throughout the run.
            get { return this.objCampaignSettings; }
            set { this.objCampaignSettings = value; }
        }


        /// <summary>
        /// Gets or sets the List of Sender Accounts
        /// </summary>
        public List<E9SenderAccountsEmail> SenderEmailsList
        {
            // StartCampaign removes each account whose POP3 login fails. The remaining accounts
            // are used in turn, one per contact.
            get { return this.objSenderEmailsList; }
            set { this.objSenderEmailsList = value; }
        }


        /// <summary>
        /// Gets or sets the Active sender email account
        /// </summary>
        public E9SenderAccountsEmail EmailAccount
        {
            // Only SendTestEmail uses this account.
            get { return this.objSenderEmail; }
            set { this.objSenderEmail = value; }
        }

        #region "Resend Failed Emails"

        /// <summary>
        /// Set/gets resend flag opiton
        /// </summary>
        public bool Resend
        {
            // True while StartProcessing runs resend passes. In that state SendIntoBatches starts
            // at the first row, and RefreshThreadList turns successes back from failures instead
            // of recording new failures.
            get { return _Resend; }
            set { _Resend = value; }
        }

        /// <summary>
        /// Set/gets number of emails re-sent succesfully
        /// </summary>
        public int ResendSent
        {
            // Raised by RefreshThreadList when a resent contact goes through while the active
            // progress still shows at least one failure.
            get { return this._ResendSent; }
            set { this._ResendSent = value; }
        }

        /// <summary>
        /// Set/gets number of emails re-proccessed again
        /// </summary>
        public int ResendProcessed
        {
            // Raised by SendIntoBatches for each contact handed to a thread during a resend pass.
            get { return this._ResendProcessed; }
            set { this._ResendProcessed = value; }
        }

        /// <summary>
        /// Set/gets number of nonprocessed emails which are actually reprocessed
        /// </summary>
        public int ResendFailed
        {
            // Raised by RefreshThreadList for each non-duplicate contact that fails again during a
            // resend pass.
            get { return this._ResendFailed; }
            set { this._ResendFailed = value; }
        }

        #endregion

        #region "Private Functions"

        #region "Email Encoding"

        /// <summary>
        /// Gets Email encoding
        /// </summary>
        /// <param name="enc">enc</param>
        /// <returns></returns>
        private System.Text.Encoding GetEncoding(ZENLENIA.Model.Application.MessageOptions.Encodings enc)
        {
            try
            {
                // Maps the stored encoding option one-to-one to a .NET encoding. An unmatched
                // value falls back to Encoding.Default.
                switch (enc)
                {
                    case ZENLENIA.Model.Application.MessageOptions.Encodings.ASCII:
                        return System.Text.Encoding.ASCII;
                    case ZENLENIA.Model.Application.MessageOptions.Encodings.BigEndianUnicode:
                        return System.Text.Encoding.BigEndianUnicode;
                    case ZENLENIA.Model.Application.MessageOptions.Encodings.Default:
                        return System.Text.Encoding.Default;
                    case ZENLENIA.Model.Application.MessageOptions.Encodings.Unicode:
                        return System.Text.Encoding.Unicode;
                    case ZENLENIA.Model.Application.MessageOptions.Encodings.UTF32:
                        return System.Text.Encoding.UTF32;
                    case ZENLENIA.Model.Application.MessageOptions.Encodings.UTF7:
                        return System.Text.Encoding.UTF7;
                    case ZENLENIA.Model.Application.MessageOptions.Encodings.UTF8:
                        return System.Text.Encoding.UTF8;
                    default:
                        return System.Text.Encoding.Default;
                }

            }
            catch (Exception excp)
            {
                // If anything here throws, the user is shown the error and UTF-8 is returned so
                // that composing can go on.
                Logs.ErrorLog(excp);
                MessageBox.Show("Error: " + excp.Message, "Email Validator - SMTP Engine", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return System.Text.Encoding.UTF8;
            }
        }

        #endregion

        #region "Processing Emails"

        /// <summary>
        /// Stat processing campign
        /// </summary>
        public void StartCampaign()
        {
            // Sending starts only when at least one sender account passes the POP3 login.
            // Otherwise both finish flags are set, so a caller that polls them sees a run that
            // ended with an error.
            if (AuthenticatSenderAccounts()) StartProcessing();
            else
            {
                _Finished = true;
                _FinishedWithError = true;

                MessageBox.Show("Campaign cannot start because sender accounts authentication failed! \r\n This can be happened due to the following reasons: \r\n\t 1: Incorrect account credentials \r\n\t 2: Internet connection is not available \r\n\t 3: Connection with service provider is not availble", "Campaign Processing", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Authenticate sender account
        /// </summary>
        /// <returns></returns>
        private bool AuthenticatSenderAccounts()
        {
            try
            {
                // Loops over a copy so that failing accounts can be removed from the real list
                // inside the loop.
                foreach (E9SenderAccountsEmail oObj in objSenderEmailsList.ToList())
                {
                    if (!ConnectToPOP3(oObj))
                        objSenderEmailsList.Remove(oObj);
                }
                // Convert.ToBoolean of the count is true for any non-zero count, so one working
                // account is enough. Any exception during the check counts as failure.
                return Convert.ToBoolean(objSenderEmailsList.Count);
            }
            catch
            {
                return false;
            }

        }

        private void LoadRSSBody()
        {
            // Loads the RSS entries of the composed message, sorts them by ascending OrderID and
            // has the factory render them to HTML. SetEmailMessage appends the result to every
            // RSS-type body.
            List<E9ComposeBodyEmailRSS> objRssList = new E9ComposeBodyEmailRSSFactory().GetAllBy(E9ComposeBodyEmailRSS.E9ComposeBodyEmailRSSFields.MessageID, objComposedEmail.ID);
            objRssList.Sort((obj1, obj2) => Comparer<int>.Default.Compare(obj1.OrderID, obj2.OrderID));
            _RssBody = new E9ComposeBodyEmailRSSFactory().CreateRSSHTML(objRssList, objComposedEmail);
        }


        /// <summary>
        /// Convert non-processed email to data source collection object to process again
        /// </summary>
        /// <returns></returns>
        private List<E9DataSourceCollection> ConvertToDataSourceCollection()
        {

            List<E9DataSourceCollection> objResendDataSources = new List<E9DataSourceCollection>();
            // Keeps only the failed entries that match the active progress's data source, attempt
            // and campaign. Each contact row is then fetched again by its collection ID, so
            // resends use the current contact data.
            List<E9NonProcessedEmails> objREmailList = objResendEmails.Where(obj => obj.DataSourceID == objActiveCampaignProgress.DataSourceID && obj.AttemptID == objActiveCampaignProgress.AttemptID && obj.CampaignID == objActiveCampaignProgress.CampaignID).ToList();
            foreach (E9NonProcessedEmails obj in objREmailList)
            {
                objResendDataSources.Add(new E9DataSourceCollectionFactory(objActiveCampaignProgress.DataSourceID).GetByPrimaryKey(new E9DataSourceCollectionKeys(obj.CollectionID)));
            }
            return objResendDataSources;

        }


        /// <summary>
        /// Starts Processing
        /// </summary>
        private void StartProcessing()
        {

            // Handles each progress in order: a main pass when it is Pending, then resend passes
            // for its failed rows. Reaching the daily limit ends the whole loop.
            for (int n = 0; n < objCampaignProgressList.Count; n++)
            {

                // CheckLimit re-reads today's stats from the database. When it returns false it
                // has already drained the threads and shown the limit message.
                if (CheckLimit())
                {
                    if (objCampaignProgressList[n].Status == Common.Enums.CampaignProgressStatus.Pending)
                    {
                        objActiveCampaignProgress = objCampaignProgressList[n];
                        // Stats rows are kept per day. Dates are compared as day-month-year
                        // strings, so the time of day is ignored; without a match a new row for
                        // today is created.
                        List<E9CampaignStats> objStatsList = objCampaignStatsList.Where(objStats => objStats.DataSourceID == objActiveCampaignProgress.DataSourceID && objStats.CampaignID == objActiveCampaignProgress.CampaignID && objStats.AttemptID == objActiveCampaignProgress.AttemptID && objStats.Date.ToString("dd/MMM/yyyy") == DateTime.Now.ToString("dd/MMM/yyyy")).ToList();
                        if (objStatsList.Count == 0)
                            CreateNewStats();
                        else
                            objActiveStats = objStatsList[0];

                        // The message is reloaded for each progress, so edits saved between
                        // progresses are picked up.
                        objComposedEmail = objComposeEmailFactory.GetByPrimaryKey(new E9ComposeBodyEmailKeys(objCampaignSettings.ComposedEmailID));


                        // The RSS HTML is built once here and cached in _RssBody for every thread
                        // of the pass.
                        if (objComposedEmail.ViewType == ZENLENIA.Model.Application.MessageOptions.MessageBodyType.RSSHTML)
                            LoadRSSBody();

                        // SubjectEntry reads objActiveCampaignProgress, so it must run after the
                        // active progress is set above.
                        SubjectEntry();
                        //now process proper data source
                        List<E9DataSourceCollection> objDataSourceCollectionList = new E9DataSourceCollectionFactory(objActiveCampaignProgress.DataSourceID).GetFilterData(objCampaignProgressList[n].AttemptID, objActiveCampaignProgress.DataSourceID);
                        //now distribute these records into batches
                        SendIntoBatches(ref objDataSourceCollectionList);

                    }
                    // Stop is checked after the main pass. Threads that are still alive are
                    // aborted and the resend step is skipped.
                    if (_Stop)
                    {
                        AbortAllThreadList();
                        break;
                    }
                    // Failed entries are reloaded from the database after the main pass, filtered
                    // to this campaign, attempt and data source; the progress is made active here too
                    // when it was sent before.
                    objActiveCampaignProgress = objCampaignProgressList[n];
                    objResendEmails = new E9NonProcessedEmailsFactory().GetAllBy(E9NonProcessedEmails.E9NonProcessedEmailsFields.CampaignID, objActiveCampaignProgress.CampaignID);
                    objResendEmails = objResendEmails.Where(objRE => objRE.AttemptID == objActiveCampaignProgress.AttemptID && objRE.DataSourceID == objActiveCampaignProgress.DataSourceID).ToList();

                    //chech for resend failed
                    List<E9DataSourceCollection> objBackupAlreadySent = new List<E9DataSourceCollection>(objSentList);
                    // Counts resend passes for this progress. With ResendFailedEmails = 2 the loop
                    // breaks when iResend reaches 3, so at most three passes run; fewer run if the
                    // failed list empties first.
                    int iResend = 0;

                    // A limit reached during the main pass skips resending and ends the outer
                    // loop.
                    if (CrossedSentLimit)
                        break;

                    while (objResendEmails.Count > 0)
                    {
                        if (CheckLimit())
                        {
                            // Set before each pass because SendIntoBatches and RefreshThreadList
                            // read it during StartFailedProcessing.
                            _Resend = true;
                            StartFailedProcessing();
                            if (CrossedSentLimit)
                                break;
                            // Reloading after each pass drops the rows that DeleteFromFailedList
                            // removed, so the loop ends once every failed contact has gone
                            // through.
                            objResendEmails = new E9NonProcessedEmailsFactory().GetAllBy(E9NonProcessedEmails.E9NonProcessedEmailsFields.CampaignID, objActiveCampaignProgress.CampaignID);
                            objResendEmails = objResendEmails.Where(objRE => objRE.AttemptID == objActiveCampaignProgress.AttemptID && objRE.DataSourceID == objActiveCampaignProgress.DataSourceID).ToList();

                            iResend++;
                            if (iResend > objCampaignSettings.ResendFailedEmails ||
                                 _Stop)
                                break;
                        }
                        else
                            break;
                    }
                    //recover backup of sent list for next resend purpose!
                    objSentList = objBackupAlreadySent;
                    // Together with restoring the sent list copied before resending, this returns
                    // to main-pass behaviour. The next progress then resumes from its stored
                    // counts, and addresses sent earlier still count as duplicates.
                    _Resend = false;

                }
                else
                    break;


            }

            // A stopped run leaves Finished false.
            if (!_Stop)
                _Finished = true;
        }


        /// <summary>
        /// Checks the total limit in one day if it is more than free limit
        /// </summary>
        /// <returns></returns>
        private bool CheckLimit()
        {
            // The count is only needed inside the ref overload; this wrapper passes on just the
            // yes or no answer.
            long count = 0;
            return CheckLimit(ref count);

        }

        /// <summary>
        /// Checks the given total if it is more than free limit
        /// </summary>
        /// <param name="total">count</param>
        /// <returns></returns>
        private bool CheckLimit(long total)
        {
            // Compares a running total kept by the caller, so SendIntoBatches does not re-read the
            // stats table for every contact. Only the HomeEdition license type is limited; any
            // other license type always passes.
            if (Common.MMParams.LicenseType == Common.Enums.LicenseType.HomeEdition)
            {
                // The limit is reached at equality. With a limit of 100, totals 0 to 99 pass and
                // 100 fails.
                if (total >= Common.MMParams.HomeEditionPerDaySentLimit)
                {
                    _CrossedLimit = true;
                    // Waits for running sends to finish so that their results are counted and
                    // saved before the caller stops.
                    if (objThreadList.Count > 0)
                    {
                        EmptyThreadList();
                    }
                    MessageBox.Show(" You have reached the maximum sending limit of " + Common.MMParams.HomeEditionPerDaySentLimit + " emails a day. You can send remaining emails next day or upgrade to MelneZo Professional Edition for added features and no restrictions - Thank you!", "MelneZo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                    return true;
            }
            else
                return true;
        }


        /// <summary>
        /// Checks the total limit in one day if it is more than free limit
        /// </summary>
        /// <param name="count">count</param>
        /// <returns></returns>
        private bool CheckLimit(ref long count)
        {
            if (Common.MMParams.LicenseType == Common.Enums.LicenseType.HomeEdition)
            {

                // Sums Sent over every stats row dated today, across all campaigns and data
                // sources, so the limit covers the whole stats table for the day rather than one
                // campaign.
                List<E9CampaignStats> objStatsList = new E9CampaignStatsFactory().GetAll();
                objStatsList = objStatsList.Where(objStats => objStats.Date.ToString("dd/MMM/yyyy") == DateTime.Now.ToString("dd/MMM/yyyy")).ToList();
                count = 0;
                for (int n = 0; n < objStatsList.Count; n++)
                {
                    count = count + objStatsList[n].Sent;
                }
                if (count >= Common.MMParams.HomeEditionPerDaySentLimit)
                {
                    _CrossedLimit = true;
                    if (objThreadList.Count > 0)
                    {
                        EmptyThreadList();
                    }
                    MessageBox.Show(" You have reached the maximum sending limit of " + Common.MMParams.HomeEditionPerDaySentLimit + " emails a day. You can send remaining emails next day or upgrade to MelneZo Professional Edition for added features and no restrictions - Thank you!", "MelneZo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                    return true;
            }
            else
                return true;
        }

        /// <summary>
        /// Re-start the process of campaign to process failed emails
        /// </summary>
        public void StartFailedProcessing()
        {
            // Clearing the sent list lets contacts that were handled in the main pass be sent
            // again. Failed contacts were also added to that list, so without this IsAlreadySent
            // would mark every resend as a duplicate.
            objSentList.Clear();
            for (int n = 0; n < objCampaignProgressList.Count; n++)
            {
                // A progress with no failed entry to resend is passed over, so the active progress
                // stays the one whose entries are resent and no stats row is made for the others.
                if (!objResendEmails.Any(obj => obj.DataSourceID == objCampaignProgressList[n].DataSourceID && obj.AttemptID == objCampaignProgressList[n].AttemptID && obj.CampaignID == objCampaignProgressList[n].CampaignID))
                    continue;

                // Reaching the daily limit returns at once; the caller reads CrossedSentLimit to
                // learn why.
                if (CheckLimit())
                {

                    objActiveCampaignProgress = objCampaignProgressList[n];
                    List<E9CampaignStats> objStatsList = objCampaignStatsList.Where(objStats => objStats.DataSourceID == objActiveCampaignProgress.DataSourceID && objStats.CampaignID == objActiveCampaignProgress.CampaignID && objStats.AttemptID == objActiveCampaignProgress.AttemptID && objStats.Date.ToString("dd/MMM/yyyy") == DateTime.Now.ToString("dd/MMM/yyyy")).ToList();
                    if (objStatsList.Count == 0)
                        CreateNewStats();
                    else
                        objActiveStats = objStatsList[0];

                    // The message and RSS HTML are loaded only if no RSS body has been built yet.
                    // Otherwise the objComposedEmail left by the main pass is used.
                    if (_RssBody == string.Empty)
                    {
                        objComposedEmail = objComposeEmailFactory.GetByPrimaryKey(new E9ComposeBodyEmailKeys(objCampaignSettings.ComposedEmailID));
                        if (objComposedEmail.ViewType == ZENLENIA.Model.Application.MessageOptions.MessageBodyType.RSSHTML)
                            LoadRSSBody();
                    }

                    //now process proper data source
                    List<E9DataSourceCollection> objDataSourceCollectionList = ConvertToDataSourceCollection();

                    // Does the same subject bookkeeping as the main pass, for the progress that is
                    // now active.
                    SubjectEntry();

                    //now distribute these records into batches
                    SendIntoBatches(ref objDataSourceCollectionList);

                    // Stops resending further progresses once SendIntoBatches has hit the daily
                    // limit.
                    if (CrossedSentLimit)
                        return;

                }
                else
                    return;
            }
        }

        /// <summary>
        /// Entry in Attemp Data source subject
        /// </summary>
        private void SubjectEntry()
        {
            try
            {
                // Stores one subject row per campaign, attempt, data source and subject text. The
                // message is read again to get its current subject; a row with that subject is
                // written only if none exists, so a changed subject adds a second row.
                E9ComposeBodyEmail composedEmail = objComposeEmailFactory.GetByPrimaryKey(new E9ComposeBodyEmailKeys(objCampaignSettings.ComposedEmailID));
                List<E9CampaignAttemptDataSourceSubject> objSubList = new E9CampaignAttemptDataSourceSubjectFactory().GetAllBy(E9CampaignAttemptDataSourceSubject.E9CampaignAttemptDataSourceSubjectFields.CampaignID, objActiveCampaignProgress.CampaignID);
                objSubList = objSubList.Where(objSub => objSub.CampaignID == objActiveCampaignProgress.CampaignID && objSub.AttemptID == objActiveCampaignProgress.AttemptID && objSub.DataSourceID == objActiveCampaignProgress.DataSourceID && objSub.Subject == composedEmail.Subject).ToList();
                if (objSubList.Count == 0)
                {
                    E9CampaignAttemptDataSourceSubject objSub = new E9CampaignAttemptDataSourceSubject();
                    objSub.CampaignID = objActiveCampaignProgress.CampaignID;
                    objSub.AttemptID = objActiveCampaignProgress.AttemptID;
                    objSub.DataSourceID = objActiveCampaignProgress.DataSourceID;
                    objSub.MessageID = objCampaignSettings.ComposedEmailID;
                    objSub.Subject = composedEmail.Subject;
                    objSub.Date = DateTime.Now;
                    new E9CampaignAttemptDataSourceSubjectFactory().Insert(objSub);
                }
            }
            catch (Exception excp)
            {
                // A failure here is only logged, and sending goes on without the subject row.
                Logs.ErrorLog(excp);
            }
        }


        /// <summary>
        /// Creats new campaign stats for new date
        /// </summary>
        private void CreateNewStats()
        {

            // Creates a zeroed stats row for today for the active progress, saves it, and caches
            // it in objCampaignStatsList so that later passes on the same day reuse it.
            E9CampaignStatsFactory objStatsFactory = new E9CampaignStatsFactory();
            E9CampaignStats objNewStats = new E9CampaignStats();
            objNewStats.AttemptID = objActiveCampaignProgress.AttemptID;
            objNewStats.CampaignID = objActiveCampaignProgress.CampaignID;
            objNewStats.DataSourceID = objActiveCampaignProgress.DataSourceID;
            // Stores midnight of today. Lookups compare only the date string, so the time part
            // does not matter.
            objNewStats.Date = DateTime.Now.Date;
            objStatsFactory.Insert(objNewStats);
            objCampaignStatsList.Add(objNewStats);
            objActiveStats = objNewStats;

        }

        /// <summary>
        /// Send all email in batches of threads
        /// </summary>
        /// <param name="objDataSourceCollectionList">List of E9DataSourceCollection</param>
        private void SendIntoBatches(ref List<E9DataSourceCollection> objDataSourceCollectionList)
        {


            // sender indexes the authenticated account for the next contact. iTraker and
            // iMajTraker count the contacts since the last minor and major batch pause.
            int sender = 0;
            int iTraker = 0;
            int iMajTraker = 0;
            int startFrom = 0;

            // A main pass resumes after the rows already handled. Example: Sent 40, Failed 5 and
            // Duplicate 3 give startFrom 48, so the contact at index 48 is the first one sent. A
            // resend list holds only failed rows, so it starts at 0.
            if (!_Resend)
                startFrom = Convert.ToInt32(objActiveCampaignProgress.Sent + objActiveCampaignProgress.Failed + objActiveCampaignProgress.Duplicate);
            long total = 0;
            // Reads today's sent total once. After that, each contact handed out adds one locally,
            // and that total is checked against the limit without a database read.
            CheckLimit(ref total);
            for (int i = startFrom; i < objDataSourceCollectionList.Count; i++)
            {
                if (CheckLimit(total))
                {
                    // The total rises when a thread is started, not when a mail goes out, so
                    // within this loop failed contacts also use up the daily allowance.
                    total++;

                    // Blocks the whole run in 5-second steps while no internet connection is
                    // reported.
                    while (!Common.Connection.InternetConnection)
                    {
                        Thread.Sleep(5000);
                    }
                    try
                    {
                        while (_Pause)
                        {
                            Thread.Sleep(500);
                        }
                        // Stop aborts the threads still running and leaves the loop. The final
                        // drain below then counts the aborted threads as finished.
                        if (_Stop)
                        {
                            AbortAllThreadList();
                            break;
                        }



                        ZENLENIA.Model.Application.Message oMessage = new ZENLENIA.Model.Application.Message();
                        // Senders rotate: with three accounts the contacts get senders 0, 1, 2, 0,
                        // 1 and so on, wrapping after the last account.
                        oMessage.objSenderEmail = objSenderEmailsList[sender];
                        oMessage.oEmailAddress = objDataSourceCollectionList[i];
                        objMessageList.Add(oMessage);

                        // Each contact gets its own low-priority background thread running
                        // SetEmailMessage. The Message object carries the sender and contact in,
                        // and carries the status and duplicate flags back.
                        Thread X = new Thread(SetEmailMessage);
                        X.IsBackground = true;
                        X.Priority = ThreadPriority.Lowest;
                        X.Start(oMessage);
                        // Join waits at most SendingDelay milliseconds. A send that takes longer
                        // keeps running while the next one starts, which is why composing is done
                        // under a lock.
                        X.Join(objCampaignSettings.SendingDelay);
                        objThreadList.Add(X);

                        // Counts and saves the sends that have finished so far.
                        RefreshThreadList();
                        //send next sender
                        if (sender < (objSenderEmailsList.Count - 1))
                            sender++;
                        else
                            sender = 0;

                        if (_Resend)
                        {
                            // Only resend passes count processed contacts.
                            _ResendProcessed++;
                        }

                    }
                    catch (Exception excp)
                    {
                        Logs.ErrorLog(excp);
                    }
                    // With batching on, the thread list is drained whenever it holds more than
                    // MinorBatchSize or more than 20 threads. Example: with MinorBatchSize 10, the
                    // loop waits once an eleventh thread is listed.
                    if (objCampaignSettings.DoBatching)
                    {
                        if (objThreadList.Count > objCampaignSettings.MinorBatchSize)
                        {
                            EmptyThreadList();
                        }
                        else
                        {
                            if (objThreadList.Count > 20)
                            {
                                EmptyThreadList();
                            }
                        }

                        // These counters advance only when batching is on.
                        iTraker++;
                        iMajTraker++;

                        // After MinorBatchSize contacts all threads are drained and the loop
                        // sleeps MinBatchDelay minutes. Example: size 50 and delay 2 give a 120000
                        // ms sleep after every 50th contact.
                        if (iTraker == objCampaignSettings.MinorBatchSize)
                        {
                            EmptyThreadList();
                            Thread.Sleep(objCampaignSettings.MinBatchDelay * 60000);
                            iTraker = 0;
                        }

                        // The major counter runs on its own, so both pauses happen when both sizes
                        // are reached together, minor pause first. Example: with sizes 50 and 200,
                        // the 200th contact triggers both delays.
                        if (iMajTraker == objCampaignSettings.MajorBatchSize)
                        {
                            EmptyThreadList();
                            Thread.Sleep(objCampaignSettings.MajBatchDelay * 60000);
                            iMajTraker = 0;
                        }
                    }
                    else
                    {
                        // Without batching, the list is drained whenever it holds more than 20
                        // threads.
                        if (objThreadList.Count > 20)
                        {
                            EmptyThreadList();
                        }
                    }
                }
                else
                {
                    break;
                }

            }
            // Waits for the last threads so that their results are saved before the pass returns.
            if (objThreadList.Count > 0)
            {
                EmptyThreadList();
            }
        }

        /// <summary>
        /// Checks that email address if already is sent
        /// </summary>
        /// <param name="objItem">E9DataSourceCollection object</param>
        /// <returns></returns>
        private bool IsAlreadySent(E9DataSourceCollection objItem)
        {
            // An address counts as sent when any entry in objSentList has the same Data1 text. The
            // comparison is exact and case-sensitive, and failed and duplicate contacts are in
            // that list too.
            return Convert.ToBoolean(objSentList.Where(obj => obj.Data1 == objItem.Data1).ToList().Count);
        }



        /// <summary>
        /// wait untill list is completed
        /// </summary>
        private void EmptyThreadList()
        {
            // Polls every 500 ms until both parallel lists are empty, since RefreshThreadList
            // removes each finished pair. While paused, it waits in place before polling again.
            while (objThreadList.Count > 0 ||
                    objMessageList.Count > 0)
            {
                try
                {
                    Thread.Sleep(500);
                    RefreshThreadList();
                    while (_Pause)
                    {
                        Thread.Sleep(500);
                    }
                }
                catch (Exception excp)
                {
                    Logs.ErrorLog(excp);
                }
            }
        }


        /// <summary>
        /// Abort all threads present in thread list
        /// </summary>
        private void AbortAllThreadList()
        {
            try
            {
                // Calls Thread.Abort on every live thread and swallows an exception for any one
                // thread so the others are still aborted. The threads stay in the list, and
                // RefreshThreadList counts them once they are no longer alive.
                foreach (Thread objThr in objThreadList)
                {
                    try
                    {
                        if (objThr.IsAlive)
                        {
                            objThr.Abort();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception excp)
            {
                Logs.ErrorLog(excp);
            }
        }


        /// <summary>
        /// refresh thread list to empty them
        /// </summary>
        private void RefreshThreadList()
        {
            try
            {
                // The counters below live in fields that send threads also compose with, so the
                // finished sends are counted while no thread is composing.
                lock (objComposeLock)
                {
                    // Walks the message list and treats the same index in the thread list as the
                    // same send. Each finished pair is counted, saved and removed; i is stepped
                    // back after a removal so the element shifted into slot i is checked too.
                    for (int i = 0; i < objMessageList.Count; i++)
                    {
                        if (!objThreadList[i].IsAlive)
                        {
                            // DataID keeps the highest contact ID finished so far, on both the
                            // active and the total progress.
                            if (objActiveCampaignProgress.DataID < objMessageList[i].oEmailAddress.ID)
                            {
                                objActiveCampaignProgress.DataID = objMessageList[i].oEmailAddress.ID;
                                objTotalCampaignProgress.DataID = objMessageList[i].oEmailAddress.ID;
                            }

                            // oStatus is set true by DeliverToSMTP only after SmtpClient.Send
                            // returns without an exception.
                            if (objMessageList[i].oStatus)
                            {
                                _ConsectiveFailed = 0;
                                // Success counters stop rising once Sent reaches Total. Example:
                                // with Total 100 and Sent 100, a further success changes none of
                                // the six counters below.
                                if (objActiveCampaignProgress.Total > objActiveCampaignProgress.Sent)
                                {
                                    objActiveCampaignProgress.Sent = objActiveCampaignProgress.Sent + 1;
                                    objActiveStats.Sent = objActiveStats.Sent + 1;
                                    objTotalCampaignProgress.Sent = objTotalCampaignProgress.Sent + 1;
                                    objMessageList[i].objSenderEmail.Sent = objMessageList[i].objSenderEmail.Sent + 1;
                                    objComposedEmail.Sent = objComposedEmail.Sent + 1;
                                    objMessageList[i].oEmailAddress.Sent = objMessageList[i].oEmailAddress.Sent + 1;
                                }
                                if (_Resend)
                                {
                                    // A resend success turns an earlier failure into a send.
                                    // Failed drops by one on the progress, stats and total, as
                                    // long as the progress still shows a failure, and the
                                    // contact's failed row is then deleted.
                                    if (objActiveCampaignProgress.Failed > 0)
                                    {
                                        objActiveCampaignProgress.Failed = objActiveCampaignProgress.Failed - 1;
                                        objActiveStats.Failed = objActiveStats.Failed - 1;
                                        objTotalCampaignProgress.Failed = objTotalCampaignProgress.Failed - 1;
                                        _ResendSent++;
                                    }
                                    //delete records
                                    DeleteFromFailedList(objMessageList[i].oEmailAddress);

                                }
                                // Good and Bad are chosen from the delivery-notification option on
                                // the objMailMessage field, which holds the last message any
                                // thread composed. OnFailure adds to Good, OnSuccess adds to Bad,
                                // and any other option adds to neither.
                                if (objMailMessage.DeliveryNotificationOptions == DeliveryNotificationOptions.OnFailure)
                                {
                                    objMessageList[i].objSenderEmail.Good = objMessageList[i].objSenderEmail.Good + 1;
                                    objComposedEmail.Good = objComposedEmail.Good + 1;
                                }
                                else
                                    if (objMailMessage.DeliveryNotificationOptions == DeliveryNotificationOptions.OnSuccess)
                                {
                                    objMessageList[i].objSenderEmail.Bad = objMessageList[i].objSenderEmail.Bad + 1;
                                    objComposedEmail.Bad = objComposedEmail.Bad + 1;
                                }
                            }
                            else
                            {
                                // A duplicate is a contact whose address was already in the sent
                                // list. It is counted as a duplicate but never as a failure.
                                if (objMessageList[i].isDuplicate)
                                {
                                    objActiveCampaignProgress.Duplicate = objActiveCampaignProgress.Duplicate + 1;
                                    objTotalCampaignProgress.Duplicate = objTotalCampaignProgress.Duplicate + 1;
                                    objActiveStats.Duplicate = objActiveStats.Duplicate + 1;
                                }

                                // In a main pass, a real failure adds one to Failed while Failed
                                // is below Total, and stores the contact as a non-processed row
                                // for the resend step.
                                if (!_Resend)
                                {
                                    if (!objMessageList[i].isDuplicate)
                                    {
                                        if (objActiveCampaignProgress.Total > objActiveCampaignProgress.Failed)
                                        {
                                            objActiveCampaignProgress.Failed = objActiveCampaignProgress.Failed + 1;
                                            objActiveStats.Failed = objActiveStats.Failed + 1;
                                            objTotalCampaignProgress.Failed = objTotalCampaignProgress.Failed + 1;
                                        }
                                        AddToFailedList(objMessageList[i].oEmailAddress);
                                    }
                                }
                                else if (!objMessageList[i].isDuplicate)
                                    _ResendFailed++;

                                // Duplicates neither raise nor reset the consecutive-failure
                                // count; only a success resets it.
                                if (!objMessageList[i].isDuplicate)
                                    _ConsectiveFailed++;

                                // The warning appears on the 31st consecutive failure, after which
                                // counting restarts from zero. The box is modal, so this loop
                                // waits until it is closed.
                                if (_ConsectiveFailed > 30)
                                {
                                    System.Windows.Forms.MessageBox.Show("Please stop this campaign and check your SMTP settings, emails are not going through");
                                    _ConsectiveFailed = 0;
                                }

                            }
                            try
                            {
                                // Every finished contact joins the sent list, whether it was sent
                                // or not, so the same address later in the pass is marked as a
                                // duplicate.
                                objSentList.Add(objMessageList[i].oEmailAddress);
                            }
                            catch
                            { }

                            //////now update changes
                            objCampaignStatsFactory = new E9CampaignStatsFactory();
                            // Stats, progress, sender account, message and contact are saved after
                            // every finished send, so the stored counts stay current if the run
                            // ends early.
                            objCampaignStatsFactory.Update(objActiveStats);

                            objCampaignProgressFactory = new E9CampaignProgressFactory();
                            objCampaignProgressFactory.Update(objActiveCampaignProgress);

                            objSenderEmailFactory = new E9SenderAccountsEmailFactory();
                            objSenderEmailFactory.Update(objMessageList[i].objSenderEmail);

                            objComposeEmailFactory = new E9ComposeBodyEmailFactory();
                            objComposeEmailFactory.Update(objComposedEmail);

                            new E9DataSourceCollectionFactory(objMessageList[i].oEmailAddress.DataSourceID).Update(objMessageList[i].oEmailAddress);

                            ///remove the item
                            objThreadList.RemoveAt(i);
                            objMessageList.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }
            catch (Exception excp)
            {
                Logs.ErrorLog(excp);
            }
        }

        /// <summary>
        /// Deletes emails from failed list if resend email goes fine
        /// </summary>
        /// <param name="objEmail"></param>
        private void DeleteFromFailedList(E9DataSourceCollection objEmail)
        {

            // Finds the failed row by address in the loaded resend list and deletes only the first
            // match. A contact with no row is ignored.
            List<E9NonProcessedEmails> objNonEmails = objResendEmails.Where(obj => obj.Data1 == objEmail.Data1).ToList();
            if (objNonEmails.Count > 0)
                new E9NonProcessedEmailsFactory().Delete(new E9NonProcessedEmailsKeys(objNonEmails[0].ID));

        }

        /// <summary>
        /// Add email contact to non-processeded in case of failed
        /// </summary>
        /// <param name="objEmail"></param>
        private void AddToFailedList(E9DataSourceCollection objEmail)
        {
            // Looks in the database for a failed row with the same address, attempt and data
            // source in this campaign, and inserts one only if none exists, so repeated failures
            // keep a single row. The new row copies the contact's fields and keeps its collection
            // ID for ConvertToDataSourceCollection.
            List<E9NonProcessedEmails> objExistingList = new E9NonProcessedEmailsFactory().GetAllBy(E9NonProcessedEmails.E9NonProcessedEmailsFields.CampaignID, objActiveCampaignProgress.CampaignID);
            objExistingList = objExistingList.Where(obj => obj.Data1 == objEmail.Data1 && obj.AttemptID == objActiveCampaignProgress.AttemptID && obj.DataSourceID == objActiveCampaignProgress.DataSourceID).ToList();
            if (objExistingList.Count == 0)
            {
                //create new
                E9NonProcessedEmails objNonEmail = new E9NonProcessedEmails();
                objNonEmail.CollectionID = objEmail.ID;
                objNonEmail.DataSourceID = objEmail.DataSourceID;
                objNonEmail.CampaignID = objActiveCampaignProgress.CampaignID;
                objNonEmail.AttemptID = objActiveCampaignProgress.AttemptID;
                objNonEmail.Data1 = objEmail.Data1;
                objNonEmail.Data2 = objEmail.Data2;
                objNonEmail.Title = objEmail.Title;
                objNonEmail.FirstName = objEmail.FirstName;
                objNonEmail.LastName = objEmail.LastName;
                objNonEmail.Address1 = objEmail.Address1;
                objNonEmail.Address2 = objEmail.Address2;
                objNonEmail.City = objEmail.City;
                objNonEmail.State = objEmail.State;
                objNonEmail.ZipCode = objEmail.ZipCode;
                objNonEmail.Country = objEmail.Country;
                objNonEmail.Type = Common.Enums.NonProcessedEmailType.Others;
                new E9NonProcessedEmailsFactory().Insert(objNonEmail);
            }
        }


        /// <summary>
        /// Set messge parameters and send an email to reciever
        /// </summary>
        /// <param name="oMsg">ZENLENIA.Model.Application.Message object</param>
        private void SetEmailMessage(Object oMsg)
        {
            try
            {
                // Runs on a send thread. All composing happens under the lock because the helpers
                // write into the shared objMailMessage, objComposedEmail and _MessageBody fields.
                ZENLENIA.Model.Application.Message oMessage = (ZENLENIA.Model.Application.Message)oMsg;
                MailMessage mail;
                // A send can outlast SendingDelay, so threads overlap: each composes its message in the
                // shared fields under objComposeLock and sends its own MailMessage after it.
                lock (objComposeLock)
                {
                    // Creates a fresh message for each contact; AttachTemplateImage,
                    // BindAttachments and AttachInsideImages add attachments to this field.
                    objMailMessage = new MailMessage();
                    // The encoding is taken from the composed email as it stood before the reload
                    // on the next line.
                    System.Text.Encoding mailEncoding = GetEncoding(objComposedEmail.Encoding);

                    //Enable setting of all readable variables
                    objComposedEmail = objComposeEmailFactory.GetByPrimaryKey(new E9ComposeBodyEmailKeys(objCampaignSettings.ComposedEmailID));

                    // Maps the stored delivery-receipt option to the MailMessage option. An
                    // unmatched value keeps the MailMessage default.
                    if (objComposedEmail.DeliveryReciept == ZENLENIA.Model.Application.MessageOptions.DeliveryReciepts.Delay)
                        objMailMessage.DeliveryNotificationOptions = DeliveryNotificationOptions.Delay;
                    else if (objComposedEmail.DeliveryReciept == ZENLENIA.Model.Application.MessageOptions.DeliveryReciepts.Never)
                        objMailMessage.DeliveryNotificationOptions = DeliveryNotificationOptions.Never;
                    else if (objComposedEmail.DeliveryReciept == ZENLENIA.Model.Application.MessageOptions.DeliveryReciepts.None)
                        objMailMessage.DeliveryNotificationOptions = DeliveryNotificationOptions.None;
                    else if (objComposedEmail.DeliveryReciept == ZENLENIA.Model.Application.MessageOptions.DeliveryReciepts.OnFailure)
                        objMailMessage.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                    else if (objComposedEmail.DeliveryReciept == ZENLENIA.Model.Application.MessageOptions.DeliveryReciepts.OnSuccess)
                        objMailMessage.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess;

                    // Importance and Sensitivity are sent as the enum names of the stored options.
                    objMailMessage.Headers.Add("Importance", objComposedEmail.Importance.ToString());
                    objMailMessage.Headers.Add("Sensitivity", objComposedEmail.Sensitivity.ToString());


                    // X-MsgId and X-Time tag the message with the composed message ID and the
                    // local time of composing.
                    objMailMessage.Headers.Add("X-MsgId", objComposedEmail.ID.ToString());
                    objMailMessage.Headers.Add("X-Time", DateTime.Now.ToString());
                    objMailMessage.Headers.Add("X-BrowsedIP", "127.0.0.1");



                    objMailMessage.Subject = objComposedEmail.Subject;

                    // Uses the HTML body first, then the plain-text body, then an empty string, so
                    // the steps after this never see null.
                    _MessageBody = objComposedEmail.Body;
                    if (_MessageBody == null)
                    {
                        _MessageBody = objComposedEmail.PlainTextBody;
                        if (_MessageBody == null)
                            _MessageBody = string.Empty;

                    }
                    // {-Salutation} marks the chosen salutation spot. Plain {Salutation} markers
                    // are removed and the marked one becomes {Salutation}; for example
                    // '{Salutation}Hi {-Salutation}' becomes 'Hi {Salutation}'.
                    if (_MessageBody.Contains("{-Salutation}"))
                    {
                        _MessageBody = _MessageBody.Replace(@"{Salutation}", string.Empty);
                        _MessageBody = _MessageBody.Replace(@"{-Salutation}", "{Salutation}");
                    }
                    // RSS bodies get the cached RSS HTML appended. Poll and event bodies are
                    // passed to their factories together with this contact and sender.
                    if (objComposedEmail.ViewType == ZENLENIA.Model.Application.MessageOptions.MessageBodyType.RSSHTML)
                    {
                        _MessageBody = _MessageBody + _RssBody;
                    }
                    else if (objComposedEmail.ViewType == ZENLENIA.Model.Application.MessageOptions.MessageBodyType.PollHTML)
                    {
                        E9ComposeBodyEmailPoll objPoll = new E9ComposeBodyEmailPoll();
                        try
                        {
                            // Uses the first poll row for the message. If there is none, indexing
                            // throws, the error is logged, and the body goes out without poll
                            // content.
                            objPoll = new E9ComposeBodyEmailPollFactory().GetAllBy(E9ComposeBodyEmailPoll.E9ComposeBodyEmailPollFields.MessageID, objComposedEmail.ID)[0];
                            if (objComposedEmail.SalutationRequired)
                            {
                                // When the body lacks a {Salutation} placeholder, a paragraph
                                // holding one is prepended for PutContactData to fill. With a
                                // title set, the 'title name' text inside the style, used as a
                                // case-insensitive pattern, is replaced by the placeholder.
                                string salute = @"<p>{Salutation}</p>";
                                if (objComposedEmail.SalutationTitle != string.Empty)
                                    salute = System.Text.RegularExpressions.Regex.Replace(objComposedEmail.SalutationStyle, objComposedEmail.SalutationTitle + " " + objComposedEmail.SalutationName, "{Salutation}", RegexOptions.IgnoreCase);

                                if (!_MessageBody.Contains("{Salutation}"))
                                    _MessageBody = salute + _MessageBody;

                            }
                            _MessageBody = new E9PollsFactory().ComposePollBody(_MessageBody, objPoll.PollID, objPoll.MessageID, objCampaign.ID, objActiveCampaignProgress.AttemptID, objActiveCampaignProgress.DataSourceID, oMessage.objSenderEmail, oMessage.oEmailAddress);
                        }
                        catch (Exception excp)
                        {
                            Logs.ErrorLog(excp);
                        }
                    }
                    else if (objComposedEmail.ViewType == ZENLENIA.Model.Application.MessageOptions.MessageBodyType.EventHTML)
                    {
                        E9ComposeBodyEmailEvent objEvent = new E9ComposeBodyEmailEvent();
                        try
                        {
                            // Handled the same way as the poll branch, using the first event row.
                            objEvent = new E9ComposeBodyEmailEventFactory().GetAllBy(E9ComposeBodyEmailEvent.E9ComposeBodyEmailEventFields.MessageID, objComposedEmail.ID)[0];
                            if (objComposedEmail.SalutationRequired)
                            {
                                string salute = @"<p>{Salutation}</p>";
                                if (objComposedEmail.SalutationTitle != string.Empty)
                                    salute = System.Text.RegularExpressions.Regex.Replace(objComposedEmail.SalutationStyle, objComposedEmail.SalutationTitle + " " + objComposedEmail.SalutationName, "{Salutation}", RegexOptions.IgnoreCase);

                                if (!_MessageBody.Contains("{Salutation}"))
                                    _MessageBody = salute + _MessageBody;

                            }

                            _MessageBody = new E9EventsFactory().ComposeEventBody(_MessageBody, objEvent.EventID, objEvent.MessageID, objCampaign.ID, objActiveCampaignProgress.AttemptID, objActiveCampaignProgress.DataSourceID, oMessage.objSenderEmail, oMessage.oEmailAddress);
                        }
                        catch (Exception excp)
                        {
                            Logs.ErrorLog(excp);
                        }
                    }
                    // For an editable template, PutContactData does not prepend a salutation and
                    // ApplyTemplate is skipped below.
                    bool editableTemplate = new E9ComposeBodyEmailFactory().IsEditableTemplate(objComposedEmail.TemplateID);
                    // Fills the salutation and contact placeholders before any links are
                    // rewritten.
                    PutContactData(ref _MessageBody, ref oMessage, editableTemplate);
                    //update menu
                    string menuHTML = string.Empty;
                    E9ComposeBodyEmailMenu objEmailMenu = new E9ComposeBodyEmailMenu();
                    // Plain-text messages get no ads, menu, link tracking, footer, template or
                    // inline images, only a text/plain view.
                    if (!(objComposedEmail.ViewType == ZENLENIA.Model.Application.MessageOptions.MessageBodyType.PlainText))
                    {
                        AttachAds(ref _MessageBody);

                        List<E9ComposeBodyEmailMenu> objMenuList = new E9ComposeBodyEmailMenuFactory().GetAllBy(E9ComposeBodyEmailMenu.E9ComposeBodyEmailMenuFields.ComposeEmailID, objComposedEmail.ID);

                        if (objMenuList.Count > 0)
                        {
                            objEmailMenu = objMenuList[0];
                            // The menu HTML gets its links rewritten separately because it is
                            // inserted into the body only after the body's links have been
                            // rewritten.
                            menuHTML = new E9ComposeBodyEmailMenuFactory().GetMenuHTML(objEmailMenu);
                            menuHTML = ResetBodyLinks(menuHTML, ref oMessage);
                        }
                        // Runs before AttachFooter: the footer's links already start with the
                        // redirect prefix, and rewriting them again would wrap them twice.
                        _MessageBody = ResetBodyLinks(_MessageBody, ref oMessage);

                        AttachFooter(ref _MessageBody, ref oMessage);
                        // Template images are attached by content ID only when the message is set
                        // to embed its template.
                        if (objComposedEmail.EmbedTemplate)
                            EmbedTemplate(ref _MessageBody, objComposedEmail.TemplateID, objComposedEmail.TemplateSize);
                        // Must run before _body is taken from _MessageBody, because it replaces
                        // local image paths in _MessageBody with cid: references and attaches the
                        // files.
                        List<System.Net.Mail.LinkedResource> linkedList = AttachInsideImages();
                        string _body = string.Empty;

                        // A body in an editable template is sent as it is; otherwise the factory
                        // wraps it in the chosen template and size.
                        if (editableTemplate)
                            _body = _MessageBody;
                        else
                            _body = new E9ComposeBodyEmailFactory().ApplyTemplate(_MessageBody, objComposedEmail.TemplateID, objComposedEmail.TemplateSize, objComposedEmail.EmbedTemplate);

                        // A null menu object tells AddMessageMenu to only strip the menu
                        // placeholders.
                        if (menuHTML != string.Empty)
                            AddMessageMenu(ref _body, menuHTML, editableTemplate, objEmailMenu);
                        else
                            AddMessageMenu(ref _body, menuHTML, editableTemplate, null);

                        // The HTML goes out as an alternate view rather than as Body.
                        // HTML-plus-text messages also get the stored plain-text body as a second
                        // view.
                        AlternateView alterView = System.Net.Mail.AlternateView.CreateAlternateViewFromString(_body, null, "text/html");
                        foreach (System.Net.Mail.LinkedResource oLinked in linkedList)
                            alterView.LinkedResources.Add(oLinked);
                        objMailMessage.AlternateViews.Add(alterView);
                        if (objComposedEmail.ViewType == ZENLENIA.Model.Application.MessageOptions.MessageBodyType.HTMLPlainText)
                        {
                            AlternateView alterViewNonHTML = System.Net.Mail.AlternateView.CreateAlternateViewFromString(objComposedEmail.PlainTextBody, null, "text/plain");
                            objMailMessage.AlternateViews.Add(alterViewNonHTML);
                        }

                    }
                    else
                    {
                        AlternateView alterViewNonHTML = System.Net.Mail.AlternateView.CreateAlternateViewFromString(_MessageBody, null, "text/plain");
                        objMailMessage.AlternateViews.Add(alterViewNonHTML);
                    }
                    // File attachments of the message are added for every view type.
                    BindAttachments(objComposedEmail.ID);


                    objMailMessage.BodyEncoding = mailEncoding;

                    // The Sender header is the sending account, the contact's own address, or a
                    // fixed other address. For the account, the From caption is the display name
                    // when set, otherwise the account name; an unmatched option leaves Sender
                    // unset.
                    if (objComposedEmail.SenderAddressOption == ZENLENIA.Model.Application.MessageOptions.SenderAddressOptions.Sender)
                    {
                        if (objComposedEmail.FromEmailCaption != string.Empty && objComposedEmail.FromEmailCaption != null)
                            objMailMessage.Sender = new System.Net.Mail.MailAddress(oMessage.objSenderEmail.Email, objComposedEmail.FromEmailCaption, mailEncoding);
                        else
                            objMailMessage.Sender = new System.Net.Mail.MailAddress(oMessage.objSenderEmail.Email, oMessage.objSenderEmail.Name, mailEncoding);
                    }
                    else if (objComposedEmail.SenderAddressOption == ZENLENIA.Model.Application.MessageOptions.SenderAddressOptions.Reciever)
                        objMailMessage.Sender = new System.Net.Mail.MailAddress(oMessage.oEmailAddress.Data1, objComposedEmail.FromEmailCaption, mailEncoding);
                    else if (objComposedEmail.SenderAddressOption == ZENLENIA.Model.Application.MessageOptions.SenderAddressOptions.Other)
                        objMailMessage.Sender = new System.Net.Mail.MailAddress(objComposedEmail.SenderAddressOther, string.Empty, mailEncoding);


                    // From follows the same three options. The List header code below reads
                    // From.Address, so From must be set by this point.
                    if (objComposedEmail.FromAddressOption == ZENLENIA.Model.Application.MessageOptions.FromAddressOptions.Sender)
                    {
                        if (objComposedEmail.FromEmailCaption != string.Empty && objComposedEmail.FromEmailCaption != null)
                            objMailMessage.From = new System.Net.Mail.MailAddress(oMessage.objSenderEmail.Email, objComposedEmail.FromEmailCaption, mailEncoding);
                        else
                            objMailMessage.From = new System.Net.Mail.MailAddress(oMessage.objSenderEmail.Email, oMessage.objSenderEmail.Name, mailEncoding);
                    }
                    else if (objComposedEmail.FromAddressOption == ZENLENIA.Model.Application.MessageOptions.FromAddressOptions.Reciever)
                        objMailMessage.From = new System.Net.Mail.MailAddress(oMessage.oEmailAddress.Data1, objComposedEmail.FromEmailCaption, mailEncoding);
                    else if (objComposedEmail.FromAddressOption == ZENLENIA.Model.Application.MessageOptions.FromAddressOptions.Other)
                        objMailMessage.From = new System.Net.Mail.MailAddress(objComposedEmail.FromAddressOther, objComposedEmail.FromEmailCaption, mailEncoding);


                    // Reply-To is set only for the Sender and Other options.
                    if (objComposedEmail.ReplyToOption == ZENLENIA.Model.Application.MessageOptions.ReplyAddressOptions.Sender)
                        objMailMessage.ReplyTo = new System.Net.Mail.MailAddress(oMessage.objSenderEmail.Email, oMessage.objSenderEmail.Name, mailEncoding);
                    else if
                        (objComposedEmail.ReplyToOption == ZENLENIA.Model.Application.MessageOptions.ReplyAddressOptions.Other)
                        objMailMessage.ReplyTo = new System.Net.Mail.MailAddress(objComposedEmail.ReplyToOther, string.Empty, mailEncoding);


                    // The contact's address goes into exactly one of To, Cc or Bcc, as named by
                    // AddressField; any other value adds no recipient.
                    if (objComposedEmail.AddressField == "To")
                    {
                        objMailMessage.To.Clear();
                        objMailMessage.To.Add(new System.Net.Mail.MailAddress(oMessage.oEmailAddress.Data1, string.Empty, mailEncoding));
                    }
                    else if (objComposedEmail.AddressField == "Cc")
                    {
                        objMailMessage.CC.Clear();
                        objMailMessage.CC.Add(new System.Net.Mail.MailAddress(oMessage.oEmailAddress.Data1, string.Empty, mailEncoding));
                    }
                    else if (objComposedEmail.AddressField == "Bcc")
                    {
                        objMailMessage.Bcc.Clear();
                        objMailMessage.Bcc.Add(new System.Net.Mail.MailAddress(oMessage.oEmailAddress.Data1, string.Empty, mailEncoding));
                    }
                    try
                    {
                        // When enabled, the contact's second address is copied in as CC. Any error
                        // here, such as a null or malformed Data2, is ignored and the mail goes
                        // without it.
                        if (objCampaignSettings.SendToAltEmail && oMessage.oEmailAddress.Data2.Trim() != string.Empty)
                            objMailMessage.CC.Add(new System.Net.Mail.MailAddress(oMessage.oEmailAddress.Data2, string.Empty, mailEncoding));
                    }
                    catch
                    { }
                    if (objComposedEmail.RequestReadReciept)
                    {
                        if (objComposedEmail.SendRecieptOption == ZENLENIA.Model.Application.MessageOptions.RecieptAddressOptions.Sender)
                        {
                            // Each header is removed before it is added, so the message carries a
                            // single value.
                            objMailMessage.Headers.Remove("Disposition-Notification-To");
                            objMailMessage.Headers.Add("Disposition-Notification-To", "<" + oMessage.objSenderEmail.Email + ">");
                            objMailMessage.Headers.Remove("Return-Receipt-To");
                            objMailMessage.Headers.Add("Return-Receipt-To", "<" + oMessage.objSenderEmail.Email + ">");
                        }
                        else if (objComposedEmail.SendRecieptOption == ZENLENIA.Model.Application.MessageOptions.RecieptAddressOptions.Other)
                        {
                            objMailMessage.Headers.Remove("Disposition-Notification-To");
                            objMailMessage.Headers.Add("Disposition-Notification-To", "<" + objComposedEmail.SendRecieptOther + ">");
                            objMailMessage.Headers.Remove("Return-Receipt-To");
                            objMailMessage.Headers.Add("Return-Receipt-To", "<" + objComposedEmail.SendRecieptOther + ">");

                        }
                    }

                    if (objComposedEmail.Unsubscribe)
                    {
                        objMailMessage.Headers.Remove("List-Unsubscribe");
                        // List-Unsubscribe offers both a mailto of the From address and the
                        // tracked unsubscribe link.
                        objMailMessage.Headers.Add("List-Unsubscribe", "<mailto:" + objMailMessage.From.Address + ">" + ",<" + UnsubscribeLink(ref oMessage) + ">");
                    }
                    if (objComposedEmail.UpdateProfile)
                    {
                        objMailMessage.Headers.Remove("List-Subscribe");
                        objMailMessage.Headers.Add("List-Subscribe", "<mailto:" + objMailMessage.From.Address + ">" + ",<" + UpdateProfileLink(ref oMessage) + ">");
                    }

                    //-DataSource
                    objMailMessage.Headers.Remove("X-Address");
                    // These identifier headers tie the sent message back to its contact, data
                    // source, campaign and attempt.
                    objMailMessage.Headers.Add("X-Address", oMessage.oEmailAddress.Data1);
                    objMailMessage.Headers.Remove("X-DataSourceID");
                    objMailMessage.Headers.Add("X-DataSourceID", oMessage.oEmailAddress.DataSourceID.ToString());
                    objMailMessage.Headers.Remove("X-ContactID");
                    objMailMessage.Headers.Add("X-ContactID", oMessage.oEmailAddress.ID.ToString());
                    objMailMessage.Headers.Remove("X-CampaignID");
                    objMailMessage.Headers.Add("X-CampaignID", objCampaign.ID.ToString());
                    objMailMessage.Headers.Remove("X-AttemptID");
                    objMailMessage.Headers.Add("X-AttemptID", objActiveCampaignProgress.AttemptID.ToString());
                    // The local copy keeps this thread's message, because another thread may
                    // replace objMailMessage once the lock is released.
                    mail = objMailMessage;
                }
                // Delivery, with its retries and waits, happens outside the lock so that other
                // threads can compose in the meantime.
                DeliverToSMTP(oMessage, mail);

            }
            catch (Exception excp)
            {
                // Any exception while composing is logged, and nothing is sent for this contact.
                Logs.ErrorLog(excp);
            }
        }

        /// <summary>
        /// Replace inner sender's menu with purchased one
        /// </summary>
        /// <param name="body">_Body referenced</param>
        /// <param name="menu">Menu frame</param>
        private void ReplaceMenu(ref string body, string menu)
        {

            // Replaces the text from the start marker up to, but not including, the end marker
            // with the menu, so the end marker remains. If either marker is missing the body is
            // unchanged, and body.Replace replaces every copy of that span.
            int start = body.IndexOf("<!-- MenuTableStart -->");
            int end = body.IndexOf("<!-- MenuTableEnd -->");
            if (start >= 0 && end >= 0)
            {
                string replacement = body.Substring(start, end - start);
                body = body.Replace(replacement, menu);
            }
        }

        /// <summary>
        /// Attach ads with email body
        /// </summary>
        /// <param name="_MessageBody">Body</param>
        private void AttachAds(ref string _MessageBody)
        {
            // A null ad string adds nothing, because string concatenation treats null as empty.
            _MessageBody = _MessageBody + EmailAds;
        }

        /// <summary>
        /// Attach Footer with email body
        /// </summary>
        /// <param name="_MessageBody"></param>
        private void AttachFooter(ref string _MessageBody, ref ZENLENIA.Model.Application.Message oMessage)
        {
            // The redirect prefix carries the message, contact, sender, data source, campaign,
            // attempt and current time, each passed through Cryptography.Encrypt. The target URL
            // is appended after it.
            string redirectLink = @"http://www.campaign-host.example/nbl/Services/E9Redirector.aspx?MID=" + Cryptography.Encrypt(objComposedEmail.ID.ToString()) + "&To=" + Cryptography.Encrypt(oMessage.oEmailAddress.Data1) + "&Sender=" + Cryptography.Encrypt(oMessage.objSenderEmail.Email) + "&DS=" + Cryptography.Encrypt(oMessage.oEmailAddress.DataSourceID.ToString()) + "&CID=" + Cryptography.Encrypt(oMessage.oEmailAddress.ID.ToString()) + "&Cmp=" + Cryptography.Encrypt(objCampaign.ID.ToString()) + "&Atm=" + Cryptography.Encrypt(objActiveCampaignProgress.AttemptID.ToString()) + "&Dt=" + Cryptography.Encrypt(DateTime.Now.ToString()) + "&Redirect=";

            string updateStatement = string.Empty;

            // The notice text depends on which of Unsubscribe and UpdateProfile are enabled; with
            // neither it is empty.
            if (objComposedEmail.Unsubscribe == true && objComposedEmail.UpdateProfile == true)
                updateStatement = "Your updated profile will help us remain in touch and update you with the latest. To update your profile please click on the ' Update Profile' icon below. If you do not want to receive further emails from us; you can unsubscribe by clicking the unsubscribe link below.";
            else if (objComposedEmail.Unsubscribe == true)
                updateStatement = "If you do not want to receive further emails from us; you can unsubscribe by clicking the unsubscribe link below";
            else if (objComposedEmail.UpdateProfile == true)
                updateStatement = "Your updated profile will help us remain in touch and update you with the latest. To update your profile please click on the ' Update Profile' icon below. ";


            // The footer states the recipient's address, followed by a small table with one link
            // cell for each enabled option.
            _MessageBody = _MessageBody + "<br/><p><table bgcolor=\"#FFFFFF\" style=\"WIDTH: 100%;border:1px solid #e9e9e9; border-collapse:collapse\"><tr><td style=\"TEXT-ALIGN: left;\"><span style=\"font-family:Arial, Helvetica, sans-serif; font-size:10px; color:#003366;\">" + "This message has been sent to " + oMessage.oEmailAddress.Data1 + ". You are on our mailing list, and your information are safe with us. " + updateStatement + "</span>" + "<br/>";

            _MessageBody = _MessageBody + "<table style=\"margin-top:3px\"><tr>";
            if (objComposedEmail.Unsubscribe)
                _MessageBody = _MessageBody + "<td style=\"vertical-align:bottom; padding:3px; \" valign=\"bottom\"><a href=\"" + UnsubscribeLink(ref oMessage) + "\" target=\"_blank\" style=\"text-decoration:none\"><img src=\"http://www.campaign-host.example/images/unsubscribe.gif\" border=\"0\"/><font face=\"Arial, Helvetica, sans-serif\" size=\"2\">Unsubscribe</font></a></td>";
            if (objComposedEmail.UpdateProfile)
                _MessageBody = _MessageBody + "<td style=\"vertical-align:bottom; padding:3px; \" valign=\"bottom\"><a href=\"" + UpdateProfileLink(ref oMessage) + "\" target=\"_blank\" style=\"text-decoration:none\"><img src=\"http://www.campaign-host.example/images/updateprofile.gif\" border=\"0\"/><font face=\"Arial, Helvetica, sans-serif\" size=\"2\">Update Profile</font></a></td>";
            _MessageBody = _MessageBody + "</tr></table>";

            // The right-hand cell is a logo link routed through the redirect prefix. Its target
            // carries the address encrypted with the two-argument Encrypt overload.
            _MessageBody = _MessageBody + "</td><td style=\"TEXT-ALIGN: right\"><a href=\"" + redirectLink + "http://www.campaign-host.example/Default.aspx?From=" + Cryptography.Encrypt("ENCRYPTION_KEY_PLACEHOLDER", oMessage.oEmailAddress.Data1) + "&G=MM10\"><img border=\"0\" src=\"http://www.campaign-host.example/NBL/Images/MMEmailFooter.jpg\" /> </a></td></tr></tbody></table></p>";
        }

        /// <summary>
        /// Sets the forward message link
        /// </summary>
        /// <param name="oMessage">ZENLENIA.Model.Application.Message object</param>
        /// <returns></returns>
        private string ForwardMessageLink(ref ZENLENIA.Model.Application.Message oMessage)
        {
            // Returns a table cell with a tracked forward link when forwarding is enabled,
            // otherwise an empty string. An exception while building the link also yields an empty
            // string.
            if (objComposedEmail.ForwardMessage)
            {
                try
                {
                    string link = @"http://www.campaign-host.example/nbl/Services/MM10ForwardMessage.aspx?MID=" + Cryptography.Encrypt(objComposedEmail.ID.ToString()) + "&To=" + Cryptography.Encrypt(oMessage.oEmailAddress.Data1) + "&Sender=" + Cryptography.Encrypt(oMessage.objSenderEmail.Email) + "&DS=" + Cryptography.Encrypt(oMessage.oEmailAddress.DataSourceID.ToString()) + "&CID=" + Cryptography.Encrypt(oMessage.oEmailAddress.ID.ToString()) + "&Cmp=" + Cryptography.Encrypt(objCampaign.ID.ToString()) + "&Atm=" + Cryptography.Encrypt(objActiveCampaignProgress.AttemptID.ToString()) + "&Dt=" + Cryptography.Encrypt(DateTime.Now.ToString());
                    return "<td style=\"vertical-align:bottom; padding:3px; \" valign=\"bottom\"><a href=\"" + link + "\" target=\"_blank\" style=\"text-decoration:none\"><img src=\"http://www.campaign-host.example/images/ForwardMessage.gif\" border=\"0\"/><font face=\"Arial, Helvetica, sans-serif\" size=\"2\">Forward Message</font></a></td>";
                }
                catch
                {
                    return string.Empty;
                }
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Sets the Update profile link
        /// </summary>
        /// <param name="oMessage">ZENLENIA.Model.Application.Message object</param>
        /// <returns></returns>
        private string UpdateProfileLink(ref ZENLENIA.Model.Application.Message oMessage)
        {
            if (objComposedEmail.UpdateProfile)
            {
                try
                {
                    // The link carries every contact field encrypted, alongside the tracking
                    // values. Any exception gives an empty string, and so an empty link.
                    string link = @"http://www.campaign-host.example/nbl/Services/MM10Register.aspx?MID=" + Cryptography.Encrypt(objComposedEmail.ID.ToString()) + "&To=" + Cryptography.Encrypt(oMessage.oEmailAddress.Data1) + "&Sender=" + Cryptography.Encrypt(oMessage.objSenderEmail.Email) + "&DS=" + Cryptography.Encrypt(oMessage.oEmailAddress.DataSourceID.ToString()) + "&CID=" + Cryptography.Encrypt(oMessage.oEmailAddress.ID.ToString()) + "&Cmp=" + Cryptography.Encrypt(objCampaign.ID.ToString()) + "&Atm=" + Cryptography.Encrypt(objActiveCampaignProgress.AttemptID.ToString()) + "&Dt=" + Cryptography.Encrypt(DateTime.Now.ToString()) + "&Title=" + Cryptography.Encrypt(oMessage.oEmailAddress.Title) + "&FirstName=" + Cryptography.Encrypt(oMessage.oEmailAddress.FirstName) + "&LastName=" + Cryptography.Encrypt(oMessage.oEmailAddress.LastName) + "&Address1=" + Cryptography.Encrypt(oMessage.oEmailAddress.Address1) + "&Address2=" + Cryptography.Encrypt(oMessage.oEmailAddress.Address2) + "&City=" + Cryptography.Encrypt(oMessage.oEmailAddress.City) + "&State=" + Cryptography.Encrypt(oMessage.oEmailAddress.State) + "&ZipCode=" + Cryptography.Encrypt(oMessage.oEmailAddress.ZipCode) + "&Country=" + Cryptography.Encrypt(oMessage.oEmailAddress.Country) + "&Data1=" + Cryptography.Encrypt(oMessage.oEmailAddress.Data1) + "&Data2=" + Cryptography.Encrypt(oMessage.oEmailAddress.Data2);
                    return link;
                }
                catch
                {
                    return string.Empty;
                }
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Sets the unsubscribe link
        /// </summary>
        /// <param name="oMessage">ZENLENIA.Model.Application.Message object</param>
        /// <returns></returns>
        private string UnsubscribeLink(ref ZENLENIA.Model.Application.Message oMessage)
        {
            if (objComposedEmail.Unsubscribe)
            {

                // Unlike the other link builders, this one has no catch, so an exception here ends
                // composing of the message in SetEmailMessage's handler.
                string link = @"http://www.campaign-host.example/nbl/Services/E9Unsubscribe.aspx?MID=" + Cryptography.Encrypt(objComposedEmail.ID.ToString()) + "&To=" + Cryptography.Encrypt(oMessage.oEmailAddress.Data1) + "&Sender=" + Cryptography.Encrypt(oMessage.objSenderEmail.Email) + "&DS=" + Cryptography.Encrypt(oMessage.oEmailAddress.DataSourceID.ToString()) + "&CID=" + Cryptography.Encrypt(oMessage.oEmailAddress.ID.ToString()) + "&Cmp=" + Cryptography.Encrypt(objCampaign.ID.ToString()) + "&Atm=" + Cryptography.Encrypt(objActiveCampaignProgress.AttemptID.ToString()) + "&Unsub=" + Cryptography.Encrypt("true") + "&Dt=" + Cryptography.Encrypt(DateTime.Now.ToString());
                return link;
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Enters the reciever's information in email body
        /// </summary>
        /// <param name="_Body">Email body</param>
        /// <param name="oMessage">oMessage object</param>
        private void PutContactData(ref string _Body, ref ZENLENIA.Model.Application.Message oMessage, bool editableTemplate)
        {
            // Any exception leaves the body as far as it was changed and is not logged.
            try
            {
                // Fills 'From={0}' with the two-argument encryption of the address first;
                // ResetBodyLinks later replaces any bare {0} left with the one-argument
                // encryption.
                _Body = _Body.Replace("From={0}", "From=" + Cryptography.Encrypt("ENCRYPTION_KEY_PLACEHOLDER", oMessage.oEmailAddress.Data1) + "&G=MM10"); ;
                ZENLENIA.Model.BusinessLayer.E9DataSourceCollection obj = oMessage.oEmailAddress;


                string salute = string.Empty;

                if (objComposedEmail.SalutationRequired)
                {
                    // The salutation is the title plus the name text, with the words FirstName and
                    // LastName replaced by the contact's names. Example: title 'Dear', name
                    // 'FirstName LastName' and contact Ann Lee give 'Dear Ann Lee ', since a space
                    // follows a filled last name.
                    salute = salute + objComposedEmail.SalutationTitle + " " + objComposedEmail.SalutationName;
                    if (obj.FirstName != null && obj.FirstName != string.Empty)
                    {

                        salute = salute.Replace("FirstName", obj.FirstName);
                    }
                    else
                        salute = salute.Replace("FirstName", string.Empty);

                    if (obj.LastName != null && obj.LastName != string.Empty)
                    {
                        salute = salute.Replace("LastName", obj.LastName) + " ";
                    }
                    else
                        salute = salute.Replace("LastName", string.Empty);

                    // If both names are empty only the title remains, and the alternative text is
                    // used instead. Example: 'Dear  ' trims to 'Dear', and alt text 'Customer'
                    // gives 'Dear Customer'.
                    if (salute.Trim() == objComposedEmail.SalutationTitle.Trim() && objComposedEmail.SalutationAltText != string.Empty)
                        salute = salute.Trim() + " " + objComposedEmail.SalutationAltText;
                }

                if (!(objComposedEmail.ViewType == ZENLENIA.Model.Application.MessageOptions.MessageBodyType.PlainText))
                {
                    // Without a style, the salutation is wrapped in a fixed paragraph. With a
                    // style, the 'title name' text inside the style, used as a case-insensitive
                    // pattern, is replaced by the built salutation.
                    if (objComposedEmail.SalutationStyle.Trim() == string.Empty && salute != string.Empty)
                        salute = @"<p style=""font-family: Verdana, Arial, Helvetica, sans-serif; font-size: 11px;"">" + salute + @"</p><br/><br/>";
                    else 
                        salute = System.Text.RegularExpressions.Regex.Replace(objComposedEmail.SalutationStyle, objComposedEmail.SalutationTitle + " " + objComposedEmail.SalutationName, salute, RegexOptions.IgnoreCase);

                    // With no placeholder, the salutation is prepended, except for event bodies
                    // and editable templates. With a placeholder, every {Salutation} is replaced.
                    if (!_Body.Contains("{Salutation}"))
                    {
                        if ((objComposedEmail.ViewType != ZENLENIA.Model.Application.MessageOptions.MessageBodyType.EventHTML))
                        {
                            if (salute.Trim() != string.Empty && !editableTemplate)
                                _Body = salute + "<br/>" + _Body;
                        }
                    }
                    else
                        _Body = _Body.Replace("{Salutation}", salute);

                    _Body = AddUserOtherInfo(_Body, obj);
                }
                else
                {
                    // For plain text, the body is rebuilt from the stored plain-text body, so
                    // earlier changes to this message's body, such as the From={0} fill, are
                    // dropped.
                    if (salute.Trim() != string.Empty && !editableTemplate)
                    {
                        _Body = salute +
                            " \r\n \r\n " +
                            objComposedEmail.PlainTextBody;
                    }
                    else
                    {
                        _Body = objComposedEmail.PlainTextBody.Replace("{Salutation}", salute);
                    }

                    _Body = AddUserOtherInfo(_Body, obj);

                }
            }
            catch
            {
            }
        }


        /// <summary>
        /// Adds other user info in email
        /// </summary>
        /// <param name="_Body">The sender email body</param>
        /// <param name="obj">E9DataSourceCollection</param>
        /// <returns>amimated text</returns>
        private string AddUserOtherInfo(string _Body, ZENLENIA.Model.BusinessLayer.E9DataSourceCollection obj)
        {


            // Replaces each contact placeholder, including its alternative spellings, with the
            // field value. A null field leaves its placeholder in the text; the primary address
            // has no null check.
            _Body = _Body.Replace("{Email}", obj.Data1).Replace("{First Email}", obj.Data1).Replace("{Primary Email Address}", obj.Data1);

            if (obj.Data2 != null)
                _Body = _Body.Replace("{Second Email}", obj.Data2).Replace("{Secondary Email Address}", obj.Data2);

            if (obj.Title != null)
                _Body = _Body.Replace("{Title}", obj.Title);

            if (obj.FirstName != null)
                _Body = _Body.Replace("{First Name}", obj.FirstName).Replace("{FirstName}", obj.FirstName);

            if (obj.LastName != null)
                _Body = _Body.Replace("{Last Name}", obj.LastName).Replace("{LastName}", obj.LastName);

            if (obj.Address1 != null)
                _Body = _Body.Replace("{Address Line 1}", obj.Address1).Replace("{Address 1}", obj.Address1);

            if (obj.Address2 != null)
                _Body = _Body.Replace("{Address Line 2}", obj.Address2).Replace("{Address 2}", obj.Address2);

            if (obj.City != null)
                _Body = _Body.Replace("{City / Town}", obj.City).Replace("{City}", obj.City).Replace("{Town}", obj.City);

            if (obj.State != null)
                _Body = _Body.Replace("{State / County / Province}", obj.State).Replace("{State}", obj.State).Replace("{County}", obj.State).Replace("{Province}", obj.State);

            if (obj.ZipCode != null)
                _Body = _Body.Replace("{Zip Code / Post Code}", obj.ZipCode).Replace("{Zip Code}", obj.ZipCode).Replace("{Post Code}", obj.ZipCode);

            if (obj.Country != null)
                _Body = _Body.Replace("{Country}", obj.Country);

            if (obj.Field1 != null)
                _Body = _Body.Replace("{Custom Field 1}", obj.Field1);

            if (obj.Field2 != null)
                _Body = _Body.Replace("{Custom Field 2}", obj.Field2);

            if (obj.Field3 != null)
                _Body = _Body.Replace("{Custom Field 3}", obj.Field3);

            return _Body;
        }
        /// <summary>
        /// Embed temaplate to email Body
        /// </summary>
        /// <param name="_MessageBody"></param>
        /// <param name="templateName"></param>
        /// <param name="templateSize"></param>
        private void EmbedTemplate(ref string _MessageBody, string templateName, string templateSize)
        {
            // Empty and 'None' mean no template. Images come from the application's
            // Resources\Templates folder, under the size with spaces removed and then the template
            // name; size 'Large Size' with template 'T1' gives a folder ending in LargeSize\T1.
            if (templateName != string.Empty && templateName != "None")
            {
                string basesrc;
                basesrc = System.Windows.Forms.Application.StartupPath + "\\Resources\\Templates\\" + templateSize.Replace(" ", string.Empty) + "\\" + templateName;
                // Five fixed files are attached, a spacer and four slices named after the
                // template, each with its file name as content ID.
                AttachTemplateImage("spacer.gif", basesrc);
                AttachTemplateImage(templateName + "_r1_c1.jpg", basesrc);
                AttachTemplateImage(templateName + "_r2_c1.jpg", basesrc);
                AttachTemplateImage(templateName + "_r2_c3.jpg", basesrc);
                AttachTemplateImage(templateName + "_r3_c2.jpg", basesrc);

            }
        }

        /// <summary>
        /// Attacchs a template image to ntemaplate
        /// </summary>
        /// <param name="imgName">Image name</param>
        /// <param name="baseURL">Base source</param>
        private void AttachTemplateImage(string imgName, string baseURL)
        {
            // The file name is used as the attachment name and the content ID, so HTML can refer
            // to it as cid: plus the name. Every file is labeled image/jpeg, the GIF spacer
            // included.
            Attachment objAtt = new Attachment(baseURL + "\\" + imgName, "image/jpeg");
            objAtt.Name = imgName;
            objAtt.ContentId = imgName;
            objAtt.ContentType.Name = imgName;
            this.objMailMessage.Attachments.Add(objAtt);
        }


        /// <summary>
        /// Bind attachments for message
        /// </summary>
        /// <param name="msgID">Message ID</param>
        private void BindAttachments(long msgID)
        {
            try
            {
                E9ComposeBodyAttachmentsFactory objAttachmentsFactory = new E9ComposeBodyAttachmentsFactory();
                List<E9ComposeBodyAttachments> attList = objAttachmentsFactory.GetAllBy(E9ComposeBodyAttachments.E9ComposeBodyAttachmentsFields.MessageID, msgID);
                foreach (E9ComposeBodyAttachments obj in attList)
                {
                    // Attachments whose file does not exist are skipped without notice. Each added
                    // file gets its database ID as content ID.
                    if (System.IO.File.Exists(obj.Path))
                    {
                        Attachment objAtt = new Attachment(obj.Path);
                        objAtt.ContentId = obj.ID.ToString();
                        objMailMessage.Attachments.Add(objAtt);
                    }
                }
            }
            catch (Exception excp)
            {
                Logs.ErrorLog(excp);
            }
        }

        /// <summary>
        /// Attach images inside HTML src in embedded mode
        /// </summary>
        private List<System.Net.Mail.LinkedResource> AttachInsideImages()
        {
            List<System.Net.Mail.LinkedResource> LinkedResourceArrayList = new List<System.Net.Mail.LinkedResource>();
            try
            {
                // Finds img tags in _MessageBody. For each local image, the file is attached and
                // the body's src is rewritten to cid: plus the file name.
                System.Text.RegularExpressions.Regex regImg = new System.Text.RegularExpressions.Regex(@"<img.*?src=[\\""|'](?<src>.*?)[\\""|'].*?[/]?>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                System.Text.RegularExpressions.MatchCollection matches = regImg.Matches(_MessageBody);

                foreach (System.Text.RegularExpressions.Match match in matches)
                {
                    // Double spaces are removed and the tag is split on spaces to find the src
                    // token.
                    List<string> StrList = (match.Value.Trim().Replace("  ", "")).Split(' ').ToList();
                    for (int i = 0; i < StrList.Count; i++)
                    {

                        string str = StrList[i];
                        if (str.ToLower().Contains("src="))
                        {
                            // A src value that contains spaces is split over several tokens, so
                            // the following tokens are joined until one ends with a double quote.
                            // Example: <img src="C:\My Pics\a.jpg" border="0"> joins 'src="C:\My'
                            // and 'Pics\a.jpg"'.
                            if (!str.EndsWith(@"""")) //handled scenario of picture path with spaces
                            {
                                for (int l = i + 1; l < StrList.Count; l++)
                                {
                                    str = str + " " + StrList[l];
                                    if (StrList[l].EndsWith(@""""))
                                    {
                                        break;
                                    }
                                }
                            }
                            // Quotes, 'src=' and closing brackets are stripped, leaving the path,
                            // for example C:\My Pics\a.jpg.
                            string actualLocalValue = str.Replace("\"", "").Replace("src=", "").Replace("/>", "").Replace(">", "");

                            if (actualLocalValue.Length > 2)
                            {
                                if (actualLocalValue[1] == ':' || actualLocalValue.ToLower().Contains("file:///"))
                                {
                                    string actualLocalValue2 = actualLocalValue;
                                    // The path is lowercased before the file name is taken, so the
                                    // content ID is lower case, while the body is searched with
                                    // the original-case value.
                                    actualLocalValue = actualLocalValue.ToLower();
                                    if (IsImage(actualLocalValue.Replace("file:///", "")))
                                    {
                                        // %20 and &amp; are turned back into space and & so the
                                        // file can be found on disk.
                                        string imgName = System.IO.Path.GetFileName(actualLocalValue.Replace("file:///", "").Replace("%20", " ").Replace("&amp;", "&").Trim(new char[] { '\"' }));

                                        Attachment objAtt = new Attachment(actualLocalValue.Replace("file:///", "").Replace("%20", " ").Replace("&amp;", "&").Trim(new char[] { '\"' }), "image/jpeg");
                                        objAtt.Name = imgName;
                                        objAtt.ContentId = imgName;
                                        objAtt.ContentType.Name = imgName;
                                        objMailMessage.Attachments.Add(objAtt);

                                        string completeImg = "cid:" + imgName;
                                        // Every occurrence of the original src text in the body is
                                        // replaced by the cid: reference.
                                        this._MessageBody = this._MessageBody.Replace(actualLocalValue2, completeImg);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception excp)
            {
                Logs.ErrorLog(excp);
            }
            return LinkedResourceArrayList;
        }

        /// <summary>
        /// Checks that specified path is an image path
        /// </summary>
        /// <param name="path">image path</param>
        /// <returns></returns>
        private bool IsImage(string path)
        {
            try
            {
                // Accepts only .gif, .jpg, .jpeg, .png and .bmp, after decoding %20 and &amp; and
                // dropping quotes. Any error counts as not an image.
                path = path.Replace("%20", " ").Replace("&amp;", "&");
                string extension = Path.GetExtension(path.Trim(new char[] { '\"' }).ToLower());
                if (extension == ".gif" || extension == ".jpg" || extension == ".jpeg" || extension == ".png" || extension == ".bmp") return true;
                return false;
            }
            catch (Exception excp)
            {
                Logs.ErrorLog(excp);
                return false;
            }
        }

        /// <summary>
        /// Adds message menu into the main html body
        /// </summary>
        /// <param name="menuHTML">Menu html</param>
        private void AddMessageMenu(ref string _Body, string menuHTML, bool editableTemplate, E9ComposeBodyEmailMenu objMessageMenu)
        {
            // With no menu object, only the {Menu} and {MainMenu} placeholders are stripped. Event
            // bodies get the menu at {Menu}; other bodies use {-Menu} if present, otherwise a slot
            // and alignment chosen from the menu's position and orientation.
            if (objMessageMenu != null)
            {
                string posHolder = string.Empty;
                string toJoin = string.Empty;
                if (objComposedEmail.ViewType == ZENLENIA.Model.Application.MessageOptions.MessageBodyType.EventHTML)
                {
                    _Body = _Body.Replace("{Menu}", menuHTML);
                }
                else
                {

                    // {-Menu} in the body overrides the menu's stored position.
                    if (!_Body.Contains("{-Menu}"))
                    {
                        // For the inside-top-left position, horizontal menus go centered into the
                        // bottom slot and vertical menus go right-aligned into the top side slot.
                        if (objMessageMenu.Position == Common.Enums.MenuPosition.InsideTopLeft)
                        {
                            _Body = _Body.Replace("{Menu}", string.Empty);
                            _Body = _Body.Replace("{MainMenu}", string.Empty);
                            if (objMessageMenu.Alignment == Common.Enums.MenuAlignment.Horizontal)
                            {
                                posHolder = "{HBottomMenu}";
                                toJoin = "<div align=center>" + menuHTML + "</div>";
                            }
                            else if (objMessageMenu.Alignment == Common.Enums.MenuAlignment.Vertical)
                            {
                                posHolder = "{VTopMenu}";
                                toJoin = menuHTML.Replace("{Align}", @"align=right");
                            }
                        }
                        else if (objMessageMenu.Position == Common.Enums.MenuPosition.InsideImage)
                        {
                            _Body = _Body.Replace("{Menu}", string.Empty);
                            // Inside-image menus replace {MainMenu} directly and need no slot.
                            _Body = System.Text.RegularExpressions.Regex.Replace(_Body, "{MainMenu}", menuHTML, RegexOptions.IgnoreCase);
                        }

                        else
                        {
                            // For outside positions, horizontal menus go into the top or bottom
                            // slot, aligned left, center or right according to the position.
                            if (objMessageMenu.Alignment == Common.Enums.MenuAlignment.Horizontal)
                            {
                                _Body = _Body.Replace("{Menu}", string.Empty);
                                _Body = _Body.Replace("{MainMenu}", string.Empty);
                                if (objMessageMenu.Position == Common.Enums.MenuPosition.Top)
                                {
                                    posHolder = "{HTopMenu}";
                                    toJoin = "<div align=left>" + menuHTML + "</div>";
                                }
                                else if (objMessageMenu.Position == Common.Enums.MenuPosition.OuterCenter)
                                {
                                    posHolder = "{HTopMenu}";
                                    toJoin = "<div align=center>" + menuHTML + "</div>";
                                }
                                else if (objMessageMenu.Position == Common.Enums.MenuPosition.InnerCenter)
                                {
                                    posHolder = "{HTopMenu}";
                                    toJoin = "<div align=right>" + menuHTML + "</div>";
                                }

                                else if (objMessageMenu.Position == Common.Enums.MenuPosition.BottomLeft)
                                {
                                    posHolder = "{HBottomMenu}";
                                    toJoin = "<div align=left>" + menuHTML + "</div>";
                                }

                                else if (objMessageMenu.Position == Common.Enums.MenuPosition.OuteretCenter)
                                {
                                    posHolder = "{HBottomMenu}";
                                    toJoin = "<div align=center>" + menuHTML + "</div>";
                                }

                                else if (objMessageMenu.Position == Common.Enums.MenuPosition.InnerOuterCenter)
                                {
                                    posHolder = "{HBottomMenu}";
                                    toJoin = "<div align=right>" + menuHTML + "</div>";
                                }

                            }
                            else if (objMessageMenu.Alignment == Common.Enums.MenuAlignment.Vertical)
                            {
                                _Body = _Body.Replace("{Menu}", string.Empty);
                                _Body = _Body.Replace("{MainMenu}", string.Empty);
                                // Vertical menus use the top or bottom side slot. For OuterCenter
                                // and OuteretCenter no slot is chosen, so posHolder stays empty
                                // and nothing is inserted.
                                if (objMessageMenu.Position == Common.Enums.MenuPosition.Top)
                                {
                                    posHolder = "{VTopMenu}";
                                    toJoin = menuHTML.Replace("{Align}", @"align=left");
                                }
                                else if (objMessageMenu.Position == Common.Enums.MenuPosition.OuterCenter)
                                {
                                }
                                else if (objMessageMenu.Position == Common.Enums.MenuPosition.InnerCenter)
                                {
                                    posHolder = "{VTopMenu}";
                                    toJoin = menuHTML.Replace("{Align}", @"align=right");
                                }

                                else if (objMessageMenu.Position == Common.Enums.MenuPosition.BottomLeft)
                                {
                                    posHolder = "{VBottomMenu}";
                                    toJoin = menuHTML.Replace("{Align}", @"align=left");
                                }

                                else if (objMessageMenu.Position == Common.Enums.MenuPosition.OuteretCenter)
                                {
                                }

                                else if (objMessageMenu.Position == Common.Enums.MenuPosition.InnerOuterCenter)
                                {
                                    posHolder = "{VBottomMenu}";
                                    toJoin = menuHTML.Replace("{Align}", @"align=right");
                                }
                            }
                        }

                    }
                    else
                    {
                        posHolder = "{-Menu}";
                        toJoin = menuHTML.Replace("{Align}", "");
                    }
                    if (posHolder != string.Empty)
                    {
                        // A body without a template is wrapped in a table that provides the four
                        // slot placeholders.
                        if (objComposedEmail.TemplateID == "None")
                        {
                            _Body = "<table width=\"100%\"  border=\"0\" cellspacing=\"0\" cellpadding=\"0\"> <tr>  <td colspan=\"3\"><div name={HTopMenu}></div></td> </tr> <tr>  <td></td>  <td>" + _Body + "</td>  <td>   <div name={VTopMenu}></div>   <div name={VBottomMenu}></div>  </td> </tr> <tr>  <td colspan=\"3\"><div name={HBottomMenu}></div></td> </tr></table>";
                        }
                        // The slot may appear as an HTML comment, a div with or without quotes
                        // around its name, or bare text. Each form is replaced in turn, ignoring
                        // case.
                        _Body = System.Text.RegularExpressions.Regex.Replace(_Body, "<!--" + posHolder + "-->", toJoin, RegexOptions.IgnoreCase);
                        _Body = System.Text.RegularExpressions.Regex.Replace(_Body, "<div name=\"" + posHolder + "\"></div>", toJoin, RegexOptions.IgnoreCase);
                        _Body = System.Text.RegularExpressions.Regex.Replace(_Body, "<div name=" + posHolder + "></div>", toJoin, RegexOptions.IgnoreCase);
                        _Body = System.Text.RegularExpressions.Regex.Replace(_Body, posHolder, toJoin, RegexOptions.IgnoreCase);
                    }
                }
            }
            else
            {
                _Body = _Body.Replace("{Menu}", string.Empty);
                _Body = _Body.Replace("{MainMenu}", string.Empty);
            }
        }

        /// <summary>
        /// Reset the tracking links
        /// </summary>
        /// <param name="_Body">Email body</param>
        /// <returns></returns>
        private string ResetBodyLinks(string _Body, ref ZENLENIA.Model.Application.Message oMessage)
        {
            // Builds the same encrypted redirect prefix as the footer, then points every http link
            // through it.
            string redirectLink = @"http://www.campaign-host.example/nbl/Services/E9Redirector.aspx?MID=" + Cryptography.Encrypt(objComposedEmail.ID.ToString()) + "&To=" + Cryptography.Encrypt(oMessage.oEmailAddress.Data1) + "&Sender=" + Cryptography.Encrypt(oMessage.objSenderEmail.Email) + "&DS=" + Cryptography.Encrypt(oMessage.oEmailAddress.DataSourceID.ToString()) + "&CID=" + Cryptography.Encrypt(oMessage.oEmailAddress.ID.ToString()) + "&Cmp=" + Cryptography.Encrypt(objCampaign.ID.ToString()) + "&Atm=" + Cryptography.Encrypt(objActiveCampaignProgress.AttemptID.ToString()) + "&Dt=" + Cryptography.Encrypt(DateTime.Now.ToString()) + "&Redirect=";

            _Body = Regex.Replace(_Body, @"href='http://(.*?)'", "href='http://$1'", RegexOptions.IgnoreCase);
            _Body = Regex.Replace(_Body, @"href=""http://(.*?)""", "href=\"http://$1\"", RegexOptions.IgnoreCase);
            _Body = Regex.Replace(_Body, @"href='http://(.*?)'", "href='" + redirectLink + "$1'", RegexOptions.IgnoreCase);
            _Body = Regex.Replace(_Body, @"href=""http://(.*?)""", "href='" + redirectLink + "$1'", RegexOptions.IgnoreCase);

            // Any {0} still in the text becomes the one-argument encryption of the address.
            _Body = _Body.Replace("{0}", Cryptography.Encrypt(oMessage.oEmailAddress.Data1));

            return _Body;
        }
        /// <summary>
        /// Delivers the emails to SMTP EMail server
        /// </summary>
        /// <param name="mail">MailMessage object</param>
        private void DeliverToSMTP(ZENLENIA.Model.Application.Message oMessage, MailMessage mail)
        {
            try
            {
                // A new SmtpClient is built for each message and set up from the contact's sender
                // account.
                System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();

                SmtpSettings(ref oMessage, ref smtp);

                do
                {
                    try
                    {
                        // The duplicate check is made at send time against the shared sent list. A
                        // duplicate is not sent and ends the loop.
                        if (!IsAlreadySent(oMessage.oEmailAddress))
                        {
                            smtp.Send(mail);
                            oMessage.oStatus = true;
                        }
                        else
                        {
                            oMessage.isDuplicate = true;
                            oMessage.oStatus = false;
                        }
                        break;

                    }
                    catch (Exception excp)
                    {
                        Logs.ErrorLog(excp);
                        // Other errors are retried after 2 seconds. The failure counter is shared
                        // by all threads; after the fifth failure the sender's POP3 login is
                        // redone and the counter is reset.
                        if (!(excp.Message.Contains("spamhaus.org")))
                        {
                            System.Threading.Thread.Sleep(2000);
                            _ConnectPopOnFailed++;
                            if (_ConnectPopOnFailed > 4)
                            {
                                ConnectToPOP3(oMessage.objSenderEmail);
                                _ConnectPopOnFailed = 0;
                            }
                            // Retries stop when oResent reaches ResendFailedEmails. Example: with
                            // 3, a contact that fails every time gets three attempts; with 0 it
                            // still gets one, since the condition is checked after each attempt.
                            oMessage.oResent++;
                        }
                        else
                        {
                            // An error naming the blocklist host is final. It is recorded for the
                            // caller and the contact stays unsent.
                            SMTPError = true;
                            SMTPErrorDetail = excp.Message;
                            if ((excp.Message.Contains("spamhaus.org")))
                            {
                                oMessage.oStatus = false;
                            }

                            break;
                        }
                    }
                } while (oMessage.oResent < objCampaignSettings.ResendFailedEmails && !oMessage.oStatus);
                smtp = null;
            }
            catch (Exception excp)
            {
                // Errors outside the send loop are logged, and the Message keeps the flags it has.
                Logs.ErrorLog(excp);

            }
        }


        /// <summary>
        /// Connected with specified POP3 account first
        /// </summary>
        /// <returns></returns>
        private bool ConnectToPOP3(E9SenderAccountsEmail objSenderAccount)
        {
            try
            {
                // Success means that ConnectToPOP3 on a new POP3Engine did not throw. Used for the
                // start-up check and to reconnect after repeated SMTP failures.
                POP3Engine objEngine = new POP3Engine(); objEngine.EmailAccount = objSenderAccount;
                objEngine.ConnectToPOP3();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the smtp of client
        /// </summary>
        /// <param name="smtp">Smtp class of System.Net.Sockets</param>
        private void SmtpSettings(ref ZENLENIA.Model.Application.Message oMessage, ref System.Net.Mail.SmtpClient smtp)
        {
            try
            {
                // Host, port and credentials come from the sender account; credentials are set
                // only when the campaign asks for authentication.
                smtp.Host = oMessage.objSenderEmail.SMTP.ToLower();
                //lets go for other settings
                if (objCampaignSettings.DoAuthentication)
                {
                    smtp.Credentials = new System.Net.NetworkCredential(oMessage.objSenderEmail.UserID, oMessage.objSenderEmail.Password);
                }

                smtp.Port = oMessage.objSenderEmail.SMTPPort;
                // SSL follows the campaign setting but is forced on when the account's POP3 port
                // is 995, the standard POP3-over-TLS port.
                smtp.EnableSsl = objCampaignSettings.UseSSL;
                if (oMessage.objSenderEmail.POP3Port == 995)
                    smtp.EnableSsl = true;
                // SMTPTimeOut, in milliseconds, serves as both the send timeout and the connection
                // lease time.
                smtp.Timeout = objCampaignSettings.SMTPTimeOut;
                smtp.ServicePoint.ConnectionLimit = objCampaignSettings.SMTPConnLimit;
                smtp.ServicePoint.ConnectionLeaseTimeout = objCampaignSettings.SMTPTimeOut;
                smtp.ServicePoint.Expect100Continue = true;
                smtp.ServicePoint.UseNagleAlgorithm = false;
                
            }
            catch(Exception e)
            {
                // A failure here is logged, and the client is used as far as it was set up.
                Logs.ErrorLog(e);
            }
        }

        /// <summary>
        /// Send test email
        /// </summary>
        /// <returns></returns>
        public string SendTestEmail()
        {
            // Sends a plain-text test message from the EmailAccount sender to its own address.
            // Returns an empty string on success or the exception message.
            System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();

            smtp.Host = objSenderEmail.SMTP.ToLower();
            //lets go for other settings
            if (objSenderEmail.UserID != string.Empty)
            {
                smtp.Credentials = new System.Net.NetworkCredential(objSenderEmail.UserID, objSenderEmail.Password);
            }

            smtp.Port = objSenderEmail.SMTPPort;

            MailMessage Msg = new MailMessage();
            Msg.Subject = "Test email from MelneZo!";
            Msg.Body = "Test email from MelneZo!";
            Msg.To.Add(new System.Net.Mail.MailAddress(objSenderEmail.Email, "MelneZo SMTP Test"));
            Msg.From = new System.Net.Mail.MailAddress(objSenderEmail.Email, "MelneZo SMTP Test", System.Text.Encoding.Default);
            Msg.Sender = new System.Net.Mail.MailAddress(objSenderEmail.Email, "MelneZo SMTP Test", System.Text.Encoding.Default); ;
            Msg.IsBodyHtml = false;

            // Only errors raised inside this block become the returned text; errors in the setup
            // above reach the caller.
            try
            {

                // SSL depends only on the POP3 port being 995; the campaign UseSSL setting is not
                // read here.
                if (objSenderEmail.POP3Port == 995)
                    smtp.EnableSsl = true;
                else
                    smtp.EnableSsl = false;

                smtp.Send(Msg);

                return string.Empty;
            }
            catch (Exception excp)
            {
                return excp.Message; ;
            }

        }
        #endregion

        #endregion
    }
}

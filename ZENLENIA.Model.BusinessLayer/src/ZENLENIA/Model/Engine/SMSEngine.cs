/*
 * Runs an SMS campaign: it loads the composed message named by the settings, then goes through the
 * progress entries whose status is Progress and sends one message per contact of each entry's data
 * source. Senders are taken from SenderEmailsList in turn, and each message goes out on its own
 * background thread, through a gateway API or one shared GSM modem. Pending messages and their
 * threads sit in two index-aligned lists, which RefreshThreadList reaps, updating counts and
 * saving progress, sender and message. Callers set CampaignSettings, CampaignProgressList and
 * SenderEmailsList first; StartCampaign blocks until all sends finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using egi = ZENLENIA.Model.Application;
using Common;
using System.Net.Mail;
using System.Threading;
using System.Windows.Forms;
using ZENLENIA.Model.BusinessLayer;
using Logs = Common.Logs;
using System.IO.Ports;
using System.Collections;
using SMS_COMAPILib;
using GSMEngine;

namespace ZENLENIA.Model.Engine
{
    public class SMSEngine
    {
        #region Private Fields
        private BusinessLayer.E9Campaigns objCampaign;
        private BusinessLayer.E9CampaignsFactory objCampaignFactory;
        private BusinessLayer.E9CampaignProgressFactory objCampaignProgressFactory;
        private BusinessLayer.E9SenderAccountsEmailFactory objSenderEmailFactory;
        private BusinessLayer.E9ComposeSMSBodyFactory objComposeSMSFactory;

        /// <summary>
        /// Filled by the caller through CampaignProgressList; only entries whose status is Progress
        /// are sent.
        /// </summary>
        private List<BusinessLayer.E9CampaignProgress> objCampaignProgressList;
        /// <summary>
        /// The entry being sent; its DataID and Sent/Failed counts change as worker threads finish,
        /// and it is saved after each one.
        /// </summary>
        public BusinessLayer.E9CampaignProgress objActiveCampaignProgress;
        /// <summary>
        /// Receives the same DataID and count updates as the active entry, but this class never
        /// saves it.
        /// </summary>
        public BusinessLayer.E9CampaignProgress objTotalCampaignProgress;

        private BusinessLayer.E9CampaignsEmailSettings objCampaignSettings;

        private BusinessLayer.E9ComposeSMSBody objComposedSMS;

        private MailMessage objMailMessage;

        private List<BusinessLayer.E9SenderAccountsEmail> objSenderEmailsList;

        /// <summary>
        /// Pending messages; objThreadList holds the thread for each one at the same index, and
        /// RefreshThreadList removes both together.
        /// </summary>
        private List<egi.Message> objMessageList;
        private List<Thread> objThreadList;

        /// <summary>
        /// Opened once by the first GSM sender and shared by every later GSM send of the campaign. It
        /// stays running after the campaign, since it sends its queued messages in the background.
        /// </summary>
        private GsmDevice device = null;

        /// <summary>
        /// Set by gateway sends on worker threads when authentication, balance or the send reports
        /// an error; a later error overwrites the detail, and only the constructor clears the flag.
        /// </summary>
        private bool _SMSConnectionError;
        public bool SMSError
        {
            get { return _SMSConnectionError; }
            set { _SMSConnectionError = value; }
        }
        private string _SMSConnectionErrorDetail;
        public string SMSErrorDetail
        {
            get { return _SMSConnectionErrorDetail; }
            set { _SMSConnectionErrorDetail = value; }
        }
        #endregion

        #region Assigned Variables

        private string _MessageBody;

        #endregion

        #region Constructor

        //
        // Constructor
        //
        public SMSEngine()
        {
            InitializeClassMembers();
        }

        //
        // Defaults the Entity values.
        //
        private void InitializeClassMembers()
        {
            // The campaign is read from shared wizard state at construction time.
            objCampaign = egi.Wizards.objCampaign;
            objCampaignProgressFactory = new E9CampaignProgressFactory();
            objCampaignProgressList = new List<E9CampaignProgress>();
            objTotalCampaignProgress = new E9CampaignProgress();
            objActiveCampaignProgress = new E9CampaignProgress();

            objCampaignSettings = new E9CampaignsEmailSettings();

            objSenderEmailsList = new List<E9SenderAccountsEmail>();
            objMessageList = new List<egi.Message>();
            objThreadList = new List<Thread>();

            objComposedSMS = new E9ComposeSMSBody();

            objSenderEmailFactory = new E9SenderAccountsEmailFactory();
            objComposeSMSFactory = new E9ComposeSMSBodyFactory();

            objMailMessage = new MailMessage();

            _SMSConnectionError = false;
            _SMSConnectionErrorDetail = string.Empty;

            _MessageBody = string.Empty;
        }

        #endregion

        #region Public Properties

        public ZENLENIA.Model.BusinessLayer.E9CampaignProgress TotalCampaignProgress
        {
            get { return objTotalCampaignProgress; }
            set { objTotalCampaignProgress = value; }
        }

        public ZENLENIA.Model.BusinessLayer.E9CampaignProgress ActiveCampaignProgress
        {
            get { return objActiveCampaignProgress; }
            set { objActiveCampaignProgress = value; }
        }

        public List<ZENLENIA.Model.BusinessLayer.E9CampaignProgress> CampaignProgressList
        {
            get { return objCampaignProgressList; }
            set { objCampaignProgressList = value; }
        }

        public ZENLENIA.Model.BusinessLayer.E9CampaignsEmailSettings CampaignSettings
        {
            get { return objCampaignSettings; }
            set { objCampaignSettings = value; }
        }

        public List<ZENLENIA.Model.BusinessLayer.E9SenderAccountsEmail> SenderEmailsList
        {
            get { return objSenderEmailsList; }
            set { objSenderEmailsList = value; }
        }
        #endregion

        private void LoadSMSMessage()
        {
            try
            {
                // ComposedEmailID of the settings selects the SMS body, so CampaignSettings must
                // be assigned before StartCampaign; the object retrieved here is also the one
                // whose Sent count is incremented and saved.
                objComposedSMS = objComposeSMSFactory.GetByPrimaryKey(new E9ComposeSMSBodyKeys(objCampaignSettings.ComposedEmailID));
                _MessageBody = objComposedSMS.Text;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Loads the body first because every delivery path reads objComposedSMS, then sends
        /// synchronously; the call returns only after every worker thread has been reaped.
        /// </summary>
        public void StartCampaign()
        {
            LoadSMSMessage();
            StartProcessing();
        }

        private void StartProcessing()
        {
            for (int i = 0; i < objCampaignProgressList.Count; i++)
            {
                if (objCampaignProgressList[i].Status == Common.Enums.CampaignProgressStatus.Progress)
                {
                    objActiveCampaignProgress = objCampaignProgressList[i];
                    // Contacts are loaded from the active entry's data source, and each entry is
                    // fully sent before the next one starts.
                    List<BusinessLayer.E9DataSourceCollection> objDataSourceCollectionList = new BusinessLayer.E9DataSourceCollectionFactory(objActiveCampaignProgress.DataSourceID).GetAll();
                    SendIntoBatches(ref objDataSourceCollectionList);
                }
            }
        }

        private bool ConnectToMobileDevice(ref E9SenderAccountsEmail objAccount)
        {
            try
            {
                // A null ComPort makes ToUpper throw; the catch below logs it and reports a failed
                // connection.
                string PortName = objAccount.ComPort.ToUpper();

                // The device goes into the shared field, so later GSM sends in this and following
                // entries reuse it; the handlers attached below are all empty.
                device = new GsmDevice("Email9GSM", GSMEngine.Comm.CommDriverFactory.GetCommDriver(PortName));
                device.Connected += new EventHandler(Connected);
                device.Disconnected += new EventHandler(Disconnected);
                device.BatteryLevelChanged += new BatteryLevelChangedEventHandler(BatteryLevelChanged);
                device.SignalQualityChanged += new SignalQualityChangedEventHandler(SignalQualityChanged);
                device.MessageReceived += new MessageReceivedEventHandler(MessageReceived);
                device.SendMessageSucceeded += new SendMessageResultEventHandler(SendMessageSucceeded);
                device.SendMessageFailed += new SendMessageResultEventHandler(SendMessageFailed);

                // If anything here throws, the error is logged and the false result makes
                // SendIntoBatches stop queuing that entry's remaining contacts.
                device.Start();

                return true;
            }
            catch (Exception ex)
            {
                Logs.ErrorLog(ex);
                return false;
            }
        }

        #region MODEM Code

        private void Connected(object sender, EventArgs e)
        {

        }

        private void Disconnected(object sender, EventArgs e)
        {
        }

        private void BatteryLevelChanged(object sender, BatteryLevelChangedEventArgs e)
        {
        }

        private void SignalQualityChanged(object sender, SignalQualityChangedEventArgs e)
        {
        }

        private void SendMessageSucceeded(object sender, SendMessageResultEventArgs e)
        {

        }

        private void MessageReceived(object sender, MessageReceivedEventArgs e)
        {
        }

        private void SendMessageFailed(object sender, SendMessageResultEventArgs e)
        {
        }
        #endregion

        private void SendIntoBatches(ref List<ZENLENIA.Model.BusinessLayer.E9DataSourceCollection> objDataSourceCollectionList)
        {
            int i = 0;
            // DataID holds the last processed contact ID; a resumed campaign starts at the first
            // contact after it.
            int startIndex = objDataSourceCollectionList.Count(c => c.ID <= objActiveCampaignProgress.DataID);

            // The skip count assumes contacts are ordered by ascending ID: with IDs 5, 7 and 9 and
            // DataID 7, two contacts are skipped and sending starts at index 2.
            for (int j = startIndex; j < objDataSourceCollectionList.Count; j++)
            {
                egi.Message objMessage = new egi.Message();
                // i picks senders round-robin, so an empty SenderEmailsList makes this indexing
                // throw.
                objMessage.objSenderEmail = objSenderEmailsList[i];

                if (objMessage.objSenderEmail.SMSAccountType == Common.Enums.SMSAccountType.GSM)
                {
                    // The device is connected by the first GSM sender; later GSM senders, in this
                    // batch and the next, reuse the same device.
                    if (device == null)
                    {
                        // Hands over the sender chosen for this contact; only its ComPort is read.
                        if (ConnectToMobileDevice(ref objMessage.objSenderEmail) == false)
                        {
                            break; //Break out of the loop if phone fails to connect
                        }
                    }
                }

                objMessage.oEmailAddress = objDataSourceCollectionList[j];
                objMessageList.Add(objMessage);

                Thread NewThread = new Thread(new ParameterizedThreadStart(SetEmailMessage));
                NewThread.IsBackground = true;
                NewThread.Priority = ThreadPriority.BelowNormal;
                // SetEmailMessage picks the delivery path on this thread, and being a background
                // thread it does not keep the process alive.
                NewThread.Start(objMessage);

                // Join waits up to SendingDelay milliseconds for this send, spacing sends apart; a
                // slower send keeps running while the next contact starts, so several threads can
                // be in flight.
                NewThread.Join(objCampaignSettings.SendingDelay);

                // The thread is added after its message, at the matching index, and only then is
                // the list reaped.
                objThreadList.Add(NewThread);
                RefreshThreadList();

                // With three senders the index runs 0, 1, 2, 0, 1 across contacts, and it restarts
                // at 0 for each progress entry.
                if (i < objSenderEmailsList.Count - 1)
                    i++;
                else
                    i = 0;
            }

            if (objThreadList.Count > 0)
            {
                // Polls every 500 ms until every pending send has been reaped, so the next
                // progress entry starts only after this one finishes.
                while (objThreadList.Count > 0 || objMessageList.Count > 0)
                {
                    Thread.Sleep(500);
                    RefreshThreadList();
                }
            }
        }

        private void RefreshThreadList()
        {
            try
            {
                // Checks each pending message against the thread at the same index; finished ones
                // are counted, saved and removed.
                for (int i = 0; i < objMessageList.Count; i++)
                {
                    if (!objThreadList[i].IsAlive)
                    {
                        // DataID becomes the ID of the most recently reaped contact, which a
                        // resumed run compares against in SendIntoBatches.
                        objActiveCampaignProgress.DataID = objMessageList[i].oEmailAddress.ID;
                        objTotalCampaignProgress.DataID = objMessageList[i].oEmailAddress.ID;

                        // oStatus is set on the worker thread by the delivery method; a message it
                        // never set to true counts as failed.
                        if (objMessageList[i].oStatus == true)
                        {
                            objActiveCampaignProgress.Sent += 1;
                            objTotalCampaignProgress.Sent += 1;

                            objMessageList[i].objSenderEmail.Sent += 1;

                            objComposedSMS.Sent += 1;
                        }
                        else
                        {
                            objActiveCampaignProgress.Failed += 1;
                            objTotalCampaignProgress.Failed += 1;
                        }

                        // Progress, the sender's counters and the body's Sent count are saved
                        // after every finished message, each through a newly created factory.
                        objCampaignProgressFactory = new E9CampaignProgressFactory();
                        objCampaignProgressFactory.Update(objActiveCampaignProgress);

                        objSenderEmailFactory = new E9SenderAccountsEmailFactory();
                        objSenderEmailFactory.Update(objMessageList[i].objSenderEmail);

                        objComposeSMSFactory = new E9ComposeSMSBodyFactory();
                        objComposeSMSFactory.Update(objComposedSMS);

                        // Removing both entries shifts later items down, so i is decremented to
                        // examine the item that moved into this index.
                        objThreadList.RemoveAt(i);
                        objMessageList.RemoveAt(i);

                        i--;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown; any entries not yet removed stay pending and are
                // examined again on the next call.
                Logs.ErrorLog(ex);
                MessageBox.Show("Error: " + ex.Message, "SMS Campaign - SMS Engine", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SetEmailMessage(object oMsg)
        {
            try
            {
                egi.Message objMessage = (egi.Message)oMsg;
                // Only Gateway accounts use the gateway API; any other account type is sent
                // through the GSM modem.
                if (objMessage.objSenderEmail.SMSAccountType == Common.Enums.SMSAccountType.Gateway)
                    DeliverToSMSGateway(objMessage, objComposedSMS);
                else
                    DeliverToGSMModem(objMessage, objComposedSMS);
            }
            catch (Exception ex)
            {
                Logs.ErrorLog(ex);
                // The box blocks this worker until it is dismissed, and the engine keeps waiting
                // for the thread before its message is reaped.
                MessageBox.Show("Error: " + ex.Message, "SMS Campaign - SMS Engine", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void DeliverToGSMModem(egi.Message oMessage, BusinessLayer.E9ComposeSMSBody sms)
        {
            try
            {
                try
                {
                    // Numbers shorter than 11 characters are not sent and count as failed.
                    if (oMessage.oEmailAddress.Data1.Length >= 11)
                    {
                        // Each part of at most 160 characters is sent as its own message to the
                        // same number.
                        ArrayList arraylist = BreakMessage(sms.Text);

                        bool flag = false;
                        DateTime now = DateTime.Now;

                        for (int j = 0; j < arraylist.Count; j++)
                        {
                            SmsMessage message = new SmsMessage(oMessage.oEmailAddress.Data1, arraylist[j].ToString());
                            // Each part is tagged with the contact's ID.
                            message.Tag = oMessage.oEmailAddress.ID;
                            flag = device.SendMessage(message);
                        }

                        // Only the result of the last part's SendMessage becomes the message
                        // status; an empty part list leaves it false.
                        oMessage.oStatus = flag;
                    }
                    else
                    {
                        oMessage.oStatus = false;
                    }
                }
                catch (Exception exception)
                {
                    Logs.ErrorLog(exception);
                    oMessage.oStatus = false;
                }
            }
            catch (Exception ex)
            {
                Logs.ErrorLog(ex);
                MessageBox.Show("Error: " + ex.Message, "SMS Campaign - SMS Engine", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Splits the text into parts of up to 160 characters, taken from the end. A 350-character
        /// text gives parts of 30, 160 and 160, in reading order.
        /// </summary>
        private ArrayList BreakMessage(string msgText)
        {
            // CRLF is collapsed to one marker so it counts as one character and is never split
            // across parts; restoring it afterwards can make a part longer than 160 characters,
            // and any tilde already in the text also comes back as a line break.
            msgText = msgText.Replace("\r\n", "~");
            ArrayList ret = new ArrayList();
            try
            {
                while (msgText.Length > 0)
                {
                    // cut is where the last 160 characters begin: 161 characters give a cut of 1
                    // and a 1-character front part, while 160 or fewer give a negative value
                    // clamped to 0, taking the whole remainder.
                    int cut = msgText.Length - 1 - 159;
                    if (cut < 0) cut = 0;

                    string cutString = msgText.Substring(cut);
                    // Inserting at the front keeps the parts in reading order although they are
                    // cut from the end.
                    ret.Insert(0, cutString.Replace("~", "\r\n"));

                    if (cut > 0)
                        msgText = msgText.Substring(0, cut);
                    else
                        msgText = string.Empty;
                }
            }
            catch
            {
            }
            // A null text throws at the first Replace, before the try, and reaches the caller; an
            // empty text gives an empty list.
            return ret;
        }

        private void DeliverToSMSGateway(egi.Message oMessage, ZENLENIA.Model.BusinessLayer.E9ComposeSMSBody sms)
        {
            try
            {
                bool bNotProcessed = true;

                // The attempt is repeated only when an exception is thrown; an attempt that
                // completes ends the loop whether or not the message went out.
                while (bNotProcessed)
                {
                    try
                    {
                        SMS_COMAPILib.ISMS objSMS = new SMSClass();

                        // Unicode mode is enabled, and the body is also encoded to Unicode before
                        // sending.
                        objSMS.smsUNICODE = true;
                        objSMS.smsAPI_ID = oMessage.objSenderEmail.ApiID;
                        objSMS.smsUSER = oMessage.objSenderEmail.UserID;
                        objSMS.smsPASSWORD = oMessage.objSenderEmail.Password;

                        string sAuthenticate_msg = objSMS.Authenticate(oMessage.objSenderEmail.ApiID, oMessage.objSenderEmail.UserID, oMessage.objSenderEmail.Password, true);

                        // Sends only when the balance is above zero and the authentication reply
                        // contains OK; a balance that does not parse throws and is handled as a
                        // retryable failure.
                        if (Convert.ToDouble(objSMS.QueryBalance()) > 0 && sAuthenticate_msg.Contains("OK"))
                        {
                            objSMS.SendMsg(true, objSMS.EncodeToUnicode(sms.Text), oMessage.oEmailAddress.Data1);

                            // An error code of 0 marks success; any other code records the
                            // gateway's description on the engine and leaves oStatus unchanged.
                            if (Convert.ToInt32(objSMS.smsERROR) == 0)
                                oMessage.oStatus = true;
                            else
                            {
                                this.SMSError = true;
                                this.SMSErrorDetail = objSMS.smsERROR_DESC;
                            }
                        }
                        else
                        {
                            this.SMSError = true;
                            this.SMSErrorDetail = objSMS.smsERROR_DESC;
                        }

                        bNotProcessed = false;
                    }
                    catch (Exception exSMS)
                    {
                        Logs.ErrorLog(exSMS);
                        Thread.Sleep(1000);
                        oMessage.oResent++;

                        // Retries continue while the resend count is below ResendFailedEmails and
                        // the message is still unsent: starting from 0 with a setting of 3, the
                        // third exception ends the loop, each try following a one-second pause.
                        bNotProcessed = (oMessage.oResent < objCampaignSettings.ResendFailedEmails && oMessage.oStatus == false);
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.ErrorLog(ex);
                MessageBox.Show("Error: " + ex.Message, "SMS Campaign - SMS Engine", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}

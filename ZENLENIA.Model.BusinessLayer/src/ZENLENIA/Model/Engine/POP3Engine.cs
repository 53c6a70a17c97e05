/*
 * Reads messages from POP3 mailboxes and turns delivery failures, read and delivery receipts,
 * tracking headers and poll replies found in them into updates of contact, mailbox account,
 * composed message, campaign progress and poll records. StartMailBoxVerification first counts
 * messages over MailBoxAcccountList. It then takes the accounts in turn and walks each message
 * list from last to first: it fetches one raw message, runs ProcessEmail on a worker thread, waits
 * for it and deletes the positions it queued in _DoneEmails. ProcessEmail decodes and scans the
 * lines for markers and X- headers. It then either casts a poll vote or matches the message to
 * stored campaign attempt subjects and records it through UpdateEmailAddress and UpdateStats. The
 * objMailBoxAccount field is shared state: the loops point it at each account, ConnectToPOP3
 * connects with it, and workers add their counts to it.
 */
using ZENLENIA.Model;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Data;
using System.Threading;
using System.Linq;
using ZENLENIA.Model.Application;
using ZENLENIA.Model.BusinessLayer;
using ZENLENIA.Model.Engine;

namespace ZENLENIA.Model.Engine
{
    /// <summary>
    /// One instance holds its own thread queue, deletion queue and counters, and ProcessEmail runs
    /// on worker threads that use the same instance fields as the loop that started them. No method
    /// here resets DeletedEmails, VerifiedEmails or ProcessedEmails after construction, so they
    /// keep growing over every run made on the same instance.
    /// </summary>
    public class POP3Engine
    {
        /// <summary>
        /// Taken from Wizards.objCampaign when the engine is built; StartMailBoxVerification does
        /// nothing unless its ID is above 0.
        /// </summary>
        private ZENLENIA.Model.BusinessLayer.E9Campaigns objCampaign;
        /// <summary>
        /// The account being worked on. ConnectToPOP3 reads its server, port and credentials, the
        /// multi-account loops repoint it at each list entry in turn, and worker threads read it to
        /// skip the mailbox's own address and to add mailbox counters.
        /// </summary>
        private ZENLENIA.Model.BusinessLayer.E9SenderAccountsEmail objMailBoxAccount;
        /// <summary>
        /// Accounts to read, in list order; the constructor leaves it null, so it has to be
        /// assigned through MailBoxAcccountList before counting or processing.
        /// </summary>
        private List<ZENLENIA.Model.BusinessLayer.E9SenderAccountsEmail> objMailBoxAcccountList;
        private ZENLENIA.Model.BusinessLayer.E9SenderAccountsEmailFactory objMailBoxAccountFactory;
        /// <summary>
        /// Supplies POP3DeletingBatchSize, POP3DeleteAfterProcessing and POP3DeleteUnrelatedEmails.
        /// The batch size is used as a divisor in every batch check, so it must be above 0.
        /// </summary>
        private ZENLENIA.Model.BusinessLayer.E9CampaignsEmailSettings objCampaignSettings;
        private ZENLENIA.Model.BusinessLayer.E9CampaignsEmailSettingsFactory objCampaignSettingsFactory;
        private ZENLENIA.Model.BusinessLayer.E9CampaignProgressFactory objCampaignProgressFactory;
        private List<ZENLENIA.Model.BusinessLayer.E9CampaignProgress> objCampaignProgressList;
        public ZENLENIA.Model.BusinessLayer.E9CampaignProgress objTotalCampaignProgress;
        /// <summary>
        /// Worker threads started for ProcessEmail that RefreshThreadList has not yet seen finish;
        /// the loops wait for it to empty before draining _DoneEmails or saving an account.
        /// </summary>
        private List<Thread> _ThreadQue;
        /// <summary>
        /// Set through Stop; the loops read it between messages, so a message already handed to a
        /// worker still runs to the end.
        /// </summary>
        private bool _StopRequested;
        /// <summary>
        /// Counts failed ConnectToPOP3 calls since the last successful connect, which sets it back
        /// to 0; the one-by-one loop also clears it when it reaches 3.
        /// </summary>
        private int _ConnectionTries = 0;
        private bool _POP3Error;
        private string _POP3ErrorDescription;
        /// <summary>
        /// Positions in the current _EmailIDList, not server message numbers, that ProcessEmail
        /// marked for deletion. Workers add to it and the one-by-one loop drains it only after
        /// _ThreadQue has emptied, so no worker that could still add is running while it is read.
        /// </summary>
        private List<int> _DoneEmails = new List<int>();
        /// <summary>
        /// Raised in DeleteAll and DownloadAllEmailsAndProcess when DeleteEmail reports success,
        /// and in the one-by-one loop for every queued position whatever DeleteEmail returns.
        /// </summary>
        private int _DeletedEmails = 0;
        /// <summary>
        /// Raised by UpdateEmailStats for each matched subject row whose contact update did not
        /// fail.
        /// </summary>
        private int _VerifiedEmails = 0;
        /// <summary>
        /// Total message count across all accounts, set by CalculateTotalEmailsToProcess at the
        /// start of a run.
        /// </summary>
        private int _InboxSize = 0;
        /// <summary>
        /// Finished worker threads counted by RefreshThreadList; together with InboxSize it shows
        /// how far a run has got.
        /// </summary>
        private int _ProcessedEmails = 0;

        /// <summary>
        /// Everything is set up by InitializeClassMembers; the account list still has to be
        /// assigned by the caller.
        /// </summary>
        public POP3Engine()
        {
            InitializeClassMembers();
        }

        /// <summary>
        /// objCampaign is captured from the static Wizards.objCampaign at this point; later changes
        /// there reach the engine only through the Campaign property. objMailBoxAccount and
        /// objCampaignSettings start as new empty objects until the caller replaces them.
        /// </summary>
        private void InitializeClassMembers()
        {
            objCampaign = Wizards.objCampaign;

            objMailBoxAccount = new E9SenderAccountsEmail();
            objMailBoxAccountFactory = new E9SenderAccountsEmailFactory();

            objCampaignSettings = new E9CampaignsEmailSettings();
            objCampaignSettingsFactory = new E9CampaignsEmailSettingsFactory();

            objCampaignProgressFactory = new E9CampaignProgressFactory();
            objCampaignProgressList = new List<E9CampaignProgress>();
            objTotalCampaignProgress = new E9CampaignProgress();

            _ThreadQue = new List<Thread>();
            _StopRequested = false;
            _DeletedEmails = 0;
            _POP3Error = false;
            _POP3ErrorDescription = string.Empty;
        }

        /// <summary>
        /// Account used by GetInboxSize, DeleteAll, ConnectToPOP3 and TestConnection; the
        /// multi-account loops overwrite it with each entry of MailBoxAcccountList.
        /// </summary>
        public E9SenderAccountsEmail EmailAccount
        {
            get { return objMailBoxAccount; }
            set { objMailBoxAccount = value; }
        }

        public E9CampaignsEmailSettings CampaignSettings
        {
            get { return objCampaignSettings; }
            set { objCampaignSettings = value; }
        }

        public E9CampaignProgress TotalCampaignProgress
        {
            get { return objTotalCampaignProgress; }
            set { objTotalCampaignProgress = value; }
        }

        public List<E9CampaignProgress> CampaignProgressList
        {
            get { return objCampaignProgressList; }
            set { objCampaignProgressList = value; }
        }

        public E9Campaigns Campaign
        {
            get { return objCampaign; }
            set { objCampaign = value; }
        }

        public List<E9SenderAccountsEmail> MailBoxAcccountList
        {
            get { return objMailBoxAcccountList; }
            set { objMailBoxAcccountList = value; }
        }

        public int DeletedEmails
        {
            get { return _DeletedEmails; }
            set { _DeletedEmails = value; }
        }

        public int VerifiedEmails
        {
            get { return _VerifiedEmails; }
            set { _VerifiedEmails = value; }
        }

        public bool POPError
        {
            get { return _POP3Error; }
            set { _POP3Error = value; }
        }

        public string POPErrorDescription
        {
            get { return _POP3ErrorDescription; }
            set { _POP3ErrorDescription = value; }
        }

        /// <summary>
        /// Setting true ends the loops at their next check. Nothing in this class sets it back to
        /// false, so a stopped instance stays stopped until the caller clears it.
        /// </summary>
        public bool Stop
        {
            get { return _StopRequested; }
            set { _StopRequested = value; }
        }

        public int InboxSize
        {
            get { return _InboxSize; }
            set { _InboxSize = value; }
        }

        public int ProcessedEmails
        {
            get { return _ProcessedEmails; }
            set { _ProcessedEmails = value; }
        }

        /// <summary>
        /// Connects once, reads the mailbox statistics and stores the message count in
        /// objMailBoxAccount.Inbox; the byte total is discarded and nothing is saved to the store.
        /// It returns early when Stop is set before or after connecting, and a connection failure
        /// rethrown by ConnectToPOP3 ends in the catch and is logged.
        /// </summary>
        public void GetInboxSize()
        {
            try
            {
                if (_StopRequested)
                    return;

                POP3 _POP3Connection = ConnectToPOP3();
                // ConnectToPOP3 returns an unconnected object for the skipped address text, so
                // this check makes such accounts a no-op.
                if (_POP3Connection.Pop3ConnectionState == Pop3ConnectionStateEnum.Connected)
                {
                    if (_StopRequested)
                    {
                        Disconnect(_POP3Connection);
                        return;
                    }

                    Int32 count, bytes;
                    _POP3Connection.GetMailboxStats(out count, out bytes);

                    objMailBoxAccount.Inbox = count;

                    Disconnect(_POP3Connection);
                }
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Asks the connection to close, then polls its state every 100 ms until it is no longer
        /// Connected, so the caller goes on only after the session has ended; any exception is
        /// logged and swallowed.
        /// </summary>
        private void Disconnect(POP3 _POP3Connection)
        {
            try
            {
                _POP3Connection.Disconnect();
                while (_POP3Connection.Pop3ConnectionState == Pop3ConnectionStateEnum.Connected)
                    Thread.Sleep(100);
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Deletes the messages in objMailBoxAccount's mailbox in batches of POP3DeletingBatchSize.
        /// The account's Inbox count is saved at the start, at each batch boundary and at the end.
        /// </summary>
        public void DeleteAll()
        {
            try
            {
                POP3 _POP3Connection = ConnectToPOP3();
                if (_POP3Connection.Pop3ConnectionState == Pop3ConnectionStateEnum.Connected)
                {
                    List<int> _EmailIDList = new List<int>();
                    _POP3Connection.GetEmailIdList(out _EmailIDList);

                    // Saved before any deletion, so the store first shows the starting count.
                    objMailBoxAccount.Inbox = _EmailIDList.Count;
                    objMailBoxAccountFactory.Update(objMailBoxAccount);

                    for (int i = 0; i < _EmailIDList.Count; i++)
                    {
                        // At each multiple of the batch size the session is closed and reopened
                        // and the ID list re-read, and i goes back to 0 because positions now
                        // refer to the fresh list. Example with a batch size of 50: positions 0 to
                        // 49 are deleted, at i = 50 the session restarts, the new list is read and
                        // deletion goes on from its first entry.
                        if ((i % objCampaignSettings.POP3DeletingBatchSize == 0) && (i > 0))
                        {
                            _POP3Connection.Disconnect();
                            objMailBoxAccountFactory.Update(objMailBoxAccount);

                            while (_POP3Connection.Pop3ConnectionState == Pop3ConnectionStateEnum.Connected)
                                Thread.Sleep(100);
                            _POP3Connection.Connect();

                            _EmailIDList = new List<int>();
                            _POP3Connection.GetEmailIdList(out _EmailIDList);

                            objMailBoxAccount.Inbox = _EmailIDList.Count;
                            objMailBoxAccountFactory.Update(objMailBoxAccount);

                            i = 0;
                        }

                        if (_POP3Connection.DeleteEmail(_EmailIDList[i]))
                        {
                            _DeletedEmails++;
                            // Inbox is a running estimate between re-reads and never goes below 0.
                            objMailBoxAccount.Inbox = objMailBoxAccount.Inbox > 0 ? objMailBoxAccount.Inbox - 1 : objMailBoxAccount.Inbox;
                        }

                        // Stop is checked after each deletion attempt, so the message being
                        // deleted when it is set is the last one.
                        if (_StopRequested)
                        {
                            break;
                        }
                    }

                    // The final disconnect and save also run after a Stop break, so the stored
                    // Inbox reflects the deletions made up to then.
                    Disconnect(_POP3Connection);
                    objMailBoxAccountFactory.Update(objMailBoxAccount);
                }

            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Port 995, the standard POP3-over-TLS port, turns SSL on; any other port connects without
        /// it.
        /// </summary>
        private bool UseSSL(int port)
        {
            if (port == 995)
                return true;
            return false;
        }

        /// <summary>
        /// Builds a connection from objMailBoxAccount's host, port, user and password and connects
        /// it. When the account's address contains "exampledomain." in any letter case, the object
        /// is returned unconnected and the callers' Connected checks skip the account. A successful
        /// connect resets _ConnectionTries; a failure increments it and rethrows, so callers
        /// receive the exception.
        /// </summary>
        public POP3 ConnectToPOP3()
        {
            try
            {
                POP3 _POP3Connection = new POP3(objMailBoxAccount.POP3, objMailBoxAccount.POP3Port, UseSSL(objMailBoxAccount.POP3Port), objMailBoxAccount.UserID, objMailBoxAccount.Password);
                _POP3Connection.IsAutoReconnect = true;
                // Twice the read timeout TestConnection uses; this connection also serves message
                // downloads and deletions.
                _POP3Connection.ReadTimeout = 120000;

                if (objMailBoxAccount.Email.ToLower().Contains("exampledomain.") == false)
                {
                    _POP3Connection.Connect();
                    _ConnectionTries = 0;
                    return _POP3Connection;
                }
                else
                    return _POP3Connection;
            }
            catch (Exception ex)
            {
                _ConnectionTries++;
                throw ex;
            }
        }

        /// <summary>
        /// Opens and closes a connection with the current account's settings and reports whether
        /// that worked; errors are logged and give false. Accounts whose address contains the
        /// skipped text report true without contacting any server.
        /// </summary>
        public bool TestConnection()
        {
            try
            {
                POP3 _POP3Connection = new POP3(objMailBoxAccount.POP3, objMailBoxAccount.POP3Port, UseSSL(objMailBoxAccount.POP3Port), objMailBoxAccount.UserID, objMailBoxAccount.Password);
                _POP3Connection.IsAutoReconnect = true;
                _POP3Connection.ReadTimeout = 60000;
                if (objMailBoxAccount.Email.ToLower().Contains("exampledomain.") == false)
                {
                    _POP3Connection.Connect();
                    _POP3Connection.Disconnect();

                    while (_POP3Connection.Pop3ConnectionState == Pop3ConnectionStateEnum.Connected)
                        Thread.Sleep(100);
                    return true;
                }
                else
                    return true;
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Replaces the caller's connection with a fresh one only when its state is Disconnected;
        /// the ref parameter is what lets the new object reach the caller. If reconnecting throws,
        /// the error is logged and the caller keeps the old, disconnected object.
        /// </summary>
        private void ConnectIfDisconnected(ref POP3 objEmailReceiver)
        {
            try
            {
                if (objEmailReceiver.Pop3ConnectionState == Pop3ConnectionStateEnum.Disconnected)
                    objEmailReceiver = ConnectToPOP3();
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Entry point for a run: nothing happens unless the campaign has an ID above 0, and then
        /// the accounts are processed by the one-message-at-a-time loop. Errors escaping that loop
        /// are logged, not thrown.
        /// </summary>
        public void StartMailBoxVerification()
        {
            try
            {
                if (objCampaign.ID > 0)
                {
                    DownloadEmailAndProcessOneByOne();
                }
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Sums the message counts of the reachable accounts, opening and closing one session for
        /// each. Example: accounts holding 10, 0 and 25 messages give 35. It leaves
        /// objMailBoxAccount pointing at the last account visited, and an exception stops the sum
        /// and returns what was counted so far.
        /// </summary>
        private int CalculateTotalEmailsToProcess()
        {
            int count = 0;
            try
            {
                for (int i = 0; i < objMailBoxAcccountList.Count; i++)
                {
                    objMailBoxAccount = objMailBoxAcccountList[i];
                    POP3 _POP3Connection = ConnectToPOP3();
                    if (_ConnectionTries >= 3)
                        break;
                    if (_POP3Connection.Pop3ConnectionState == Pop3ConnectionStateEnum.Connected)
                    {
                        List<int> _EmailIDList = new List<int>();
                        _POP3Connection.GetEmailIdList(out _EmailIDList);
                        count += _EmailIDList.Count;

                        // Closes without waiting for the state change, unlike Disconnect; the
                        // fixed 500 ms pause separates this session from the next account's.
                        _POP3Connection.Disconnect();
                        Thread.Sleep(500);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
            return count;
        }

        /// <summary>
        /// For each account it reads the ID list and walks it from the last position down to 0. At
        /// each position it fetches one raw message, processes it on a worker thread, waits for the
        /// worker and deletes whatever the worker queued, then moves to the previous position.
        /// Removals happen only at positions above index, so positions 0 to index stay in place
        /// when a batch restart re-reads the list.
        /// </summary>
        private void DownloadEmailAndProcessOneByOne()
        {
            try
            {
                _InboxSize = CalculateTotalEmailsToProcess();
                for (int i = 0; i < objMailBoxAcccountList.Count; i++)
                {
                    objMailBoxAccount = objMailBoxAcccountList[i];
                    POP3 _POP3Connection = ConnectToPOP3();
                    if (_ConnectionTries >= 3)
                    {
                        // Reaching three failed connects ends the run for all remaining accounts,
                        // not only this one, and clears the counter.
                        _ConnectionTries = 0;
                        break;
                    }
                    if (_POP3Connection.Pop3ConnectionState == Pop3ConnectionStateEnum.Connected)
                    {
                        List<int> _EmailIDList = new List<int>();
                        _POP3Connection.GetEmailIdList(out _EmailIDList);

                        // The starting count is saved before any message is processed.
                        objMailBoxAccount.Inbox = _EmailIDList.Count;
                        objMailBoxAccountFactory = new E9SenderAccountsEmailFactory();
                        objMailBoxAccountFactory.Update(objMailBoxAccount);

                        // c counts messages handled in the current session and only drives the
                        // batch restart; index is the list position being processed and decides
                        // when the loop ends.
                        int index = _EmailIDList.Count - 1;
                        for (int c = 0; index >= 0; c++)
                        {
                            try
                            {
                                // Batch restart: the session is closed, the account saved, the
                                // session reopened and the ID list re-read. c restarts at 0 but
                                // index keeps its value.
                                if ((c % objCampaignSettings.POP3DeletingBatchSize == 0) && (c > 0))
                                {
                                    _POP3Connection.Disconnect();

                                    objMailBoxAccountFactory = new E9SenderAccountsEmailFactory();
                                    objMailBoxAccountFactory.Update(objMailBoxAccount);

                                    while (_POP3Connection.Pop3ConnectionState == Pop3ConnectionStateEnum.Connected)
                                        Thread.Sleep(100);
                                    _POP3Connection.Connect();

                                    _EmailIDList = new List<int>();
                                    _POP3Connection.GetEmailIdList(out _EmailIDList);

                                    objMailBoxAccount.Inbox = _EmailIDList.Count;
                                    objMailBoxAccountFactory = new E9SenderAccountsEmailFactory();
                                    objMailBoxAccountFactory.Update(objMailBoxAccount);

                                    c = 0;
                                }

                                string email = string.Empty;
                                _POP3Connection.GetRawEmail(_EmailIDList[index], out email);

                                // ProcessEmail expects exactly this shape: the raw message text
                                // and its position in _EmailIDList, which it queues in _DoneEmails
                                // when the message should be deleted.
                                object param = new object[] { email, index };

                                // Each message gets its own background thread at lowest priority.
                                // Join(500) gives it up to half a second before the loop goes on,
                                // and the wait loop below holds further messages back until it has
                                // finished, so messages are processed one at a time.
                                Thread t = new Thread(new ParameterizedThreadStart(this.ProcessEmail));
                                t.IsBackground = true;
                                t.Priority = ThreadPriority.Lowest;
                                t.Start(param);
                                t.Join(500);
                                _ThreadQue.Add(t);

                                RefreshThreadList();

                                // Stop breaks out before the deletion step for this message.
                                if (_StopRequested)
                                {
                                    break;
                                }

                                // Waits for every started worker to finish; the two 500 ms sleeps
                                // make each polling pass last about one second.
                                while (_ThreadQue.Count > 0)
                                {
                                    Thread.Sleep(500);
                                    RefreshThreadList();
                                    Thread.Sleep(500);
                                }

                                try
                                {
                                    // Each queued position is deleted and then removed;
                                    // RemoveAt(j) followed by j-- keeps j on the same slot, so the
                                    // loop ends with _DoneEmails empty.
                                    for (int j = 0; j < _DoneEmails.Count; j++)
                                    {
                                        _POP3Connection.DeleteEmail(_EmailIDList[_DoneEmails[j]]);
                                        _DeletedEmails++;
                                        objMailBoxAccount.Inbox = objMailBoxAccount.Inbox > 0 ? objMailBoxAccount.Inbox - 1 : objMailBoxAccount.Inbox;
                                        _DoneEmails.RemoveAt(j);
                                        j--;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    Common.Logs.ErrorLog(ex);
                                }
                                // index moves down only after the message went through without an
                                // exception; the catch below leaves it unchanged, so the same
                                // position is tried again on the new connection.
                                index--;

                            }
                            catch
                            {
                                try
                                {
                                    // On any error in the steps above, a new connection replaces
                                    // the current one. If that connect throws, the error is
                                    // ignored and the next pass tries the same message on the old
                                    // connection.
                                    _POP3Connection = ConnectToPOP3();
                                    if (_ConnectionTries >= 3)
                                    {
                                        _ConnectionTries = 0;
                                        break;
                                    }
                                }
                                catch
                                {
                                }
                            }
                        }

                        // After an account's messages, the session is closed and the remaining
                        // workers are awaited before the account's counters are saved.
                        Disconnect(_POP3Connection);

                        while (_ThreadQue.Count > 0)
                        {
                            RefreshThreadList();
                            Thread.Sleep(1000);
                        }

                        objMailBoxAccountFactory = new E9SenderAccountsEmailFactory();
                        objMailBoxAccountFactory.Update(objMailBoxAccount);

                    }
                }
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        /// <summary>
        /// A message counts as related when it contains any fixed marker: the X-Address, X-MsgId or
        /// X-Time headers, delivery, read and failure phrases including localized ones, or the
        /// listed subject prefixes. Otherwise every composed message is loaded and the first whose
        /// subject appears in the text decides. That message is related unless the subject appears
        /// prefixed with "RE: ", and unrelated when no stored subject appears. The ref parameter is
        /// only read.
        /// </summary>
        private bool IsRelatedEmailBody(ref string emailBody)
        {
            if (emailBody.Contains("X-Address:") || emailBody.Contains("X-MsgId:") || emailBody.Contains("X-Time:")
                || emailBody.Contains("Delivery Status Notification (Failure)") || emailBody.Contains("Not read: ")
                || emailBody.Contains("Read: ") || emailBody.Contains("Delivered: ") || emailBody.Contains("Warning: message")
                || emailBody.Contains("تم تسليمها:") || emailBody.Contains("Entregado:") || emailBody.Contains("Delivery Failure")
                || emailBody.Contains("Subject: Confirm:") || emailBody.Contains("Subject: Lu :_")
                || emailBody.Contains("Subject: Mail Delivery Problem") || emailBody.Contains("Subject: Undeliverable:")
                )
            {
                return true;
            }
            else
            {
                E9ComposeBodyEmailFactory objFactory = new E9ComposeBodyEmailFactory();
                List<E9ComposeBodyEmail> objList = objFactory.GetAll();

                for (int n = 0; n < objList.Count; n++)
                {
                    if (emailBody.Contains(objList[n].Subject))
                    {
                        if (emailBody.Contains("RE: " + objList[n].Subject) == false)
                            return true;
                        else
                            return false;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Removes threads that are no longer alive from _ThreadQue and adds one to
        /// _ProcessedEmails for each thread it removes; callers call it repeatedly until the queue
        /// is empty.
        /// </summary>
        private void RefreshThreadList()
        {
            try
            {
                for (int i = 0; i < _ThreadQue.Count; i++)
                {
                    if ((_ThreadQue[i].IsAlive == false))
                    {
                        _ThreadQue.RemoveAt(i);
                        _ProcessedEmails++;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Two-phase flow per account. It first downloads the messages, deleting each right after
        /// download when POP3DeleteAfterProcessing is set. It then closes the session and starts
        /// one worker per downloaded message with only a 20 ms Join between starts, so workers
        /// overlap. It waits for all of them before saving the account.
        /// </summary>
        private void DownloadAllEmailsAndProcess()
        {
            try
            {
                _InboxSize = CalculateTotalEmailsToProcess();

                for (int i = 0; i < objMailBoxAcccountList.Count; i++)
                {
                    objMailBoxAccount = objMailBoxAcccountList[i];
                    POP3 _POP3Connection = ConnectToPOP3();
                    if (_POP3Connection.Pop3ConnectionState == Pop3ConnectionStateEnum.Connected)
                    {
                        List<int> _EmailIDList = new List<int>();
                        _POP3Connection.GetEmailIdList(out _EmailIDList);

                        objMailBoxAccount.Inbox = _EmailIDList.Count;
                        objMailBoxAccountFactory = new E9SenderAccountsEmailFactory();
                        objMailBoxAccountFactory.Update(objMailBoxAccount);

                        List<string> _EmailList = new List<string>();
                        for (int c = 0; c < _EmailIDList.Count; c++)
                        {
                            // Same batch restart as the other loops: c goes back to 0 against the
                            // re-read list.
                            if ((c % objCampaignSettings.POP3DeletingBatchSize == 0) && (c > 0))
                            {
                                _POP3Connection.Disconnect();

                                objMailBoxAccountFactory = new E9SenderAccountsEmailFactory();
                                objMailBoxAccountFactory.Update(objMailBoxAccount);

                                while (_POP3Connection.Pop3ConnectionState == Pop3ConnectionStateEnum.Connected)
                                    Thread.Sleep(100);
                                _POP3Connection.Connect();

                                _EmailIDList = new List<int>();
                                _POP3Connection.GetEmailIdList(out _EmailIDList);

                                objMailBoxAccount.Inbox = _EmailIDList.Count;
                                objMailBoxAccountFactory = new E9SenderAccountsEmailFactory();
                                objMailBoxAccountFactory.Update(objMailBoxAccount);

                                c = 0;
                            }

                            // Reconnects first if the session dropped, so the fetch runs on a live
                            // connection whenever reconnecting succeeds.
                            ConnectIfDisconnected(ref _POP3Connection);
                            string email = string.Empty;
                            _POP3Connection.GetRawEmail(_EmailIDList[c], out email);
                            _EmailList.Add(email);

                            // Deletion here happens before the message is processed, so it does
                            // not depend on what ProcessEmail finds in it.
                            if (objCampaignSettings.POP3DeleteAfterProcessing)
                            {
                                if (_POP3Connection.DeleteEmail(_EmailIDList[c]))
                                {
                                    _DeletedEmails++;
                                    objMailBoxAccount.Inbox = objMailBoxAccount.Inbox > 0 ? objMailBoxAccount.Inbox - 1 : objMailBoxAccount.Inbox;
                                }
                            }

                            if (_StopRequested)
                            {
                                break;
                            }
                        }

                        Disconnect(_POP3Connection);
                        objMailBoxAccountFactory = new E9SenderAccountsEmailFactory();
                        objMailBoxAccountFactory.Update(objMailBoxAccount);


                        // Workers start only after the session is closed, and the Stop check
                        // prevents the remaining ones from starting.
                        foreach (string obj in _EmailList)
                        {
                            if (_StopRequested)
                            {
                                break;
                            }
                            object param = obj;
                            Thread t = new Thread(new ParameterizedThreadStart(this.ProcessEmail));
                            t.IsBackground = true;
                            t.Priority = ThreadPriority.Normal;
                            t.Start(param);
                            t.Join(20);
                            _ThreadQue.Add(t);
                        }
                        while (_ThreadQue.Count > 0)
                        {
                            RefreshThreadList();
                            Thread.Sleep(1000);
                        }

                        objMailBoxAccountFactory = new E9SenderAccountsEmailFactory();
                        objMailBoxAccountFactory.Update(objMailBoxAccount);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Rebuilds a subject that may be folded over several lines. The first line is cleaned by
        /// RemoveSubjectHeader and stripped of trailing '=' and leading spaces. Up to four
        /// following lines are then appended with no separator, stopping at the first that
        /// IsValidSubjectPart rejects. Example: "Subject: Big_Sale=" followed by "Today" and "From:
        /// x" gives "Big Sale" plus "Today", that is "Big SaleToday", and "From: x" ends the join.
        /// </summary>
        private string ParseSubject(string subjectLine, string nextLine1, string nextLine2, string nextLine3, string nextLine4)
        {
            string subject = RemoveSubjectHeader(subjectLine);
            subject = subject.TrimEnd('=').TrimStart();

            try
            {
                if (IsValidSubjectPart(nextLine1))
                {
                    subject += nextLine1.TrimEnd('=');
                    if (IsValidSubjectPart(nextLine2))
                    {
                        subject += nextLine2.TrimEnd('=');
                        if (IsValidSubjectPart(nextLine3))
                        {
                            subject += nextLine3.TrimEnd('=');
                            if (IsValidSubjectPart(nextLine4))
                            {
                                subject += nextLine4.TrimEnd('=');
                            }
                        }
                    }
                }
            }
            catch
            {

            }
            return subject.Trim();
        }

        /// <summary>
        /// Removes receipt, auto-reply, spam-tag and "Subject: " prefixes so the rest can be
        /// compared with stored campaign subjects, turns '_' into spaces and drops tabs.
        /// Replacements are case-sensitive and run left to right, so longer prefixes listed before
        /// "Subject: " are removed whole first. "RE: " is removed anywhere in the line, not only at
        /// its start.
        /// </summary>
        private string RemoveSubjectHeader(string subjectLine)
        {
            return subjectLine.Replace("[<SPAM>]", string.Empty).Replace("RE: ", string.Empty).Replace("_", " ")
                .Replace("Lesebest=E4tigung:", string.Empty).Replace("Subject: Return Receipt (displayed) - ", string.Empty)
                .Replace("Subject: Not read:", string.Empty).Replace("Subject: Read:", string.Empty).Replace("Subject: Confirm:", string.Empty)
                .Replace("Subject: ", string.Empty).Replace("Delivery report:", string.Empty).Replace("\t", string.Empty)
                .Replace("=5B!! SPAM=5D", string.Empty).Replace("Inte läst:", string.Empty)
                .Replace("Lu:", string.Empty).Replace("Lu :", string.Empty).Replace("\u001B$B3\u001B(B :", string.Empty)
                .Replace("Frånvaro:", string.Empty).Replace("Out of Office:", string.Empty).Replace("[SPAMR]:", string.Empty)
                .Replace("Delivered:", string.Empty).Replace("#SPAM#", string.Empty).Replace("[Potential Spam] [Extreme][testmode]", string.Empty).Replace("[Potential Spam]", string.Empty)
                .Replace("[Extreme]", string.Empty).Replace("[testmode]", string.Empty).Replace("[BULK]", string.Empty).Replace("Out of Office AutoReply:", string.Empty)
                 .Trim();
        }

        /// <summary>
        /// Handles one RFC 2047 encoded-word charset per line. It checks four case-sensitive
        /// prefixes in a fixed order and processes only the first one present. The line is split on
        /// spaces: tokens carrying that prefix are unwrapped and the others are kept with a
        /// trailing space. The two Q branches only strip the prefix, the closing "?=", '_' and a
        /// few listed escape sequences, leaving other escapes in place. The two B branches pass the
        /// payload to the shared base64 decoders. Example: "Subject: =?Windows-1252?Q?Big_Sale?="
        /// becomes "Subject: Big Sale".
        /// </summary>
        private string Decode(string text)
        {
            text = text.Replace("\t", string.Empty);
            if (text.Contains("=?Windows-1252?Q?"))
            {
                string[] arr = Regex.Split(text, " ");
                string strResult = string.Empty;
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i].Contains("=?Windows-1252?Q?"))
                    {
                        strResult += arr[i].Replace("=?Windows-1252?Q?", string.Empty).Replace("?=", string.Empty)
                            .Replace("=A0", string.Empty).Replace("=5BSPAM=5D", string.Empty).Replace("_", " ")
                            .Replace("\t", string.Empty).Trim();
                    }
                    else
                    {
                        strResult += arr[i] + " ";
                    }
                }
                // Unlike the other branches, this result is returned without a final trim.
                return strResult;
            }
            else if (text.Contains("=?windows-1256?Q?"))
            {
                string[] arr = Regex.Split(text, " ");
                string strResult = string.Empty;
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i].Contains("=?windows-1256?Q?"))
                    {
                        strResult += arr[i].Replace("=?windows-1256?Q?", string.Empty).Replace("?=", string.Empty)
                            .Replace("=E3=DE=D1=E6=C1=C9:", string.Empty).Replace("=5BSPAM=5D", string.Empty).Replace("_", " ")
                            .Replace("\t", string.Empty).Trim();
                    }
                    else
                    {
                        strResult += arr[i] + " ";
                    }
                }
                return strResult.Trim();
            }
            else if (text.Contains("=?utf-8?B?"))
            {
                string[] arr = Regex.Split(text, " ");
                string strResult = string.Empty;
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i].Contains("=?utf-8?B?"))
                    {
                        strResult += Common.EmailDecodings.UTF8Base64Decoding(arr[i].Replace("=?utf-8?B?", string.Empty).Replace("?=", string.Empty)) + " ";
                    }
                    else
                    {
                        strResult += arr[i] + " ";
                    }
                }
                return strResult.Trim();
            }
            else if (text.Contains("=?iso-2022-jp?B?"))
            {
                string[] arr = Regex.Split(text, " ");
                string strResult = string.Empty;
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i].Contains("=?iso-2022-jp?B?"))
                    {
                        strResult += Common.EmailDecodings.UTF7Base64Decoding(arr[i].Replace("=?iso-2022-jp?B?", string.Empty).Replace("?=", string.Empty)) + " ";
                    }
                    else
                    {
                        strResult += arr[i] + " ";
                    }
                }
                return strResult.Trim();
            }
            else
                return text;
        }

        /// <summary>
        /// Accepts a line as a continuation of the subject unless it is blank or starts with one of
        /// the listed header names. The prefix tests are case-sensitive, and header names not in
        /// the list are accepted as subject text.
        /// </summary>
        private bool IsValidSubjectPart(string subjectLine)
        {
            if (subjectLine.StartsWith("To:") == false
                && subjectLine.StartsWith("Content-Type:") == false
                && subjectLine.StartsWith("MIME-Version:") == false
                && subjectLine.StartsWith("X-Processed-By:") == false
                && subjectLine.StartsWith("Date:") == false
                && subjectLine.StartsWith("From:") == false
                && subjectLine.StartsWith("Thread-Topic:") == false
                && subjectLine.StartsWith("Message-ID:") == false
                && subjectLine.StartsWith("X-Spam:") == false
                && subjectLine.StartsWith("Mailer:") == false
                && subjectLine.StartsWith("Priority:") == false
                && subjectLine.Trim() != string.Empty)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Worker-thread body for one message; param must be an object[] holding the raw text and
        /// its list position. It splits the text on CRLF, decodes each non-empty line and tests it
        /// against every rule in turn, so one line can set several fields. Afterwards it queues the
        /// position for deletion if required and records the result as a poll vote or as contact
        /// and campaign statistics.
        /// </summary>
        private void ProcessEmail(Object param)
        {
            object[] obj = (object[])param;
            string email = obj[0].ToString();
            int index = Convert.ToInt32(obj[1]);

            try
            {
                ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objTempEmail = new ZENLENIA.Model.BusinessLayer.E9DataSourceCollection();
                ZENLENIA.Model.BusinessLayer.E9PollResults objPollResult = new ZENLENIA.Model.BusinessLayer.E9PollResults();
                objPollResult.PollID = 0;
                long _MsgID = 0, _CampaignID = 0, _AttemptID = 0;
                string _Subject = string.Empty;
                string _LastEmail = string.Empty;
                // The split is on the two-character CRLF sequence, so a message with bare LF line
                // ends stays a single line.
                string[] arr = Regex.Split(email, "\r\n", RegexOptions.IgnoreCase);
                DateTime _SentTime = DateTime.Now;

                // totalParams counts rule matches, not distinct fields: a header seen twice counts
                // twice. The scan stops after a line that leaves the count equal to 26.
                int totalParams = 0;
                int totalRequired = 26;
                for (int i = 0; i < arr.Length; i++)
                {
                    if (arr[i] != string.Empty)
                    {
                        string text = Decode(arr[i]);
                        // Failure-notice subjects and phrases mark a rejection; the lower-cased
                        // tests are case-insensitive while the others need the exact letter case.
                        if (text.Contains("Subject: failure notice") || text.Contains("Undeliverable mail:") || text.Contains("Subject: Undeliverable:") || text.Contains("Subject: Delivery Status Notification (Failure)")
                            || text.Contains("failure notice") || text.ToLower().Contains("delivery failure") || text.ToLower().Contains("mail delivery problem")
                            || text.ToLower().Contains("subject: delivery reports about your email [failed(") || text.ToLower().Contains("subject: undelivered mail returned to sender")
                            || text.ToLower().Contains("subject: failure delivery") || text.ToLower().Contains("subject: mail delivery failed"))
                        {
                            objTempEmail.Rejections = 1;
                            totalParams++;
                        }
                        // Quoted SMTP 5xx replies mark the address as not existing; the bare
                        // "Remote host said: 55" test matches any quoted reply code from 550 to
                        // 559.
                        if (text.Contains("Remote host said: 550 Requested action not taken") || text.Contains("Status: 5.5.0") || text.Contains(" 5.5.0")
                            || text.Contains("550-5.1.1") || text.Contains("Remote host said: 550") || text.Contains("Remote host said: 554 delivery error") || text.Contains("Remote host said: 55")
                            || text.Contains("Remote host said: 550-5.1.1"))
                        {
                            objTempEmail.NotExist = 1;
                            totalParams++;
                        }

                        // Takes the subject from this line plus up to four following lines. When
                        // this is one of the last four lines, indexing past the array throws, the
                        // catch logs it and _Subject keeps its earlier value. A later line
                        // starting with "Subject: " overwrites the result.
                        if (text.StartsWith("Subject: "))
                        {
                            try
                            {
                                _Subject = ParseSubject(text, Decode(arr[i + 1]), Decode(arr[i + 2]), Decode(arr[i + 3]), Decode(arr[i + 4]));
                            }
                            catch (Exception ex)
                            {
                                Common.Logs.ErrorLog(ex);
                            }
                        }

                        // Read receipts in several languages set both Read and Success.
                        if (text.Contains("Subject: Read:") || text.Contains("Subject: Lu :_") || text.Contains(" Read:") || text.Contains("Read: ")
                            || text.Contains("Subject: Confirm:") || text.Contains("تم تسليمها:") || text.Contains("Lesebest=E4tigung:") || text.Contains("Return Receipt")
                            || text.Contains("Subject: Lu: ") || text.Contains("Subject: Lu : ") || text.Contains("Subject: \u001B$B3\u001B(B")
                            || text.StartsWith("was read on "))
                        {
                            objTempEmail.Read = 1;
                            objTempEmail.Success = 1;
                            totalParams++;
                        }
                        // Delivery confirmations, out-of-office replies and displayed receipts set
                        // Success only.
                        if (text.Contains("Delivery report:") || text.Contains("Message delivered") || text.Contains("Delivered: ") || text.Contains("Entregado:") || text.Contains("Disposition: manual-action/MDN-sent-manually; displayed")
                            || text.ToUpper().Contains("SUBJECT: DELIVERY CONFIRMATION:") || text.ToLower().Contains("subject: mail acknowledgment") || text.Contains("Subject: Frånvaro:") || text.Contains("Subject: Out of Office:")
                            || text.Contains("Subject: Return Receipt (displayed)") || text.Contains("Subject: Out of Office AutoReply:")
                            || text.Contains("Return Receipt"))
                        {
                            objTempEmail.Success = 1;
                            totalParams++;
                        }

                        // A deleted-unread notice also sets Success.
                        if (text.Contains("was deleted without being read on ") || text.Contains("deleted without being read") || text.Contains("Not read:") || text.Contains("Inte läst:")
                            || text.Contains("was deleted without being read on "))
                        {
                            objTempEmail.DeletedNotRead = 1;
                            objTempEmail.Success = 1;
                            totalParams++;
                        }

                        // Return-Path gives an address without adding to totalParams. Data1 ends
                        // up with the address from whichever of these address lines comes last,
                        // and the mailbox's own address is ignored in both tests.
                        if (text.Contains("Return-Path:"))
                        {
                            List<string> _EmailList = Common.Misc.ExtractEmails(text);
                            if (_EmailList.Count > 0)
                            {
                                if (_EmailList[0].ToLower() != objMailBoxAccount.Email.ToLower())
                                {
                                    objTempEmail.Data1 = _EmailList[0].ToLower();
                                }
                            }
                        }
                        // Lines that start with '<' and end with ">:" are treated like an
                        // X-Address header.
                        if (text.Contains("X-Address:") || (text.StartsWith("<") && text.EndsWith(">:")))
                        {
                            List<string> _EmailList = Common.Misc.ExtractEmails(text.Replace("X-Address: ", string.Empty));
                            if (_EmailList.Count > 0)
                            {
                                if (_EmailList[0].ToLower() != objMailBoxAccount.Email.ToLower())
                                {
                                    objTempEmail.Data1 = _EmailList[0].ToLower();
                                    totalParams++;
                                }
                            }
                        }
                        // X-MsgId, X-DataSourceID, X-CampaignID and X-AttemptID are parsed as
                        // long; a value that does not parse is ignored and not counted.
                        if (text.Contains("X-MsgId:"))
                        {
                            try
                            {
                                _MsgID = Convert.ToInt64(text.Replace("X-MsgId: ", string.Empty));
                                objPollResult.MessageID = _MsgID;
                                totalParams++;
                            }
                            catch
                            {

                            }
                        }
                        if (text.Contains("X-DataSourceID: "))
                        {
                            try
                            {
                                objTempEmail.DataSourceID = Convert.ToInt64(text.Replace("X-DataSourceID: ", string.Empty));
                                totalParams++;
                            }
                            catch
                            {

                            }
                        }
                        if (text.Contains("X-CampaignID: "))
                        {
                            try
                            {
                                _CampaignID = Convert.ToInt64(text.Replace("X-CampaignID: ", string.Empty));
                                objPollResult.CampaignID = _CampaignID;
                                totalParams++;
                            }
                            catch
                            {

                            }
                        }
                        if (text.Contains("X-AttemptID: "))
                        {
                            try
                            {
                                _AttemptID = Convert.ToInt64(text.Replace("X-AttemptID: ", string.Empty));
                                objPollResult.AttemptID = _AttemptID;
                                totalParams++;
                            }
                            catch
                            {

                            }
                        }
                        // The loopback address is cleared to empty but still counted; a remaining
                        // IP later marks the contact as having browsed.
                        if (text.Contains("X-BrowsedIP: "))
                        {
                            objTempEmail.IPAddress = text.Replace("X-BrowsedIP: ", string.Empty).Trim();
                            if (objTempEmail.IPAddress == "127.0.0.1")
                                objTempEmail.IPAddress = string.Empty;
                            totalParams++;
                        }
                        // Unlike the IDs above, X-ContactID counts even when its value does not
                        // parse, leaving ID at its prior value.
                        if (text.Contains("X-ContactID: "))
                        {
                            try
                            {
                                objTempEmail.ID = Convert.ToInt64(text.Replace("X-ContactID: ", string.Empty).Trim());
                            }
                            catch
                            {

                            }
                            totalParams++;
                        }
                        if (text.Contains("X-Title: "))
                        {
                            objTempEmail.Title = text.Replace("X-Title: ", string.Empty).Trim();
                            totalParams++;
                        }
                        if (text.Contains("X-FirstName: "))
                        {
                            objTempEmail.FirstName = text.Replace("X-FirstName: ", string.Empty).Trim();
                            totalParams++;
                        }
                        if (text.Contains("X-LastName: "))
                        {
                            objTempEmail.LastName = text.Replace("X-LastName: ", string.Empty).Trim();
                            totalParams++;
                        }
                        if (text.Contains("X-Address1: "))
                        {
                            objTempEmail.Address1 = text.Replace("X-Address1: ", string.Empty).Trim();
                            totalParams++;
                        }
                        if (text.Contains("X-Address2: "))
                        {
                            objTempEmail.Address2 = text.Replace("X-Address2: ", string.Empty).Trim();
                            totalParams++;
                        }
                        if (text.Contains("X-City: "))
                        {
                            objTempEmail.City = text.Replace("X-City: ", string.Empty).Trim();
                            totalParams++;
                        }
                        if (text.Contains("X-State: "))
                        {
                            objTempEmail.State = text.Replace("X-State: ", string.Empty).Trim();
                            totalParams++;
                        }
                        if (text.Contains("X-ZipCode: "))
                        {
                            objTempEmail.ZipCode = text.Replace("X-ZipCode: ", string.Empty).Trim();
                            totalParams++;
                        }
                        if (text.Contains("X-Country: "))
                        {
                            objTempEmail.Country = text.Replace("X-Country: ", string.Empty).Trim();
                            totalParams++;
                        }
                        if (text.Contains("X-AltEmail: "))
                        {
                            objTempEmail.Data2 = text.Replace("X-AltEmail: ", string.Empty).Trim();
                            totalParams++;
                        }
                        // These two parses have no local catch: a bad value throws to the outer
                        // catch, which logs it and skips deletion queueing and all recording for
                        // this message.
                        if (text.Contains("X-PollId: "))
                        {
                            objPollResult.PollID = Convert.ToInt64(text.Replace("X-PollId: ", string.Empty).Trim());
                            totalParams++;
                        }
                        if (text.Contains("X-PollOptionId: "))
                        {
                            objPollResult.PollOptionID = Convert.ToInt64(text.Replace("X-PollOptionId: ", string.Empty).Trim());
                            totalParams++;
                        }

                        // Sets the sent time and the poll date; an unparsable value falls back to
                        // now and is counted either way. Without this header _SentTime stays at
                        // the moment processing started.
                        if (text.Contains("X-Time: "))
                        {
                            try
                            {
                                _SentTime = Convert.ToDateTime(text.Replace("X-Time: ", string.Empty).Replace("Date: ", string.Empty).Trim());
                                objPollResult.UpdateDate = _SentTime;
                            }
                            catch
                            {
                                _SentTime = DateTime.Now;
                                objPollResult.UpdateDate = DateTime.Now;
                            }
                            totalParams++;
                        }

                        // A quota rejection and a mailbox-full delay both add to InboxFull, so one
                        // message can reach 2.
                        if (text.Contains("was rejected because it would exceed the quota for the mailbox"))
                        {
                            objTempEmail.InboxFull += 1;
                            totalParams++;
                        }
                        // Data1 takes the whole previous non-empty decoded line as it stands,
                        // without extracting an address from it.
                        if (text.Contains("Delay reason: mailbox is full"))
                        {
                            objTempEmail.Data1 = _LastEmail;
                            objTempEmail.InboxFull += 1;
                            totalParams++;
                        }
                        _LastEmail = text;
                        if (totalParams == totalRequired)
                        {
                            break;
                        }
                    }
                }

                try
                {
                    // A message is queued for deletion only when POP3DeleteAfterProcessing is on:
                    // whenever any rule matched, and otherwise only if POP3DeleteUnrelatedEmails
                    // is also on. Queueing comes before recording, so a later recording failure
                    // does not cancel the deletion.
                    if (objCampaignSettings.POP3DeleteAfterProcessing)
                    {
                        bool _isRequired = false;
                        if (totalParams > 0)
                            _isRequired = true;
                        else
                            _isRequired = objCampaignSettings.POP3DeleteUnrelatedEmails;
                        if (_isRequired)
                            _DoneEmails.Add(index);
                    }
                }
                catch (Exception ex)
                {
                    Common.Logs.ErrorLog(ex);
                }

                // Without a poll ID the message becomes contact statistics. The first test passes
                // when any of DeletedNotRead, Rejections, Success or Read is 1, or when IPAddress
                // is empty or the loopback address. A message with only an IP passes only with the
                // browsed notification subject, or with the profile notification subject and a
                // contact ID. Example: a bounce with Rejections 1 goes to UpdateEmailStats, and an
                // IP-only message with the unsubscribe subject falls to the else branch.
                if (objPollResult.PollID == 0)
                {
                    if (!(objTempEmail.DeletedNotRead != 1
                    && objTempEmail.Rejections != 1
                    && objTempEmail.Success != 1
                    && objTempEmail.Read != 1
                    && ((objTempEmail.IPAddress != string.Empty) && (objTempEmail.IPAddress != "127.0.0.1")))
                    || (((objTempEmail.IPAddress != string.Empty) && _Subject.Contains("Notification: Email Browsed By Reciepient"))
                     )
                    || (objTempEmail.ID > 0 && _Subject.Contains("Notification: Profile Updated"))
                    )
                    {
                        UpdateEmailStats(objTempEmail, _CampaignID, _AttemptID, _MsgID, _SentTime, _Subject);
                    }
                    else if (objTempEmail.IPAddress != string.Empty && _Subject.Contains("Notification: Email Unsubscribed By Reciepient"))
                    {
                        // Unsubscribe is set before recording so UpdateCampaignProgress counts it.
                        objTempEmail.Unsubscribe = true;
                        UpdateEmailStats(objTempEmail, _CampaignID, _AttemptID, _MsgID, _SentTime, _Subject);
                        UnsubscribeEmailAddress(ref objTempEmail, _CampaignID);
                    }
                }
                else
                {
                    // A poll ID means a vote; no contact statistics are recorded for such a
                    // message.
                    CastVote(objPollResult, objTempEmail);
                }
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Finds the campaign attempt subject rows this message belongs to and applies it to each
        /// matched contact. Rows come from the subject search in GetDataSourceNCampaignID when the
        /// data source or campaign ID is missing. They come from the campaign's own rows when
        /// campaign and attempt IDs are both known, and when both cases apply, the second list
        /// replaces the first.
        /// </summary>
        private void UpdateEmailStats(ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objTempEmail, long _CampaignID, long _AttemptID, long _MsgID, DateTime _SentTime, string _Subject)
        {
            if (objTempEmail.Rejections == 0 && objTempEmail.Success == 0 && objTempEmail.IPAddress == string.Empty)
                objTempEmail.Rejections = 0;
            // InboxFull is kept only when NotExist was also flagged; a quota notice on its own is
            // recorded as 0.
            if (objTempEmail.NotExist == 0)
                objTempEmail.InboxFull = 0;
            List<ZENLENIA.Model.BusinessLayer.E9CampaignAttemptDataSourceSubject> objSubjectDataSourceFoundList = new List<ZENLENIA.Model.BusinessLayer.E9CampaignAttemptDataSourceSubject>();

            if ((objTempEmail.DataSourceID == 0 || _CampaignID == 0))
            {
                GetDataSourceNCampaignID(ref objTempEmail, ref objSubjectDataSourceFoundList, _Subject);
            }

            if ((_CampaignID > 0 && _AttemptID > 0))
            {
                E9CampaignAttemptDataSourceSubjectFactory objFactory = new E9CampaignAttemptDataSourceSubjectFactory();
                objSubjectDataSourceFoundList = objFactory.GetAllBy(E9CampaignAttemptDataSourceSubject.E9CampaignAttemptDataSourceSubjectFields.CampaignID, _CampaignID);

                // For the three notification subjects only attempt and, when known, data source
                // are compared; for any other message the parsed subject must equal the stored one
                // exactly.
                if (_Subject != "Notification: Email Browsed By Reciepient" && _Subject != "Notification: Email Unsubscribed By Reciepient" && _Subject != "Notification: Profile Updated")
                {
                    if (objTempEmail.DataSourceID > 0)
                        objSubjectDataSourceFoundList = (from objSub in objSubjectDataSourceFoundList where objSub.AttemptID == _AttemptID && objSub.DataSourceID == objTempEmail.DataSourceID && objSub.Subject == _Subject select objSub).ToList();
                    else
                        objSubjectDataSourceFoundList = (from objSub in objSubjectDataSourceFoundList where objSub.AttemptID == _AttemptID && objSub.Subject == _Subject select objSub).ToList();
                }
                else
                {
                    if (objTempEmail.DataSourceID > 0)
                        objSubjectDataSourceFoundList = (from objSub in objSubjectDataSourceFoundList where objSub.AttemptID == _AttemptID && objSub.DataSourceID == objTempEmail.DataSourceID select objSub).ToList();
                    else
                        objSubjectDataSourceFoundList = (from objSub in objSubjectDataSourceFoundList where objSub.AttemptID == _AttemptID select objSub).ToList();
                }
            }

            // With no matching subject row, nothing is recorded for this message.
            if (objSubjectDataSourceFoundList.Count > 0)
            {
                // Each matched data source starts again from the values read from the mail; the
                // caller's object keeps the contact of the last match, as UnsubscribeEmailAddress reads it.
                ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objMailValues = new ZENLENIA.Model.BusinessLayer.E9DataSourceCollection();
                CopyEmailData(ref objMailValues, objTempEmail);
                CopyEmailStats(ref objMailValues, objTempEmail);
                objMailValues.Browsed = objTempEmail.Browsed;
                foreach (ZENLENIA.Model.BusinessLayer.E9CampaignAttemptDataSourceSubject objSubject in objSubjectDataSourceFoundList)
                {
                    ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objTemp = objTempEmail;
                    CopyEmailData(ref objTemp, objMailValues);
                    CopyEmailStats(ref objTemp, objMailValues);
                    objTemp.Browsed = objMailValues.Browsed;
                    ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objActualEmail = new ZENLENIA.Model.BusinessLayer.E9DataSourceCollection();
                    // Each match points the contact at that row's data source, which is where
                    // UpdateEmailAddress then searches.
                    objTemp.DataSourceID = objSubject.DataSourceID;

                    if (objTempEmail.ID > 0 && _Subject.Contains("Notification: Profile Updated"))
                        UpdateProfile(ref objTemp);

                    // FailedUpdation means no contact was found or the lookup threw; the locked 10
                    // ms sleep only pauses this worker, and nothing is recorded for that row.
                    Common.Enums.VerificationType type = UpdateEmailAddress(ref objTemp, ref objActualEmail);
                    if (type == Common.Enums.VerificationType.FailedUpdation)
                    {
                        lock (this)
                        {
                            Thread.Sleep(10);
                        }
                    }
                    else
                    {
                        // A browse recorded by UpdateEmailAddress also counts as read and
                        // delivered in the statistics below.
                        if (objTemp.Browsed > 0)
                        {
                            objTemp.Read = 1;
                            objTemp.Success = 1;
                        }
                        UpdateStats(objTemp, objActualEmail, objSubject, _MsgID, _SentTime);

                        _VerifiedEmails++;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true at once when the mail carries an IP other than empty or the loopback
        /// address. Otherwise it adds the mail's counters into objActualEmail, changing it, and
        /// accepts only if every counter stays within Sent + 3. Example: Sent 2 with stored Read 4
        /// plus 1 gives 5, within the limit of 5; stored 5 plus 1 gives 6 and is refused.
        /// Rejections is compared but not added, and any exception gives true.
        /// </summary>
        private bool IsValidStat(ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objActualEmail, ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objSubjectEmail)
        {
            try
            {
                if (objSubjectEmail.IPAddress != null)
                {
                    if (objSubjectEmail.IPAddress != string.Empty && objSubjectEmail.IPAddress != "127.0.0.1")
                        return true;
                }
                objActualEmail.Read += objSubjectEmail.Read;
                objActualEmail.Success += objSubjectEmail.Success;
                objActualEmail.NotExist += objSubjectEmail.NotExist;
                objActualEmail.InboxFull += objSubjectEmail.InboxFull;
                objActualEmail.DeletedNotRead += objSubjectEmail.DeletedNotRead;
                objActualEmail.ConnectionError += objSubjectEmail.ConnectionError;

                int MaxStats = objActualEmail.Sent + 3;
                if ((objActualEmail.Read <= MaxStats) && (objActualEmail.Rejections <= MaxStats) && (objActualEmail.Success <= MaxStats)
                    && (objActualEmail.NotExist <= MaxStats) && (objActualEmail.InboxFull <= MaxStats) && (objActualEmail.DeletedNotRead <= MaxStats)
                    && (objActualEmail.ConnectionError <= MaxStats))
                    return true;
                else
                    return false;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Looks up attempt subject rows by subject across every campaign and appends to the ref
        /// list those whose data source contains the message's Data1 address, compared
        /// case-insensitively. An exact subject match is tried first. Only when none exists and the
        /// subject is longer than 70 characters are rows accepted that start with the subject's
        /// first half or end with its second half. Any exception ends the search, keeping the rows
        /// already added.
        /// </summary>
        private void GetDataSourceNCampaignID(ref ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objTempEmail, ref List<ZENLENIA.Model.BusinessLayer.E9CampaignAttemptDataSourceSubject> objSubjectDataSourceFoundList, string _Subject)
        {
            try
            {
                List<E9Campaigns> objCampaignList = new E9CampaignsFactory().GetAll();
                string tempEmailAddress = objTempEmail.Data1;

                // The loop variable hides the objCampaign field; the field itself is not changed.
                foreach (E9Campaigns objCampaign in objCampaignList)
                {
                    // Example: an 80-character subject gives a 40-character firstHalf, and
                    // secondHalf is the subject with firstHalf removed, normally its last 40
                    // characters; both are the same for every campaign.
                    string firstHalf = _Subject.Substring(0, _Subject.Length / 2);
                    string secondHalf = _Subject.Replace(firstHalf, string.Empty);
                    E9CampaignAttemptDataSourceSubjectFactory objFactory = new E9CampaignAttemptDataSourceSubjectFactory();
                    List<ZENLENIA.Model.BusinessLayer.E9CampaignAttemptDataSourceSubject> allObjSubjectDataSourceFoundList = objFactory.GetAllBy(ZENLENIA.Model.BusinessLayer.E9CampaignAttemptDataSourceSubject.E9CampaignAttemptDataSourceSubjectFields.CampaignID, objCampaign.ID);
                    List<ZENLENIA.Model.BusinessLayer.E9CampaignAttemptDataSourceSubject> matchedSubjectList = allObjSubjectDataSourceFoundList.Where(objSub => objSub.Subject == _Subject).ToList();
                    if ((matchedSubjectList.Count == 0 && _Subject.Length > 70))
                        matchedSubjectList = allObjSubjectDataSourceFoundList.Where(objSub => objSub.Subject.StartsWith(firstHalf) || objSub.Subject.EndsWith(secondHalf)).ToList();

                    foreach (ZENLENIA.Model.BusinessLayer.E9CampaignAttemptDataSourceSubject objSubject in matchedSubjectList)
                    {
                        // Reads every contact of the row's data source to test membership, one
                        // full read per matched row.
                        List<ZENLENIA.Model.BusinessLayer.E9DataSourceCollection> objTempEmailAddressAvailableInFoundDataSourceList = new ZENLENIA.Model.BusinessLayer.E9DataSourceCollectionFactory(objSubject.DataSourceID).GetAll();
                        objTempEmailAddressAvailableInFoundDataSourceList = objTempEmailAddressAvailableInFoundDataSourceList.Where(obj => obj.Data1.ToLower() == tempEmailAddress.ToLower()).ToList();
                        if (objTempEmailAddressAvailableInFoundDataSourceList.Count > 0)
                        {
                            objSubjectDataSourceFoundList.Add(objSubject);
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Loads the contact by ID from objTempEmail's data source, overwrites its identity and
        /// contact fields with the mail's through CopyEmailData, and saves it when the resulting
        /// DataSourceID is above 0. Returns true for any ID above 0 that got through without an
        /// exception, whether or not a save happened; errors are logged under a lock on this
        /// engine.
        /// </summary>
        private bool UpdateProfile(ref ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objTempEmail)
        {
            try
            {
                ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objActual = new ZENLENIA.Model.BusinessLayer.E9DataSourceCollection();
                if (objTempEmail.ID > 0)
                {
                    objActual = new ZENLENIA.Model.BusinessLayer.E9DataSourceCollectionFactory(objTempEmail.DataSourceID).GetByPrimaryKey(new ZENLENIA.Model.BusinessLayer.E9DataSourceCollectionKeys(objTempEmail.ID));

                    CopyEmailData(ref objActual, objTempEmail);
                    if (objActual.DataSourceID > 0)
                    {
                        new ZENLENIA.Model.BusinessLayer.E9DataSourceCollectionFactory(objActual.DataSourceID).Update(objActual);
                    }
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                lock (this)
                {
                    Common.Logs.ErrorLog(ex);
                }
                return false;
            }
        }

        /// <summary>
        /// Loads the stored contact, by ID when the mail carried one and otherwise by address
        /// within the data source. It then adds the mail's counters, marks the contact Verified,
        /// sets Status, records a browse and saves. Before the changes objActualEmail receives the
        /// stored values and objTempEmail the stored contact fields. Returns SuccessUpdated when
        /// the contact was not Verified before, SameStatusUpdate when it already was, and
        /// FailedUpdation when no contact was found or the lookup threw.
        /// </summary>
        private Common.Enums.VerificationType UpdateEmailAddress(ref ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objTempEmail, ref ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objActualEmail)
        {
            try
            {
                ZENLENIA.Model.BusinessLayer.E9DataSourceCollection obj = new ZENLENIA.Model.BusinessLayer.E9DataSourceCollection();
                if ((objTempEmail.ID == 0))
                {
                    obj.Data1 = objTempEmail.Data1;
                    List<ZENLENIA.Model.BusinessLayer.E9DataSourceCollection> objList = new ZENLENIA.Model.BusinessLayer.E9DataSourceCollectionFactory(objTempEmail.DataSourceID)
                        .GetAllBy(ZENLENIA.Model.BusinessLayer.E9DataSourceCollection.E9DataSourceCollectionFields.Data1, obj.Data1);
                    long dataSourceID = objTempEmail.DataSourceID;
                    // GetAllBy selects on the address alone, so the rows are narrowed to this data
                    // source and the first remaining one is used.
                    objList = (from o in objList where o.DataSourceID == dataSourceID select o).ToList();
                    if (objList.Count > 0)
                    {
                        try
                        {
                            obj = objList[0];
                            if (obj.Data2 == null)
                                obj.Data2 = string.Empty;
                        }
                        catch (Exception ex)
                        {
                            Common.Logs.ErrorLog(ex);
                        }
                    }
                    else
                    {
                        // No contact: objActualEmail is set to null for the caller as well.
                        obj = null;
                        objActualEmail = null;
                    }
                }
                else
                {
                    obj = new ZENLENIA.Model.BusinessLayer.E9DataSourceCollectionFactory(objTempEmail.DataSourceID).GetByPrimaryKey(new ZENLENIA.Model.BusinessLayer.E9DataSourceCollectionKeys(objTempEmail.ID));
                }

                if (obj != null)
                {
                    bool _OldValue = obj.Verified;
                    try
                    {
                        CopyEmailData(ref objActualEmail, obj);
                        CopyEmailStats(ref objActualEmail, obj);

                        CopyEmailData(ref objTempEmail, obj);
                        // Each counter grows only while it is below Sent or still 0;
                        // DeletedNotRead has no zero case. Example: Sent 1 and Read 0 take the
                        // mail's Read to give 1, and a second receipt finds Read 1, not below
                        // Sent, so it stays 1.
                        if ((obj.Rejections < obj.Sent) || (obj.Rejections == 0))
                            obj.Rejections += objTempEmail.Rejections;
                        if ((obj.NotExist < obj.Sent) || (obj.NotExist == 0))
                            obj.NotExist += objTempEmail.NotExist;
                        if ((obj.InboxFull < obj.Sent) || (obj.InboxFull == 0))
                            obj.InboxFull += objTempEmail.InboxFull;
                        if ((obj.ConnectionError < obj.Sent) || (obj.ConnectionError == 0))
                            obj.ConnectionError += objTempEmail.ConnectionError;
                        if ((obj.Success < obj.Sent) || (obj.Success == 0))
                            obj.Success += objTempEmail.Success;
                        if ((obj.Read < obj.Sent) || (obj.Read == 0))
                            obj.Read += objTempEmail.Read;
                        if (obj.DeletedNotRead < obj.Sent)
                            obj.DeletedNotRead += objTempEmail.DeletedNotRead;

                        obj.Verified = true;

                        // Status turns false only for a rejection or missing address with no
                        // positive signal; any other mail sets it true.
                        if ((objTempEmail.Success == 1 || objTempEmail.Read == 1 || objTempEmail.DeletedNotRead == 1))
                            obj.Status = true;
                        else if (objTempEmail.Rejections == 1 || objTempEmail.NotExist == 1)
                            obj.Status = false;
                        else
                            obj.Status = true;

                        if (obj.IPAddress == null)
                            obj.IPAddress = string.Empty;
                        if (obj.IPAddressList == null)
                            obj.IPAddressList = string.Empty;
                        // A real IP becomes the latest address, is appended to the
                        // semicolon-separated list unless the list already contains that text, and
                        // counts one browse on both objects.
                        if ((objTempEmail.IPAddress != string.Empty) && (objTempEmail.IPAddress != "127.0.0.1") && (objTempEmail.IPAddress != null))
                        {
                            obj.IPAddress = objTempEmail.IPAddress;
                            if (obj.IPAddressList.Contains(objTempEmail.IPAddress) == false)
                                obj.IPAddressList += objTempEmail.IPAddress + ";";

                            obj.Browsed += 1;
                            objTempEmail.Browsed += 1;

                            // A browse beyond the read count also counts as a read and a success,
                            // within Sent. Example: Sent 2, Read 0 and Browsed 0 becomes Browsed
                            // 1, which exceeds Read, so Read and Success each go to 1. When a
                            // count already equals Sent, only the mail's copy is set to 1.
                            if ((obj.Browsed > obj.Read))
                            {
                                if ((obj.Read < obj.Sent))
                                {
                                    obj.Read += 1;
                                    objTempEmail.Read += 1;
                                }
                                else
                                    objTempEmail.Read = 1;

                                if ((obj.Success < obj.Sent))
                                {
                                    obj.Success += 1;
                                    objTempEmail.Success += 1;
                                }
                                else
                                    objTempEmail.Success = 1;
                            }
                        }

                        if (obj.DataSourceID > 0)
                            new ZENLENIA.Model.BusinessLayer.E9DataSourceCollectionFactory(obj.DataSourceID).Update(obj);
                    }
                    catch (Exception ex)
                    {
                        Common.Logs.ErrorLog(ex);
                    }
                    // Also evaluated after an inner failure, so a contact marked Verified before
                    // the error still reports SuccessUpdated.
                    if (_OldValue != obj.Verified)
                        return Common.Enums.VerificationType.SuccessUpdated;
                    else
                        return Common.Enums.VerificationType.SameStatusUpdate;
                }
                return Common.Enums.VerificationType.FailedUpdation;
            }
            catch (Exception ex)
            {
                lock (this)
                {
                    Common.Logs.ErrorLog(ex);
                }
                return Common.Enums.VerificationType.FailedUpdation;
            }
        }

        /// <summary>
        /// Copies identity and contact fields, ID and DataSourceID included, from obj2 into obj1;
        /// counters are copied by CopyEmailStats. An exception, such as from a null argument, is
        /// swallowed, keeping the fields copied before it.
        /// </summary>
        private void CopyEmailData(ref ZENLENIA.Model.BusinessLayer.E9DataSourceCollection obj1, ZENLENIA.Model.BusinessLayer.E9DataSourceCollection obj2)
        {
            try
            {
                obj1.ID = obj2.ID;
                obj1.DataSourceID = obj2.DataSourceID;
                obj1.Data1 = obj2.Data1;
                obj1.Data2 = obj2.Data2;
                obj1.Title = obj2.Title;
                obj1.FirstName = obj2.FirstName;
                obj1.LastName = obj2.LastName;
                obj1.Address1 = obj2.Address1;
                obj1.Address2 = obj2.Address2;
                obj1.City = obj2.City;
                obj1.State = obj2.State;
                obj1.ZipCode = obj2.ZipCode;
                obj1.Country = obj2.Country;
                obj1.Field1 = obj2.Field1;
                obj1.Field2 = obj2.Field2;
                obj1.Field3 = obj2.Field3;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Copies the counters, Verified, Status, the IP fields and Unsubscribe. Browsed is not
        /// among them, so callers copy it separately, and with no catch here errors reach the
        /// caller.
        /// </summary>
        private void CopyEmailStats(ref ZENLENIA.Model.BusinessLayer.E9DataSourceCollection obj1, ZENLENIA.Model.BusinessLayer.E9DataSourceCollection obj2)
        {
            obj1.Rejections = obj2.Rejections;
            obj1.Sent = obj2.Sent;
            obj1.NotExist = obj2.NotExist;
            obj1.InboxFull = obj2.InboxFull;
            obj1.ConnectionError = obj2.ConnectionError;
            obj1.Success = obj2.Success;
            obj1.Read = obj2.Read;
            obj1.DeletedNotRead = obj2.DeletedNotRead;
            obj1.Verified = obj2.Verified;
            obj1.Status = obj2.Status;
            obj1.IPAddress = obj2.IPAddress;
            obj1.IPAddressList = obj2.IPAddressList;
            obj1.Unsubscribe = obj2.Unsubscribe;
        }

        /// <summary>
        /// Applies one matched message to the mailbox, then to campaign progress and daily stats,
        /// then to the composed message, only when Data1 is a valid address; otherwise a work log
        /// entry is written. An exception in any step skips the later steps and ends in the catch.
        /// </summary>
        private void UpdateStats(ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objTempEmail,
            ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objActualEmail, ZENLENIA.Model.BusinessLayer.E9CampaignAttemptDataSourceSubject objSubject, long _MsgID, DateTime _SentTime)
        {
            try
            {
                if (Common.Validations.IsValidEmailAddress(objTempEmail.Data1))
                {
                    UpdateMailBoxStats(objTempEmail, objActualEmail, _SentTime);

                    UpdateCampaignProgress(objTempEmail, objActualEmail, objSubject, _SentTime);

                    UpdateComposedMessageStats(objTempEmail, objActualEmail, objSubject, _SentTime);
                }
                else
                {
                    lock (this)
                    {
                        Common.Logs.WorkLog("POP3 - Verification", "InValid Email: " + objTempEmail.Data1);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex.InnerException);
            }
        }

        /// <summary>
        /// Adds the message to the account now held in objMailBoxAccount and saves it; Processed
        /// grows up to Sent. A rejection raises Bad and a positive signal raises Good, each capped
        /// by Processed, and the other is then set to Sent minus it. Example: Sent 10 and Processed
        /// 3 become Processed 4; Good 2 with a read receipt becomes 3 and Bad becomes 7. Browsed,
        /// Read and NotReadDeleted grow only while the contact's count from before this message is
        /// below its Sent.
        /// </summary>
        private void UpdateMailBoxStats(ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objTempEmail,
            ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objActualEmail, DateTime _SentTime)
        {
            try
            {
                E9SenderAccountsEmail obj = objMailBoxAccount;
                obj.Processed = ((obj.Processed < obj.Sent) ? (obj.Processed + 1) : obj.Processed);
                if (obj.Bad < obj.Sent)
                {
                    // A rejection also needs the contact's stored Rejections below its Sent; the
                    // positive case below has no such contact check.
                    if (objTempEmail.Rejections == 1 && objActualEmail.Rejections < objActualEmail.Sent)
                    {
                        obj.Bad = obj.Bad < obj.Processed ? obj.Bad + 1 : obj.Bad;
                        obj.Good = obj.Sent - obj.Bad;
                    }
                }
                if (obj.Good < obj.Sent)
                {
                    if (objTempEmail.Success == 1 || objTempEmail.Read == 1 || objTempEmail.DeletedNotRead == 1)
                    {
                        obj.Good = obj.Good < obj.Processed ? obj.Good + 1 : obj.Good;
                        obj.Bad = obj.Sent - obj.Good;
                    }
                }
                if (objActualEmail.Browsed < objActualEmail.Sent)
                    obj.Browsed = obj.Browsed < obj.Processed ? obj.Browsed + objTempEmail.Browsed : obj.Browsed;
                if (objActualEmail.Read < objActualEmail.Sent)
                    obj.Read = obj.Read < obj.Sent ? obj.Read + objTempEmail.Read : obj.Read;
                if (objActualEmail.DeletedNotRead < objActualEmail.Sent)
                    obj.NotReadDeleted = obj.NotReadDeleted < obj.Processed ? obj.NotReadDeleted + objTempEmail.DeletedNotRead : obj.NotReadDeleted;

                E9SenderAccountsEmailFactory objFactory = new E9SenderAccountsEmailFactory();
                objFactory.Update(obj);
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Same counting as the mailbox, applied to the composed message named by the subject row's
        /// MessageID, and skipped when that message cannot be loaded. Here a rejection is not gated
        /// on the contact's stored count, and Browsed, Read and NotReadDeleted are capped by the
        /// message's Sent.
        /// </summary>
        private void UpdateComposedMessageStats(ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objTempEmail,
            ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objActualEmail, ZENLENIA.Model.BusinessLayer.E9CampaignAttemptDataSourceSubject objSubject, DateTime _SentTime)
        {
            try
            {
                E9ComposeBodyEmailFactory objComposeFactory = new E9ComposeBodyEmailFactory();
                E9ComposeBodyEmail objComposeBody = objComposeFactory.GetByPrimaryKey(new E9ComposeBodyEmailKeys(objSubject.MessageID));
                if (objComposeBody != null)
                {
                    objComposeBody.Processed = objComposeBody.Processed < objComposeBody.Sent ? objComposeBody.Processed + 1 : objComposeBody.Processed;
                    if (objComposeBody.Bad < objComposeBody.Sent)
                    {
                        if (objTempEmail.Rejections == 1)
                        {
                            objComposeBody.Bad = objComposeBody.Bad < objComposeBody.Processed ? objComposeBody.Bad + 1 : objComposeBody.Bad;
                            objComposeBody.Good = objComposeBody.Sent - objComposeBody.Bad;
                        }
                    }
                    if (objComposeBody.Good < objComposeBody.Sent)
                    {
                        if (objTempEmail.Success == 1 || objTempEmail.Read == 1 || objTempEmail.DeletedNotRead == 1)
                        {
                            objComposeBody.Good = objComposeBody.Good < objComposeBody.Processed ? objComposeBody.Good + 1 : objComposeBody.Good;
                            objComposeBody.Bad = objComposeBody.Sent - objComposeBody.Good;
                        }
                    }
                    if (objActualEmail.Browsed < objActualEmail.Sent)
                        objComposeBody.Browsed = objComposeBody.Browsed < objComposeBody.Sent ? objComposeBody.Browsed + objTempEmail.Browsed : objComposeBody.Browsed;
                    if (objActualEmail.Read < objActualEmail.Sent)
                        objComposeBody.Read = objComposeBody.Read < objComposeBody.Sent ? objComposeBody.Read + objTempEmail.Read : objComposeBody.Read;
                    if (objActualEmail.DeletedNotRead < objActualEmail.Sent)
                        objComposeBody.NotReadDeleted = objComposeBody.NotReadDeleted < objComposeBody.Sent ? objComposeBody.NotReadDeleted + objTempEmail.DeletedNotRead : objComposeBody.NotReadDeleted;

                    objComposeFactory = new E9ComposeBodyEmailFactory();
                    objComposeFactory.Update(objComposeBody);
                }
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Updates every progress row for the subject row's campaign, attempt and data source, then
        /// the daily stats row for the same keys. The count fields add the mail's value only when
        /// the contact's count was below its Sent and the row's count is below the row's Sent.
        /// Example: a row with Sent 100 and Success 40, a contact with Success 0 and Sent 1, and a
        /// mail with Success 1 give 41. Unsubscribe instead adds 1 when flagged, capped by Sent.
        /// With no catch here, errors reach UpdateStats.
        /// </summary>
        private void UpdateCampaignProgress(ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objTempEmail,
            ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objActualEmail, ZENLENIA.Model.BusinessLayer.E9CampaignAttemptDataSourceSubject objSubject, DateTime _SentTime)
        {
            List<ZENLENIA.Model.BusinessLayer.E9CampaignProgress> objList = new ZENLENIA.Model.BusinessLayer.E9CampaignProgressFactory().GetAllBy(ZENLENIA.Model.BusinessLayer.E9CampaignProgress.E9CampaignProgressFields.CampaignID, objSubject.CampaignID);
            objList = (from objProgress in objList where objProgress.AttemptID == objSubject.AttemptID && objProgress.DataSourceID == objSubject.DataSourceID select objProgress).ToList();
            for (int i = 0; i < objList.Count; i++)
            {
                if (objActualEmail.Rejections < objActualEmail.Sent)
                    objList[i].Rejected = objList[i].Rejected < objList[i].Sent ? objList[i].Rejected + objTempEmail.Rejections : objList[i].Rejected;
                if (objActualEmail.Success < objActualEmail.Sent)
                    objList[i].Success = objList[i].Success < objList[i].Sent ? objList[i].Success + objTempEmail.Success : objList[i].Success;
                if (objActualEmail.Read < objActualEmail.Sent)
                    objList[i].Read = objList[i].Read < objList[i].Sent ? objList[i].Read + objTempEmail.Read : objList[i].Read;
                if (objActualEmail.Browsed < objActualEmail.Sent)
                    objList[i].Browsed = objList[i].Browsed < objList[i].Sent ? objList[i].Browsed + objTempEmail.Browsed : objList[i].Browsed;
                if (objActualEmail.NotExist < objActualEmail.Sent)
                    objList[i].NotExists = objList[i].NotExists < objList[i].Sent ? objList[i].NotExists + objTempEmail.NotExist : objList[i].NotExists;
                if (objActualEmail.DeletedNotRead < objActualEmail.Sent)
                    objList[i].Deleted = objList[i].Deleted < objList[i].Sent ? objList[i].Deleted + objTempEmail.DeletedNotRead : objList[i].Deleted;
                if (objTempEmail.Unsubscribe)
                    objList[i].Unsubscribe = objList[i].Unsubscribe < objList[i].Sent ? objList[i].Unsubscribe + 1 : objList[i].Unsubscribe;

                new ZENLENIA.Model.BusinessLayer.E9CampaignProgressFactory().Update(objList[i]);

                List<ZENLENIA.Model.BusinessLayer.E9CampaignStats> objCampaignStatsList = new ZENLENIA.Model.BusinessLayer.E9CampaignStatsFactory().GetAllBy(ZENLENIA.Model.BusinessLayer.E9CampaignStats.E9CampaignStatsFields.CampaignID, objSubject.CampaignID);
                // The daily row is found by comparing dates formatted as day, month name and year,
                // so the time of day is ignored and the current date, not the message's X-Time,
                // picks the row.
                objCampaignStatsList = (from objCampaignStats in objCampaignStatsList where objCampaignStats.AttemptID == objSubject.AttemptID && objCampaignStats.DataSourceID == objSubject.DataSourceID && objCampaignStats.Date.ToString("dd/MMM/yyyy") == DateTime.Now.ToString("dd/MMM/yyyy") select objCampaignStats).ToList();

                // A missing daily row is inserted with only its keys and today's date set, then
                // updated below in the same pass.
                if (objCampaignStatsList.Count == 0)
                {
                    ZENLENIA.Model.BusinessLayer.E9CampaignStats objCampaignStats = new ZENLENIA.Model.BusinessLayer.E9CampaignStats();
                    objCampaignStats.CampaignID = objSubject.CampaignID;
                    objCampaignStats.AttemptID = objSubject.AttemptID;
                    objCampaignStats.DataSourceID = objSubject.DataSourceID;
                    objCampaignStats.Date = DateTime.Now.Date;
                    new ZENLENIA.Model.BusinessLayer.E9CampaignStatsFactory().Insert(objCampaignStats);
                    objCampaignStatsList.Add(objCampaignStats);
                }
                // The daily counters are capped by the progress row's Sent; with several matching
                // progress rows, the daily row is updated once per row.
                if (objCampaignStatsList.Count > 0)
                {
                    if (objActualEmail.Rejections < objActualEmail.Sent)
                        objCampaignStatsList[0].Rejected = objCampaignStatsList[0].Rejected < objList[i].Sent ? objCampaignStatsList[0].Rejected + objTempEmail.Rejections : objCampaignStatsList[0].Rejected;
                    if (objActualEmail.Success < objActualEmail.Sent)
                        objCampaignStatsList[0].Success = objCampaignStatsList[0].Success < objList[i].Sent ? objCampaignStatsList[0].Success + objTempEmail.Success : objCampaignStatsList[0].Success;
                    if (objActualEmail.Browsed < objActualEmail.Sent)
                        objCampaignStatsList[0].Browsed = objCampaignStatsList[0].Browsed < objList[i].Sent ? objCampaignStatsList[0].Browsed + objTempEmail.Browsed : objCampaignStatsList[0].Browsed;
                    if (objActualEmail.Read < objActualEmail.Sent)
                        objCampaignStatsList[0].Read = objCampaignStatsList[0].Read < objList[i].Sent ? objCampaignStatsList[0].Read + objTempEmail.Read : objCampaignStatsList[0].Read;
                    if (objActualEmail.DeletedNotRead < objActualEmail.Sent)
                        objCampaignStatsList[0].Deleted = objCampaignStatsList[0].Deleted < objList[i].Sent ? objCampaignStatsList[0].Deleted + objTempEmail.DeletedNotRead : objCampaignStatsList[0].Deleted;
                    if (objActualEmail.NotExist < objActualEmail.Sent)
                        objCampaignStatsList[0].NotExists = objCampaignStatsList[0].NotExists < objList[i].Sent ? objCampaignStatsList[0].NotExists + objTempEmail.NotExist : objCampaignStatsList[0].NotExists;
                    if (objTempEmail.Unsubscribe)
                        objCampaignStatsList[0].Unsubscribe = objCampaignStatsList[0].Unsubscribe < objList[i].Sent ? objCampaignStatsList[0].Unsubscribe + 1 : objCampaignStatsList[0].Unsubscribe;
                    new ZENLENIA.Model.BusinessLayer.E9CampaignStatsFactory().Update(objCampaignStatsList[0]);
                }
            }
        }

        /// <summary>
        /// Finds the contact by address in objTempEmail's data source. If it is not already
        /// unsubscribed, the contact is flagged and saved and the data source's ValidRecords is
        /// lowered by 1. A repeat unsubscribe changes nothing, so ValidRecords drops only once
        /// while the flag stays set.
        /// </summary>
        private void UnsubscribeEmailAddress(ref ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objTempEmail, long _CampaignID)
        {
            try
            {
                long dsID = objTempEmail.DataSourceID;
                List<ZENLENIA.Model.BusinessLayer.E9DataSourceCollection> objList = new ZENLENIA.Model.BusinessLayer.E9DataSourceCollectionFactory(dsID).GetAllBy(ZENLENIA.Model.BusinessLayer.E9DataSourceCollection.E9DataSourceCollectionFields.Data1, objTempEmail.Data1);
                objList = (from obj in objList where obj.DataSourceID == dsID select obj).ToList();
                if (objList.Count > 0)
                {
                    if (objList[0].Unsubscribe == false)
                    {
                        objList[0].Unsubscribe = true;
                        new ZENLENIA.Model.BusinessLayer.E9DataSourceCollectionFactory(dsID)
                            .Update(objList[0]);

                        ZENLENIA.Model.BusinessLayer.E9DataSourcesFactory objDataSourceFactory = new ZENLENIA.Model.BusinessLayer.E9DataSourcesFactory();
                        ZENLENIA.Model.BusinessLayer.E9DataSources objDataSource = objDataSourceFactory.GetByPrimaryKey(new ZENLENIA.Model.BusinessLayer.E9DataSourcesKeys(objTempEmail.DataSourceID));
                        objDataSource.ValidRecords += -1;
                        objDataSourceFactory.Update(objDataSource);
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Records at most one vote per contact and poll. The total is summed over all the poll's
        /// result rows, then IsVoterIDExists narrows the list to this data source and checks
        /// whether the contact already voted there. For an open poll it reuses the row for the same
        /// option, data source, attempt, campaign, message and day, or else the new one. It appends
        /// the contact to that row, saves it and may close the poll.
        /// </summary>
        private void CastVote(ZENLENIA.Model.BusinessLayer.E9PollResults objPollResult, ZENLENIA.Model.BusinessLayer.E9DataSourceCollection objEmail)
        {
            try
            {
                // VoterID and VoterIP are cleared so a new row starts with empty voter lists; a
                // reused row brings its own.
                objPollResult.DataSourceID = objEmail.DataSourceID;
                objPollResult.VoterID = string.Empty;
                objPollResult.VoterIP = string.Empty;

                List<ZENLENIA.Model.BusinessLayer.E9PollResults> objPollResultList = new ZENLENIA.Model.BusinessLayer.E9PollResultsFactory().GetAllBy(ZENLENIA.Model.BusinessLayer.E9PollResults.E9PollResultsFields.PollID, objPollResult.PollID);

                long totalVotes = objPollResultList.Select(obj => obj.TotalVotes).Sum();
                if (IsVoterIDExists(ref objPollResultList, objEmail.DataSourceID, objEmail.ID) == false)
                {
                    ZENLENIA.Model.BusinessLayer.E9Polls objPoll = new ZENLENIA.Model.BusinessLayer.E9PollsFactory().GetByPrimaryKey(new ZENLENIA.Model.BusinessLayer.E9PollsKeys(objPollResult.PollID));

                    if (objPoll.Status == Common.Enums.PollStatus.Opened)
                    {
                        objPollResultList = (from obj in objPollResultList where obj.PollOptionID == objPollResult.PollOptionID && obj.DataSourceID == objPollResult.DataSourceID && obj.AttemptID == objPollResult.AttemptID && obj.CampaignID == objPollResult.CampaignID && obj.MessageID == objPollResult.MessageID && obj.UpdateDate.ToString("dd/MMM/yyyy") == objPollResult.UpdateDate.ToString("dd/MMM/yyyy") select obj).ToList();

                        if (objPollResultList.Count > 0)
                        {
                            objPollResult = objPollResultList[0];
                        }
                        if (objPollResult.VoterID.Contains("~" + objEmail.ID + "~") == false)
                        {
                            objPollResult.TotalVotes += 1;
                            // Voter lists hold each ID between tildes so Contains matches whole
                            // IDs. Example: "~5~" plus contact 9 becomes "~5" plus "~9~", giving
                            // "~5~9~", and an empty list gives "~9~".
                            objPollResult.VoterID = objPollResult.VoterID.TrimEnd('~') + "~" + objEmail.ID + "~";
                            if (objPollResult.VoterIP.Contains("~" + objEmail.IPAddress + "~") == false)
                                objPollResult.VoterIP = objPollResult.VoterIP.TrimEnd('~') + "~" + objEmail.IPAddress + "~";
                        }
                        if (objPollResult.ID > 0)
                            new ZENLENIA.Model.BusinessLayer.E9PollResultsFactory().Update(objPollResult);
                        else
                            new ZENLENIA.Model.BusinessLayer.E9PollResultsFactory().Insert(objPollResult);

                        // Auto-close is checked only when a vote is cast: either the total
                        // including this vote reaches MaxVote, so 9 earlier votes plus 1 close a
                        // poll with MaxVote 10, or ExpiryDate has already passed.
                        if (objPoll.AutoClose)
                        {
                            if (objPoll.CloseType == Common.Enums.PollCloseType.AtMaximumVotes)
                            {
                                totalVotes += 1;
                                if (totalVotes >= objPoll.MaxVote)
                                {
                                    objPoll.Status = Common.Enums.PollStatus.Closed;
                                    new ZENLENIA.Model.BusinessLayer.E9PollsFactory().Update(objPoll);
                                }
                            }
                            else if (objPoll.CloseType == Common.Enums.PollCloseType.AtExpireDate)
                            {
                                if (objPoll.ExpiryDate < DateTime.Now)
                                {
                                    objPoll.Status = Common.Enums.PollStatus.Closed;
                                    new ZENLENIA.Model.BusinessLayer.E9PollsFactory().Update(objPoll);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
            }
        }

        /// <summary>
        /// Replaces the caller's list with its rows for data source dsID, which CastVote then
        /// filters further, and reports whether any of them lists contactID between tildes. An
        /// exception is logged and treated as not voted.
        /// </summary>
        private bool IsVoterIDExists(ref List<ZENLENIA.Model.BusinessLayer.E9PollResults> objResultsList, long dsID, long contactID)
        {
            try
            {
                objResultsList = objResultsList.Where(obj => obj.DataSourceID == dsID).ToList();
                for (int i = 0; i < objResultsList.Count; i++)
                {
                    if (objResultsList[i].VoterID.Contains("~" + contactID + "~"))
                        return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Common.Logs.ErrorLog(ex);
                return false;
            }
        }
    }
}

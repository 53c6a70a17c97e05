/*
 * Tests the POP3 mailbox pass against the local server by writing raw messages straight into its
 * Maildir and then reading back what the pass stored in the database. Each test starts from a
 * fresh user data folder and an emptied mailbox. Campaign then stores a campaign, an attempt,
 * Bob's contact list, the progress and subject rows, the sender mailbox and the email settings,
 * and returns an engine wired to that mailbox. Campaign must run before Headers, Contact or
 * Progress, because those read the IDs it sets. Results are checked by re-reading rows by key and
 * by counting the files left in the Maildir.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using ZENLENIA.Model.Application;
using ZENLENIA.Model.BusinessLayer;
using ZENLENIA.Model.Engine;

namespace Tests
{
    /// <summary>
    /// POP3Engine against the local dovecot (127.0.0.1:11010, mailbox "bounces"), joined as the bounce manager joins it.
    /// </summary>
    public class Pop3EngineTests
    {
        /// <summary>
        /// The root is MM_RUN if set, else /tmp/mmbm, with pop3/bounces/Maildir appended. Deliver
        /// and MailsLeft work on this folder directly, so their counts match the server only when
        /// it serves this same Maildir for the "bounces" login.
        /// </summary>
        static readonly string Maildir = Path.Combine(Environment.GetEnvironmentVariable("MM_RUN") ?? "/tmp/mmbm", "pop3", "bounces", "Maildir");
        const string Bob = "bob@example.net";

        /// <summary>
        /// These are set by Campaign and stay null until it runs; Headers, Contact and Progress
        /// read their IDs.
        /// </summary>
        E9Campaigns campaign;
        E9CampaignAttempts attempt;
        E9DataSources list;
        E9DataSourceCollection contact;
        E9CampaignProgress progress;

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own restored database.
        /// The files in new and cur are deleted so that only mail delivered by this test is in the
        /// mailbox; tmp is left alone.
        /// </summary>
        public Pop3EngineTests()
        {
            UserData.New();
            foreach (string f in Directory.GetFiles(Path.Combine(Maildir, "new")).Concat(Directory.GetFiles(Path.Combine(Maildir, "cur"))))
                File.Delete(f);
        }

        /// <summary>A campaign with one attempt sent once to Bob's contact list from the "bounces" mailbox, and the engine for it.</summary>
        POP3Engine Campaign(bool deleteAfterProcessing = true)
        {
            // Rows are inserted parent first, because each Insert fills in the ID that the
            // following rows reference: campaign.ID, then attempt.ID, list.ID and mailbox.ID.
            campaign = new E9Campaigns { GroupID = 1, Name = "Spring", Description = "", AutoDurationValues = "" };
            new E9CampaignsFactory().Insert(campaign);
            attempt = new E9CampaignAttempts { CampaignID = campaign.ID, AttemptNo = 1, StartDate = DateTime.Now };
            new E9CampaignAttemptsFactory().Insert(attempt);
            list = new E9DataSources { GroupID = 1, Name = "Customers", IsFirstRowHeader = true, RecordsFound = 1, ValidRecords = 1 };
            new E9DataSourcesFactory().Insert(list);
            // Sent = 1 and Status = true make Bob an already-mailed, active contact. That lets the
            // bounce test see Status turn false.
            contact = new E9DataSourceCollection { DataSourceID = list.ID, Data1 = Bob, Sent = 1, Status = true, IPAddress = "", IPAddressList = "", UpdateDate = DateTime.Now };
            new E9DataSourceCollectionFactory(list.ID).Insert(contact);
            new E9CampaignDataSourceFactory().Insert(new E9CampaignDataSource { CampaignID = campaign.ID, AttemptID = attempt.ID, DataSourceID = list.ID });
            progress = new E9CampaignProgress { CampaignID = campaign.ID, AttemptID = attempt.ID, DataSourceID = list.ID, Total = 1, Sent = 1 };
            new E9CampaignProgressFactory().Insert(progress);
            // the row SMTPEngine.SubjectEntry writes when it sends
            new E9CampaignAttemptDataSourceSubjectFactory().Insert(new E9CampaignAttemptDataSourceSubject { CampaignID = campaign.ID, AttemptID = attempt.ID, DataSourceID = list.ID, MessageID = 1, Subject = "Spring offer", Date = DateTime.Now });
            E9SenderAccountsEmail mailbox = new E9SenderAccountsEmail { GroupID = 1, Name = "Bounces", Email = "bounces@example.com", UserID = "bounces", Password = "bounces-pass", SMTP = "127.0.0.1", SMTPPort = 10025, POP3 = "127.0.0.1", POP3Port = 11010, Sent = 1 };
            new E9SenderAccountsEmailFactory().Insert(mailbox);
            new E9CampaignSenderAccountsEmailFactory().Insert(new E9CampaignSenderAccountsEmail { CampaignID = campaign.ID, AttemptID = attempt.ID, SenderAccountsEmailID = mailbox.ID });
            // A batch size of 2 is smaller than the three and five mails that the batch tests
            // deliver, so those tests cover more than one batch.
            E9CampaignsEmailSettings settings = new E9CampaignsEmailSettings { CampaignID = campaign.ID, AttemptID = attempt.ID, POP3DeleteAfterProcessing = deleteAfterProcessing, POP3DeletingBatchSize = 2 };
            new E9CampaignsEmailSettingsFactory().Insert(settings);
            // This is a static field, so it holds the campaign of whichever test ran Campaign
            // last.
            Wizards.objCampaign = campaign;
            // The single mailbox is both the engine's account list and its current EmailAccount,
            // so a change to EmailAccount also changes the list entry.
            return new POP3Engine { MailBoxAcccountList = new List<E9SenderAccountsEmail> { mailbox }, CampaignSettings = settings, EmailAccount = mailbox };
        }

        /// <summary>The headers SMTPEngine puts on each campaign mail.</summary>
        string Headers(string browsedIP = "127.0.0.1")
        {
            return "X-MsgId: 1\nX-Time: " + DateTime.Now + "\nX-BrowsedIP: " + browsedIP + "\nX-Address: " + Bob + "\nX-DataSourceID: " + list.ID
                + "\nX-ContactID: " + contact.ID + "\nX-CampaignID: " + campaign.ID + "\nX-AttemptID: " + attempt.ID + "\n";
        }

        /// <summary>
        /// The file is written to tmp and then moved into new, so the server never lists a
        /// half-written mail. Ticks plus a GUID keep the names unique within a test.
        /// </summary>
        static void Deliver(string mail)
        {
            string name = DateTime.Now.Ticks + "." + Guid.NewGuid().ToString("N") + ".test";
            File.WriteAllText(Path.Combine(Maildir, "tmp", name), mail);
            File.Move(Path.Combine(Maildir, "tmp", name), Path.Combine(Maildir, "new", name));
        }

        /// <summary>
        /// Mail the server has moved to cur after reading still counts, so only a deletion lowers
        /// this number.
        /// </summary>
        static int MailsLeft()
        {
            return Directory.GetFiles(Path.Combine(Maildir, "new")).Length + Directory.GetFiles(Path.Combine(Maildir, "cur")).Length;
        }

        /// <summary>
        /// The row is re-read by key on each call, so asserts see what the engine stored and not
        /// the in-memory contact.
        /// </summary>
        E9DataSourceCollection Contact() { return new E9DataSourceCollectionFactory(list.ID).GetByPrimaryKey(new E9DataSourceCollectionKeys(contact.ID)); }

        E9CampaignProgress Progress() { return new E9CampaignProgressFactory().GetByPrimaryKey(new E9CampaignProgressKeys(progress.ID)); }

        [Fact]
        public void BounceManagersStatisticsPassMarksTheBouncedContactCountsItAndDeletesTheMail()
        {
            // The returned engine goes unused here; the pass is run by the form's
            // RunStatsCollection from the stored rows. Deletion after processing stays on by
            // default.
            Campaign();
            // This is a delivery-status report whose rfc822-headers part carries Headers(), so the
            // bounce names the contact, list, campaign and attempt by ID.
            Deliver("Return-Path: <>\nFrom: MAILER-DAEMON@mx.example.net (Mail Delivery System)\nSubject: Undelivered Mail Returned to Sender\nTo: bounces@example.com\n"
                + "MIME-Version: 1.0\nContent-Type: multipart/report; report-type=delivery-status; boundary=\"B\"\n\n--B\nContent-Type: text/plain\n\n"
                + "Your message could not be delivered to one or more recipients.\n\n<" + Bob + ">: host mx.example.net said: 550 5.1.1 User unknown\n\n"
                // the header block in the order in which SMTPEngine's mails leave under Mono
                + "--B\nContent-Type: text/rfc822-headers\n\nDate: " + DateTime.Now.ToString("r") + "\nFrom: bounces@example.com\nTo: " + Bob + "\nSubject: Spring offer\nPriority: normal\n"
                + "Sender: bounces@example.com\nReply-To: bounces@example.com\nMIME-Version: 1.0\n" + Headers() + "\n--B--\n");

            using (MMBounceManager.frmBounceManager form = new MMBounceManager.frmBounceManager())
                form.RunStatsCollection();

            Assert.Equal(1, Contact().Rejections);
            Assert.False(Contact().Status);
            Assert.Equal(1, Progress().Rejected);
            // Single throws unless exactly one stats row for this campaign is dated today.
            E9CampaignStats today = new E9CampaignStatsFactory().GetAllBy(E9CampaignStats.E9CampaignStatsFields.CampaignID, campaign.ID).Single(s => s.Date.Date == DateTime.Today);
            Assert.Equal(1, today.Rejected);
            // No mail is left, because deleteAfterProcessing defaults to true.
            Assert.Equal(0, MailsLeft());
        }

        [Fact]
        public void BounceNamingOnlyTheAddressIsFoundBySubjectAndKept()
        {
            // Deletion is off, so the processed mail stays and MailsLeft is 1.
            POP3Engine engine = Campaign(deleteAfterProcessing: false);
            // This bounce carries no X- headers, only Bob's address and the subject "Spring
            // offer", which matches the stored subject row.
            Deliver("Return-Path: <>\nFrom: MAILER-DAEMON@mx.example.net\nSubject: failure notice\nTo: bounces@example.com\n\n"
                + "Hi. This is the qmail-send program at mx.example.net.\nI'm afraid I wasn't able to deliver your message to the following addresses.\n\n"
                + "<" + Bob + ">:\nRemote host said: 550 5.1.1 User unknown\n\n--- Below this line is a copy of the message.\n\n"
                + "Return-Path: <bounces@example.com>\nFrom: bounces@example.com\nSubject: Spring offer\nTo: " + Bob + "\n\nHello Bob\n");

            engine.StartMailBoxVerification();

            Assert.Equal(1, Contact().Rejections);
            Assert.Equal(1, Contact().NotExist);
            Assert.Equal(1, Progress().NotExists);
            Assert.Equal(1, MailsLeft());
        }

        [Fact]
        public void BounceForAnAddressInTwoListsMarksItsContactInEach()
        {
            POP3Engine engine = Campaign(deleteAfterProcessing: false);
            // A second list holds Amy and then Bob, so Bob's address exists in both lists.
            E9DataSources second = new E9DataSources { GroupID = 1, Name = "Partners", IsFirstRowHeader = true, RecordsFound = 2, ValidRecords = 2 };
            new E9DataSourcesFactory().Insert(second);
            E9DataSourceCollectionFactory partners = new E9DataSourceCollectionFactory(second.ID);
            foreach (string address in new[] { "amy@example.org", Bob })
                partners.Insert(new E9DataSourceCollection { DataSourceID = second.ID, Data1 = address, Sent = 1, Status = true, IPAddress = "", IPAddressList = "", UpdateDate = DateTime.Now });
            // Without a subject row for the second list, a subject match could reach only the
            // first list.
            new E9CampaignAttemptDataSourceSubjectFactory().Insert(new E9CampaignAttemptDataSourceSubject { CampaignID = campaign.ID, AttemptID = attempt.ID, DataSourceID = second.ID, MessageID = 1, Subject = "Spring offer", Date = DateTime.Now });
            Deliver("Return-Path: <>\nFrom: MAILER-DAEMON@mx.example.net\nSubject: failure notice\nTo: bounces@example.com\n\n"
                + "<" + Bob + ">:\nRemote host said: 550 5.1.1 User unknown\n\n--- Below this line is a copy of the message.\n\n"
                + "From: bounces@example.com\nSubject: Spring offer\nTo: " + Bob + "\n\nHello Bob\n");

            engine.StartMailBoxVerification();

            Assert.Equal(1, Contact().Rejections);
            // Ordered by ID, Amy comes first with 0 and Bob second with 1, so only the bounced
            // address is marked in the second list.
            Assert.Equal(new[] { 0, 1 }, partners.GetAll().OrderBy(c => c.ID).Select(c => c.Rejections));
        }

        [Fact]
        public void MailboxLargerThanTheDeletingBatchIsWalkedOnce()
        {
            POP3Engine engine = Campaign(deleteAfterProcessing: false);
            for (int i = 0; i < 3; i++)
                Deliver("Subject: mail " + i + "\n\ntext\n");

            // The pass runs on its own thread, so a pass that never ends fails the 60-second Join
            // instead of hanging the test run. IsBackground keeps that thread from holding the
            // process open.
            System.Threading.Thread run = new System.Threading.Thread(engine.StartMailBoxVerification) { IsBackground = true };
            run.Start();

            Assert.True(run.Join(60000));
            // With three mails and a batch size of 2, exactly 3 processed means no mail was read
            // twice. Deletion is off, so all three stay.
            Assert.Equal(3, engine.ProcessedEmails);
            Assert.Equal(3, MailsLeft());
        }

        [Fact]
        public void ReadReceiptMarksContactRead()
        {
            POP3Engine engine = Campaign();
            // A read receipt from Bob with the original subject quoted. Read is counted while
            // Status stays true.
            Deliver("Return-Path: <" + Bob + ">\nFrom: Bob <" + Bob + ">\nSubject: Read: Spring offer\nTo: bounces@example.com\nContent-Type: text/plain\n\n"
                + "Your message\n\n  To: " + Bob + "\n  Subject: Spring offer\n\nwas read on " + DateTime.Now + ".\n");

            engine.StartMailBoxVerification();

            Assert.Equal(1, Contact().Read);
            Assert.True(Contact().Status);
            Assert.Equal(1, Progress().Read);
        }

        [Fact]
        public void UnsubscribeNotificationUnsubscribesContact()
        {
            POP3Engine engine = Campaign();
            // The notification carries the X- headers with a browsed IP of 192.0.2.7.
            Deliver("From: bounces@example.com\nSubject: Notification: Email Unsubscribed By Reciepient\nTo: bounces@example.com\n" + Headers("192.0.2.7")
                + "\n" + Bob + " unsubscribed.\n");

            engine.StartMailBoxVerification();

            Assert.True(Contact().Unsubscribe);
            Assert.Equal(1, Progress().Unsubscribe);
            // The list started with ValidRecords = 1, so unsubscribing Bob brings it to 0.
            Assert.Equal(0, new E9DataSourcesFactory().GetByPrimaryKey(new E9DataSourcesKeys(list.ID)).ValidRecords);
        }

        [Fact]
        public void TestConnectionChecksTheLogin()
        {
            POP3Engine engine = Campaign();
            Assert.True(engine.TestConnection());
            // This changes the same object the engine holds as EmailAccount, so the second call
            // logs in with the wrong password.
            engine.EmailAccount.Password = "wrong";
            Assert.False(engine.TestConnection());
        }

        [Fact]
        public void GetInboxSizeCountsTheMails()
        {
            POP3Engine engine = Campaign();
            for (int i = 0; i < 3; i++)
                Deliver("Subject: mail " + i + "\n\ntext\n");

            engine.GetInboxSize();

            // The count is written onto the EmailAccount object, not returned.
            Assert.Equal(3, engine.EmailAccount.Inbox);
        }

        [Fact]
        public void DeleteAllEmptiesTheMailboxInBatches()
        {
            POP3Engine engine = Campaign();
            // Five mails with a batch size of 2 take three batches if deletion follows that
            // setting. All five must go for MailsLeft to reach 0.
            for (int i = 0; i < 5; i++)
                Deliver("Subject: mail " + i + "\n\ntext\n");

            engine.DeleteAll();

            Assert.Equal(5, engine.DeletedEmails);
            Assert.Equal(0, MailsLeft());
        }
    }
}

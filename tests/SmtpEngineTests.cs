/*
 * Runs email campaigns end to end against the local SMTP and POP3 servers. Run creates a fresh
 * user data store with one campaign attempt, one message, one data source and progress row per
 * address list, one sender account and its settings. Engine then builds the SMTPEngine from the
 * attempt ID alone. After StartCampaign returns, tests read the raw mails from the Maildir "new"
 * folder, keep only those that contain the run's token, and decode their quoted-printable HTML
 * with Html. Counters are checked on contacts, progress, message and stats rows. SMTP port 1
 * serves as the failing server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using MMBounceManager;
using Xunit;
using ZENLENIA.Model.Application;
using ZENLENIA.Model.BusinessLayer;
using ZENLENIA.Model.Engine;
using Common.Enums;
using BodyType = ZENLENIA.Model.Application.MessageOptions.MessageBodyType;

namespace Tests
{
    /// <summary>
    /// Email campaigns sent by SMTPEngine as ctrlCoreCampaignProcessing sets it up, over the local servers:
    /// SMTP 127.0.0.1:10025 delivering into $MM_RUN/smtp/Maildir, POP3 127.0.0.1:11010 (user sender).
    /// </summary>
    public class SmtpEngineTests
    {
        const int Smtp = 10025, Refused = 1;

        /// <summary>A campaign attempt in a fresh user data folder, one contact list per address array.</summary>
        class Run
        {
            /// <summary>
            /// Ten hex characters that appear in the campaign name, the subject and the sender and
            /// contact domains. Mails uses them to tell this run's messages apart in a Maildir
            /// shared with other runs.
            /// </summary>
            public string Token = Guid.NewGuid().ToString("N").Substring(0, 10);
            public E9Campaigns Campaign;
            public E9CampaignAttempts Attempt;
            public E9ComposeBodyEmail Message;
            public E9SenderAccountsEmail Sender;
            public E9CampaignsEmailSettings Settings;
            /// <summary>
            /// One list of inserted contacts per address array, in the same order as the data
            /// sources.
            /// </summary>
            public List<List<E9DataSourceCollection>> Lists = new List<List<E9DataSourceCollection>>();

            public Run(string body, BodyType view, int smtpPort, params string[][] lists)
            {
                UserData.New();
                Campaign = UserData.Insert(new E9Campaigns { GroupID = 1, Name = "Campaign " + Token, SubmitDate = DateTime.Now, AutoStartDate = DateTime.Now, AutoLastDate = DateTime.Now }, new E9CampaignsFactory().Insert);
                Attempt = UserData.Insert(new E9CampaignAttempts { CampaignID = Campaign.ID, AttemptNo = 1, StartDate = DateTime.Now }, new E9CampaignAttemptsFactory().Insert);
                // Unsubscribe = true is why the tests look for an unsubscribe link. From, Sender
                // and Reply-To all follow the sender account unless a test changes them.
                Message = UserData.Insert(new E9ComposeBodyEmail { GroupID = 1, TemplateID = "None", Subject = "News " + Token, Body = body, ViewType = view, Unsubscribe = true, AddressField = "To",
                    Encoding = MessageOptions.Encodings.UTF8, DeliveryReciept = MessageOptions.DeliveryReciepts.None, SenderAddressOption = MessageOptions.SenderAddressOptions.Sender,
                    FromAddressOption = MessageOptions.FromAddressOptions.Sender, ReplyToOption = MessageOptions.ReplyAddressOptions.Sender }, new E9ComposeBodyEmailFactory().Insert);
                // Each address array gets its own data source, campaign link, contacts and
                // progress row, so a second array forms a second contact list in the same attempt.
                foreach (string[] list in lists)
                {
                    E9DataSources source = UserData.Insert(new E9DataSources { GroupID = 1, Name = "List " + Token, SubmitDate = DateTime.Now }, new E9DataSourcesFactory().Insert);
                    UserData.Insert(new E9CampaignDataSource { CampaignID = Campaign.ID, AttemptID = Attempt.ID, DataSourceID = source.ID }, new E9CampaignDataSourceFactory().Insert);
                    // A name without "@" becomes a full address, so "ann" gives ann@<token>.test
                    // with ann-first, ann-last and ann-city. A name containing "@", such as
                    // "bad@@x", is kept as it is, including when it is malformed.
                    Lists.Add(list.Select(name => UserData.Insert(new E9DataSourceCollection { DataSourceID = source.ID, Data1 = name.Contains("@") ? name : name + "@" + Token + ".test",
                        FirstName = name + "-first", LastName = name + "-last", City = name + "-city", UpdateDate = DateTime.Now }, new E9DataSourceCollectionFactory(source.ID).Insert)).ToList());
                    // Total is the list length, and the status starts as Pending for every list.
                    UserData.Insert(new E9CampaignProgress { CampaignID = Campaign.ID, AttemptID = Attempt.ID, DataSourceID = source.ID, Total = list.Length, Status = CampaignProgressStatus.Pending }, new E9CampaignProgressFactory().Insert);
                }
                Sender = UserData.Insert(new E9SenderAccountsEmail { GroupID = 1, Name = "Sender", Email = "sender@" + Token + ".test", UserID = "sender", Password = "sender-pass",
                    SMTP = "127.0.0.1", SMTPPort = smtpPort, POP3 = "127.0.0.1", POP3Port = 11010 }, new E9SenderAccountsEmailFactory().Insert);
                UserData.Insert(new E9CampaignSenderAccountsEmail { CampaignID = Campaign.ID, AttemptID = Attempt.ID, SenderAccountsEmailID = Sender.ID }, new E9CampaignSenderAccountsEmailFactory().Insert);
                // The engine is created from the attempt ID only. Tests that change these settings
                // or the message after this point write them back with Update before calling
                // Engine.
                Settings = UserData.Insert(new E9CampaignsEmailSettings { CampaignID = Campaign.ID, AttemptID = Attempt.ID, ComposedEmailID = Message.ID, SendingDelay = 20000, ResendFailedEmails = 0,
                    SMTPTimeOut = 20000, SMTPConnLimit = 1, DoAuthentication = true, POP3DeletingBatchSize = 1 }, new E9CampaignsEmailSettingsFactory().Insert);
            }

            /// <summary>The engine as the progress control sets it up for this attempt.</summary>
            public SMTPEngine Engine()
            {
                // Set just before CreateEngine, like the progress control does. The field is
                // static and shared with the SMS tests.
                Wizards.objCampaign = Campaign;
                return ctrlCoreCampaignProcessing.CreateEngine(Attempt.ID);
            }

            /// <summary>The delivered mails of this run, raw.</summary>
            public List<string> Mails()
            {
                // Falls back to /tmp/mmbm when MM_RUN is unset. Only files in "new" are read.
                return Directory.GetFiles(Path.Combine(Environment.GetEnvironmentVariable("MM_RUN") ?? "/tmp/mmbm", "smtp", "Maildir", "new")).Select(File.ReadAllText).Where(m => m.Contains(Token)).ToList();
            }

            public List<E9CampaignProgress> Progress()
            {
                // One row per contact list of the attempt.
                return new E9CampaignProgressFactory().GetAllBy(E9CampaignProgress.E9CampaignProgressFields.AttemptID, Attempt.ID);
            }
        }

        /// <summary>The quoted-printable text/html body of a raw mail, decoded.</summary>
        static string Html(string mail)
        {
            // Takes everything after the first blank line, which assumes LF line endings, and
            // removes quoted-printable soft breaks "=\n".
            string body = Regex.Replace(mail.Substring(mail.IndexOf("\n\n") + 2), "=\n", "");
            // Each "=XX" becomes a char holding that byte, and the whole sequence is then read as
            // UTF-8 bytes. For example, "=C3=A9" gives the chars 0xC3 and 0xA9, which decode to
            // "é".
            return Encoding.UTF8.GetString(Regex.Replace(body, "=([0-9A-F]{2})", m => ((char)Convert.ToByte(m.Groups[1].Value, 16)).ToString()).Select(c => (byte)c).ToArray());
        }

        [Fact]
        public void AnAttemptDeliversEachContactsMailAndCountsIt()
        {
            Run run = new Run("<p>Dear {First Name} {Last Name} of {City}</p>", BodyType.HTML, Smtp, new[] { "ann", "bob" });
            SMTPEngine engine = run.Engine();
            engine.StartCampaign();

            Assert.True(engine.Finished);
            List<string> mails = run.Mails();
            Assert.Equal(2, mails.Count);
            foreach (E9DataSourceCollection sent in run.Lists[0])
            {
                // The contact is reloaded from the store, because the inserted copy does not show
                // the Sent counter that the engine updated.
                E9DataSourceCollection contact = new E9DataSourceCollectionFactory(sent.DataSourceID).GetByPrimaryKey(new E9DataSourceCollectionKeys(sent.ID));
                // The trailing "\n" keeps contact ID 1 from also matching a header for ID 10.
                string mail = mails.Single(m => m.Contains("X-ContactID: " + contact.ID + "\n"));
                Assert.Contains("X-CampaignID: " + run.Campaign.ID, mail);
                string html = Html(mail);
                Assert.Contains("Dear " + contact.FirstName + " " + contact.LastName + " of " + contact.City, html);
                Assert.Contains("E9Unsubscribe.aspx?MID=", html);
                Assert.Equal(1, contact.Sent);
            }
            Assert.Equal(2, run.Progress().Single().Sent);
            E9CampaignStats stats = new E9CampaignStatsFactory().GetAllBy(E9CampaignStats.E9CampaignStatsFields.AttemptID, run.Attempt.ID).Single();
            // The stats row is expected to be dated today, with one row for the attempt.
            Assert.Equal(DateTime.Today, stats.Date.Date);
            Assert.Equal(2, stats.Sent);
        }

        [Fact]
        public void SendsThatOverlapEachCarryTheirOwnContactsMail()
        {
            Run run = new Run("<p>Dear {First Name}</p>", BodyType.HTML, Smtp, new[] { "ann", "bob", "cy", "dan", "eve", "fay" });
            // With no delay, the six sends can overlap. The test then checks that each mail
            // carries the placeholders and ID of its own recipient.
            run.Settings.SendingDelay = 0;
            Assert.True(new E9CampaignsEmailSettingsFactory().Update(run.Settings));
            run.Engine().StartCampaign();

            List<string> mails = run.Mails();
            foreach (E9DataSourceCollection contact in run.Lists[0])
            {
                // X-RcptTo is matched with a trailing "\n", so that one address cannot match a
                // longer one.
                string mail = mails.Single(m => m.Contains("X-RcptTo: " + contact.Data1 + "\n"));
                Assert.Contains("X-ContactID: " + contact.ID + "\n", mail);
                // The "<" that follows shows the first name ends exactly where the paragraph
                // closes.
                Assert.Contains("Dear " + contact.FirstName + "<", Html(mail));
            }
            Assert.Equal(6, mails.Count);
            Assert.Equal(6, new E9ComposeBodyEmailFactory().GetByPrimaryKey(new E9ComposeBodyEmailKeys(run.Message.ID)).Sent);
        }

        [Fact]
        public void APlainTextMessageGetsTheSalutationAndTheContactsData()
        {
            // The HTML body is empty. The plain text body set below is what gets sent.
            Run run = new Run("", BodyType.PlainText, Smtp, new[] { "gus" });
            run.Message.PlainTextBody = "Hello {First Name} of {City}";
            run.Message.SalutationRequired = true;
            run.Message.SalutationTitle = "Dear";
            run.Message.SalutationName = "FirstName";
            Assert.True(new E9ComposeBodyEmailFactory().Update(run.Message));
            run.Engine().StartCampaign();

            // The expectation has the salutation, then whitespace, then the body, with the City
            // value upper-cased.
            Assert.Matches(@"Dear gus-first\s+Hello gus-first of GUS-CITY", Html(run.Mails().Single()));
        }

        [Fact]
        public void ARefusedContactIsKeptAsNonProcessedAndTheResendDeliversIt()
        {
            // Port 1 makes the only sender fail, so the contact ends up as a non-processed row.
            Run run = new Run("<p>Hi {First Name}</p>", BodyType.HTML, Refused, new[] { "cy" });
            SMTPEngine engine = run.Engine();
            engine.StartCampaign();

            Assert.Empty(run.Mails());
            Assert.Equal(1, run.Progress().Single().Failed);
            E9NonProcessedEmails failed = new E9NonProcessedEmailsFactory().GetAllBy(E9NonProcessedEmails.E9NonProcessedEmailsFields.CampaignID, run.Campaign.ID).Single();
            Assert.Equal(run.Lists[0][0].Data1, failed.Data1);

            // The port is changed on the engine's own sender list, which is what the resend pass
            // uses.
            engine.SenderEmailsList[0].SMTPPort = Smtp;
            engine.Resend = true;
            engine.ResendEmails = new List<E9NonProcessedEmails> { failed };
            engine.StartFailedProcessing();

            Assert.Contains("Hi cy-first", Html(run.Mails().Single()));
            Assert.Empty(new E9NonProcessedEmailsFactory().GetAllBy(E9NonProcessedEmails.E9NonProcessedEmailsFields.CampaignID, run.Campaign.ID));
            // After the resend, the failure moves to Sent on the progress row and in the stats.
            Assert.Equal(new long[] { 1, 0 }, new[] { run.Progress().Single().Sent, run.Progress().Single().Failed });
            E9CampaignStats stats = new E9CampaignStatsFactory().GetAllBy(E9CampaignStats.E9CampaignStatsFields.AttemptID, run.Attempt.ID).Single();
            Assert.Equal(new long[] { 1, 0 }, new[] { stats.Sent, stats.Failed });
        }

        [Fact]
        public void ATestMailReportsNothingForAWorkingSenderAndTheErrorForARefusedOne()
        {
            // No contact lists, since a test mail needs only the sender account.
            Run run = new Run("", BodyType.HTML, Smtp);
            SMTPEngine engine = run.Engine();
            engine.EmailAccount = run.Sender;
            // An empty string means the test mail went through. It is delivered to the sender's
            // own address.
            Assert.Equal("", engine.SendTestEmail());
            Assert.Contains("X-RcptTo: " + run.Sender.Email, run.Mails().Single());

            // engine.EmailAccount is the same object as run.Sender, so changing the port here
            // affects the next test mail.
            run.Sender.SMTPPort = Refused;
            Assert.NotEqual("", engine.SendTestEmail());
        }

        [Theory]
        [InlineData(BodyType.EventHTML, MenuAlignment.Horizontal, "Launch party")]
        [InlineData(BodyType.PollHTML, MenuAlignment.Vertical, "Which colour?")]
        [InlineData(BodyType.RSSHTML, MenuAlignment.Horizontal, "Feed item one")]
        public void EventPollAndRssMessagesGetTheirHtmlAndTheMenu(BodyType view, MenuAlignment alignment, string expected)
        {
            Run run = new Run("<p>Body of {First Name}</p>", view, Smtp, new[] { "di" });
            long messageID = run.Message.ID;
            // Each view type gets the linked rows its HTML needs. The RSS case gets only a feed
            // URL, further down.
            if (view == BodyType.EventHTML)
            {
                E9Events ev = UserData.Insert(new E9Events { GroupID = 1, Title = expected, StartDate = DateTime.Now, EndDate = DateTime.Now, ShowLocationInfo = true, Location = "Town hall",
                    RegistrationCloseDate = DateTime.Now, FeeEarlyDate = DateTime.Now, FeeLateDate = DateTime.Now, PublishDate = DateTime.Now, SubmitDate = DateTime.Now, UpdateDate = DateTime.Now }, new E9EventsFactory().Insert);
                UserData.Insert(new E9ComposeBodyEmailEvent { MessageID = messageID, EventID = ev.ID }, new E9ComposeBodyEmailEventFactory().Insert);
            }
            else if (view == BodyType.PollHTML)
            {
                E9Polls poll = UserData.Insert(new E9Polls { GroupID = 1, Subject = "Poll", Question = expected, ExpiryDate = DateTime.Now.AddDays(1), UpdateDate = DateTime.Now }, new E9PollsFactory().Insert);
                UserData.Insert(new E9PollOptions { PollID = poll.ID, Text = "Blue", OrderID = 1 }, new E9PollOptionsFactory().Insert);
                UserData.Insert(new E9ComposeBodyEmailPoll { MessageID = messageID, PollID = poll.ID }, new E9ComposeBodyEmailPollFactory().Insert);
                // Poll expectations are joined with '|', including the vote link with the poll ID
                // and the option text "1: Blue".
                expected += "|MM10PollVote.aspx?PID=" + poll.ID + "|1: Blue";
            }
            E9Menus menu = UserData.Insert(new E9Menus { GroupID = 1, MenuName = "Menu", Alignment = alignment }, new E9MenusFactory().Insert);
            UserData.Insert(new E9MenuItems { MenuID = menu.ID, Caption = "Our shop", URL = "shop.example/start", OrderID = 1, Active = true }, new E9MenuItemsFactory().Insert);
            // Every variant gets the same menu, with the alignment passed in, so the menu caption
            // and URL are expected in all three mails.
            UserData.Insert(new E9ComposeBodyEmailMenu { ComposeEmailID = messageID, MenuID = menu.ID, StyleName = "Plain", Alignment = alignment, Position = MenuPosition.InnerCenter }, new E9ComposeBodyEmailMenuFactory().Insert);

            // Binds to port 0 to get a free loopback port, then releases it for the HttpListener
            // prefix.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            string feedUrl = "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port + "/feed/";
            free.Stop();
            using (HttpListener feed = new HttpListener())
            {
                feed.Prefixes.Add(feedUrl);
                feed.Start();
                // The feed answers one request, with an RSS item titled "Feed item one". It is
                // started for every variant, but only the RSS message refers to it.
                feed.BeginGetContext(ar =>
                {
                    HttpListenerContext context = feed.EndGetContext(ar);
                    byte[] rss = Encoding.UTF8.GetBytes("<rss version=\"2.0\"><channel><title>Local feed</title><item><title>Feed item one</title><link>http://127.0.0.1/one</link></item></channel></rss>");
                    context.Response.ContentType = "application/rss+xml";
                    context.Response.OutputStream.Write(rss, 0, rss.Length);
                    context.Response.Close();
                }, null);
                if (view == BodyType.RSSHTML)
                    UserData.Insert(new E9ComposeBodyEmailRSS { MessageID = messageID, OrderID = 1, RSSURL = feedUrl, Duration = 30, UpdateDate = DateTime.Now }, new E9ComposeBodyEmailRSSFactory().Insert);
                // Runs inside the using block, so the feed is still listening while the engine
                // builds the mail.
                run.Engine().StartCampaign();
            }

            string html = Html(run.Mails().Single());
            // Every '|'-separated piece of the expected text must appear in the decoded HTML.
            foreach (string part in (expected + "|Body of di-first|Our shop|shop.example/start").Split('|'))
                Assert.Contains(part, html);
        }

        [Fact]
        public void AMessageFromAnotherAddressIsSentFromIt()
        {
            Run run = new Run("<p>Hello</p>", BodyType.HTML, Smtp, new[] { "fay" });
            run.Message.FromAddressOption = MessageOptions.FromAddressOptions.Other;
            run.Message.FromAddressOther = "news@other.test";
            Assert.True(new E9ComposeBodyEmailFactory().Update(run.Message));
            run.Engine().StartCampaign();

            // Multiline match on the From header, which must carry the other address instead of
            // the sender account.
            Assert.Matches(@"(?m)^From: .*news@other\.test", run.Mails().Single());
        }

        [Fact]
        public void AnAddressInTwoContactListsIsSentOnceAndCountedAsDuplicate()
        {
            // The malformed address fails, so a resend pass runs before the second list is sent.
            Run run = new Run("<p>Hello</p>", BodyType.HTML, Smtp, new[] { "eve", "bad@@x" }, new[] { "eve" });
            run.Engine().StartCampaign();

            // eve is in both lists but receives exactly one mail.
            Assert.Single(run.Mails().Where(m => m.Contains("X-RcptTo: " + run.Lists[0][0].Data1)));
            List<E9CampaignProgress> progress = run.Progress().OrderBy(p => p.DataSourceID).ToList();
            // First list: eve is sent, bad@@x fails and there is no duplicate. Second list: eve is
            // counted only as a duplicate.
            Assert.Equal(new long[] { 1, 1, 0 }, new[] { progress[0].Sent, progress[0].Failed, progress[0].Duplicate });
            Assert.Equal(new long[] { 0, 0, 1 }, new[] { progress[1].Sent, progress[1].Failed, progress[1].Duplicate });
        }

        [Fact]
        public void AFailedContactIsResentAsOftenAsTheSettingsSayUnderItsOwnList()
        {
            // The second list was sent on an earlier day.
            Run run = new Run("<p>Hello</p>", BodyType.HTML, Smtp, new[] { "bad@@x" }, new[] { "hal" });
            // Allows two resend rounds for failed contacts.
            run.Settings.ResendFailedEmails = 2;
            Assert.True(new E9CampaignsEmailSettingsFactory().Update(run.Settings));
            // Marking the second list Completed keeps hal out of this run, as if that list had
            // been sent on an earlier day.
            E9CampaignProgress sent = run.Progress().Single(p => p.DataSourceID == run.Lists[1][0].DataSourceID);
            sent.Status = CampaignProgressStatus.Completed;
            Assert.True(new E9CampaignProgressFactory().Update(sent));
            SMTPEngine engine = run.Engine();
            engine.StartCampaign();

            // ResendProcessed is expected to reach 3 with the setting at 2 and one failing
            // contact.
            Assert.Equal(3, engine.ResendProcessed);
            // A single stats row exists, and it is booked under the failing list's data source,
            // not under the completed one.
            Assert.Equal(run.Lists[0][0].DataSourceID, new E9CampaignStatsFactory().GetAllBy(E9CampaignStats.E9CampaignStatsFields.AttemptID, run.Attempt.ID).Single().DataSourceID);
        }
    }
}

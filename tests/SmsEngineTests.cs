/*
 * Drives GsmDevice directly, and SMSEngine through campaign rows inserted into a fresh user data
 * store. The constructor starts the Python modem script on a pty, maps COM9 to its link through
 * SERIALCOMM_COM9, and sets the SMSGATEWAY_* variables, including where the gateway records what
 * it sends. Records polls a record file and reads each line back as a (number, text) pair.
 * Campaign inserts every row an SMS attempt needs and gets the engine from
 * ctrlCoreCampaignProcessing.CreateSMSEngine. Tests then compare the progress counters with what
 * the modem and the gateway recorded. Dispose stops the engine's device before it kills the modem
 * process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Common.Enums;
using GSMEngine;
using GSMEngine.Comm;
using MMBounceManager;
using Xunit;
using ZENLENIA.Model.Application;
using ZENLENIA.Model.BusinessLayer;
using ZENLENIA.Model.Engine;

namespace Tests
{
    /// <summary>
    /// GsmDevice and SMSEngine against the GSM modem stand-in (its own pty, answering as COM9) and the
    /// SMS gateway stand-in (an account given by the SMSGATEWAY_* variables), each recording what it sends.
    /// </summary>
    public class SmsEngineTests : IDisposable
    {
        /// <summary>
        /// Gsm() passes the port lower-cased ("com9"), so the campaign path runs with a port name
        /// that differs in case from the SERIALCOMM_COM9 variable.
        /// </summary>
        const string Port = "COM9", ApiID = "3301", User = "sms-user", Password = "sms-pass";
        readonly string dir = Path.Combine(Path.GetTempPath(), "smstest-" + Guid.NewGuid().ToString("N"));
        readonly Process modem;
        GsmDevice device;
        SMSEngine engine;
        E9CampaignAttempts attempt;
        E9ComposeSMSBody sms;
        /// <summary>
        /// The contact rows of the last Campaign call, in number order. The resume test uses their
        /// IDs.
        /// </summary>
        List<E9DataSourceCollection> contacts;

        /// <summary>
        /// The modem script writes here. Its lines carry "number" and "text" fields.
        /// </summary>
        string ModemRecord { get { return Path.Combine(dir, "modem.jsonl"); } }
        /// <summary>
        /// The gateway writes here. Its lines carry "to" instead of "number".
        /// </summary>
        string GatewayRecord { get { return Path.Combine(dir, "gateway.jsonl"); } }

        public SmsEngineTests()
        {
            UserData.New();
            Directory.CreateDirectory(dir);
            // Walks up from the output folder one parent at a time until it finds the script.
            // TrimEnd('/') is needed because BaseDirectory ends with a separator:
            // GetDirectoryName("/x/bin/") returns "/x/bin", but after trimming it returns "/x".
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "stubs/gsm-modem/gsm_modem.py"))) root = Path.GetDirectoryName(root.TrimEnd('/'));
            string link = Path.Combine(dir, "pty");
            // The script gets its record path and the path where it should create the pty link.
            // UseShellExecute = false starts python3 directly.
            modem = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(root, "stubs/gsm-modem/gsm_modem.py") + "\" \"" + ModemRecord + "\" --link \"" + link + "\"") { UseShellExecute = false });
            // Waits up to 10 s for the script to create the link. There is no assertion here, so a
            // missing link shows up later as a failed device start.
            for (int i = 0; i < 100 && !File.Exists(link); i++) Thread.Sleep(100);
            Environment.SetEnvironmentVariable("SERIALCOMM_" + Port, link);
            Environment.SetEnvironmentVariable("SMSGATEWAY_API_ID", ApiID);
            Environment.SetEnvironmentVariable("SMSGATEWAY_USER", User);
            Environment.SetEnvironmentVariable("SMSGATEWAY_PASSWORD", Password);
            Environment.SetEnvironmentVariable("SMSGATEWAY_CREDITS", "10");
            Environment.SetEnvironmentVariable("SMSGATEWAY_RECORD", GatewayRecord);
        }

        public void Dispose()
        {
            // the engine opens its device and leaves it running; stop it before its modem goes
            if (engine != null) device = (GsmDevice)typeof(SMSEngine).GetField("device", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(engine);
            // device stays null in tests that create neither a device nor an engine.
            if (device != null) device.Stop();
            // Kill and then WaitForExit, so the process has ended before its folder is deleted.
            modem.Kill();
            modem.WaitForExit();
            Directory.Delete(dir, true);
        }

        static E9SenderAccountsEmail Gsm() { return new E9SenderAccountsEmail { GroupID = 1, Name = "Phone", AccountType = SenderAccountType.SMS, SMSAccountType = SMSAccountType.GSM, ComPort = Port.ToLower() }; }

        /// <summary>
        /// The password is a parameter so that the wrong-password test can reuse the same account
        /// shape.
        /// </summary>
        static E9SenderAccountsEmail Gateway(string password) { return new E9SenderAccountsEmail { GroupID = 1, Name = "Gateway", AccountType = SenderAccountType.SMS, SMSAccountType = SMSAccountType.Gateway, ApiID = ApiID, UserID = User, Password = password }; }

        /// <summary>An SMS campaign attempt of text to one list of numbers through the senders in turn, and its engine.</summary>
        SMSEngine Campaign(string text, E9SenderAccountsEmail[] senders, params string[] numbers)
        {
            // Each row is linked through the ID that the previous Insert returned: campaign,
            // attempt, SMS body, one data source with one contact per number, and one Pending
            // progress row whose Total is the number count.
            E9Campaigns campaign = UserData.Insert(new E9Campaigns { GroupID = 1, Name = "SMS offer", Type = CampaignType.SMS, SubmitDate = DateTime.Now, AutoStartDate = DateTime.Now, AutoLastDate = DateTime.Now }, new E9CampaignsFactory().Insert);
            attempt = UserData.Insert(new E9CampaignAttempts { CampaignID = campaign.ID, AttemptNo = 1, StartDate = DateTime.Now }, new E9CampaignAttemptsFactory().Insert);
            sms = UserData.Insert(new E9ComposeSMSBody { Caption = "Offer", Text = text }, new E9ComposeSMSBodyFactory().Insert);
            E9DataSources list = UserData.Insert(new E9DataSources { GroupID = 1, Name = "Phones", SubmitDate = DateTime.Now }, new E9DataSourcesFactory().Insert);
            UserData.Insert(new E9CampaignDataSource { CampaignID = campaign.ID, AttemptID = attempt.ID, DataSourceID = list.ID }, new E9CampaignDataSourceFactory().Insert);
            contacts = numbers.Select(n => UserData.Insert(new E9DataSourceCollection { DataSourceID = list.ID, Data1 = n, UpdateDate = DateTime.Now }, new E9DataSourceCollectionFactory(list.ID).Insert)).ToList();
            UserData.Insert(new E9CampaignProgress { CampaignID = campaign.ID, AttemptID = attempt.ID, DataSourceID = list.ID, Total = numbers.Length, Status = CampaignProgressStatus.Pending }, new E9CampaignProgressFactory().Insert);
            // Senders are linked in the order given. The theory test swaps this order to see which
            // sender takes which contact.
            foreach (E9SenderAccountsEmail sender in senders)
                UserData.Insert(new E9CampaignSenderAccountsEmail { CampaignID = campaign.ID, AttemptID = attempt.ID, SenderAccountsEmailID = UserData.Insert(sender, new E9SenderAccountsEmailFactory().Insert).ID }, new E9CampaignSenderAccountsEmailFactory().Insert);
            UserData.Insert(new E9CampaignsEmailSettings { CampaignID = campaign.ID, AttemptID = attempt.ID, ComposedEmailID = sms.ID, SendingDelay = 5000, ResendFailedEmails = 0 }, new E9CampaignsEmailSettingsFactory().Insert);
            // This field is static, so each Campaign call replaces it before the engine is created
            // from the attempt ID.
            Wizards.objCampaign = campaign;
            return engine = ctrlCoreCampaignProcessing.CreateSMSEngine(attempt.ID);
        }

        /// <summary>
        /// Single holds because Campaign inserts exactly one progress row per attempt.
        /// </summary>
        E9CampaignProgress Progress() { return new E9CampaignProgressFactory().GetAllBy(E9CampaignProgress.E9CampaignProgressFields.AttemptID, attempt.ID).Single(); }

        static string Field(string line, string name)
        {
            return Regex.Unescape(Regex.Match(line, "\"" + name + "\": ?\"((?:[^\"\\\\]|\\\\.)*)\"").Groups[1].Value);
        }

        /// <summary>The (number, text) pairs in a stand-in's record, once it holds count of them (at most 30 s).</summary>
        static List<string[]> Records(string file, int count, string to = "number")
        {
            // Polls up to 300 × 100 ms until the file has count lines. It returns whatever is
            // there even if there are fewer, so a shortfall surfaces in the caller's assertion.
            for (int i = 0; i < 300 && (File.Exists(file) ? File.ReadAllLines(file).Length : 0) < count; i++) Thread.Sleep(100);
            // A file that was never created reads as an empty list.
            return (File.Exists(file) ? File.ReadAllLines(file) : new string[0]).Select(l => new[] { Field(l, to), Field(l, "text") }).ToList();
        }

        [Fact]
        public void DeviceStartReadsManufacturerBatteryAndSignal()
        {
            device = new GsmDevice("Email9GSM", CommDriverFactory.GetCommDriver(Port));
            device.Start();

            Assert.True(device.IsConnected);
            Assert.Equal("GSMSTANDIN", device.Manufacturer);
            Assert.Equal(85, device.BatteryLevel);
            Assert.Equal(50, device.SignalQuality);
        }

        [Fact]
        public void SentTextReachesTheModemAsAPduOfTheSameNumberAndText()
        {
            device = new GsmDevice("Email9GSM", CommDriverFactory.GetCommDriver(Port));
            device.Start();

            // The text mixes €, braces, brackets and @, characters that a GSM PDU encoding treats
            // specially, so the recorded text checks the encoding round trip and not just plain
            // ASCII.
            Assert.True(device.SendMessage(new SmsMessage("+447700900123", "Price: 5€ {today} @home, 100% [new]")));

            Assert.Equal(new[] { new[] { "+447700900123", "Price: 5€ {today} @home, 100% [new]" } }, Records(ModemRecord, 1));
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CampaignSendsEachContactThroughTheNextSenderAndCountsIt(bool gsmFirst)
        {
            // The text is 200 characters long: nine 5-letter words, twenty-one 6-letter words and
            // 29 spaces. The GSM sender therefore needs (200 + 159) / 160 = 2 parts.
            string text = string.Join(" ", Enumerable.Range(1, 30).Select(i => "word" + i));
            string[] numbers = { "+447700900001", "+447700900002" };
            // The first contact goes through whichever sender is listed first and the second
            // contact through the other, as the number checks below expect.
            engine = Campaign(text, gsmFirst ? new[] { Gsm(), Gateway(Password) } : new[] { Gateway(Password), Gsm() }, numbers);

            engine.StartCampaign();

            Assert.Equal(2, Progress().Sent);
            Assert.Equal(2, engine.TotalCampaignProgress.Sent);
            Assert.Equal(0, Progress().Failed);
            Assert.Equal(2, new E9ComposeSMSBodyFactory().GetByPrimaryKey(new E9ComposeSMSBodyKeys(sms.ID)).Sent);
            // Each sender account is credited with one send, which shows that the two contacts
            // were split between the two senders.
            Assert.All(new E9SenderAccountsEmailFactory().GetAll(), s => Assert.Equal(1, s.Sent));
            // the GSM sender sends the text in parts of 160 characters, in order
            List<string[]> parts = Records(ModemRecord, (text.Length + 159) / 160);
            // Every GSM part goes to the same single number, the contact the GSM sender took.
            Assert.Equal(new[] { numbers[gsmFirst ? 0 : 1] }, parts.Select(p => p[0]).Distinct());
            Assert.Equal(text, string.Concat(parts.Select(p => p[1])));
            // The gateway receives the whole 200-character text as one message.
            Assert.Equal(new[] { new[] { numbers[gsmFirst ? 1 : 0], text } }, Records(GatewayRecord, 1, "to"));
        }

        [Fact]
        public void ResumedCampaignSendsOnlyTheContactsAfterTheLastSent()
        {
            Campaign("Hello again", new[] { Gateway(Password) }, "+447700900001", "+447700900002", "+447700900003");
            // a first run sent to the second contact; then the first was removed from the list
            E9CampaignProgress progress = Progress();
            // Simulates an earlier run: the second contact is marked as the last one sent, with
            // Sent = 1 and status Progress.
            progress.DataID = contacts[1].ID;
            progress.Sent = 1;
            progress.Status = CampaignProgressStatus.Progress;
            new E9CampaignProgressFactory().Update(progress);
            // Deleting the first contact means the resume cannot rely on list positions. Only
            // contacts after the last-sent ID may be sent.
            new E9DataSourceCollectionFactory(contacts[0].DataSourceID).Delete(new E9DataSourceCollectionKeys(contacts[0].ID));
            // The engine is built again after the stored progress has changed.
            engine = ctrlCoreCampaignProcessing.CreateSMSEngine(attempt.ID);

            engine.StartCampaign();

            Assert.Equal(new[] { new[] { "+447700900003", "Hello again" } }, Records(GatewayRecord, 1, "to"));
            // Sent goes from 1 to 2, and DataID moves on to the third contact.
            Assert.Equal(2, Progress().Sent);
            Assert.Equal(contacts[2].ID, Progress().DataID);
        }

        [Fact]
        public void NumberShorterThan11CharactersIsCountedFailed()
        {
            // "0770090012" has 10 characters, one short of 11, so the contact is counted Failed
            // and nothing is Sent.
            engine = Campaign("Hello", new[] { Gsm() }, "0770090012");

            engine.StartCampaign();

            Assert.Equal(0, Progress().Sent);
            Assert.Equal(1, Progress().Failed);
        }

        [Fact]
        public void GatewaySenderWithAWrongPasswordFails()
        {
            engine = Campaign("Hello", new[] { Gateway("wrong") }, "+447700900001");

            engine.StartCampaign();

            Assert.Equal(1, Progress().Failed);
            Assert.True(engine.SMSError);
            Assert.Contains("Authentication failed", engine.SMSErrorDetail);
            // The record file is never created, so the gateway accepted nothing from the failed
            // account.
            Assert.False(File.Exists(GatewayRecord));
        }
    }
}

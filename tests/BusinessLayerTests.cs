/*
 * Checks the ZENLENIA business-layer factories against a database from UserData.New(). It covers
 * campaign and message round-trips, removal of campaign-related rows, contact filtering by stored
 * filter clauses, message cloning, the group deletion rule, the raw DBManager and DBSql row
 * helpers, and validation on insert. Insert sets each object's ID, and later steps read rows back
 * by that ID through GetByPrimaryKey, or through GetAllBy on a field enum.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Common.Enums;
using Xunit;
using ZENLENIA.Model.Application;
using ZENLENIA.Model.BusinessLayer;

namespace Tests
{
    public class BusinessLayerTests
    {
        /// <summary>
        /// Fills every field the insert needs. The fixed AutoStartDate, with seconds, lets the
        /// read-back compare an exact date, and groupID ties the campaign to a group for the
        /// AllowDelete test.
        /// </summary>
        static E9Campaigns Campaign(long groupID, string name)
        {
            return new E9Campaigns { GroupID = groupID, Name = name, Description = "", AutoDurationValues = "", Type = CampaignType.Email,
                AutoStartDate = new DateTime(2024, 1, 2, 3, 4, 5), AutoLastDate = new DateTime(2024, 1, 9), Status = CampaignStatus.Completed, SubmitDate = DateTime.Now };
        }

        /// <summary>
        /// A message in group 1 whose subject the caller picks, so the rule test can give it one of
        /// 251 characters.
        /// </summary>
        static E9ComposeBodyEmail Message(string subject)
        {
            return new E9ComposeBodyEmail { GroupID = 1, TemplateID = "None", TemplateSize = "", AddressField = "To", Subject = subject, Body = "<p>Hi</p>", PlainTextBody = "Hi" };
        }

        [Fact]
        public void CampaignIsSavedReadBackAndItsRelatedRowsAreDeleted()
        {
            UserData.New();
            E9Campaigns campaign = Campaign(1, "Spring");
            Assert.True(new E9CampaignsFactory().Insert(campaign));
            E9Campaigns read = new E9CampaignsFactory().GetByPrimaryKey(new E9CampaignsKeys(campaign.ID));
            // The four values are compared as one object array. The expected 1L must be a boxed
            // long for Equal to match, which a plain 1 would not.
            Assert.Equal(new object[] { "Spring", 1L, CampaignStatus.Completed, new DateTime(2024, 1, 2, 3, 4, 5) }, new object[] { read.Name, read.GroupID, read.Status, read.AutoStartDate });

            // 999 names no campaign row; its related rows are the control that must survive the
            // delete of id.
            long other = 999, id = campaign.ID;
            // Each pass gives the campaign one attempt, then one row in each of nine related
            // tables, keyed by both the campaign and the new attempt ID.
            foreach (long c in new[] { id, other })
            {
                E9CampaignAttempts attempt = new E9CampaignAttempts { CampaignID = c, AttemptNo = 1, StartDate = DateTime.Now };
                new E9CampaignAttemptsFactory().Insert(attempt);
                long a = attempt.ID;
                new E9CampaignDataSourceFactory().Insert(new E9CampaignDataSource { CampaignID = c, AttemptID = a, DataSourceID = 7 });
                new E9CampaignStatsFactory().Insert(new E9CampaignStats { CampaignID = c, AttemptID = a, DataSourceID = 7, Date = DateTime.Now, Sent = 3 });
                new E9CampaignProgressFactory().Insert(new E9CampaignProgress { CampaignID = c, AttemptID = a, DataSourceID = 7, Total = 3 });
                new E9CampaignSenderAccountsEmailFactory().Insert(new E9CampaignSenderAccountsEmail { CampaignID = c, AttemptID = a, SenderAccountsEmailID = 1 });
                new E9CampaignsEmailSettingsFactory().Insert(new E9CampaignsEmailSettings { CampaignID = c, AttemptID = a, ComposedEmailID = 1, POP3DeletingBatchSize = 10 });
                new E9CampaignAttemptDataSourceSubjectFactory().Insert(new E9CampaignAttemptDataSourceSubject { CampaignID = c, AttemptID = a, DataSourceID = 7, MessageID = 1, Subject = "S", Date = DateTime.Now });
                new E9NonProcessedEmailsFactory().Insert(new E9NonProcessedEmails { CampaignID = c, AttemptID = a, CollectionID = 1, DataSourceID = 7, Data1 = "x@example.org", Data2 = "" });
                new E9CampaignScheduleFactory().Insert(new E9CampaignSchedule { CampaignID = c, AttemptID = a, MessageID = 1, StartDate = DateTime.Now, ActualStartDate = DateTime.Now });
            }

            new E9CampaignsFactory().DeleteCampaignRelatedInfo(id);

            Func<long, int[]> counts = c => new[] {
                new E9CampaignAttemptsFactory().GetAllBy(E9CampaignAttempts.E9CampaignAttemptsFields.CampaignID, c).Count,
                new E9CampaignDataSourceFactory().GetAllBy(E9CampaignDataSource.E9CampaignDataSourceFields.CampaignID, c).Count,
                new E9CampaignStatsFactory().GetAllBy(E9CampaignStats.E9CampaignStatsFields.CampaignID, c).Count,
                new E9CampaignProgressFactory().GetAllBy(E9CampaignProgress.E9CampaignProgressFields.CampaignID, c).Count,
                new E9CampaignSenderAccountsEmailFactory().GetAllBy(E9CampaignSenderAccountsEmail.E9CampaignSenderAccountsEmailFields.CampaignID, c).Count,
                new E9CampaignsEmailSettingsFactory().GetAllBy(E9CampaignsEmailSettings.E9CampaignsEmailSettingsFields.CampaignID, c).Count,
                new E9CampaignAttemptDataSourceSubjectFactory().GetAllBy(E9CampaignAttemptDataSourceSubject.E9CampaignAttemptDataSourceSubjectFields.CampaignID, c).Count,
                new E9NonProcessedEmailsFactory().GetAllBy(E9NonProcessedEmails.E9NonProcessedEmailsFields.CampaignID, c).Count,
                new E9CampaignScheduleFactory().GetAllBy(E9CampaignSchedule.E9CampaignScheduleFields.CampaignID, c).Count };
            // new int[9] is nine zeros: no related row of id is left in any of the tables.
            Assert.Equal(new int[9], counts(id));
            // Exactly one row each remains for 999, so the delete matched on campaign ID and
            // touched no other campaign.
            Assert.Equal(Enumerable.Repeat(1, 9), counts(other));
            // DeleteCampaignRelatedInfo leaves the campaign row itself in place.
            Assert.NotNull(new E9CampaignsFactory().GetByPrimaryKey(new E9CampaignsKeys(id)));
        }

        [Fact]
        public void FilterDataKeepsTheWhereMatchesInOrderByOrderWithoutUnsubscribed()
        {
            string dir = UserData.New();
            E9DataSources list = new E9DataSources { GroupID = 1, Name = "Customers", SubmitDate = DateTime.Now };
            new E9DataSourcesFactory().Insert(list);
            E9DataSourceCollectionFactory contacts = new E9DataSourceCollectionFactory(list.ID);
            // Inserting a data source creates a database file named after its new ID under
            // DataSources.
            Assert.True(File.Exists(Path.Combine(dir, "DataSources", list.ID + ".db")));
            // The five contacts cover each case. Zed and Amy match PARIS only if the compare
            // ignores case, Bob matches but is unsubscribed, Al is in London, and D'Arcy has a
            // quote in its name for the last check.
            foreach (string[] c in new[] { new[] { "Zed@example.org", "Zed", "paris", "0" }, new[] { "amy@example.org", "Amy", "Paris", "0" },
                                           new[] { "lon@example.org", "Al", "London", "0" }, new[] { "gone@example.org", "Bob", "Paris", "1" },
                                           new[] { "darcy@example.org", "D'Arcy", "Lyon", "0" } })
                contacts.Insert(new E9DataSourceCollection { DataSourceID = list.ID, Data1 = c[0], FirstName = c[1], City = c[2], Unsubscribe = c[3] == "1",
                    IPAddress = "", IPAddressList = "", UpdateDate = DateTime.Now });

            E9ContactFiltersFactory filters = new E9ContactFiltersFactory();
            // Builds a clause on a contact field for attempt 5; PreValueText and PostValueText put
            // the value between single quotes.
            Func<long, FilterClauseType, string, string, E9ContactFilters> filter = (ds, clause, field, value) => new E9ContactFilters { AttemptID = 5, DataSourceID = ds,
                ContentType = FilterContentType.ERPField, ClauseType = clause, LogicalOperator = "AND", TargetTableName = "E9DataSourceCollection", TargetFieldName = field,
                TargetFieldType = "Text", ComparisonOperator = "=", PreValueText = "'", FilterValue = value, PostValueText = "'", OrderDirection = "ASC" };
            filters.Insert(filter(list.ID, FilterClauseType.Where, "City", "PARIS"));
            // An ascending order-by clause on the field named "First Name", with its space, as the
            // filter stores it.
            filters.Insert(filter(list.ID, FilterClauseType.OrderBy, "First Name", ""));
            // This clause belongs to the next data source ID, so London must not reach this list's
            // results.
            filters.Insert(filter(list.ID + 1, FilterClauseType.Where, "City", "LONDON"));

            // Trace: PARIS keeps Zed, Amy and Bob. Dropping the unsubscribed Bob leaves Amy and
            // Zed, ordered by first name, and Zed's address comes back lower-cased.
            Assert.Equal(new[] { "amy@example.org", "zed@example.org" }, contacts.GetFilterData(5, list.ID).Select(c => c.Data1));
            Assert.Equal(2, contacts.CountValidRecords(5, list.ID));
            // The value D'Arcy holds the same quote character that surrounds it in the clause.
            // Under attempt 6 this is the only clause, so exactly one contact must match.
            E9ContactFilters byName = filter(list.ID, FilterClauseType.Where, "First Name", "D'Arcy");
            byName.AttemptID = 6;
            filters.Insert(byName);
            Assert.Equal("darcy@example.org", contacts.GetFilterData(6, list.ID).Single().Data1);
        }

        [Fact]
        public void CloneMessageCopiesItsAttachmentsMenuAndPoll()
        {
            string dir = UserData.New();
            E9ComposeBodyEmail message = Message("News");
            new E9ComposeBodyEmailFactory().Insert(message);
            long source = message.ID;
            string file = Path.Combine(dir, "offer.txt");
            File.WriteAllText(file, "offer");
            new E9ComposeBodyAttachmentsFactory().Insert(new E9ComposeBodyAttachments { MessageID = source, Name = "offer.txt", Extension = ".txt", Size = 5, Path = file, OriginalPath = file });
            new E9ComposeBodyEmailMenuFactory().Insert(new E9ComposeBodyEmailMenu { ComposeEmailID = source, MenuID = 3, Alignment = MenuAlignment.Vertical, StyleName = "Blue", Position = MenuPosition.Top });
            new E9ComposeBodyEmailPollFactory().Insert(new E9ComposeBodyEmailPoll { MessageID = source, PollID = 4 });

            long clone = new E9ComposeBodyEmailFactory().CloneMessage(source).ID;

            Assert.NotEqual(source, clone);
            Assert.Equal("News", new E9ComposeBodyEmailFactory().GetByPrimaryKey(new E9ComposeBodyEmailKeys(clone)).Subject);
            E9ComposeBodyAttachments att = new E9ComposeBodyAttachmentsFactory().GetAllBy(E9ComposeBodyAttachments.E9ComposeBodyAttachmentsFields.MessageID, clone).Single();
            // The stored path may hold backslashes; turning them into '/' lets the file open on
            // any platform. Reading the content proves the file itself was copied.
            Assert.Equal("offer", File.ReadAllText(att.Path.Replace('\\', '/')));
            // The copy sits in an Attachments folder named by the clone's ID, not at the source
            // file's path.
            Assert.Contains(Path.Combine("Attachments", clone.ToString()), att.Path.Replace('\\', Path.DirectorySeparatorChar));
            E9ComposeBodyEmailMenu menu = new E9ComposeBodyEmailMenuFactory().GetAllBy(E9ComposeBodyEmailMenu.E9ComposeBodyEmailMenuFields.ComposeEmailID, clone).Single();
            Assert.Equal(new object[] { 3, MenuAlignment.Vertical, "Blue", MenuPosition.Top }, new object[] { menu.MenuID, menu.Alignment, menu.StyleName, menu.Position });
            Assert.Equal(4, new E9ComposeBodyEmailPollFactory().GetAllBy(E9ComposeBodyEmailPoll.E9ComposeBodyEmailPollFields.MessageID, clone).Single().PollID);
            // The source keeps its single attachment row after cloning.
            Assert.Single(new E9ComposeBodyAttachmentsFactory().GetAllBy(E9ComposeBodyAttachments.E9ComposeBodyAttachmentsFields.MessageID, source));
        }

        [Fact]
        public void AllowDeleteRefusesTheDefaultGroupAndAGroupInUse()
        {
            UserData.New();
            E9GroupsFactory groups = new E9GroupsFactory();
            E9Groups used = new E9Groups { Name = "Used", Description = "", SubmitDate = DateTime.Now }, empty = new E9Groups { Name = "Empty", Description = "", SubmitDate = DateTime.Now };
            groups.Insert(used);
            groups.Insert(empty);
            new E9CampaignsFactory().Insert(Campaign(used.ID, "Uses it"));

            string error = null;
            // Group 1 is the default group; the reason for the refusal comes back through error.
            Assert.False(groups.AllowDelete(1, ref error));
            Assert.Contains("Default group", error);
            // This is refused because the campaign inserted above uses the group.
            Assert.False(groups.AllowDelete(used.ID, ref error));
            Assert.Contains("detach campaigns", error);
            Assert.True(groups.AllowDelete(empty.ID, ref error));
        }

        [Fact]
        public void RawHelpersInsertAndReadARow()
        {
            UserData.New();
            DBManager manager = new DBManager();
            // Rows are added by position in the schema table's column order. The leading 0 sits in
            // the ID column, and InsertRow returns the ID the row actually gets.
            DataTable table = manager.GetSchemaTable("E9Groups");
            // O'Brien puts a quote inside a text value that the insert must carry through.
            table.Rows.Add(0, "O'Brien", "raw", 1, true, DateTime.Now, null, null, false);
            long byManager = manager.InsertRow(ref table);

            DBSql sql = new DBSql();
            table = sql.GetSchemaTable("E9Groups");
            table.Rows.Add(0, "Sequel", "raw", 1, true, DateTime.Now, null, null, false);
            long bySql = sql.InsertRow(ref table);

            // Each helper reads rows the other wrote, once by a named column value and once by ID.
            Assert.Equal("O'Brien", sql.GetByKeys("E9Groups", "Name", "O'Brien")[0]["Name"]);
            Assert.Equal(byManager, Convert.ToInt64(sql.GetByKeys("E9Groups", byManager)[0]["ID"]));
            Assert.Equal("Sequel", manager.GetByKeys("E9Groups", bySql)[0]["Name"]);
            // A factory insert still succeeds after the two raw inserts.
            Assert.True(new E9GroupsFactory().Insert(new E9Groups { Name = "After", Description = "", SubmitDate = DateTime.Now }));
        }

        [Fact]
        public void InsertOfAnObjectBreakingARuleThrowsTheRuleTextAndTheCorrectedObjectSaves()
        {
            UserData.New();
            // 251 characters, one over the 250 that the rule allows.
            E9ComposeBodyEmail message = Message(new string('s', 251));
            InvalidBusinessObjectException error = Assert.Throws<InvalidBusinessObjectException>(() => new E9ComposeBodyEmailFactory().Insert(message));
            Assert.Equal("Subject cannot be greater then 250 characters.", error.Message);
            // The failed insert saved nothing.
            Assert.Empty(new E9ComposeBodyEmailFactory().GetAll());

            message.Subject = "Short";
            // The same object, now valid, inserts, and its ID is set for the read-back.
            Assert.True(new E9ComposeBodyEmailFactory().Insert(message));
            Assert.Equal("Short", new E9ComposeBodyEmailFactory().GetByPrimaryKey(new E9ComposeBodyEmailKeys(message.ID)).Subject);
        }
    }
}

/*
 * Exercises the bounce manager's start-up in two ways. The first test restores the shipped
 * databases into a user data folder from UserData.CopyShipped. The second has frmBounceManager
 * read its start delay and service switches from the first E9MiscAppSettings row, which it writes
 * through the factory before building the form so that LoadSettings sees the changed values.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MMBounceManager;
using Xunit;
using ZENLENIA.Model.BusinessLayer;

namespace Tests
{
    public class BounceManagerTests
    {
        [Fact]
        public void FirstStartRestoresTheShippedDatabasesAndASecondStartKeepsThem()
        {
            string dir = UserData.CopyShipped();
            UserData.Restore(dir);
            Assert.True(File.Exists(Path.Combine(dir, "MMDB.db")));
            Assert.True(File.Exists(Path.Combine(dir, "DataSources", "DSDB.db")));
            Assert.False(File.Exists(Path.Combine(dir, "Backup Files", "MMDB.dll")));
            Assert.NotEmpty(new E9MiscAppSettingsFactory().GetAll());

            E9Groups group = new E9Groups { Name = "Kept", Description = "", SubmitDate = DateTime.Now };
            new E9GroupsFactory().Insert(group);
            // The first Restore left no MMDB.dll in Backup Files, and this puts one back so the
            // second Restore finds it. The Kept group surviving shows the existing database was
            // not replaced.
            File.Copy(Path.Combine(UserData.Shipped, "Backup Files", "MMDB.dll"), Path.Combine(dir, "Backup Files", "MMDB.dll"));
            UserData.Restore(dir);
            Assert.Contains(new E9GroupsFactory().GetAll(), g => g.Name == "Kept");
        }

        [Fact]
        public void MainFormWaitsTheConfiguredDelayAndSkipsAServiceSwitchedOff()
        {
            UserData.New();
            E9MiscAppSettingsFactory factory = new E9MiscAppSettingsFactory();
            E9MiscAppSettings settings = factory.GetAll()[0];
            settings.BounceManagerStartAfterMinutes = 5;
            settings.BounceManagerEnableStatsCollectionService = false;
            settings.BounceManagerRunAutoAttempt = true;
            factory.Update(settings);

            using (frmBounceManager form = new frmBounceManager())
            {
                form.LoadSettings();
                // The window is measured from when LoadSettings ran, five minutes ahead; the lower
                // bound of 4.9 allows for the time taken between that call and this line.
                Assert.InRange((form.StartTime - DateTime.Now).TotalMinutes, 4.9, 5.0);
                Assert.False(form.ServiceTick(DateTime.Now.AddMinutes(4)));
                Assert.False(form.Started);

                form.RunServices();
                string[] activity = ((ListBox)form.Controls["lstActivity"]).Items.Cast<string>().ToArray();
                Assert.Contains(activity, a => a.Contains("Automatic campaign service"));
                Assert.DoesNotContain(activity, a => a.Contains("Statistics service"));
            }
        }
    }
}

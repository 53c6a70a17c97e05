using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using Common.Enums;
using LicenseUtility;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The licence client against the stand-in licence server (stubs/license-server, 127.0.0.1:18080, always refuses).
    /// Mono keeps the registry under $HOME/.mono/registry and reads HOME once per process, so each test starts from an
    /// empty key and removes what it wrote; values found there before are put back.
    /// </summary>
    public class LicenseTests : IDisposable
    {
        const string Vendor = @"Software\LORDATRA", KeyPath = Vendor + @"\MM10";
        readonly bool vendorExisted;
        readonly Dictionary<string, object> kept = new Dictionary<string, object>();
        readonly LicenseUtility.Registry registry = new LicenseUtility.Registry();

        public LicenseTests()
        {
            using (RegistryKey k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Vendor)) vendorExisted = k != null;
            using (RegistryKey k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(KeyPath))
                if (k != null) foreach (string name in k.GetValueNames()) kept[name] = k.GetValue(name);
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(KeyPath, false);
        }

        public void Dispose()
        {
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(vendorExisted ? KeyPath : Vendor, false);
            if (kept.Count > 0)
                using (RegistryKey k = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(KeyPath))
                    foreach (KeyValuePair<string, object> v in kept) k.SetValue(v.Key, v.Value);
        }

        [Fact]
        public void ServerRefusesAKeyAndStoresTheStatusFalse()
        {
            Common.MachineInformation machine = new Common.MachineInformation();
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            int result = new LicenseServer().ValidateLicense("NOT-A-LICENSE-KEY", machine.GetProcessorId(), machine.GetOSID(), string.Empty,
                string.Empty, Environment.OSVersion.ToString(), 64, 0, 0, dir, dir, string.Empty);

            Assert.Equal(1, result);
            Assert.Equal("False", registry.Get("LCSStatus"));
            Assert.Equal(string.Empty, registry.Get("LCSKey"));   // a refused key is not kept
        }

        [Theory]
        [InlineData(10, "Trial Version - 20 days left", true)]
        [InlineData(31, "Trial Version - Expired", false)]
        public void EngineRefusesAStoredInvalidTrialKey(int daysSinceInstall, string info, bool registerLater)
        {
            // stored as LicenseServer stores a refused key: status false, 30 days, trial, no customer
            registry.SetRegisteryParameters("NOT-A-LICENSE-KEY", false, string.Empty, 30, (int)LicenseType.Trial,
                DateTime.UtcNow.AddDays(-daysSinceInstall).ToString("r"), new DataTable());
            LicenseEngine engine = new LicenseEngine();

            Assert.False(engine.ValidateLicense());
            Assert.Equal(info, engine.LicenseInfo);
            Assert.Equal(registerLater, engine.RegisterLater);
            Assert.Equal(LicenseType.Trial, engine.GetLicenseType());

            // ValidateLicense leaves the server check running on a background thread: its writes end with the server's
            // licence type, then the refusal (status false, duration 0). Await it, then run the same check to its end.
            for (int i = 0; i < 300 && registry.Get("LCSType") != "1"; i++) Thread.Sleep(100);
            engine.ValidateLicenseFromServer();
            Assert.Equal(LicenseStatus.Invalid, engine.GetLicenseStatus());
            Assert.Equal("0", registry.Get("LCSDUR"));
        }

        [Fact]
        public void RegistryStoresValuesEncryptedAndReadsThemBack()
        {
            const string plain = "plain licence value";
            Assert.True(registry.Set("TestValue", plain));

            string raw;
            using (RegistryKey k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(KeyPath))
            {
                raw = (string)k.GetValue("TestValue");
                k.Flush();
            }
            Assert.False(string.IsNullOrEmpty(raw));
            Assert.NotEqual(plain, raw);
            Assert.Equal(plain, registry.Get("TestValue"));

            // and so on disk, in Mono's registry files
            string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), ".mono", "registry", "CurrentUser");
            string file = Directory.GetFiles(root, "values.xml", SearchOption.AllDirectories)
                .Single(f => f.IndexOf("lordatra", StringComparison.OrdinalIgnoreCase) >= 0);
            string xml = File.ReadAllText(file);
            Assert.Contains(raw, xml);
            Assert.DoesNotContain(plain, xml);
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Tests
{
    /// <summary>
    /// A fresh MMUserData folder holding the databases the program's build ships, restored the way
    /// Program.SetUserDataDirectory restores them at first start.
    /// </summary>
    public static class UserData
    {
        public static string Shipped
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Shipped"); }
        }

        public static string CopyShipped()
        {
            string dir = Path.Combine(Path.GetTempPath(), "mmtest-" + Guid.NewGuid().ToString("N"), "MMUserData");
            foreach (string file in Directory.GetFiles(Shipped, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(dir, file.Substring(Shipped.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            return dir;
        }

        /// <summary>Runs the program's own restore step on dir, as its start does.</summary>
        public static void Restore(string dir)
        {
            Common.MMParams.AppUserDataPath = dir;
            typeof(MMBounceManager.frmBounceManager).Assembly.GetType("MMBounceManager.Program")
                .GetMethod("SetUserDataDirectory", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Common.MMParams.AppUserDataPath = dir + @"\";
        }

        /// <summary>A restored user data folder, made current for the data layer.</summary>
        public static string New()
        {
            string dir = CopyShipped();
            Restore(dir);
            return dir;
        }

        /// <summary>Inserts row through its factory, its unset strings empty, and returns it.</summary>
        public static T Insert<T>(T row, Func<T, bool> insert)
        {
            foreach (PropertyInfo p in typeof(T).GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite && p.GetValue(row) == null))
                p.SetValue(row, "");
            Xunit.Assert.True(insert(row));
            return row;
        }
    }
}

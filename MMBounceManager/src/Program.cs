using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO;
namespace MMBounceManager
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            //Check for other instances of the app
            KillMultipleAppInstances();
            //Set all the parameters and paths
            SetAppParamNData();
           
            Application.EnableVisualStyles();
            // Must run before any window is created, or it throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmBounceManager());
        }

        #region "Kill Other Instances"
        static void KillMultipleAppInstances()
        {
            bool aIsNewInstance;
            // aIsNewInstance is false when another process already created this named mutex.
            Mutex objMute = new Mutex(true, "MMBounceManager", out aIsNewInstance);

            if (!aIsNewInstance)
            {
            }
        }
        #endregion

        #region "Apps Parameters, UserPaths etc"
        static void SetAppParamNData()
        {
            try
            {
                //Set up all the parameters
                Common.MMParams.AppUserDataPath = Application.StartupPath;
                //User Data Path
                Common.MMParams.AppUserDataPath = Path.Combine(Common.MMParams.AppUserDataPath, "MMUserData");
                SetUserDataDirectory();
                // The trailing backslash is added only after the restore step, so later code can
                // append file names directly.
                Common.MMParams.AppUserDataPath = Common.MMParams.AppUserDataPath + @"\";
                //The licence type decides the daily sending limit
                Common.MMParams.LicenseType = new LicenseUtility.LicenseEngine().GetLicenseType();
            }
            catch (Exception ex)
            {
                // Errors are logged and startup continues.
                Common.Logs.ErrorLog(ex);
            }
        }
        /// <summary>
        /// Restores each database by moving its shipped .dll copy, so the copy is consumed and the
        /// restore happens once. If the main backup is missing, File.Move throws and the catch
        /// swallows it, which also skips the data-source check.
        /// </summary>
        private static void SetUserDataDirectory()
        {
            try
            {
                //Just see Main Database is availble or not
                if (File.Exists(Path.Combine(Common.MMParams.AppUserDataPath, "MMDB.db")) == false)
                {
                    //Check if the database is available....
                    File.Move(Path.Combine(Common.MMParams.AppUserDataPath, @"Backup Files\MMDB.dll"), Path.Combine(Common.MMParams.AppUserDataPath, "MMDB.db"));
                }
                //Apart from the Main Database...see if the DS Database is present or not
                if (File.Exists(Path.Combine(Common.MMParams.AppUserDataPath, @"DataSources\DSDB.dll")))
                {
                    if (File.Exists(Path.Combine(Common.MMParams.AppUserDataPath, @"DataSources\DSDB.db")) == false)
                    {
                        // Runs only when the shipped copy exists and the target does not, since
                        // File.Move throws if the destination already exists.
                        File.Move(Path.Combine(Common.MMParams.AppUserDataPath, @"DataSources\DSDB.dll"), Path.Combine(Common.MMParams.AppUserDataPath, @"DataSources\DSDB.db"));
                    }
                }

            }
            catch
            {
                //Do nothing it just means that all files are moved from before
            }
        }
        #endregion
    }
}

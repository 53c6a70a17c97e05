/*
 * Exercises the licence client from the console. It prints the engine's locally validated state,
 * runs the server check synchronously and prints again, then sends a key with this machine's
 * identifiers straight to the server and prints the numeric answer and the engine state.
 */
using System;
using LicenseUtility;

namespace LicenseExample {
    // Asks the licence client what this machine may do, then tries to activate a key.
    // Against the stand-in licence server (stubs/license-server) both are refused.
    class Program {
        static void Main(string[] args) {
            // Set before the engine is created so that Logs writes beside the executable rather
            // than into the current directory.
            Common.MMParams.AppUserDataPath = AppDomain.CurrentDomain.BaseDirectory;
            LicenseEngine engine = new LicenseEngine();
            Console.WriteLine("LicenseEngine.ValidateLicense() = " + engine.ValidateLicense());
            Print(engine);
            engine.ValidateLicenseFromServer();   // what ValidateLicense's background thread does, here awaited
            Console.WriteLine("after LicenseEngine.ValidateLicenseFromServer():");
            Print(engine);

            Common.MachineInformation machine = new Common.MachineInformation();
            // The first command-line argument, when given, replaces the fixed default key.
            string key = args.Length > 0 ? args[0] : "NOT-A-LICENSE-KEY";
            // The processor and OS identifiers come from MachineInformation, and bitness is passed
            // as 64 or 32.
            int result = new LicenseServer().ValidateLicense(key, machine.GetProcessorId(), machine.GetOSID(), string.Empty, string.Empty,
                Environment.OSVersion.ToString(), Environment.Is64BitOperatingSystem ? 64 : 32, 0, 0,
                AppDomain.CurrentDomain.BaseDirectory, Common.MMParams.AppUserDataPath, string.Empty);
            Console.WriteLine("LicenseServer.ValidateLicense(\"" + key + "\") = " + result + " (0 activated, 1 refused, 2 error)");
            // Printed again to show whether the direct server call changed what the engine
            // reports.
            Print(engine);
        }

        static void Print(LicenseEngine e) {
            Console.WriteLine("  LicenseInfo=\"" + e.LicenseInfo + "\" Status=" + e.GetLicenseStatus() + " Type=" + e.GetLicenseType()
                + " TrialRemainingDays=" + e.TrialRemainingDays() + " LicenseRemainingDays=" + e.LicenseRemainingDays()
                + " Key=\"" + e.GetLicenseKey() + "\"");
            Console.WriteLine("  RegisterLater=" + e.RegisterLater + " RenewLicenseKey=" + e.RenewLicenseKey + " DontRenew=" + e.DontRenewLicenseKey
                + " CloseApplication=" + e.CloseApplication + " StartLicenseValidator=" + e.StartLicenseValidator
                + " RedirectURL=\"" + e.RedirectURL + "\" Version=" + e.CurrentVersion);
        }
    }
}

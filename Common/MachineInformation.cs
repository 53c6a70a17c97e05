using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Common
{
    /// <summary>
    /// Identifiers of this machine, sent with licence checks. On Linux they come from /proc/cpuinfo and
    /// /etc/machine-id, on Windows from the environment and the registry; each has a fallback.
    /// </summary>
    public class MachineInformation
    {
        /// <summary>Processor identifier: a 16 hex digit digest of the CPU's vendor, family, model and stepping.</summary>
        public string GetProcessorId()
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                if (File.Exists("/proc/cpuinfo"))
                {
                    foreach (string line in File.ReadAllLines("/proc/cpuinfo"))
                    {
                        if (line.Trim().Length == 0) break; // first processor only
                        string name = line.Split(':')[0].Trim();
                        if (name == "vendor_id" || name == "cpu family" || name == "model" || name == "stepping" || name == "Serial" || name == "CPU implementer" || name == "CPU part")
                            sb.Append(line.Trim()).Append(';');
                    }
                }
                else
                    sb.Append(Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER"));
            }
            catch { }
            if (sb.Length == 0) sb.Append(Environment.ProcessorCount).Append(Environment.MachineName);
            using (SHA1 sha = SHA1.Create())
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(sb.ToString())), 0, 8).Replace("-", string.Empty);
        }

        /// <summary>Operating system installation identifier.</summary>
        public string GetOSID()
        {
            try
            {
                foreach (string file in new[] { "/etc/machine-id", "/var/lib/dbus/machine-id" })
                    if (File.Exists(file))
                    {
                        string id = File.ReadAllText(file).Trim();
                        if (id.Length > 0) return id;
                    }
                if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    object id = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductId", null);
                    if (id != null) return id.ToString();
                }
            }
            catch { }
            return Environment.OSVersion.VersionString + " " + Environment.MachineName;
        }
    }
}

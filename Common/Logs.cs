/*
 * Appends timestamped lines to an error log or a work log in the folder named by
 * MMParams.AppUserDataPath, and reads each log back whole. One lock serializes all file access
 * within the process, and any I/O failure is swallowed, so a failed write is lost silently and a
 * failed read returns an empty string.
 */
using System;
using System.IO;

namespace Common
{
    /// <summary>
    /// Work and error logs, appended to text files in the user data folder. Logging never throws.
    /// </summary>
    public static class Logs
    {
        const string ErrorLogFile = "ErrorLog.txt";
        const string WorkLogFile = "WorkLog.txt";
        static readonly object _lock = new object();

        public static void ErrorLog(Exception ex)
        {
            Append(ErrorLogFile, ex == null ? "(no exception)" : ex.ToString());
        }

        public static void WorkLog(string source, string text)
        {
            Append(WorkLogFile, source + ": " + text);
        }

        public static string GetWorkLog() { return Read(WorkLogFile); }

        public static string GetErrorLog() { return Read(ErrorLogFile); }

        static string LogPath(string fileName)
        {
            string dir = (MMParams.AppUserDataPath ?? string.Empty).TrimEnd('\\', '/');
            // A null or empty path leaves the bare file name, which resolves against the current
            // directory; a path of C:\Data\ becomes C:\Data\ErrorLog.txt.
            return dir.Length == 0 ? fileName : Path.Combine(dir, fileName);
        }

        static void Append(string fileName, string text)
        {
            try
            {
                // Each entry is one line: local time as yyyy-MM-dd HH:mm:ss, a space, the text,
                // then CRLF.
                lock (_lock)
                    File.AppendAllText(LogPath(fileName), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text + "\r\n");
            }
            catch { }
        }

        static string Read(string fileName)
        {
            try
            {
                lock (_lock)
                {
                    string path = LogPath(fileName);
                    return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
                }
            }
            catch { return string.Empty; }
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Threading;
using ZENLENIA.Model.Engine;

namespace OutlookExample {
    // Harvests the addresses of a mail store kept by the Outlook stand-in (stubs/OutlookInterop): first into
    // the contact folder "Harvest", then in mirror mode into contact folders under "Mirror" named as the mail
    // folders; after each run prints the contacts under that folder, read back from the store's files.
    // The store is the first argument, or the sample store copied beside the program.
    class Program {
        static void Main(string[] args) {
            string store = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleStore"));
            Environment.SetEnvironmentVariable("OUTLOOK_STORE", store);
            Console.WriteLine("store " + store);
            Run(new OutlookEmailExtractor { InputFolderName = "Harvest" }, store);
            Run(new OutlookEmailExtractor { InputFolderName = "Mirror", CreateContactFoldersAsEmailFolders = true }, store);
        }

        static void Run(OutlookEmailExtractor extractor, string store) {
            extractor.ExtractEmails();
            while (!extractor.Completed) Thread.Sleep(100);
            string top = Path.Combine(store, "Contacts", extractor.InputFolderName);
            Console.WriteLine("ExtractEmails into \"" + extractor.InputFolderName + "\", CreateContactFoldersAsEmailFolders=" + extractor.CreateContactFoldersAsEmailFolders + ":");
            foreach (string folder in new[] { top }.Concat(Directory.GetDirectories(top, "*", SearchOption.AllDirectories)).OrderBy(f => f, StringComparer.Ordinal)) {
                Console.WriteLine("  " + folder.Substring(store.Length + 1));
                foreach (string contact in Directory.GetFiles(folder, "*.contact").OrderBy(f => f, StringComparer.Ordinal))
                    Console.WriteLine("    " + Path.GetFileName(contact) + ": " + string.Join(", ", File.ReadAllLines(contact)));
            }
        }
    }
}

/*
 * Exercises OutlookEmailExtractor against a mail store of .eml files that the constructor writes
 * under a unique temp folder and publishes through OUTLOOK_STORE. Each test starts a run through
 * Extract, which waits on Completed. It then reads the .contact files the run wrote back through
 * Contacts as ordered "address=name" strings. xUnit builds a new instance per test, so each test
 * gets its own store, and Dispose deletes it with everything the extractor added under Contacts.
 * The tests cover a named contact folder across repeated runs, mirror mode with an empty folder
 * name, and a store path that does not exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using ZENLENIA.Model.Engine;

namespace Tests
{
    /// <summary>
    /// OutlookEmailExtractor against the Outlook stand-in: a mail store of .eml files in a temp folder (OUTLOOK_STORE),
    /// whose Contacts folder keeps one N.contact file ("FullName: …", "Email1Address: …") a contact.
    /// </summary>
    public class OutlookEmailExtractorTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format (32 hex digits, no hyphens) keeps every instance's store apart, so
        /// one test's leftover contacts never reach another.
        /// </summary>
        readonly string store = Path.Combine(Path.GetTempPath(), "outlooktest-" + Guid.NewGuid().ToString("N"));

        public OutlookEmailExtractorTests()
        {
            // This mail places addresses in From and Cc with display names, in To and Reply-To
            // without, and one in the plain body. The tests expect all five, named only where a
            // header gave a name.
            Mail("Inbox/1.eml", "From: \"Ann Lee\" <ann@example.org>\r\nTo: bob@example.org\r\nCc: \"Carol Diaz\" <carol@example.org>\r\nReply-To: orders@example.org\r\n"
                + "Subject: Order\r\nContent-Type: text/plain; charset=utf-8\r\n\r\nPlease copy dave@example.org.\r\n");
            // A nested folder with a multipart body. help@ appears in the text part, in a mailto
            // link and as link text, and ann and dave repeat from the first mail. The named-folder
            // test expects each of these once.
            Mail("Inbox/Offers/2.eml", "From: Shop <news@shop.example.com>\r\nTo: ann@example.org\r\nSubject: Offer\r\nContent-Type: multipart/alternative; boundary=\"b\"\r\n\r\n"
                + "--b\r\nContent-Type: text/plain\r\n\r\nAsk help@shop.example.com\r\n--b\r\nContent-Type: text/html\r\n\r\n<a href=\"mailto:help@shop.example.com\">help@shop.example.com</a>, dave@example.org\r\n--b--\r\n");
            // The variable is process-wide. The missing-store test overwrites it for its own run,
            // and the next constructor sets it back.
            Environment.SetEnvironmentVariable("OUTLOOK_STORE", store);
        }

        public void Dispose() { Directory.Delete(store, true); }

        void Mail(string path, string text)
        {
            // Creates the parent folders first, so nested paths such as "Inbox/Offers/2.eml" can
            // be written.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(store, path)));
            File.WriteAllText(Path.Combine(store, path), text);
        }

        OutlookEmailExtractor Extract(string folder, bool mirror)
        {
            OutlookEmailExtractor extractor = new OutlookEmailExtractor { InputFolderName = folder, CreateContactFoldersAsEmailFolders = mirror };
            extractor.ExtractEmails();
            // ExtractEmails is followed by polling, up to 300 × 100 ms (about 30 s). The assertion
            // that follows makes a run that never completes fail the test instead of returning
            // partial contacts.
            for (int i = 0; i < 300 && !extractor.Completed; i++) Thread.Sleep(100);
            Assert.True(extractor.Completed);
            return extractor;
        }

        /// <summary>Address → full name of each contact file in the contact folder (below Contacts), in file order.</summary>
        List<string> Contacts(string folder)
        {
            return Directory.GetFiles(Path.Combine(store, "Contacts", folder), "*.contact").OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => File.ReadAllLines(f)).Select(l => l[1].Substring("Email1Address: ".Length) + "=" + l[0].Substring("FullName: ".Length)).ToList();
        }

        [Fact]
        public void NamedFolderGetsEachAddressOnce()
        {
            // Carol already exists in the folder before the run. The expected list keeps her once,
            // at the front, although the Inbox mail names her in Cc.
            Mail("Contacts/Harvest/1.contact", "FullName: Carol Diaz\nEmail1Address: carol@example.org\n");
            Extract("Harvest", false);
            // After Carol, the order follows the Inbox mail (bob, orders, ann, dave) and then the
            // Offers mail (news, help). The second mail's ann and dave are not added again.
            string[] all = { "carol@example.org=Carol Diaz", "bob@example.org=", "orders@example.org=", "ann@example.org=Ann Lee", "dave@example.org=",
                "news@shop.example.com=Shop", "help@shop.example.com=" };
            Assert.Equal(all, Contacts("Harvest"));
            // A second run into the same folder must leave the list unchanged, so no address is
            // added twice across runs.
            Extract("Harvest", false);
            Assert.Equal(all, Contacts("Harvest"));
        }

        [Fact]
        public void MirrorModeMakesAContactFolderForEachMailFolder()
        {
            // Adds a third mail folder whose name contains a space, to check that such names are
            // mirrored as they are.
            Mail("Sent Items/3.eml", "From: ann@example.org\r\nTo: \"Erin Park\" <erin@example.net>\r\n\r\nNoon.\r\n");
            Extract("Mirror", true);
            // The offset 17 is the length of "/Contacts/Mirror/", so
            // "…/Contacts/Mirror/Inbox/Offers" becomes "Inbox/Offers".
            Assert.Equal(new[] { "Inbox", "Inbox/Offers", "Sent Items" },
                Directory.GetDirectories(Path.Combine(store, "Contacts", "Mirror"), "*", SearchOption.AllDirectories).Select(d => d.Substring(store.Length + 17)).OrderBy(d => d, StringComparer.Ordinal));
            // In mirror mode each mail folder keeps its own contacts. Carol is added here, since
            // this folder starts empty, and ann reappears in Offers with no name because that
            // mail's To header gives none.
            Assert.Equal(new[] { "bob@example.org=", "carol@example.org=Carol Diaz", "orders@example.org=", "ann@example.org=Ann Lee", "dave@example.org=" }, Contacts("Mirror/Inbox"));
            Assert.Equal(new[] { "ann@example.org=", "news@shop.example.com=Shop", "help@shop.example.com=", "dave@example.org=" }, Contacts("Mirror/Inbox/Offers"));
            Assert.Equal(new[] { "erin@example.net=Erin Park", "ann@example.org=" }, Contacts("Mirror/Sent Items"));

            // with no folder name, the mail folders' contact folders go into Contacts itself
            Extract("", false);
            // The top level also lists "Mirror", which is left from the first run of this test.
            // "Inbox/Offers" is found by listing one level below Inbox.
            Assert.Equal(new[] { "Inbox", "Inbox/Offers", "Mirror", "Sent Items" }, Directory.GetDirectories(Path.Combine(store, "Contacts")).Select(Path.GetFileName)
                .Concat(Directory.GetDirectories(Path.Combine(store, "Contacts", "Inbox")).Select(d => "Inbox/" + Path.GetFileName(d))).OrderBy(d => d, StringComparer.Ordinal));
            Assert.Equal(new[] { "erin@example.net=Erin Park", "ann@example.org=" }, Contacts("Sent Items"));
        }

        [Fact]
        public void AStoreThatCannotBeOpenedEndsTheRunWithItsError()
        {
            // The store now points to a path that was never created. Extract still requires
            // Completed, so the run must end, and its Activity must name the path.
            Environment.SetEnvironmentVariable("OUTLOOK_STORE", store + "-missing");
            Assert.Contains("-missing", Extract("Harvest", false).Activity);
        }
    }
}

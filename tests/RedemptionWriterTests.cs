/*
 * Tests the writer end to end: each test builds writers over a fresh temp directory, records every
 * success and failure event in two lists, then reads the store file back as text and the shared
 * error log to check what was written. The store is checked line by line: the folder path, a tab,
 * the item class, then tab-separated fields. The logger is a static field that each test
 * reassigns, which is safe only because the assembly turns off parallel test runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Logger;
using PSTWriter;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using Xunit;
using Mode = TORTEZA.Writer.SysWriterCommon.Mode;

namespace Tests
{
    public class RedemptionWriterTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own directory; the "N"
        /// format gives 32 hex digits with no hyphens.
        /// </summary>
        private readonly string m_strDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string m_strLog;
        private readonly List<ItemInfo> m_lstExported = new List<ItemInfo>();
        private readonly List<ItemInfo> m_lstFailed = new List<ItemInfo>();

        public RedemptionWriterTests()
        {
            Directory.CreateDirectory(m_strDir);
            m_strLog = Path.Combine(m_strDir, "errors.log");
            // The field is static, so every writer created afterwards logs to this test's file,
            // and Log() reads it back.
            RedemptionWriter.m_objLogFile = new ExceptionLogger(m_strLog);
        }

        public void Dispose()
        {
            // Recursive delete is needed because the directory holds the stores and the log.
            Directory.Delete(m_strDir, true);
        }

        private string PathOf(string p_strName)
        {
            return Path.Combine(m_strDir, p_strName);
        }

        /// <summary>
        /// Tests pass small limits (1, 200) to force split stores, or long.MaxValue to rule
        /// splitting out.
        /// </summary>
        private RedemptionWriter NewWriter(Mode p_mode, string p_strName, long p_maxSize = CommonMessageLiterals.PSTMaxFileSizeLimit)
        {
            RedemptionWriter l_objWriter = new RedemptionWriter(p_mode, PathOf(p_strName), p_maxSize);
            // Method group handlers keep every ItemInfo in event order, so tests can check both
            // the count and the order of outcomes.
            l_objWriter.OnExportSuccess += m_lstExported.Add;
            l_objWriter.OnExportFailure += m_lstFailed.Add;
            return l_objWriter;
        }

        private static Folder NewFolder(string p_strPath)
        {
            // "reader1" comes back later as the ReaderID of exported items.
            FolderID l_objFolderID = new FolderID { m_objMailboxId = new MailboxID { m_strReaderID = "reader1" } };
            // The initializer sets m_folderPath after the constructor runs; that path is what
            // starts each store line.
            return new Folder(l_objFolderID, "Mailbox", "", "Folder") { m_folderPath = p_strPath };
        }

        private static CreateParams Params(GenericMessageItem p_objItem)
        {
            return new CreateParams { objGenericMsgItem = p_objItem };
        }

        private string Store(string p_strName)
        {
            return File.ReadAllText(PathOf(p_strName));
        }

        private string Log()
        {
            // No file means nothing was logged; returning "" makes Contains fail as an assertion
            // instead of throwing.
            return File.Exists(m_strLog) ? File.ReadAllText(m_strLog) : "";
        }

        [Fact]
        public void NewMode_CreatesTheStore_OrANumberedOneBesideAnExistingFile()
        {
            NewWriter(Mode.NEW, "out.pst");
            Assert.True(File.Exists(PathOf("out.pst")));
            // 300 characters push the existing file past the 200-byte limit of the next writer.
            File.AppendAllText(PathOf("out.pst"), new string('x', 300));

            //the size limit measures the numbered store, not the existing file
            RedemptionWriter l_objWriter = NewWriter(Mode.NEW, "out.pst", 200);
            Assert.True(l_objWriter.AddItem(NewFolder("Tasks"), Params(new TaskItem { Subject = "Plan" })));
            Assert.Contains("Subject=Plan", Store("out(1).pst"));
            Assert.DoesNotContain("Plan", Store("out.pst"));
            // A split store would be named with "_0"; none appears because the numbered store
            // starts empty.
            Assert.False(File.Exists(PathOf("out_0.pst")));
        }

        [Fact]
        public void AppendMode_ReopensTheStoreAndAddsToIt_ANullPathIsLogged()
        {
            NewWriter(Mode.NEW, "mail.pst").AddItem(NewFolder("Notes"), Params(new NoteItem { Subject = "First" }));
            // The second writer opens the same file in APPEND mode, so both notes must end up in
            // it.
            Assert.True(NewWriter(Mode.APPEND, "mail.pst").AddItem(NewFolder("Notes"), Params(new NoteItem { Subject = "Second" })));

            string l_strStore = Store("mail.pst");
            Assert.Contains("Notes\tolNoteItem\tSubject=First", l_strStore);
            Assert.Contains("Notes\tolNoteItem\tSubject=Second", l_strStore);

            // Only the log is checked; the writer built on a null path is never used.
            new RedemptionWriter(Mode.APPEND, null, CommonMessageLiterals.PSTMaxFileSizeLimit);
            Assert.Contains("PathNull", Log());
        }

        [Fact]
        public void AddFolder_CreatesTheFolderPath_ANullFolderIsLogged()
        {
            RedemptionWriter l_objWriter = NewWriter(Mode.NEW, "folders.pst");

            // One call with a three-level path yields three lines, ordered from root to leaf.
            Assert.True(l_objWriter.AddFolder(NewFolder(@"Archive\Projects\2026")));
            Assert.Equal(new[] { "Archive\tFolder", @"Archive\Projects" + "\tFolder", @"Archive\Projects\2026" + "\tFolder" },
                         File.ReadAllLines(PathOf("folders.pst")));

            Assert.False(l_objWriter.AddFolder(null));
            Assert.Contains("ObjectNull", Log());
        }

        [Fact]
        public void AddFolderItems_ExportsEveryItemType()
        {
            // The store shows this file's CRLFs escaped as literal \r\n after Imported=.
            File.WriteAllText(PathOf("hello.eml"), "Subject: Hello\r\n\r\nHi there");
            File.WriteAllText(PathOf("meeting.ics"), "BEGIN:VCALENDAR\r\nEND:VCALENDAR");
            DistListItem l_objList = new DistListItem { Subject = "Team" };
            l_objList.Members.Add(new DistListEntry { Name = "Ann", EmailID = "ann@example.com" });
            l_objList.Members.Add(new DistListEntry { Name = "Bob", EmailID = "bob@example.com" });
            GenericMessageItem[] l_objItems =
            {
                new Mail { Subject = "Hello", m_strEMLFilePath = PathOf("hello.eml") },
                new ContactItem { Subject = "Ann Lee", Body = "Supplier" },
                l_objList,
                new AppointmentItem { Subject = "Meeting", ICSPath = PathOf("meeting.ics") },
                new AppointmentItem { Subject = "Lunch", Location = "Cafe", Start = new DateTime(2026, 3, 2, 12, 0, 0), End = new DateTime(2026, 3, 2, 13, 0, 0) },
                new AppointmentItem { Subject = "Dentist", Location = "Clinic", ICSPath = PathOf("gone.ics") },
                new TaskItem { Subject = "Plan" },
                new NoteItem { Subject = "Idea" },
                new JournalItem { Subject = "Call log" }
            };

            // The expected line at 177 shows "($Inbox)" written as "Inbox" in the stored path.
            Assert.True(NewWriter(Mode.NEW, "all.pst").AddFolderItems(NewFolder(@"Mailbox\($Inbox)"), l_objItems));

            Assert.Empty(m_lstFailed);
            // Nine items in, nine successes out, in input order; the Dentist appointment still
            // succeeds even though gone.ics is never created.
            Assert.Equal(new[] { ItemType.MAIL, ItemType.CONTACT, ItemType.DISTLIST, ItemType.APPOINTMENT, ItemType.APPOINTMENT, ItemType.APPOINTMENT, ItemType.TASK, ItemType.NOTE, ItemType.JOURNAL },
                         m_lstExported.ConvertAll(l_objInfo => l_objInfo.Type).ToArray());
            Assert.Equal("Hello", m_lstExported[0].Subject);
            Assert.Equal(PathOf("hello.eml"), m_lstExported[0].EmlPath);
            // EmlPath carries the mail's EML path and, for an appointment, its ICS path.
            Assert.Equal(PathOf("meeting.ics"), m_lstExported[3].EmlPath);
            // Index 1 is the contact; its ReaderID comes from the folder's mailbox id.
            Assert.Equal("reader1", m_lstExported[1].ReaderID);

            string l_strStore = Store("all.pst");
            Assert.Contains(@"Mailbox\Inbox" + "\tolMailItem\tSubject=Hello\tBody=\tImported=Subject: Hello\\r\\n\\r\\nHi there", l_strStore);
            Assert.Contains("olContactItem\tSubject=Ann Lee\tBody=Supplier", l_strStore);
            Assert.Contains("olDistributionListItem\tSubject=Team\tBody=\tMembers=ann@example.com;bob@example.com", l_strStore);
            // With an ICS file the stored fields stay empty and the dates keep the DateTime
            // default, 0001-01-01; the file's content follows Imported=.
            Assert.Contains("olAppointmentItem\tSubject=\tBody=\tLocation=\tStart=0001-01-01T00:00:00\tEnd=0001-01-01T00:00:00\tAllDayEvent=False\tImported=BEGIN:VCALENDAR", l_strStore);
            Assert.Contains("olAppointmentItem\tSubject=Lunch\tBody=\tLocation=Cafe\tStart=2026-03-02T12:00:00\tEnd=2026-03-02T13:00:00", l_strStore);
            Assert.Contains("olAppointmentItem\tSubject=Dentist\tBody=\tLocation=Clinic", l_strStore);
            Assert.Contains("olTaskItem\tSubject=Plan", l_strStore);
            Assert.Contains("olNoteItem\tSubject=Idea", l_strStore);
            Assert.Contains("olJournalItem\tSubject=Call log", l_strStore);
        }

        [Fact]
        public void AMailWithoutItsEmlFile_IsReportedAsFailed()
        {
            RedemptionWriter l_objWriter = NewWriter(Mode.NEW, "fail.pst");
            Mail l_objMail = new Mail { Subject = "Lost", m_strEMLFilePath = PathOf("missing.eml") };

            // Tally: this call fails 1; 195 fails the mail (2) and exports a task (1); 197 exports
            // (2) and fails the null params (3); 198 exports (3) and fails the null item (4).
            Assert.False(l_objWriter.AddItem(NewFolder("Inbox"), Params(l_objMail)));
            Assert.False(l_objWriter.AddFolderItems(NewFolder("Inbox"), new[] { Params(l_objMail), Params(new TaskItem { Subject = "Plan" }) }));
            //an item saved earlier in the batch does not make a later empty one a success
            Assert.False(l_objWriter.AddFolderItems(NewFolder("Inbox"), new[] { Params(new TaskItem { Subject = "Plan" }), Params(null) }));
            Assert.False(l_objWriter.AddFolderItems(NewFolder("Inbox"), new GenericMessageItem[] { new TaskItem { Subject = "Plan" }, null }));

            Assert.Equal(4, m_lstFailed.Count);
            // Every failure carries the same message, whatever its cause.
            Assert.All(m_lstFailed, l_objInfo => Assert.Equal("Fail To Export", l_objInfo.ErrorMsg));
            Assert.All(m_lstExported, l_objInfo => Assert.Equal(ItemType.TASK, l_objInfo.Type));
            Assert.Equal(3, m_lstExported.Count);
            // A failed mail writes nothing to the store.
            Assert.DoesNotContain("olMailItem", Store("fail.pst"));
        }

        [Fact]
        public void PastTheMaximumSize_LaterItemsGoIntoASplitStore()
        {
            // With a 1-byte limit, the first item goes into big.pst; after that the store is over
            // the limit, so the next item goes to big_0.pst.
            RedemptionWriter l_objWriter = NewWriter(Mode.NEW, "big.pst", 1);

            l_objWriter.AddItem(NewFolder("Tasks"), Params(new TaskItem { Subject = "First" }));
            l_objWriter.AddItem(NewFolder("Tasks"), Params(new TaskItem { Subject = "Second" }));

            Assert.Contains("Subject=First", Store("big.pst"));
            Assert.DoesNotContain("Second", Store("big.pst"));
            Assert.Contains("Subject=Second", Store("big_0.pst"));
        }

        [Fact]
        public void AnItemLargerThanTheFreeSpace_RaisesDriveFullUntilTheHostStops()
        {
            // An unlimited size keeps splitting out of play, so only the item's size,
            // long.MaxValue / 2, can trigger the drive-full path.
            RedemptionWriter l_objWriter = NewWriter(Mode.NEW, "full.pst", long.MaxValue);
            int l_iCalls = 0;
            l_objWriter.OnExportDriveFull += () =>
            {
                // Throwing on the third call is the only way this handler stops the writer; the
                // test expects exactly three events and the exception's message in the log.
                if (++l_iCalls == 3) throw new IOException("host gave up");
            };

            l_objWriter.AddItem(NewFolder("Tasks"), Params(new TaskItem { Subject = "Huge", Size = long.MaxValue / 2 }));

            Assert.Equal(3, l_iCalls);
            Assert.Contains("host gave up", Log());
        }
    }
}

/*
 * Writes one export file into a folder of a given name in a new directory, passes it to the
 * window's CheckFileRawLevel, and turns the ref flags it sets into a kind; the first flag set, in
 * the order contacts, calendar, notes, tasks, decides, and no flag means mail. The last assertion
 * shows that in a folder named "Sent Mail" calendar text still counts as mail.
 */
using System.IO;
using Xunit;

namespace PSTConverterWizard.Tests
{
    public class FolderKindTests
    {
        // Returns the kind CheckFileRawLevel gives an export with this text in a folder of this name.
        private static string Kind(string folderName, string text)
        {
            string folder = Path.Combine(Wizard.NewFolder(), folderName);
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "export.xml");
            File.WriteAllText(file, text);
            bool contacts = false, calendar = false, notes = false, tasks = false;
            using (Wizard wizard = new Wizard())
                wizard.Window.CheckFileRawLevel(folder.Replace('/', '\\') + "\\", file, ref contacts, ref calendar, ref notes, ref tasks);
            return contacts ? "contacts" : calendar ? "calendar" : notes ? "notes" : tasks ? "tasks" : "mail";
        }

        [Fact]
        public void EachExportGetsItsKindAndSomeFolderNamesAreNeverCalendars()
        {
            Assert.Equal("contacts", Kind("Address Book", "<Contact>\nPostoffice: 12 Main Street\n</Contact>"));
            Assert.Equal("calendar", Kind("Calendar", Sources.Calendar));
            Assert.Equal("tasks", Kind("Tasks", "<Tasks FileFormat=\"2\" xmlns=\"http://www.entourage.com/2008/tasks\">\n</Tasks>"));
            Assert.Equal("notes", Kind("Notes", "<Notes FileFormat=\"2\">\n</Notes>"));
            Assert.Equal("mail", Kind("Inbox", Sources.Message("A mail")));
            Assert.Equal("mail", Kind("Sent Mail", Sources.Calendar));
        }
    }
}

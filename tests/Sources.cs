/*
 * Writes the source material that migration tests point the wizard at. Message builds one message
 * as text, with CRLF line ends and a blank line before the body. Mbox joins such messages, each
 * after a "From " separator line and followed by an empty line. Make writes a small folder tree in
 * a fresh temporary folder and returns its Src path. The tree mixes mbox and single-message files,
 * a nested folder and the calendar export.
 */
using System;
using System.IO;

namespace PSTConverterWizard.Tests
{
    // Source folders that the tests make: mbox files, single messages and a calendar export.
    internal static class Sources
    {
        public static string Message(string subject)
        {
            // The date is fixed, but a new Guid gives every message its own Message-ID, even two
            // with the same subject.
            return "From: sender@vendor.example\r\nTo: receiver@vendor.example\r\nSubject: " + subject +
                "\r\nDate: Mon, 15 Jan 2024 09:00:00 +0000\r\nMessage-ID: <" + Guid.NewGuid().ToString("N") + "@vendor.example>\r\n\r\nBody of " + subject + "\r\n";
        }

        public static string Mbox(params string[] subjects)
        {
            // With no subjects the result stays empty, and Mbox("A", "B") holds two separator
            // lines and two messages.
            string mbox = string.Empty;
            foreach (string subject in subjects)
                mbox += "From sender@vendor.example Mon Jan 15 09:00:00 2024\r\n" + Message(subject) + "\r\n";
            return mbox;
        }

        // An Entourage-style calendar export with two events, in the line format CreateCalendarVcfFile reads.
        public const string Calendar =
            "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n" +
            "<Calendar FileFormat=\"2\" xmlns=\"http://www.entourage.com/2008/calendar\">\n" +
            "<Event ID=\"1\" EventUID=\"a3f1c9e2-0001\" ShowTimeAs=\"2\">\n" +
            "<Creation>2024-01-02 08:15:42</Creation>\n" +
            "<Start>2024-01-15 09:30</Start>\n" +
            "<End>2024-01-15 10:45</End>\n" +
            "<Summary>Quarterly planning meeting</Summary>\n" +
            "<Details>Review of the Q1 goals.</Details>\n" +
            "<Location>Room 4.12</Location>\n" +
            "</Event>\n" +
            "<Event ID=\"2\" EventUID=\"a3f1c9e2-0002\" ShowTimeAs=\"1\">\n" +
            "<Creation>2024-01-03 17:02:05</Creation>\n" +
            "<Start>2024-01-22 14:00</Start>\n" +
            "<End>2024-01-22 15:00</End>\n" +
            "<Summary>Weekly team call</Summary>\n" +
            "</Event>\n" +
            "</Calendar>\n";

        // Src/Inbox: an mbox of two messages, one single message and an item that cannot be read;
        // Src/Inbox/Sub: one message; Src/Calendar: the calendar export.
        public static string Make()
        {
            // A new folder on each call keeps tests from sharing or overwriting one another's
            // sources.
            string source = Path.Combine(Wizard.NewFolder(), "Src");
            Directory.CreateDirectory(Path.Combine(source, "Inbox", "Sub"));
            Directory.CreateDirectory(Path.Combine(source, "Calendar"));
            File.WriteAllText(Path.Combine(source, "Inbox", "mails.mbox"), Mbox("First inbox mail", "Second inbox mail"));
            File.WriteAllText(Path.Combine(source, "Inbox", "single.eml"), Message("Single inbox mail"));
            // These four bytes are not message text, which gives the run an item it cannot read.
            File.WriteAllBytes(Path.Combine(source, "Inbox", "broken.eml"), new byte[] { 0, 1, 2, 3 });
            File.WriteAllText(Path.Combine(source, "Inbox", "Sub", "sub.eml"), Message("Sub folder mail"));
            File.WriteAllText(Path.Combine(source, "Calendar", "calendar.xml"), Calendar);
            // The Src folder itself is returned, not its temporary parent, so the tests can enter
            // it as the source folder.
            return source;
        }
    }
}

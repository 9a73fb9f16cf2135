using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PSTConverterWizard.Tests
{
    // Types 21 (Office 365) and 23 (Exchange Server) into the EWS stand-in, whose mailboxes are folders on disk.
    public class ExchangeTests
    {
        private static string mailbox;

        private static Wizard WalkToExchangeDestination(int type, string account)
        {
            string root = Wizard.NewFolder();
            Environment.SetEnvironmentVariable("PSTCW_EWS_ROOT", root);
            mailbox = Path.Combine(root, "user@vendor.example", "Top of Information Store");
            Wizard wizard = new Wizard();
            wizard.WalkToDestination(type, Sources.Make(), "Inbox", "Inbox/Sub", "Calendar");
            wizard.SetText(Wizard.AccountBox, account);
            wizard.SetText(Wizard.PasswordBox, "secret");
            wizard.SetText(Wizard.ServerBox, "localhost");
            return wizard;
        }

        private static int Items(string folder, string pattern)
        {
            return Directory.GetFiles(Path.Combine(mailbox, folder), pattern).Length;
        }

        [Fact]
        public void Office365KeepsTheSourceFoldersUnderTheRootFolder()
        {
            using (Wizard wizard = WalkToExchangeDestination(21, "user@vendor.example"))
            {
                string root = wizard.Get<TextBox>(Wizard.DestinationBox).Text;
                wizard.Migrate(2);

                Assert.StartsWith("Migration Completed Successfully..", wizard.Messages[0]);
                Assert.Equal(3, Items(Path.Combine(root, "Src", "Inbox"), "*.eml"));
                Assert.Equal(1, Items(Path.Combine(root, "Src", "Inbox", "Sub"), "*.eml"));
                Assert.Equal(2, Items(Path.Combine(root, "Src", "Calendar"), "*.ics"));
            }
        }

        [Fact]
        public void WithNoDestinationFolderTheItemsLandInTheMailboxsOwnFolders()
        {
            using (Wizard wizard = WalkToExchangeDestination(21, "user@vendor.example"))
            {
                wizard.Get<CheckBox>(Wizard.NoDestinationFolderBox).Checked = true;
                wizard.Migrate(2);

                Assert.Equal(3, Items("Inbox", "*.eml"));
                Assert.Equal(1, Items(Path.Combine("Inbox", "Sub"), "*.eml"));
                Assert.Equal("Appointment", File.ReadAllText(Path.Combine(mailbox, "Calendar", ".foldertype")).Trim());
                string[] events = Directory.GetFiles(Path.Combine(mailbox, "Calendar"), "*.ics").Select(File.ReadAllText).ToArray();
                Assert.Contains(events, e => e.Contains("SUMMARY:Quarterly planning meeting"));
                Assert.Contains(events, e => e.Contains("SUMMARY:Weekly team call"));
                // The time zone box is unticked: the export's creation time is read as local time.
                Assert.Contains(events, e => e.Contains("CREATED:" + new DateTime(2024, 1, 2, 8, 15, 42, DateTimeKind.Local).ToUniversalTime().ToString("yyyyMMdd'T'HHmmss'Z'")));
            }
        }

        [Fact]
        public void ExchangeNamesEachFolderAfterTheRootFolder()
        {
            using (Wizard wizard = WalkToExchangeDestination(23, "user@vendor.example"))
            {
                string root = wizard.Get<TextBox>(Wizard.DestinationBox).Text + "~Src";
                wizard.Migrate(2);

                Assert.StartsWith("Migration Completed Successfully..", wizard.Messages[0]);
                Assert.True(Directory.Exists(Path.Combine(mailbox, root)));
                Assert.Equal(3, Items(root + "~Inbox", "*.eml"));
                Assert.Equal(1, Items(root + "~Inbox~Sub", "*.eml"));
                Assert.Equal(2, Items(root + "~Calendar", "*.ics"));
            }
        }

        [Fact]
        public void AnEmptyAccountIsRefused()
        {
            using (Wizard wizard = WalkToExchangeDestination(21, ""))
            {
                wizard.Migrate(1);

                Assert.Equal(new[] { "Office 365 Account Name cannot be empty." }, wizard.Messages);
                Assert.Equal("Select Destination", wizard.Page);
            }
        }
    }
}

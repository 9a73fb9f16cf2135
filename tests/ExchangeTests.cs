/*
 * Walks the wizard to its destination page for Office 365 (type 21) or Exchange Server (type 23),
 * fills in the account, password and server, runs the migration, and then counts the files that
 * land in the mailbox folders on disk. Each walk makes a new root, points PSTCW_EWS_ROOT at it and
 * stores the mailbox path in the static field mailbox, which Items then reads, so in every test
 * the walk comes before any count. The tests check that Office 365 nests each ticked folder under
 * the root folder and "Src", and that Exchange joins the same parts with "~" into a single folder
 * name. They also cover the layout without a destination folder, user folders whose names share a
 * prefix, target names that are too long, a source folder deleted before the run, and an empty
 * account.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Clients.Exchange.WebService;
using Xunit;

namespace PSTConverterWizard.Tests
{
    // Types 21 (Office 365) and 23 (Exchange Server) into the EWS stand-in, whose mailboxes are folders on disk.
    public class ExchangeTests
    {
        /// <summary>
        /// Folder that holds the mailbox's folders ("Top of Information Store" under the account's
        /// folder) in the root made by the latest walk; it is static, so it belongs to whichever
        /// test walked last.
        /// </summary>
        private static string mailbox;

        /// <summary>
        /// The default walk takes the tree from Sources.Make() and ticks Inbox, its child Sub and
        /// Calendar; the tests expect 3 mails in Inbox, 1 in Sub and 2 events in Calendar.
        /// </summary>
        private static Wizard WalkToExchangeDestination(int type, string account)
        {
            return WalkToExchangeDestination(type, account, Sources.Make(), "Inbox", "Inbox/Sub", "Calendar");
        }

        /// <summary>
        /// The folders are slash-separated paths relative to source. The password and server are
        /// fixed, so only the account differs between tests.
        /// </summary>
        private static Wizard WalkToExchangeDestination(int type, string account, string source, params string[] folders)
        {
            // A fresh root in every walk keeps items from earlier tests out of the counts.
            string root = Wizard.NewFolder();
            Environment.SetEnvironmentVariable("PSTCW_EWS_ROOT", root);
            mailbox = Path.Combine(root, "user@vendor.example", "Top of Information Store");
            Wizard wizard = new Wizard();
            wizard.WalkToDestination(type, source, folders);
            wizard.SetText(Wizard.AccountBox, account);
            wizard.SetText(Wizard.PasswordBox, "secret");
            wizard.SetText(Wizard.ServerBox, "localhost");
            return wizard;
        }

        /// <summary>
        /// Directory.GetFiles reads only the folder itself, not its subfolders, so the Inbox count
        /// of 3 leaves out the mail in Inbox/Sub.
        /// </summary>
        private static int Items(string folder, string pattern)
        {
            return Directory.GetFiles(Path.Combine(mailbox, folder), pattern).Length;
        }

        [Fact]
        public void Office365KeepsTheSourceFoldersUnderTheRootFolder()
        {
            using (Wizard wizard = WalkToExchangeDestination(21, "user@vendor.example"))
            {
                // The destination box holds the root folder name the wizard filled in; it is read
                // before the run so the expected paths can be built from it.
                string root = wizard.Get<TextBox>(Wizard.DestinationBox).Text;
                wizard.Migrate(2);

                Assert.StartsWith("Migration Completed Successfully..", wizard.Messages[0]);
                // Office 365 keeps the name of the source folder ("Src") under the root, with each
                // ticked folder below it, e.g. root/Src/Inbox/Sub.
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
                // Ticking this box drops both the root and "Src", so Inbox maps onto the mailbox's
                // own Inbox.
                wizard.Get<CheckBox>(Wizard.NoDestinationFolderBox).Checked = true;
                wizard.Migrate(2);

                Assert.Equal(3, Items("Inbox", "*.eml"));
                Assert.Equal(1, Items(Path.Combine("Inbox", "Sub"), "*.eml"));
                // The Calendar folder's .foldertype file records that it was created as an
                // Appointment folder.
                Assert.Equal("Appointment", File.ReadAllText(Path.Combine(mailbox, "Calendar", ".foldertype")).Trim());
                string[] events = Directory.GetFiles(Path.Combine(mailbox, "Calendar"), "*.ics").Select(File.ReadAllText).ToArray();
                Assert.Contains(events, e => e.Contains("SUMMARY:Quarterly planning meeting"));
                Assert.Contains(events, e => e.Contains("SUMMARY:Weekly team call"));
                // The time zone box is unticked: the export's creation time is read as local time.
                Assert.Contains(events, e => e.Contains("CREATED:" + new DateTime(2024, 1, 2, 8, 15, 42, DateTimeKind.Local).ToUniversalTime().ToString("yyyyMMdd'T'HHmmss'Z'")));
            }
        }

        [Fact]
        public void SourceFoldersOfDifferentUsersKeepTheirPaths()
        {
            // "Annabel" begins with "Anna", yet the two are different first-level folders: their Inboxes are not merged.
            string source = Path.Combine(Wizard.NewFolder(), "Src");
            // Each user gets an Inbox holding exactly one mail.
            foreach (string user in new[] { "Anna", "Annabel" })
            {
                Directory.CreateDirectory(Path.Combine(source, user, "Inbox"));
                File.WriteAllText(Path.Combine(source, user, "Inbox", "mail.eml"), Sources.Message("Mail of " + user));
            }
            using (Wizard wizard = WalkToExchangeDestination(21, "user@vendor.example", source, "Anna/Inbox", "Annabel/Inbox"))
            {
                wizard.Get<CheckBox>(Wizard.NoDestinationFolderBox).Checked = true;
                wizard.Migrate(2);

                Assert.Equal(1, Items(Path.Combine("Anna", "Inbox"), "*.eml"));
                Assert.Equal(1, Items(Path.Combine("Annabel", "Inbox"), "*.eml"));
                // The top-level Inbox stays empty: the user folder is kept as the first part of
                // the path instead of being stripped.
                Assert.Equal(0, Items("Inbox", "*.eml"));
            }
        }

        [Fact]
        public void Office365ReportsAFolderItCannotCreate()
        {
            // A calendar below one user's folder gets a typed folder named with the rest of its path, here longer
            // than the mailbox takes.
            string source = Path.Combine(Wizard.NewFolder(), "Src");
            string folder = Path.Combine(new string('P', 100), "Calendar", new string('W', 200));
            Directory.CreateDirectory(Path.Combine(source, folder));
            File.WriteAllText(Path.Combine(source, folder, "calendar.xml"), Sources.Calendar);
            // Path.Combine puts backslashes in the path on Windows, while the walk takes folder
            // paths with '/'.
            using (Wizard wizard = WalkToExchangeDestination(21, "user@vendor.example", source, folder.Replace('\\', '/')))
            {
                wizard.Get<CheckBox>(Wizard.NoDestinationFolderBox).Checked = true;
                wizard.Migrate(2);

                // The failing folder does not end the run: it is counted in the closing message,
                // and the report gives the "with errors" status.
                Assert.StartsWith("Migration Completed with Errors.. 1 source folder(s) could not be migrated", wizard.Messages[0]);
                Assert.Contains("Could not create the target folder of ", wizard.Report());
                Assert.Contains("Status : Migration completed with errors.", wizard.Report());
            }
        }

        [Fact]
        public void AFolderThatCannotBeCreatedLeavesTheSlashAsFolderSeparator()
        {
            // This test builds its own client outside the walk, so it sets a fresh root itself.
            Environment.SetEnvironmentVariable("PSTCW_EWS_ROOT", Wizard.NewFolder());
            IEWSClient client = EWSClient.GetEWSClient("https://localhost/EWS/Exchange.asmx", "user@vendor.example", "secret");
            using (Wizard wizard = new Wizard())
            {
                // Puts this client into the window's Client member, so the private method works
                // against the same client the test inspects afterwards.
                wizard.Set("Client", client);
                MethodInfo create = typeof(MainWindow).GetMethod("GetOrCreateUploadFolder", BindingFlags.Instance | BindingFlags.NonPublic);
                // The 300-character name is too long to be created under the calendar folder.
                object[] arguments = { client.GetMailboxInfo().CalendarUri, new string('W', 300), ExchangeFolderType.Appointment };

                // Reflection wraps whatever the method throws in a TargetInvocationException.
                Assert.Throws<TargetInvocationException>(() => create.Invoke(wizard.Window, arguments));
                // Even after the failed create, the client is still set to use '/' as its folder
                // separator.
                Assert.True(client.UseSlashAsFolderSeparator);
            }
        }

        [Fact]
        public void ExchangeNamesEachFolderAfterTheRootFolder()
        {
            using (Wizard wizard = WalkToExchangeDestination(23, "user@vendor.example"))
            {
                // For Exchange, the root name and every path part are joined with '~' into one
                // flat folder name per source folder, e.g. root~Src~Inbox~Sub.
                string root = wizard.Get<TextBox>(Wizard.DestinationBox).Text + "~Src";
                wizard.Migrate(2);

                Assert.StartsWith("Migration Completed Successfully..", wizard.Messages[0]);
                // The joined root~Src folder itself is also created.
                Assert.True(Directory.Exists(Path.Combine(mailbox, root)));
                Assert.Equal(3, Items(root + "~Inbox", "*.eml"));
                Assert.Equal(1, Items(root + "~Inbox~Sub", "*.eml"));
                Assert.Equal(2, Items(root + "~Calendar", "*.ics"));
            }
        }

        [Fact]
        public void ExchangeReportsTheSourceFoldersItCouldNotMigrate()
        {
            // One folder's name makes a target name longer than the mailbox takes; another is gone when the run starts.
            string source = Sources.Make();
            // 250 characters, plus the root~Src~ prefix, give a target name longer than the
            // mailbox accepts.
            string longName = new string('L', 250);
            Directory.CreateDirectory(Path.Combine(source, longName));
            File.WriteAllText(Path.Combine(source, longName, "mail.eml"), Sources.Message("Mail in a long folder"));
            using (Wizard wizard = WalkToExchangeDestination(23, "user@vendor.example", source, "Inbox", longName, "Calendar"))
            {
                string root = wizard.Get<TextBox>(Wizard.DestinationBox).Text + "~Src";
                // Calendar is deleted after the walk, once it has already been ticked, so the run
                // cannot read it.
                Directory.Delete(Path.Combine(source, "Calendar"), true);
                wizard.Migrate(2);

                // Two source folders fail (the long one and the deleted Calendar), yet Inbox still
                // gets all 3 mails.
                Assert.StartsWith("Migration Completed with Errors.. 2 source folder(s) could not be migrated", wizard.Messages[0]);
                Assert.Contains("Could not create the target folder of ", wizard.Report());
                Assert.Contains("Could not migrate ", wizard.Report());
                Assert.Equal(3, Items(root + "~Inbox", "*.eml"));
            }
        }

        [Fact]
        public void AnEmptyAccountIsRefused()
        {
            // The account box is left empty; the wizard refuses it with a single message and stays
            // on the destination page.
            using (Wizard wizard = WalkToExchangeDestination(21, ""))
            {
                wizard.Migrate(1);

                Assert.Equal(new[] { "Office 365 Account Name cannot be empty." }, wizard.Messages);
                Assert.Equal("Select Destination", wizard.Page);
            }
        }
    }
}

/*
 * Drives type 27 to an IMAP server at localhost on port 993, then reads the resulting folders back
 * with a MailKit client to count what was appended. The other tests check that an empty account
 * and three different access failures are each refused with one message.
 */
using System.Linq;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;
using Xunit;

namespace PSTConverterWizard.Tests
{
    // Type 27 against the IMAP stand-in (stubs/imap-server, started before the tests).
    public class ImapTests
    {
        /// <summary>
        /// Every test ticks the same three folders; only the account and password vary. Port 993
        /// uses TLS from the start of the connection (SslOnConnect).
        /// </summary>
        private static Wizard WalkToImapDestination(string account, string password)
        {
            Wizard wizard = new Wizard();
            wizard.WalkToDestination(27, Sources.Make(), "Inbox", "Inbox/Sub", "Calendar");
            wizard.SetText(Wizard.AccountBox, account);
            wizard.SetText(Wizard.PasswordBox, password);
            wizard.SetText(Wizard.ServerBox, "localhost");
            wizard.SetText(Wizard.PortBox, "993");
            return wizard;
        }

        [Fact]
        public void MigratingToAnImapServerAppendsEachFolder()
        {
            using (Wizard wizard = WalkToImapDestination("test@localhost", "test-pass"))
            {
                // The root folder name the wizard filled in, read before the run and joined with
                // the server's separator to find "Src".
                string root = wizard.Get<System.Windows.Forms.TextBox>(Wizard.DestinationBox).Text;
                wizard.Migrate(2);

                Assert.StartsWith("Migration Done..", wizard.Messages[0]);
                using (ImapClient client = new ImapClient())
                {
                    // This checking client accepts the server's certificate whatever it is, so the
                    // check does not depend on the certificate, unlike the wizard in the third
                    // test.
                    client.ServerCertificateValidationCallback = (sender, certificate, chain, errors) => true;
                    client.Connect("localhost", 993, SecureSocketOptions.SslOnConnect);
                    client.Authenticate("test@localhost", "test-pass");
                    // The separator comes from the server's personal namespace, because IMAP
                    // servers differ in the character they use between folder names.
                    char separator = client.PersonalNamespaces[0].DirectorySeparator;
                    IMailFolder source = client.GetFolder(root + separator + "Src");
                    Assert.Equal(3, Count(source.GetSubfolder("Inbox")));
                    Assert.Equal(1, Count(source.GetSubfolder("Inbox").GetSubfolder("Sub")));
                    IMailFolder calendar = source.GetSubfolder("Calendar");
                    calendar.Open(FolderAccess.ReadOnly);
                    // Calendar events are appended as messages whose subjects are the event
                    // summaries; Fetch(0, -1) takes all of them, and they are sorted because the
                    // append order is not checked.
                    Assert.Equal(new[] { "Quarterly planning meeting", "Weekly team call" }, calendar.Fetch(0, -1, MessageSummaryItems.Envelope).Select(m => m.Envelope.Subject).OrderBy(s => s));
                }
            }
        }

        /// <summary>
        /// Count is only valid on an open folder, so the folder is opened read-only first.
        /// </summary>
        private static int Count(IMailFolder folder)
        {
            folder.Open(FolderAccess.ReadOnly);
            return folder.Count;
        }

        [Fact]
        public void AnEmptyAccountNameIsRefused()
        {
            using (Wizard wizard = WalkToImapDestination("", "test-pass"))
            {
                wizard.Migrate(1);

                // The message is compared word for word with the text the wizard shows.
                Assert.Equal(new[] { "Sever Host Name cannot be empty." }, wizard.Messages);
            }
        }

        [Fact]
        public void AWrongPasswordAnUntrustedCertificateOrTheLockedChilkatComponentCannotAccessTheMailbox()
        {
            using (Wizard wizard = WalkToImapDestination("test@localhost", "wrong"))
            {
                wizard.Migrate(1);
                wizard.SetText(Wizard.PasswordBox, "test-pass");
                // The stand-in's certificate names localhost only: reached as 127.0.0.1 it does not validate.
                wizard.SetText(Wizard.ServerBox, "127.0.0.1");
                wizard.Migrate(1);
                wizard.SetText(Wizard.ServerBox, "localhost");
                wizard.Get<System.Windows.Forms.CheckBox>("cbUseChilkat").Checked = true;
                wizard.Migrate(1);

                Assert.Equal(Enumerable.Repeat("Could not access mailbox, please check your credentials", 3), wizard.Messages);
            }
        }
    }
}

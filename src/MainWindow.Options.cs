/*
 * Checks the account fields for the online targets and tests the log-in once before a run starts.
 * The IMAP path checks the credentials through a Chilkat connection that it closes again. The
 * Office 365 and Exchange paths share ExchangeOption, which keeps the connected client in Client
 * and mailboxInfo for the run. Every failure shows a warning and calls ResetForm, so the inputs
 * and the main button are usable again. StartOnlineMigration is reached only after a successful
 * log-in.
 */
using System;
using System.Windows.Forms;
using Aspose.Email.Clients.Exchange.WebService;

namespace PSTConverterWizard
{
    public partial class MainWindow : Form
    {
        // The IMAP types through the Chilkat component: ImapOption's checks, the log-in through Chilkat.Imap.
        public void ChilkatImapOption()
        {
            string message;
            try
            {
                // A blank password gives the same account-name message. For a type outside 24 to
                // 27 the message stays empty.
                if ((txtAccountName.Text.Trim() == "") || (txtPassword.Text.Trim() == ""))
                {
                    message = string.Empty;
                    if (intMigrationType == 24)
                        message = "Gmail Account Name cannot be empty.";
                    if (intMigrationType == 25)
                        message = "Outlook Account Name cannot be empty.";
                    if (intMigrationType == 26)
                        message = "Yahoo Account Name cannot be empty.";
                    if (intMigrationType == 27)
                        message = "Sever Host Name cannot be empty.";
                    MessageBox.Show(message, strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ResetForm();
                    return;
                }
                SetPort(-1);
                // Type 27 takes its host and port from the boxes. The other types use a fixed host
                // and port 993.
                if (intMigrationType == 27)
                {
                    if ((txtServer.Text.Trim() == "") || (txtPort.Text.Trim() == ""))
                    {
                        if (txtServer.Text.Trim() == "")
                            message = "Server Host Name cannot be empty.";
                        else
                            message = "Port cannot be empty.";
                        MessageBox.Show(message, strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ResetForm();
                        return;
                    }
                    strHostName = txtServer.Text;
                    // TryParse writes straight into intPort. Text such as "99x" stops the start
                    // with a warning.
                    if (!int.TryParse(txtPort.Text, out intPort))
                    {
                        MessageBox.Show("Port must be a number.", strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ResetForm();
                        return;
                    }
                }
                else
                {
                    strHostName = (intMigrationType == 26) ? "imap.yahoo.com" : "imap.gmail.com";
                    intPort = 993;
                }
                strAccountName = txtAccountName.Text;
                strPassword = txtPassword.Text;

                Chilkat.Imap imap = new Chilkat.Imap();
                imap.UnlockComponent("CHILKAT_UNLOCK_CODE");
                imap.Ssl = true;
                imap.Port = intPort;
                // The || skips Login when Connect fails. Disconnect is called on both paths, so no
                // session stays open after this check.
                if (!imap.Connect(strHostName) || !imap.Login(strAccountName, strPassword))
                {
                    imap.Disconnect();
                    MessageBox.Show("Could not access mailbox, please check your credentials", strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ResetForm();
                    return;
                }
                // The test session is closed before the run. The run has to connect again on its
                // own.
                imap.Disconnect();
                StartOnlineMigration();
            }
            catch (Exception)
            {
                // Catches any other failure of the checks, the Chilkat calls or
                // StartOnlineMigration, and shows one general message for all of them.
                MessageBox.Show("Unable to process the request.", strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ResetForm();
            }
        }

        public void Office365Option()
        {
            // Uses a fixed Office 365 EWS address, so only the account and password come from the
            // form.
            ExchangeOption("Office 365", "https://outlook.office365.com/EWS/Exchange.asmx");
        }

        public void ExchangeServerOption()
        {
            if (txtServer.Text.Trim() == "")
            {
                MessageBox.Show("Exchange Server Name cannot be empty.", strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ResetForm();
                return;
            }
            // The trimmed server text becomes the host of an HTTPS address ending in
            // /EWS/Exchange.asmx.
            ExchangeOption("Exchange", "https://" + txtServer.Text.Trim() + "/EWS/Exchange.asmx");
        }

        // Office 365 and Exchange: ImapOption's checks, the log-in through the EWS client into Client.
        private void ExchangeOption(string strTarget, string strMailboxUri)
        {
            try
            {
                if ((txtAccountName.Text.Trim() == "") || (txtPassword.Text.Trim() == ""))
                {
                    MessageBox.Show(strTarget + " Account Name cannot be empty.", strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ResetForm();
                    return;
                }
                // The account name is trimmed, but the password is kept exactly as typed. The
                // password is checked above only for not being blank.
                strAccountName = txtAccountName.Text.Trim();
                strPassword = txtPassword.Text;
                // Any failure while creating the client or reading the mailbox info is reported as
                // a credentials problem.
                try
                {
                    Client = EWSClient.GetEWSClient(strMailboxUri, strAccountName, strPassword);
                    mailboxInfo = Client.GetMailboxInfo();
                }
                catch
                {
                    MessageBox.Show("Could not access mailbox, please check your credentials", strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ResetForm();
                    return;
                }
                // Placed outside the inner try, so its failures get the general message from the
                // outer catch.
                StartOnlineMigration();
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to process the request.", strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ResetForm();
            }
        }
    }
}

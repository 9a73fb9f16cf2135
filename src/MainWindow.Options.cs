using System;
using System.Windows.Forms;
using Aspose.Email.Clients.Exchange.WebService;

namespace PSTConverterWizard
{
    public partial class MainWindow : Form
    {
        // The IMAP types through the Chilkat component: GmailOption's checks, the log-in through Chilkat.Imap.
        public void IMAPOption()
        {
            string message;
            try
            {
                if ((txtAccountName.Text.Trim() == "") || (txtPassword.Text.Trim() == ""))
                {
                    message = string.Empty;
                    if (c4ba8e5d54037d01876abd8d0f470f4a7 == 24)
                        message = "Gmail Account Name cannot be empty.";
                    if (c4ba8e5d54037d01876abd8d0f470f4a7 == 25)
                        message = "Outlook Account Name cannot be empty.";
                    if (c4ba8e5d54037d01876abd8d0f470f4a7 == 26)
                        message = "Yahoo Account Name cannot be empty.";
                    if (c4ba8e5d54037d01876abd8d0f470f4a7 == 27)
                        message = "Sever Host Name cannot be empty.";
                    MessageBox.Show(message, c56c81c804346ca0949684bd83bd52006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ResetForm();
                    return;
                }
                SetPort(-1);
                if (c4ba8e5d54037d01876abd8d0f470f4a7 == 27)
                {
                    if ((txtServer.Text.Trim() == "") || (txtPort.Text.Trim() == ""))
                    {
                        if (txtServer.Text.Trim() == "")
                            message = "Server Host Name cannot be empty.";
                        else
                            message = "Port cannot be empty.";
                        MessageBox.Show(message, c56c81c804346ca0949684bd83bd52006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ResetForm();
                        return;
                    }
                    cbff025533d892d633cff3ed4b5fe5426 = txtServer.Text;
                    if (!int.TryParse(txtPort.Text, out c56c71b16db5ee1b1c84e6c9aeb994566))
                    {
                        MessageBox.Show("Port must be a number.", c56c81c804346ca0949684bd83bd52006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        ResetForm();
                        return;
                    }
                }
                else
                {
                    cbff025533d892d633cff3ed4b5fe5426 = (c4ba8e5d54037d01876abd8d0f470f4a7 == 26) ? "imap.yahoo.com" : "imap.gmail.com";
                    c56c71b16db5ee1b1c84e6c9aeb994566 = 993;
                }
                ce237b2dcf2bffee464d02f6e9d8160af = txtAccountName.Text;
                c50779eff60653f16e337f6cd793c8c0e = txtPassword.Text;

                Chilkat.Imap imap = new Chilkat.Imap();
                imap.UnlockComponent("CHILKAT_UNLOCK_CODE");
                imap.Ssl = true;
                imap.Port = c56c71b16db5ee1b1c84e6c9aeb994566;
                if (!imap.Connect(cbff025533d892d633cff3ed4b5fe5426) || !imap.Login(ce237b2dcf2bffee464d02f6e9d8160af, c50779eff60653f16e337f6cd793c8c0e))
                {
                    imap.Disconnect();
                    MessageBox.Show("Could not access mailbox, please check your credentials", c56c81c804346ca0949684bd83bd52006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ResetForm();
                    return;
                }
                imap.Disconnect();
                StartMigration1();
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to process the request.", c56c81c804346ca0949684bd83bd52006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ResetForm();
            }
        }

        public void Office365Option()
        {
            ExchangeOption("Office 365", "https://outlook.office365.com/EWS/Exchange.asmx");
        }

        public void ExchangeServerOption()
        {
            if (txtServer.Text.Trim() == "")
            {
                MessageBox.Show("Exchange Server Name cannot be empty.", c56c81c804346ca0949684bd83bd52006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ResetForm();
                return;
            }
            ExchangeOption("Exchange", "https://" + txtServer.Text.Trim() + "/EWS/Exchange.asmx");
        }

        // Office 365 and Exchange: GmailOption's checks, the log-in through the EWS client into Client.
        private void ExchangeOption(string strTarget, string strMailboxUri)
        {
            try
            {
                if ((txtAccountName.Text.Trim() == "") || (txtPassword.Text.Trim() == ""))
                {
                    MessageBox.Show(strTarget + " Account Name cannot be empty.", c56c81c804346ca0949684bd83bd52006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ResetForm();
                    return;
                }
                ce237b2dcf2bffee464d02f6e9d8160af = txtAccountName.Text.Trim();
                c50779eff60653f16e337f6cd793c8c0e = txtPassword.Text;
                try
                {
                    Client = EWSClient.GetEWSClient(strMailboxUri, ce237b2dcf2bffee464d02f6e9d8160af, c50779eff60653f16e337f6cd793c8c0e);
                    exgMailboxInfo = Client.GetMailboxInfo();
                }
                catch
                {
                    MessageBox.Show("Could not access mailbox, please check your credentials", c56c81c804346ca0949684bd83bd52006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ResetForm();
                    return;
                }
                StartMigration1();
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to process the request.", c56c81c804346ca0949684bd83bd52006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ResetForm();
            }
        }
    }
}

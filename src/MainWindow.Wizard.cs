using Aspose.Email.Clients.Imap;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;


namespace PSTConverterWizard
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        public void GmailOption()
        {
            ImapClient imapClient = null;
            string message;
            MessageBoxButtons buttons;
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

                    buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, c56c81c804346ca0949684bd83bd52006, buttons, MessageBoxIcon.Warning);
                    ResetForm();
                    return;
                }
                string folder = txtDestinationPath.Text;

                try
                {
                    SetPort(-1);
                    string cao = string.Empty;
                    if ((c4ba8e5d54037d01876abd8d0f470f4a7 == 24) || (c4ba8e5d54037d01876abd8d0f470f4a7 == 25))
                    {
                        cao = "@gmail.com";
                        cbff025533d892d633cff3ed4b5fe5426 = "imap.gmail.com";
                        c56c71b16db5ee1b1c84e6c9aeb994566 = 993;
                    }
                    else if (c4ba8e5d54037d01876abd8d0f470f4a7 == 26)
                    {
                        cao = "@yahoo.com";
                        cbff025533d892d633cff3ed4b5fe5426 = "imap.yahoo.com";
                        c56c71b16db5ee1b1c84e6c9aeb994566 = 993;
                    }
                    else if (c4ba8e5d54037d01876abd8d0f470f4a7 == 27)
                    {
                        if ((txtServer.Text.Trim() == "") || (txtPort.Text.Trim() == ""))
                        {
                            message = string.Empty;
                            if (txtServer.Text.Trim() == "")
                                message = "Server Host Name cannot be empty.";
                            else
                                message = "Port cannot be empty.";

                            buttons = MessageBoxButtons.OK;
                            DialogResult result = MessageBox.Show(message, c56c81c804346ca0949684bd83bd52006, buttons, MessageBoxIcon.Warning);
                            ResetForm();
                            return;
                        }
                        cao = "";
                        cbff025533d892d633cff3ed4b5fe5426 = txtServer.Text;
                        if (!int.TryParse(txtPort.Text, out c56c71b16db5ee1b1c84e6c9aeb994566))
                        {
                            MessageBox.Show("Port must be a number.", c56c81c804346ca0949684bd83bd52006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            ResetForm();
                            return;
                        }
                    }

                    ce237b2dcf2bffee464d02f6e9d8160af = txtAccountName.Text;
                    c50779eff60653f16e337f6cd793c8c0e = txtPassword.Text;

                    string emailAddress = ce237b2dcf2bffee464d02f6e9d8160af;
                    if (ce237b2dcf2bffee464d02f6e9d8160af.ToLower().Trim().Contains(cao))
                    {
                        imapClient = new ImapClient(cbff025533d892d633cff3ed4b5fe5426, c56c71b16db5ee1b1c84e6c9aeb994566, emailAddress, c50779eff60653f16e337f6cd793c8c0e);
                    }
                    else
                    {
                        imapClient = new ImapClient(cbff025533d892d633cff3ed4b5fe5426, c56c71b16db5ee1b1c84e6c9aeb994566, emailAddress + cao, c50779eff60653f16e337f6cd793c8c0e);
                        emailAddress += cao;
                    }

                    imapClient.Timeout = 40000;
                    ImapFolderInfo imapFolder = imapClient.GetFolderInfo("INBOX");
                    if (!(imapClient.ExistFolder(folder)))
                    {
                        try
                        {
                            imapClient.CreateFolder(folder);
                        }
                        catch
                        {
                            folder = "1" + folder;
                            imapClient.CreateFolder(folder);
                            SetTargetFolder(folder);
                            c104c026247e6e55e092e50f09d06f5db = true;
                        }
                    }
                    imapClient.Dispose();
                    ce237b2dcf2bffee464d02f6e9d8160af = emailAddress;

                }
                catch
                {
                    try
                    {
                        if (imapClient != null)
                            imapClient.Dispose();
                        imapClient = new ImapClient(cbff025533d892d633cff3ed4b5fe5426, c56c71b16db5ee1b1c84e6c9aeb994566, ce237b2dcf2bffee464d02f6e9d8160af, c50779eff60653f16e337f6cd793c8c0e);
                        imapClient.Timeout = 30000;
                        ImapFolderInfo imapFolder = imapClient.GetFolderInfo("INBOX");
                        if (!(imapClient.ExistFolder(folder)))
                        {
                            try
                            {
                                imapClient.CreateFolder(folder);
                            }
                            catch
                            {
                                folder = "1" + folder;
                                imapClient.CreateFolder(folder);
                                SetTargetFolder(folder);
                                c104c026247e6e55e092e50f09d06f5db = true;
                            }
                        }
                        imapClient.Dispose();
                    }

                    catch
                    {
                        if (imapClient != null)
                            imapClient.Dispose();
                        buttons = MessageBoxButtons.OK;

                        if ((c4ba8e5d54037d01876abd8d0f470f4a7 == 24) || (c4ba8e5d54037d01876abd8d0f470f4a7 == 25))
                        {
                            DialogResult result1 = MessageBox.Show("Your Gmail username or password that you entered doesn't match any account. Sign up for an account.", c56c81c804346ca0949684bd83bd52006, buttons, MessageBoxIcon.Warning);
                        }
                        else if (c4ba8e5d54037d01876abd8d0f470f4a7 == 26)
                        {
                            DialogResult result2 = MessageBox.Show("Sorry, we don’t recognize this email. Please check for typos and try again.", c56c81c804346ca0949684bd83bd52006, buttons, MessageBoxIcon.Warning);

                            Process.Start("explorer", "https://overview.mail.yahoo.com/");
                        }
                        else if (c4ba8e5d54037d01876abd8d0f470f4a7 == 27)
                        {
                            DialogResult result3 = MessageBox.Show("Could not access mailbox, please check your credentials", c56c81c804346ca0949684bd83bd52006, buttons, MessageBoxIcon.Warning);
                        }

                        ResetForm();
                        return;
                    }
                }

                StartMigration1();
            }
            catch (Exception)
            {
                message = "Unable to process the request.";
                buttons = MessageBoxButtons.OK;
                DialogResult result4 = MessageBox.Show(message, c56c81c804346ca0949684bd83bd52006, buttons, MessageBoxIcon.Warning);
                ResetForm();
            }
        }

        #region "Background Functions"
        private void StartMigration()
        {
            try
            {
                if (panelDestination.InvokeRequired != true)
                {
                    nextButton.Enabled = true;

                    c423707f7a4c313bf24d0be90d1acafc0 = new Thread(new ThreadStart(CalculatingRunningMigration));
                    if (c423707f7a4c313bf24d0be90d1acafc0 != null)
                    {
                        nextButton.Text = "Stop";
                        outputFolderBrowseButton.Enabled = false;
                        txtAccountName.Enabled = false;
                        txtPassword.Enabled = false;
                        txtServer.Enabled = false;
                        txtPort.Enabled = false;
                    }
                    c423707f7a4c313bf24d0be90d1acafc0.Start();
                }
                else
                {
                    MainWindow.StartMigrationDelegate d = new MainWindow.StartMigrationDelegate(StartMigration);
                    this.Invoke(d);
                }
            }
            catch
            {
                ResetForm();
            }
        }
        private void StartMigration1()
        {
            try
            {
                if (panelDestination.InvokeRequired != true)
                {
                    nextButton.Enabled = true;

                    c423707f7a4c313bf24d0be90d1acafc0 = new Thread(new ThreadStart(CalculatingRunningMigration));
                    if (c423707f7a4c313bf24d0be90d1acafc0 != null)
                    {
                        nextButton.Text = "Stop";
                        outputFolderBrowseButton.Enabled = false;
                        txtAccountName.Enabled = false;
                        txtPassword.Enabled = false;
                        txtServer.Enabled = false;
                        txtPort.Enabled = false;
                    }
                    c423707f7a4c313bf24d0be90d1acafc0.Start();
                }
                else
                {
                    MainWindow.StartMigration1Delegate d = new MainWindow.StartMigration1Delegate(StartMigration1);
                    object oj = this.Invoke(d);

                }
            }
            catch
            {
                ResetForm();
            }
        }
        private void bwMigration_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Needed here as it handles Gmail
                if ((c4ba8e5d54037d01876abd8d0f470f4a7 == 24) || (c4ba8e5d54037d01876abd8d0f470f4a7 == 25)
                    || (c4ba8e5d54037d01876abd8d0f470f4a7 == 26) || (c4ba8e5d54037d01876abd8d0f470f4a7 == 27))
                {
                    if (!cbUseChilkat.Checked)
                        GmailOption();
                    else
                        IMAPOption();
                }
                else
                {
                    if ((c4ba8e5d54037d01876abd8d0f470f4a7 == 21) || (c4ba8e5d54037d01876abd8d0f470f4a7 == 22))
                        Office365Option();
                    else if (c4ba8e5d54037d01876abd8d0f470f4a7 == 23)
                        ExchangeServerOption();
                }
            }
            catch
            { }
        }

        #endregion

        #region "Wizard Operation"

        private void outputFolderBrowseButton_Click(object sender, EventArgs e)
        {
            if (!((c4ba8e5d54037d01876abd8d0f470f4a7 == 0)
                || (c4ba8e5d54037d01876abd8d0f470f4a7 == 16)))
            {
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    DateTime time = DateTime.Now;
                    string timeStamp = time.ToString("_dd-MM-yyyy_HH-mm-ss");
                    var fullPath = folderBrowserDialog.SelectedPath;
                    fullPath = fullPath + "\\" + cf396132a0bca138ea30dbc5e09f051dc + "_Outlook_" + timeStamp;
                    if (c4ba8e5d54037d01876abd8d0f470f4a7 == 19)
                    {
                        cec6aeb7a17aa1438543d9c5a3fbb7719 = fullPath;
                        File.Create(cec6aeb7a17aa1438543d9c5a3fbb7719).Close();
                        cec6aeb7a17aa1438543d9c5a3fbb7719 = fullPath + StringTable.Get(8415) + "\\";
                        Directory.CreateDirectory(cec6aeb7a17aa1438543d9c5a3fbb7719);
                        txtDestinationPath.Text = cec6aeb7a17aa1438543d9c5a3fbb7719;
                    }
                    else
                    {
                        var PATHS = Directory.CreateDirectory(fullPath);
                        txtDestinationPath.Text = fullPath;
                        c80bee72862ee36cd766d24d519587296 = "\\";
                    }
                    if (c4ba8e5d54037d01876abd8d0f470f4a7 == 19)
                        cfca5f5fb9cf9645b1cba474de0887ced = txtDestinationPath.Text;

                }
            }
            else
            {
                if (c4ba8e5d54037d01876abd8d0f470f4a7 == 0)
                {
                    DateTime time = DateTime.Now;
                    string timeStamp = time.ToString("_dd-MM-yyyy_HH-mm-ss");
                    string fileName = cf396132a0bca138ea30dbc5e09f051dc + "_Outlook_" + timeStamp;
                    outputFileDialog.FileName = fileName;
                    if (outputFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        txtDestinationPath.Text = outputFileDialog.FileName;
                        c80bee72862ee36cd766d24d519587296 = "";
                        outputFileDialog.FileName = fileName;
                    }
                }
                else
                {
                    if (c4ba8e5d54037d01876abd8d0f470f4a7 == 16)
                    {
                        DateTime time = DateTime.Now;
                        string timeStamp = time.ToString("_dd-MM-yyyy_HH-mm-ss");
                        string fileName = cf396132a0bca138ea30dbc5e09f051dc + "_Outlook_" + timeStamp;
                        outputFileDialog.FileName = fileName;
                        outputFileDialog.Filter = "PST Files (.pst)|*.pst|MSG Files (.msg)|*.msg|EML Files (.eml)|*.eml|EMLX Files (.emlx)|*.emlx|MBOX Files (.mbox)|*.mbox|PDF Files (.pdf)|*.pdf|HTML Files (.html)|*.html|OLM Files (.olm)|*.olm";
                        if (outputFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            txtDestinationPath.Text = outputFileDialog.FileName;
                            c80bee72862ee36cd766d24d519587296 = "";
                        }
                    }
                }
            }
        }

        private Boolean WizardInitializeFunction()
        {
            try
            {
                cf396132a0bca138ea30dbc5e09f051dc = "Sytemex";
                if (cbCustomName.Checked)
                {
                    if (cbUseProjectName.Checked)
                    {
                        if (txtProjectName.Text.Length > 0)
                        {
                            cf396132a0bca138ea30dbc5e09f051dc = txtProjectName.Text;
                        }
                    }
                }
                cboItemFilter.SelectedIndex = 0;
                c22808c172bc369e32689b4ce57814837 = 0;
                cboProfile.SelectedIndex = 0;
                cboMigrationType.SelectedIndex = 0;
                c4ba8e5d54037d01876abd8d0f470f4a7 = 0;
                cboProfile.Enabled = false;
                cboProfile.Visible = false;
                lblProfile.Visible = false;
                txtDestinationPath.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                outputFileDialog.InitialDirectory = txtDestinationPath.Text;
                c80bee72862ee36cd766d24d519587296 = "\\";
                string timeStamp = DateTime.Now.ToString("_dd-MM-yyyy_HH-mm-ss");
                string fileName = cf396132a0bca138ea30dbc5e09f051dc + "_Outlook_" + timeStamp;
                outputFileDialog.FileName = fileName;
                txtDestinationPath.Text = txtDestinationPath.Text + "\\" + fileName + "\\";
                chkAdjustTimeZone.Enabled = true;
                launchToolButton.Enabled = true;
                backButton.Enabled = false;
                cboExportOption.Enabled = false;
                if ((ca72bafae113a3b822482c05cad23d5b5 == true) && (cf00cd4a429b409f1a338b43f5b33a930 == false))
                {
                    cboMigrationType.Items.RemoveAt(21);
                    cboMigrationType.Items.RemoveAt(21);
                    cboMigrationType.Items.RemoveAt(21);
                    cboMigrationType.Items.RemoveAt(21);
                    cboMigrationType.Items.RemoveAt(21);
                    cboMigrationType.Items.RemoveAt(21);
                    cboMigrationType.Items.RemoveAt(21);
                }
                else
                {
                    if (!ca72bafae113a3b822482c05cad23d5b5)
                    {
                        cboMigrationType.Items.RemoveAt(15);
                        cboMigrationType.Items.RemoveAt(15);
                        cboMigrationType.Items.RemoveAt(15);
                        cboMigrationType.Items.RemoveAt(15);
                        cboMigrationType.Items.RemoveAt(15);
                        cboMigrationType.Items.RemoveAt(15);
                        cboMigrationType.Items.RemoveAt(15);
                        cboMigrationType.Items.RemoveAt(15);
                        cboMigrationType.Items.RemoveAt(15);
                        cboMigrationType.Items.RemoveAt(15);
                        cboMigrationType.Items.RemoveAt(15);
                        cboMigrationType.Items.RemoveAt(15);
                        cboMigrationType.Items.RemoveAt(15);
                    }
                }
            }
            catch
            { }
            cboExportOption.SelectedIndex = 0;
            return true;
        }

        #endregion
    }
}

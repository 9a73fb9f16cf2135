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

                if ((c176e0f24c58dbba818dbef24f3d9d694.Text.Trim() == "") || (c72918abdd38c93657c75cb4dc036a431.Text.Trim() == ""))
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
                string folder = cf3e037d4a9c786809e0d1428e98e61cf.Text;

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
                        if ((c66ad8e5a0a735227e2eda964d03ba4c2.Text.Trim() == "") || (cd993666c3b2dd744839a0050545051f7.Text.Trim() == ""))
                        {
                            message = string.Empty;
                            if (c66ad8e5a0a735227e2eda964d03ba4c2.Text.Trim() == "")
                                message = "Server Host Name cannot be empty.";
                            else
                                message = "Port cannot be empty.";

                            buttons = MessageBoxButtons.OK;
                            DialogResult result = MessageBox.Show(message, c56c81c804346ca0949684bd83bd52006, buttons, MessageBoxIcon.Warning);
                            ResetForm();
                            return;
                        }
                        cao = "";
                        cbff025533d892d633cff3ed4b5fe5426 = c66ad8e5a0a735227e2eda964d03ba4c2.Text;
                        if (!int.TryParse(cd993666c3b2dd744839a0050545051f7.Text, out c56c71b16db5ee1b1c84e6c9aeb994566))
                        {
                            MessageBox.Show("Port must be a number.", c56c81c804346ca0949684bd83bd52006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            ResetForm();
                            return;
                        }
                    }

                    ce237b2dcf2bffee464d02f6e9d8160af = c176e0f24c58dbba818dbef24f3d9d694.Text;
                    c50779eff60653f16e337f6cd793c8c0e = c72918abdd38c93657c75cb4dc036a431.Text;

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
                if (c6c78402c420d470392480eece1ccf05f.InvokeRequired != true)
                {
                    ca043ded36363f1f3172821b8d2a1aa63.Enabled = true;

                    c423707f7a4c313bf24d0be90d1acafc0 = new Thread(new ThreadStart(CalculatingRunningMigration));
                    if (c423707f7a4c313bf24d0be90d1acafc0 != null)
                    {
                        ca043ded36363f1f3172821b8d2a1aa63.Text = "Stop";
                        c671cf3a8f3f33097de8d1e75fffbb0b1.Enabled = false;
                        c176e0f24c58dbba818dbef24f3d9d694.Enabled = false;
                        c72918abdd38c93657c75cb4dc036a431.Enabled = false;
                        c66ad8e5a0a735227e2eda964d03ba4c2.Enabled = false;
                        cd993666c3b2dd744839a0050545051f7.Enabled = false;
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
                if (c6c78402c420d470392480eece1ccf05f.InvokeRequired != true)
                {
                    ca043ded36363f1f3172821b8d2a1aa63.Enabled = true;

                    c423707f7a4c313bf24d0be90d1acafc0 = new Thread(new ThreadStart(CalculatingRunningMigration));
                    if (c423707f7a4c313bf24d0be90d1acafc0 != null)
                    {
                        ca043ded36363f1f3172821b8d2a1aa63.Text = "Stop";
                        c671cf3a8f3f33097de8d1e75fffbb0b1.Enabled = false;
                        c176e0f24c58dbba818dbef24f3d9d694.Enabled = false;
                        c72918abdd38c93657c75cb4dc036a431.Enabled = false;
                        c66ad8e5a0a735227e2eda964d03ba4c2.Enabled = false;
                        cd993666c3b2dd744839a0050545051f7.Enabled = false;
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
                    if (!cd09cd01a24d1c4fb6ff45d43fda05180.Checked)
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
                if (c1f554408cb832b2530e5a01c6e538d64.ShowDialog() == DialogResult.OK)
                {
                    DateTime time = DateTime.Now;
                    string timeStamp = time.ToString("_dd-MM-yyyy_HH-mm-ss");
                    var fullPath = c1f554408cb832b2530e5a01c6e538d64.SelectedPath;
                    fullPath = fullPath + "\\" + cf396132a0bca138ea30dbc5e09f051dc + "_Outlook_" + timeStamp;
                    if (c4ba8e5d54037d01876abd8d0f470f4a7 == 19)
                    {
                        cec6aeb7a17aa1438543d9c5a3fbb7719 = fullPath;
                        File.Create(cec6aeb7a17aa1438543d9c5a3fbb7719).Close();
                        cec6aeb7a17aa1438543d9c5a3fbb7719 = fullPath + StringTable.Get(8415) + "\\";
                        Directory.CreateDirectory(cec6aeb7a17aa1438543d9c5a3fbb7719);
                        cf3e037d4a9c786809e0d1428e98e61cf.Text = cec6aeb7a17aa1438543d9c5a3fbb7719;
                    }
                    else
                    {
                        var PATHS = Directory.CreateDirectory(fullPath);
                        cf3e037d4a9c786809e0d1428e98e61cf.Text = fullPath;
                        c80bee72862ee36cd766d24d519587296 = "\\";
                    }
                    if (c4ba8e5d54037d01876abd8d0f470f4a7 == 19)
                        cfca5f5fb9cf9645b1cba474de0887ced = cf3e037d4a9c786809e0d1428e98e61cf.Text;

                }
            }
            else
            {
                if (c4ba8e5d54037d01876abd8d0f470f4a7 == 0)
                {
                    DateTime time = DateTime.Now;
                    string timeStamp = time.ToString("_dd-MM-yyyy_HH-mm-ss");
                    string fileName = cf396132a0bca138ea30dbc5e09f051dc + "_Outlook_" + timeStamp;
                    c1f111a22c83dadd74563ddcd998ed725.FileName = fileName;
                    if (c1f111a22c83dadd74563ddcd998ed725.ShowDialog() == DialogResult.OK)
                    {
                        cf3e037d4a9c786809e0d1428e98e61cf.Text = c1f111a22c83dadd74563ddcd998ed725.FileName;
                        c80bee72862ee36cd766d24d519587296 = "";
                        c1f111a22c83dadd74563ddcd998ed725.FileName = fileName;
                    }
                }
                else
                {
                    if (c4ba8e5d54037d01876abd8d0f470f4a7 == 16)
                    {
                        DateTime time = DateTime.Now;
                        string timeStamp = time.ToString("_dd-MM-yyyy_HH-mm-ss");
                        string fileName = cf396132a0bca138ea30dbc5e09f051dc + "_Outlook_" + timeStamp;
                        c1f111a22c83dadd74563ddcd998ed725.FileName = fileName;
                        c1f111a22c83dadd74563ddcd998ed725.Filter = "PST Files (.pst)|*.pst|MSG Files (.msg)|*.msg|EML Files (.eml)|*.eml|EMLX Files (.emlx)|*.emlx|MBOX Files (.mbox)|*.mbox|PDF Files (.pdf)|*.pdf|HTML Files (.html)|*.html|OLM Files (.olm)|*.olm";
                        if (c1f111a22c83dadd74563ddcd998ed725.ShowDialog() == DialogResult.OK)
                        {
                            cf3e037d4a9c786809e0d1428e98e61cf.Text = c1f111a22c83dadd74563ddcd998ed725.FileName;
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
                if (ccab31fa140ddc14c7d35ff411b949970.Checked)
                {
                    if (c8f7e4fdb409ffff3eaaea4f2963c0d0e.Checked)
                    {
                        if (c34785e5c660ce1f81af9857b4830e60e.Text.Length > 0)
                        {
                            cf396132a0bca138ea30dbc5e09f051dc = c34785e5c660ce1f81af9857b4830e60e.Text;
                        }
                    }
                }
                c326b0cd66450b96570ca0314635be5a0.SelectedIndex = 0;
                c22808c172bc369e32689b4ce57814837 = 0;
                c037948262ecf1d70bf4ecc130c629123.SelectedIndex = 0;
                caaa1054856862ecbd157da903c013e52.SelectedIndex = 0;
                c4ba8e5d54037d01876abd8d0f470f4a7 = 0;
                c037948262ecf1d70bf4ecc130c629123.Enabled = false;
                c037948262ecf1d70bf4ecc130c629123.Visible = false;
                ca67e1d045e4334ab005675fa97df1fd8.Visible = false;
                cf3e037d4a9c786809e0d1428e98e61cf.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                c1f111a22c83dadd74563ddcd998ed725.InitialDirectory = cf3e037d4a9c786809e0d1428e98e61cf.Text;
                c80bee72862ee36cd766d24d519587296 = "\\";
                string timeStamp = DateTime.Now.ToString("_dd-MM-yyyy_HH-mm-ss");
                string fileName = cf396132a0bca138ea30dbc5e09f051dc + "_Outlook_" + timeStamp;
                c1f111a22c83dadd74563ddcd998ed725.FileName = fileName;
                cf3e037d4a9c786809e0d1428e98e61cf.Text = cf3e037d4a9c786809e0d1428e98e61cf.Text + "\\" + fileName + "\\";
                c12148cb3b404e0cab7e513fb692a5c27.Enabled = true;
                c1979a70874b3279853fd65759a22c021.Enabled = true;
                c4c013573491bda221b4560974085d84a.Enabled = false;
                ce6e4403292ee9e5cdeeed454e9dcc6ef.Enabled = false;
                if ((ca72bafae113a3b822482c05cad23d5b5 == true) && (cf00cd4a429b409f1a338b43f5b33a930 == false))
                {
                    caaa1054856862ecbd157da903c013e52.Items.RemoveAt(21);
                    caaa1054856862ecbd157da903c013e52.Items.RemoveAt(21);
                    caaa1054856862ecbd157da903c013e52.Items.RemoveAt(21);
                    caaa1054856862ecbd157da903c013e52.Items.RemoveAt(21);
                    caaa1054856862ecbd157da903c013e52.Items.RemoveAt(21);
                    caaa1054856862ecbd157da903c013e52.Items.RemoveAt(21);
                    caaa1054856862ecbd157da903c013e52.Items.RemoveAt(21);
                }
                else
                {
                    if (!ca72bafae113a3b822482c05cad23d5b5)
                    {
                        caaa1054856862ecbd157da903c013e52.Items.RemoveAt(15);
                        caaa1054856862ecbd157da903c013e52.Items.RemoveAt(15);
                        caaa1054856862ecbd157da903c013e52.Items.RemoveAt(15);
                        caaa1054856862ecbd157da903c013e52.Items.RemoveAt(15);
                        caaa1054856862ecbd157da903c013e52.Items.RemoveAt(15);
                        caaa1054856862ecbd157da903c013e52.Items.RemoveAt(15);
                        caaa1054856862ecbd157da903c013e52.Items.RemoveAt(15);
                        caaa1054856862ecbd157da903c013e52.Items.RemoveAt(15);
                        caaa1054856862ecbd157da903c013e52.Items.RemoveAt(15);
                        caaa1054856862ecbd157da903c013e52.Items.RemoveAt(15);
                        caaa1054856862ecbd157da903c013e52.Items.RemoveAt(15);
                        caaa1054856862ecbd157da903c013e52.Items.RemoveAt(15);
                        caaa1054856862ecbd157da903c013e52.Items.RemoveAt(15);
                    }
                }
            }
            catch
            { }
            ce6e4403292ee9e5cdeeed454e9dcc6ef.SelectedIndex = 0;
            return true;
        }

        #endregion
    }
}

/*
 * Prepares and starts a mail migration from a multi-step wizard form, switching on the numeric
 * intMigrationType that the form's other methods set. bwMigration_DoWork runs on a background
 * worker and hands IMAP types 24–27 to ImapOption. ImapOption checks the form fields, fills the
 * shared host, port and account fields, logs in once to make sure the target folder exists, and
 * then calls StartOnlineMigration. StartOnlineMigration moves itself onto the UI thread, locks the
 * inputs and runs RunMigration on a new thread. The browse handler and WizardInitializeFunction
 * build the timestamped output path that ImapOption later uses as the IMAP folder name.
 */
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
        /// <summary>
        /// Validates the credentials and resolves host, port and full address, then proves the
        /// login by touching INBOX and making sure the target folder exists. Only after that does
        /// it start the migration. Every failure shows a warning, calls ResetForm and returns
        /// without starting anything.
        /// </summary>
        public void ImapOption()
        {
            // Declared outside the try blocks so each catch can dispose a client that is half set
            // up.
            ImapClient imapClient = null;
            string message;
            MessageBoxButtons buttons;
            try
            {

                // Only whitespace counts as empty here; the values are trimmed for this check
                // alone and stored untrimmed below.
                if ((txtAccountName.Text.Trim() == "") || (txtPassword.Text.Trim() == ""))
                {
                    message = string.Empty;
                    // For any type outside 24–27 the message stays empty, and a blank warning box
                    // is still shown.
                    if (intMigrationType == 24)
                        message = "Gmail Account Name cannot be empty.";
                    if (intMigrationType == 25)
                        message = "Outlook Account Name cannot be empty.";
                    if (intMigrationType == 26)
                        message = "Yahoo Account Name cannot be empty.";
                    if (intMigrationType == 27)
                        message = "Sever Host Name cannot be empty.";

                    buttons = MessageBoxButtons.OK;
                    MessageBox.Show(message, strApplicationTitle, buttons, MessageBoxIcon.Warning);
                    ResetForm();
                    return;
                }
                string folder = txtDestinationPath.Text;

                try
                {
                    // Port is reset before the provider branch, so a type with no branch keeps
                    // whatever intPort SetPort leaves.
                    SetPort(-1);
                    string strDomain = string.Empty;
                    // Types 24 and 25 both use the same host and domain suffix, and port 993 is
                    // the standard IMAP-over-TLS port.
                    if ((intMigrationType == 24) || (intMigrationType == 25))
                    {
                        strDomain = "@gmail.com";
                        strHostName = "imap.gmail.com";
                        intPort = 993;
                    }
                    else if (intMigrationType == 26)
                    {
                        strDomain = "@yahoo.com";
                        strHostName = "imap.yahoo.com";
                        intPort = 993;
                    }
                    else if (intMigrationType == 27)
                    {
                        // For a custom server, both host and port must be filled in; the host
                        // check comes first, so an empty host is reported even when the port is
                        // also empty.
                        if ((txtServer.Text.Trim() == "") || (txtPort.Text.Trim() == ""))
                        {
                            message = string.Empty;
                            if (txtServer.Text.Trim() == "")
                                message = "Server Host Name cannot be empty.";
                            else
                                message = "Port cannot be empty.";

                            buttons = MessageBoxButtons.OK;
                            MessageBox.Show(message, strApplicationTitle, buttons, MessageBoxIcon.Warning);
                            ResetForm();
                            return;
                        }
                        strDomain = "";
                        strHostName = txtServer.Text;
                        // A failed TryParse writes 0 into intPort, but the method returns before
                        // that value is used.
                        if (!int.TryParse(txtPort.Text, out intPort))
                        {
                            MessageBox.Show("Port must be a number.", strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            ResetForm();
                            return;
                        }
                    }

                    strAccountName = txtAccountName.Text;
                    strPassword = txtPassword.Text;

                    string emailAddress = strAccountName;
                    if (strAccountName.ToLower().Trim().Contains(strDomain))
                    {
                        imapClient = new ImapClient(strHostName, intPort, emailAddress, strPassword);
                    }
                    else
                    {
                        imapClient = new ImapClient(strHostName, intPort, emailAddress + strDomain, strPassword);
                        emailAddress += strDomain;
                    }

                    // This first attempt has a longer timeout than the 30000 set on the retry
                    // client.
                    imapClient.Timeout = 40000;
                    // Fetching INBOX forces the connection and login, so bad credentials or an
                    // unreachable host throw here and fall into the retry path.
                    imapClient.GetFolderInfo("INBOX");
                    // The folder name is the destination text box value, so the wizard's output
                    // path doubles as the mailbox folder name.
                    if (!(imapClient.ExistFolder(folder)))
                    {
                        try
                        {
                            imapClient.CreateFolder(folder);
                        }
                        catch
                        {
                            // If creation fails, a "1" prefix is tried once, e.g. "Archive"
                            // becomes "1Archive". SetTargetFolder and blTargetFolderRenamed record
                            // the new name for the migration. If this second create also throws,
                            // control goes to the retry catch.
                            folder = "1" + folder;
                            imapClient.CreateFolder(folder);
                            SetTargetFolder(folder);
                            blTargetFolderRenamed = true;
                        }
                    }
                    imapClient.Dispose();
                    // The stored account becomes the full address only when the first attempt
                    // succeeds completely, because this is the try's last step.
                    strAccountName = emailAddress;

                }
                catch
                {
                    // Retry path: it connects with strAccountName, which does not have the domain
                    // suffix added above, so an address the server rejected in full form gets one
                    // more try as entered.
                    try
                    {
                        if (imapClient != null)
                            imapClient.Dispose();
                        imapClient = new ImapClient(strHostName, intPort, strAccountName, strPassword);
                        imapClient.Timeout = 30000;
                        imapClient.GetFolderInfo("INBOX");
                        // Repeats the same exists/create/prefix logic as the first attempt, so the
                        // rename rules match in both paths.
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
                                blTargetFolderRenamed = true;
                            }
                        }
                        imapClient.Dispose();
                    }

                    catch
                    {
                        // Both attempts failed; the warning depends on the provider, and type 25
                        // shares the Gmail text.
                        if (imapClient != null)
                            imapClient.Dispose();
                        buttons = MessageBoxButtons.OK;

                        if ((intMigrationType == 24) || (intMigrationType == 25))
                        {
                            MessageBox.Show("Your Gmail username or password that you entered doesn't match any account. Sign up for an account.", strApplicationTitle, buttons, MessageBoxIcon.Warning);
                        }
                        else if (intMigrationType == 26)
                        {
                            MessageBox.Show("Sorry, we don’t recognize this email. Please check for typos and try again.", strApplicationTitle, buttons, MessageBoxIcon.Warning);

                            // For Yahoo accounts it also opens the provider's web page through
                            // explorer after the warning is closed.
                            Process.Start("explorer", "https://overview.mail.yahoo.com/");
                        }
                        else if (intMigrationType == 27)
                        {
                            MessageBox.Show("Could not access mailbox, please check your credentials", strApplicationTitle, buttons, MessageBoxIcon.Warning);
                        }

                        ResetForm();
                        return;
                    }
                }

                // Reached only after a successful login and folder check by either attempt.
                StartOnlineMigration();
            }
            catch (Exception)
            {
                // Catches anything thrown outside the inner handlers, such as in the validation
                // dialogs, and reports one generic message.
                message = "Unable to process the request.";
                buttons = MessageBoxButtons.OK;
                MessageBox.Show(message, strApplicationTitle, buttons, MessageBoxIcon.Warning);
                ResetForm();
            }
        }

        #region "Background Functions"
        /// <summary>
        /// Same flow as StartOnlineMigration. When called off the UI thread it re-invokes itself
        /// through Invoke, so the control changes and the thread start always happen on the UI
        /// thread.
        /// </summary>
        private void StartMigration()
        {
            try
            {
                if (panelDestination.InvokeRequired != true)
                {
                    nextButton.Enabled = true;

                    // The migration runs on a plain thread, not the background worker, so the
                    // worker can finish while RunMigration goes on.
                    migrationThread = new Thread(new ThreadStart(RunMigration));
                    if (migrationThread != null)
                    {
                        // nextButton turns into a Stop button, and every input that could change
                        // the target or credentials is disabled while the thread runs.
                        nextButton.Text = "Stop";
                        outputFolderBrowseButton.Enabled = false;
                        txtAccountName.Enabled = false;
                        txtPassword.Enabled = false;
                        txtServer.Enabled = false;
                        txtPort.Enabled = false;
                    }
                    migrationThread.Start();
                }
                else
                {
                    MainWindow.StartMigrationDelegate d = new MainWindow.StartMigrationDelegate(StartMigration);
                    this.Invoke(d);
                }
            }
            catch
            {
                // Any failure while building or starting the thread puts the form back through
                // ResetForm.
                ResetForm();
            }
        }
        /// <summary>
        /// Called by ImapOption, which typically runs on the worker thread, so the Invoke branch is
        /// the usual entry. The synchronous Invoke re-enters this method on the UI thread, where
        /// the first branch runs.
        /// </summary>
        private void StartOnlineMigration()
        {
            try
            {
                if (panelDestination.InvokeRequired != true)
                {
                    nextButton.Enabled = true;

                    migrationThread = new Thread(new ThreadStart(RunMigration));
                    if (migrationThread != null)
                    {
                        nextButton.Text = "Stop";
                        outputFolderBrowseButton.Enabled = false;
                        txtAccountName.Enabled = false;
                        txtPassword.Enabled = false;
                        txtServer.Enabled = false;
                        txtPort.Enabled = false;
                    }
                    migrationThread.Start();
                }
                else
                {
                    MainWindow.StartOnlineMigrationDelegate d = new MainWindow.StartOnlineMigrationDelegate(StartOnlineMigration);
                    this.Invoke(d);
                }
            }
            catch
            {
                ResetForm();
            }
        }
        /// <summary>
        /// Dispatches on intMigrationType: 24–27 go to an IMAP routine, 21–22 to Office365Option,
        /// 23 to ExchangeServerOption, and any other value does nothing. Exceptions are swallowed,
        /// so the worker always completes without an error result.
        /// </summary>
        private void bwMigration_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Needed here as it handles Gmail
                if ((intMigrationType == 24) || (intMigrationType == 25)
                    || (intMigrationType == 26) || (intMigrationType == 27))
                {
                    // The checkbox chooses between the two IMAP routines, both of which handle the
                    // same four types.
                    if (!cbUseChilkat.Checked)
                        ImapOption();
                    else
                        ChilkatImapOption();
                }
                else
                {
                    if ((intMigrationType == 21) || (intMigrationType == 22))
                        Office365Option();
                    else if (intMigrationType == 23)
                        ExchangeServerOption();
                }
            }
            catch
            { }
        }

        #endregion

        #region "Wizard Operation"

        /// <summary>
        /// Types 0 and 16 pick an output file through outputFileDialog; every other type picks a
        /// folder, in which a new timestamped subfolder is created right away.
        /// </summary>
        private void outputFolderBrowseButton_Click(object sender, EventArgs e)
        {
            if (!((intMigrationType == 0)
                || (intMigrationType == 16)))
            {
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    DateTime time = DateTime.Now;
                    // The stamp has fixed-width day, month, year and 24-hour time fields joined by
                    // dashes and underscores, so each browse gives a name unique to the second.
                    string timeStamp = time.ToString("_dd-MM-yyyy_HH-mm-ss");
                    var fullPath = folderBrowserDialog.SelectedPath;
                    fullPath = fullPath + "\\" + strProjectName + "_Outlook_" + timeStamp;
                    // Type 19 first creates an empty file at the timestamped path, then a
                    // directory whose name is that path plus StringTable.Get(8415). The directory,
                    // ending in a backslash, becomes the destination and strThunderbirdTarget.
                    if (intMigrationType == 19)
                    {
                        strTargetPath = fullPath;
                        File.Create(strTargetPath).Close();
                        strTargetPath = fullPath + StringTable.Get(8415) + "\\";
                        Directory.CreateDirectory(strTargetPath);
                        txtDestinationPath.Text = strTargetPath;
                    }
                    else
                    {
                        Directory.CreateDirectory(fullPath);
                        txtDestinationPath.Text = fullPath;
                        // A folder destination needs a backslash separator, while the file-dialog
                        // branches clear it because their destination is already a full file name.
                        strPathSeparator = "\\";
                    }
                    if (intMigrationType == 19)
                        strThunderbirdTarget = txtDestinationPath.Text;

                }
            }
            else
            {
                if (intMigrationType == 0)
                {
                    DateTime time = DateTime.Now;
                    string timeStamp = time.ToString("_dd-MM-yyyy_HH-mm-ss");
                    string fileName = strProjectName + "_Outlook_" + timeStamp;
                    outputFileDialog.FileName = fileName;
                    if (outputFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        txtDestinationPath.Text = outputFileDialog.FileName;
                        strPathSeparator = "";
                        // The suggested name is set again after the dialog, so the next browse
                        // offers the same timestamped name.
                        outputFileDialog.FileName = fileName;
                    }
                }
                else
                {
                    if (intMigrationType == 16)
                    {
                        DateTime time = DateTime.Now;
                        string timeStamp = time.ToString("_dd-MM-yyyy_HH-mm-ss");
                        string fileName = strProjectName + "_Outlook_" + timeStamp;
                        outputFileDialog.FileName = fileName;
                        // Only type 16 narrows the dialog to the listed export formats; type 0
                        // keeps the dialog's current filter.
                        outputFileDialog.Filter = "PST Files (.pst)|*.pst|MSG Files (.msg)|*.msg|EML Files (.eml)|*.eml|EMLX Files (.emlx)|*.emlx|MBOX Files (.mbox)|*.mbox|PDF Files (.pdf)|*.pdf|HTML Files (.html)|*.html|OLM Files (.olm)|*.olm";
                        if (outputFileDialog.ShowDialog() == DialogResult.OK)
                        {
                            txtDestinationPath.Text = outputFileDialog.FileName;
                            strPathSeparator = "";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets the wizard to its first state and builds a default destination of
        /// Desktop\&lt;project&gt;_Outlook_&lt;stamp&gt;\. Any exception inside is swallowed. The
        /// last two steps run outside the try, so it returns true unless setting cboExportOption
        /// throws.
        /// </summary>
        private Boolean WizardInitializeFunction()
        {
            try
            {
                strProjectName = "Sytemex";
                // A custom project name is used only when both checkboxes are ticked and the text
                // is not empty; otherwise the built-in default stays.
                if (cbCustomName.Checked)
                {
                    if (cbUseProjectName.Checked)
                    {
                        if (txtProjectName.Text.Length > 0)
                        {
                            strProjectName = txtProjectName.Text;
                        }
                    }
                }
                cboItemFilter.SelectedIndex = 0;
                intItemFilter = 0;
                cboProfile.SelectedIndex = 0;
                cboMigrationType.SelectedIndex = 0;
                intMigrationType = 0;
                cboProfile.Enabled = false;
                cboProfile.Visible = false;
                lblProfile.Visible = false;
                txtDestinationPath.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                outputFileDialog.InitialDirectory = txtDestinationPath.Text;
                strPathSeparator = "\\";
                string timeStamp = DateTime.Now.ToString("_dd-MM-yyyy_HH-mm-ss");
                string fileName = strProjectName + "_Outlook_" + timeStamp;
                outputFileDialog.FileName = fileName;
                txtDestinationPath.Text = txtDestinationPath.Text + "\\" + fileName + "\\";
                chkAdjustTimeZone.Enabled = true;
                launchToolButton.Enabled = true;
                backButton.Enabled = false;
                cboExportOption.Enabled = false;
                // Each RemoveAt shifts later items down, so seven removals at 21 delete the items
                // first at 21–27. Thirteen removals at 15, in the else branch, delete those first
                // at 15–27. Which block runs depends only on the two flags, and neither runs when
                // both are true.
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
            // Placed after the try, so the export option is reset even when an earlier step threw.
            cboExportOption.SelectedIndex = 0;
            return true;
        }

        #endregion
    }
}

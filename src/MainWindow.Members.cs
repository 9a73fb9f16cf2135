/*
 * Holds the wizard window's shared state and the small steps around a run. nextButton_Click moves
 * through the pages: it checks the source folder, then the checked folder tree, and on the
 * destination page starts a run, either on the background worker bwMigration for types 21 to 27 or
 * through StartMigration for the others. RunMigration recreates the HTML report and chooses the
 * copy routine by intMigrationType, and AppendToReport adds lines to that report. While a run is
 * active, the same button only sets the volatile blCancelMigration flag, which the copy loops
 * poll. ResetForm and ConversionDone restore the window afterwards, moving themselves to the
 * window's thread when a worker calls them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Clients.Imap;
using Aspose.Email.Storage.Mbox;

namespace PSTConverterWizard
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// WizardInitializeFunction runs after InitializeComponent, so the designer-made controls
        /// already exist when it runs.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            WizardInitializeFunction();
        }

        private delegate void StartMigrationDelegate();
        private delegate void StartOnlineMigrationDelegate();
        private delegate void AddTreeNodeDelegate(TreeNode treeNodes, string strSource, int iImage, int yImage);

        // Title, edition and trial. The edition flags keep all 28 migration types; the trial stays on.
        private string strApplicationTitle = "PST Converter Wizard";
        private bool ca72bafae113a3b822482c05cad23d5b5 = true;
        private bool cf00cd4a429b409f1a338b43f5b33a930 = true;
        /// <summary>
        /// Readonly and set to true; blTrialVersion and chkShowPermissionWarning below both return
        /// this field, so the two always hold the same value.
        /// </summary>
        private readonly bool c98ae206315aa8567613344dd8951268f = true;
        private readonly bool blFullTrialSaving = false;

        // Run state
        private int intMigrationType;
        /// <summary>
        /// Set on the window's thread by nextButton_Click and read inside the worker's copy loops.
        /// Volatile makes a loop see the new value on its next check instead of a cached one.
        /// </summary>
        private volatile bool blCancelMigration;
        /// <summary>
        /// A non-null value makes nextButton_Click treat a press as a stop request. ResetForm
        /// clears it again, so a new run can start only after ResetForm has run.
        /// </summary>
        private Thread migrationThread;
        private int intRunningCount = 1;
        private static RemoteCertificateValidationCallback certificateValidationCallback;
        private string strInstallationPath = AppDomain.CurrentDomain.BaseDirectory;

        // Source
        private string strSourceDirectory = string.Empty;
        /// <summary>
        /// CollectCheckedFolders fills this list and checkedSourceFolders with separate lists that
        /// hold the same paths, so changing one list does not change the other.
        /// </summary>
        private List<string> sourceFolders = new List<string>();
        private List<string> checkedSourceFolders = new List<string>();
        private List<string> nodePathParts = new List<string>();
        private TreeNode rootNode;
        private TreeNode lastAddedNode;
        private bool blStopReadingFolders;
        private bool blMarkFirstLevelNodes;
        private bool blPSTConverterOption;

        // Destination
        private string strProjectName;
        private string strPathSeparator;
        private string strTargetPath;
        private string strThunderbirdTarget;
        private string strCurrentSourceFolder;
        /// <summary>
        /// Opened once, on the first folder that ReadFolderStructure handles with operation 12, and
        /// then reused for every later folder while it is not null.
        /// </summary>
        private MboxrdStorageWriter mboxWriter;
        private string strProfileDirectory;
        private bool bProfileFound;
        private bool bShowLotusNotesOption;
        private bool blGetMethod;
        private int intSelectedExportOption;
        private int intItemFilter;
        private string strToolArguments = string.Empty;

        // Accounts: host, port, account name, password
        private string strHostName;
        /// <summary>
        /// Written by SetPort and, for type 27, by int.TryParse straight from the port box.
        /// </summary>
        private int intPort;
        private string strAccountName;
        private string strPassword;
        private bool blTargetFolderRenamed;
        private ImapClient activeImapClient;
        private Chilkat.Imap activeChilkatImap;
        private object objImapOptions;

        // Office 365 and Exchange
        private IEWSClient Client;
        /// <summary>
        /// Read together with Client in ExchangeOption, so it belongs to the same mailbox as
        /// Client.
        /// </summary>
        private ExchangeMailboxInfo mailboxInfo;
        private ExchangeFolderInfo rootFolderInfo;
        private string strTargetRootFolder;
        private string strCurrentFolderPath;
        private string strDefaultFolderName = "Imported Items";
        private bool blUserMailboxes;
        private List<string> userFolderNames = new List<string>();
        private List<string> userMailboxAddresses = new List<string>();
        private string strTempErrFile;
        private string strImportStatus;

        // Other names of the same members
        private bool blTrialVersion => c98ae206315aa8567613344dd8951268f;
        private bool chkShowPermissionWarning => c98ae206315aa8567613344dd8951268f;

        // The boxes of this window, also those that the run's threads show. Mono's ShowDialog disables every open
        // form from the thread that calls it, which then repaints the window beside the window's own thread and
        // corrupts the drawing library's memory: a box asked for on another thread shows on the window's thread.
        private static class MessageBox
        {
            /// <summary>
            /// Has the same name as the Windows Forms class, so every unqualified MessageBox.Show
            /// in MainWindow resolves to this method. The parameters copy the defaults of the
            /// library overload.
            /// </summary>
            public static DialogResult Show(string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1, MessageBoxOptions options = 0)
            {
                FormCollection forms = Application.OpenForms;
                // Uses the first open form as the route to the window's thread. Invoke blocks the
                // calling worker until the user closes the box and returns the chosen button.
                // Inside the Invoke, InvokeRequired is false, so the nested call shows the box
                // directly.
                if (forms.Count > 0 && forms[0].InvokeRequired)
                    return (DialogResult)forms[0].Invoke(new Func<DialogResult>(() => Show(text, caption, buttons, icon, defaultButton, options)));
                return System.Windows.Forms.MessageBox.Show(text, caption, buttons, icon, defaultButton, options);
            }
        }

        /// <summary>
        /// Calls the nested MessageBox rather than the library class, so it also moves to the
        /// window's thread. It adds an Information icon and DefaultDesktopOnly.
        /// </summary>
        public static class TopMostMessageBox
        {
            public static DialogResult Show(string message, string title)
            {
                return MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }
        }

        // Accepts a server's certificate only when it validates (trusted chain, name matches).
        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// rootNode must already be set. Its Tag gets its own text before the node goes into the
        /// tree.
        /// </summary>
        private void AddRootNodeToTreeView()
        {
            rootNode.Tag = rootNode.Text;
            treeSourceFolders.Nodes.Add(rootNode);
        }

        /// <summary>
        /// Reads the checks from the whole tree at the moment of the call, so it must run after the
        /// user has finished checking nodes.
        /// </summary>
        private void CollectCheckedFolders()
        {
            checkedSourceFolders = CheckedNodes(treeSourceFolders.Nodes);
            sourceFolders = new List<string>(checkedSourceFolders);
        }

        private void sourceFolderBrowseButton_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                txtSourceFolder.Text = folderBrowserDialog.SelectedPath;
        }

        // The main button: Next on the first two pages, Migrate on the destination page, Stop while a run goes on.
        private void nextButton_Click(object sender, EventArgs e)
        {
            // The step currently shown is identified by the title of the first tab page. The
            // titles compared below must match those in StringResource exactly.
            string strPage = tabWizard.TabPages[0].Text;
            // This check comes before the page checks, so while a run is active no press starts
            // anything new. A press only asks the run to stop.
            if (migrationThread != null || bwMigration.IsBusy)
            {
                blCancelMigration = true;
            }
            else if (strPage == StringResource.Migrate_GUIText)
            {
                // Trims the text, turns forward slashes into backslashes and removes trailing
                // backslashes. For example, " C:/Mail/ " becomes "C:\Mail".
                string strSource = txtSourceFolder.Text.Trim().Replace('/', '\\').TrimEnd('\\');
                string message = string.Empty;
                if (strSource.Length == 0)
                    message = "Source Folder cannot be empty.";
                else if (!Directory.Exists(strSource))
                    message = "Source Folder does not exist.";
                else if (Directory.GetFileSystemEntries(strSource).Length == 0)
                    message = "Source Folder is empty.";
                // Only the first failed check is reported: empty, then missing, then a folder with
                // no entries.
                if (message.Length > 0)
                {
                    MessageBox.Show(message, strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                txtSourceFolder.Text = strSource;
                strSourceDirectory = strSource;
                ShowPage(3);
                treeSourceFolders.Nodes.Clear();
                AddFoldersTreeViewTarget();
                // Takes the first child of rootNode, so AddFoldersTreeViewTarget must have given
                // rootNode at least one child node. Its old children are cleared before the source
                // folder is read into it.
                TreeNode sourceNode = rootNode.Nodes[0];
                sourceNode.Nodes.Clear();
                AddSubFoldersToTree(strSourceDirectory, sourceNode);
                treeSourceFolders.ExpandAll();
            }
            else if (strPage == StringResource.SelectMigratedData_GUIText)
            {
                // At least one checked node is needed before the destination page can show.
                if (CheckedNodes(treeSourceFolders.Nodes).Count == 0)
                {
                    MessageBox.Show("Please select the folders to migrate.", strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ShowPage(4);
            }
            else
            {
                blCancelMigration = false;
                // Types 21 to 27 run on bwMigration, with the button disabled until ResetForm
                // enables it again. Every other type goes through StartMigration.
                if (intMigrationType >= 21 && intMigrationType <= 27)
                {
                    nextButton.Enabled = false;
                    bwMigration.RunWorkerAsync();
                }
                else
                    StartMigration();
            }
        }

        /// <summary>
        /// Shows the progress page, starts the report and calls exactly one copy routine for the
        /// chosen type.
        /// </summary>
        private void RunMigration()
        {
            ShowPage(1);
            // Overwrites any report left by an earlier run. The file name comes from StringTable
            // entry 5859, appended to the program folder.
            File.WriteAllText(strInstallationPath + StringTable.Get(5859), "<html><head><meta charset=\"utf-8\"><title>Migration Report</title></head><body>" + Environment.NewLine);
            AppendToReport("Migration started " + DateTime.Now + ", source " + strSourceDirectory);
            // Ranges are tested in this order: 24 to 27 IMAP, 21 and 22 Office 365 upload, 23 the
            // Exchange folder structure, and every other value the file conversion.
            if (intMigrationType >= 24 && intMigrationType <= 27)
                MigrateToImap();
            else if (intMigrationType == 21 || intMigrationType == 22)
                UploadDataToO365();
            else if (intMigrationType == 23)
                CreateExchangeFolderStructureAndStartMigration();
            else
                DoConversion();
        }

        // Writes a line to the migration report.
        private void AppendToReport(string strText)
        {
            // HTML-encodes the text, drops carriage returns and turns line feeds into <br>. For
            // example, "a<b\r\nc" is written as "a&lt;b<br>c<br>". AppendAllText creates the file
            // if it is missing.
            File.AppendAllText(strInstallationPath + StringTable.Get(5859), WebUtility.HtmlEncode(strText).Replace("\r", "").Replace("\n", "<br>") + "<br>" + Environment.NewLine);
        }

        // The end of a run: the wizard goes back to its first page.
        private void ConversionDone()
        {
            // Moves itself to the window's thread before it touches any control, so a worker may
            // call it directly.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ConversionDone));
                return;
            }
            // ResetForm sets the button text to Migrate, so the Next text must be assigned after
            // it.
            ResetForm();
            nextButton.Text = StringResource.Next;
            treeSourceFolders.Nodes.Clear();
            ShowPage(2);
        }

        // A run that could not start or has ended: the inputs and the main button are usable again.
        private void ResetForm()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ResetForm));
                return;
            }
            // Clearing the thread here is what lets nextButton_Click start a new run rather than
            // request a stop.
            migrationThread = null;
            nextButton.Text = StringResource.Migrate;
            nextButton.Enabled = true;
            // The output-folder button stays disabled while the output is saved in the source
            // folder.
            outputFolderBrowseButton.Enabled = !chkSaveInSourceFolder.Checked;
            txtAccountName.Enabled = true;
            txtPassword.Enabled = true;
            txtServer.Enabled = true;
            txtPort.Enabled = true;
        }

        private void TrayProgress(int iRunning)
        {
            // At zero or below, the window closes. The FormClosing handler is detached first, so
            // MainWindow_FormClosing does not run for this close.
            if (iRunning <= 0)
            {
                FormClosing -= MainWindow_FormClosing;
                Close();
            }
        }

        private void SetPort(int iPort)
        {
            intPort = iPort;
        }

        private void SetTargetFolder(string strFolder)
        {
            if (InvokeRequired)
            {
                // Moves to the window's thread and runs again there with the same folder text.
                Invoke(new MethodInvoker(delegate { SetTargetFolder(strFolder); }));
                return;
            }
            txtDestinationPath.Text = strFolder;
        }

        // After the tool has run: the type's settings are read again and the first page shows.
        private void ReloadMigrationType()
        {
            // Calls the selection handler directly with empty event data, so the settings of the
            // selected type are applied again without changing the selection.
            cboMigrationType_SelectedIndexChanged(this, EventArgs.Empty);
        }

        private void ShowFirstPage()
        {
            // Page index 2 is the first page of the wizard, the same page that ConversionDone
            // shows.
            ShowPage(2);
        }

        // Removes from a folder name what a file system or a mail server does not take.
        private void RemoveInvalidCharacters(ref string strFolderName)
        {
            // The set of invalid characters comes from the platform the program runs on. Each one
            // is removed, then the ends are trimmed; for example, on Windows "Sent/Old " becomes
            // "SentOld".
            foreach (char c in Path.GetInvalidFileNameChars())
                strFolderName = strFolderName.Replace(c.ToString(), "");
            strFolderName = strFolderName.Trim();
        }

        private void NormalizeFolderPath(ref string strFolderPath)
        {
            // Repeats until no double backslash is left, because one Replace pass can leave pairs
            // behind. For example, "\A\\\B\" becomes "\A\\B\", then "\A\B\", and the trim gives
            // "A\B".
            while (strFolderPath.Contains("\\\\"))
                strFolderPath = strFolderPath.Replace("\\\\", "\\");
            strFolderPath = strFolderPath.Trim('\\');
        }

        private DateTime ConvertToSystemTimeZone(DateTime dtItem)
        {
            TimeZoneInfo zone = cboTimeZone.SelectedItem as TimeZoneInfo;
            // The value comes back unchanged when adjustment is off or no zone is selected.
            if (!chkAdjustTimeZone.Checked || zone == null)
                return dtItem;
            // The kind is forced to Unspecified because ConvertTime rejects a Local or Utc value
            // whose kind does not match the source zone. The value is read as wall-clock time in
            // the selected zone and turned into local time.
            return TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(dtItem, DateTimeKind.Unspecified), zone, TimeZoneInfo.Local);
        }

        // The mailbox's own names of its well-known folders.
        private void GetLocalizedFolderNames(ref string strDeleted, ref string strInbox, ref string strOutbox, ref string strDrafts, ref string strSent, ref string strCalendar, ref string strContacts)
        {
            // Needs Client and mailboxInfo from a successful ExchangeOption. Each line costs one
            // server request. The names are lower-cased with the current culture, so they can be
            // compared with lower-case names.
            strDeleted = Client.GetFolderInfo(mailboxInfo.DeletedItemsUri).DisplayName.ToLower();
            strInbox = Client.GetFolderInfo(mailboxInfo.InboxUri).DisplayName.ToLower();
            strOutbox = Client.GetFolderInfo(mailboxInfo.OutboxUri).DisplayName.ToLower();
            strDrafts = Client.GetFolderInfo(mailboxInfo.DraftsUri).DisplayName.ToLower();
            strSent = Client.GetFolderInfo(mailboxInfo.SentItemsUri).DisplayName.ToLower();
            strCalendar = Client.GetFolderInfo(mailboxInfo.CalendarUri).DisplayName.ToLower();
            strContacts = Client.GetFolderInfo(mailboxInfo.ContactsUri).DisplayName.ToLower();
        }
    }
}

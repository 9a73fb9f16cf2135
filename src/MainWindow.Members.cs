using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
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
        public MainWindow()
        {
            InitializeComponent();
            WizardInitializeFunction();
        }

        private delegate void StartMigrationDelegate();
        private delegate void StartMigration1Delegate();
        private delegate void Add(TreeNode treeNodes, string strSource, int iImage, int yImage);

        // Title, edition and trial. The edition flags keep all 28 migration types; the trial stays on.
        private string c56c81c804346ca0949684bd83bd52006 = "PST Converter Wizard";
        private bool ca72bafae113a3b822482c05cad23d5b5 = true;
        private bool cf00cd4a429b409f1a338b43f5b33a930 = true;
        private readonly bool c98ae206315aa8567613344dd8951268f = true;
        private readonly bool blFullTrialSaving = false;

        // Run state
        private int c4ba8e5d54037d01876abd8d0f470f4a7;
        private volatile bool c0ff6e4ea2cb26e2b704073a5bef41803;
        private Thread c423707f7a4c313bf24d0be90d1acafc0;
        private int c218200648150317cf2e9b045705658d4 = 1;
        private static RemoteCertificateValidationCallback c438debacb730a586b11fccfc7b3f1b09;
        private string strInstallationPath = AppDomain.CurrentDomain.BaseDirectory;

        // Source
        private string strSourceDirectory = string.Empty;
        private List<string> srcMboxFiles = new List<string>();
        private List<string> c80b83dc1d0ea83268e4581e293db384b = new List<string>();
        private List<string> c9d2cd7d8109f8653be3ef1121eee6a16 = new List<string>();
        private TreeNode cb9a1b17166150202f6d3e355ebfe2294;
        private TreeNode c2e6f75fe59437a7682c36c4788be87b6;
        private bool c8690e7e0ba28be8b6db6cbd8b7bce1aa;
        private bool caf38c1975518ec2a24cfa3a05dc76ce6;
        private bool cf7fc53966a5e9c8026954a7f991bbbc4;

        // Destination
        private string cf396132a0bca138ea30dbc5e09f051dc;
        private string c80bee72862ee36cd766d24d519587296;
        private string cec6aeb7a17aa1438543d9c5a3fbb7719;
        private string cfca5f5fb9cf9645b1cba474de0887ced;
        private string c3b6b64dc851f81f473c5af10dd824339;
        private MboxrdStorageWriter ced86eefc5a3694616aae1ee06e5f41ea;
        private string strProfileDirectory;
        private bool bProfileFound;
        private bool bShowLotusNotesOption;
        private bool blGetMethod;
        private int intSelectedExportOption;
        private int c22808c172bc369e32689b4ce57814837;
        private string c8fec0dbbe0e9dc22420e5a403105d65a = string.Empty;

        // Accounts: host, port, account name, password
        private string cbff025533d892d633cff3ed4b5fe5426;
        private int c56c71b16db5ee1b1c84e6c9aeb994566;
        private string ce237b2dcf2bffee464d02f6e9d8160af;
        private string c50779eff60653f16e337f6cd793c8c0e;
        private bool c104c026247e6e55e092e50f09d06f5db;
        private ImapClient c022f5a1e65331f9af60687415f6a5686;
        private Chilkat.Imap c167ab0f48ab7c5c0d41e1f0c55b80224;
        private object cba1d7295d0684d26f171bce25b577894;

        // Office 365 and Exchange
        private IEWSClient Client;
        private ExchangeMailboxInfo exgMailboxInfo;
        private ExchangeFolderInfo main_fldrInfo;
        private string strRootFolderPath;
        private string strCurrentFolderPath;
        private string folderName1 = "Imported Items";
        private bool blUserMailboxes;
        private List<string> folderList = new List<string>();
        private List<string> namesList = new List<string>();
        private string strTempErrFile;
        private string strImportStatus;

        // Other names of the same members
        private ref int intCurrentMigratorType => ref c4ba8e5d54037d01876abd8d0f470f4a7;
        private bool bCancel => c0ff6e4ea2cb26e2b704073a5bef41803;
        private bool blCancelMigration => c0ff6e4ea2cb26e2b704073a5bef41803;
        private bool blTrialVersion => c98ae206315aa8567613344dd8951268f;
        private bool chkShowPermissionWarning => c98ae206315aa8567613344dd8951268f;
        private string strAppName => c56c81c804346ca0949684bd83bd52006;
        private string strMessageBoxCaption => c56c81c804346ca0949684bd83bd52006;
        private string strApplicationTitle => c56c81c804346ca0949684bd83bd52006;
        private string strProjectNameForArchive => cf396132a0bca138ea30dbc5e09f051dc;
        private ref string strCurrentTimeUTC => ref c80bee72862ee36cd766d24d519587296;
        private ref ExchangeMailboxInfo objUserMailBox => ref exgMailboxInfo;
        private ref ExchangeFolderInfo objCurrFInfo => ref main_fldrInfo;
        private ref string fs_TargetRootFolderPath => ref strRootFolderPath;
        private ref string fs_RootFolderName => ref strCurrentFolderPath;
        private string strDefaultFolderName => folderName1;
        private bool blLoginPerSourceFolder => blUserMailboxes;
        private List<string> strSelectedLogins => folderList;
        private List<string> strChLoginId => namesList;
        private void ConversionDone() { c7c91c2e16162fd78795c1e018a4f595a(); }
        private void RestoreControls() { c7c91c2e16162fd78795c1e018a4f595a(); }
        private void ExitMe() { c7c91c2e16162fd78795c1e018a4f595a(); }
        private void appendlog(string strText) { cab8833412d4b019a77c02d941f29131f(strText); }
        private void LogMsg(string strText) { cab8833412d4b019a77c02d941f29131f(strText); }
        private void WriteToErrorLog(string strText) { cab8833412d4b019a77c02d941f29131f(strText); }
        private void rem_dest_part(ref string strFolderName) { cec50dd9cb8d46cce148fa571dd850982(ref strFolderName); }

        public static class TopMostMessageBox
        {
            public static DialogResult Show(string message, string title)
            {
                return MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }
        }

        // Accepts a server's certificate only when it validates (trusted chain, name matches).
        private static bool bypassCertificateValidation(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        private bool ConnectionStatus()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        private void MoveLoader()
        {
            setLabelText(2);
        }

        private void AddRootNodeToTreeView()
        {
            cb9a1b17166150202f6d3e355ebfe2294.Tag = cb9a1b17166150202f6d3e355ebfe2294.Text;
            treeSourceFolders.Nodes.Add(cb9a1b17166150202f6d3e355ebfe2294);
        }

        private void loadTree()
        {
            c80b83dc1d0ea83268e4581e293db384b = CheckedNodes(treeSourceFolders.Nodes);
            srcMboxFiles = new List<string>(c80b83dc1d0ea83268e4581e293db384b);
        }

        private void sourceFolderBrowseButton_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                txtSourceFolder.Text = folderBrowserDialog.SelectedPath;
        }

        // The main button: Next on the first two pages, Migrate on the destination page, Stop while a run goes on.
        private void nextButton_Click(object sender, EventArgs e)
        {
            string strPage = tabWizard.TabPages[0].Text;
            if (c423707f7a4c313bf24d0be90d1acafc0 != null || bwMigration.IsBusy)
            {
                c0ff6e4ea2cb26e2b704073a5bef41803 = true;
            }
            else if (strPage == StringResource.Migrate_GUIText)
            {
                string strSource = txtSourceFolder.Text.Trim().Replace('/', '\\').TrimEnd('\\');
                string message = string.Empty;
                if (strSource.Length == 0)
                    message = "Source Folder cannot be empty.";
                else if (!Directory.Exists(strSource))
                    message = "Source Folder does not exist.";
                else if (Directory.GetFileSystemEntries(strSource).Length == 0)
                    message = "Source Folder is empty.";
                if (message.Length > 0)
                {
                    MessageBox.Show(message, c56c81c804346ca0949684bd83bd52006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                txtSourceFolder.Text = strSource;
                strSourceDirectory = strSource;
                setLabelText(3);
                treeSourceFolders.Nodes.Clear();
                AddFoldersTreeViewTarget();
                TreeNode sourceNode = cb9a1b17166150202f6d3e355ebfe2294.Nodes[0];
                sourceNode.Nodes.Clear();
                ReadFolderStructuresss(strSourceDirectory, sourceNode);
                treeSourceFolders.ExpandAll();
            }
            else if (strPage == StringResource.SelectMigratedData_GUIText)
            {
                if (CheckedNodes(treeSourceFolders.Nodes).Count == 0)
                {
                    MessageBox.Show("Please select the folders to migrate.", c56c81c804346ca0949684bd83bd52006, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                setLabelText(4);
            }
            else
            {
                c0ff6e4ea2cb26e2b704073a5bef41803 = false;
                if (c4ba8e5d54037d01876abd8d0f470f4a7 >= 21 && c4ba8e5d54037d01876abd8d0f470f4a7 <= 27)
                {
                    nextButton.Enabled = false;
                    bwMigration.RunWorkerAsync();
                }
                else
                    StartMigration();
            }
        }

        private void CalculatingRunningMigration()
        {
            setLabelText(1);
            File.WriteAllText(strInstallationPath + StringTable.Get(5859), "<html><head><meta charset=\"utf-8\"><title>Migration Report</title></head><body>" + Environment.NewLine);
            appendlog("Migration started " + DateTime.Now + ", source " + strSourceDirectory);
            if (c4ba8e5d54037d01876abd8d0f470f4a7 >= 24 && c4ba8e5d54037d01876abd8d0f470f4a7 <= 27)
                Start_Migration();
            else if (c4ba8e5d54037d01876abd8d0f470f4a7 == 21 || c4ba8e5d54037d01876abd8d0f470f4a7 == 22)
                UploadDataToO365();
            else if (c4ba8e5d54037d01876abd8d0f470f4a7 == 23)
                CreateExchangeFolderStructureAndStartMigration();
            else
                DoConversion();
        }

        // Writes a line to the migration report.
        private void cab8833412d4b019a77c02d941f29131f(string strText)
        {
            File.AppendAllText(strInstallationPath + StringTable.Get(5859), WebUtility.HtmlEncode(strText).Replace("\r", "").Replace("\n", "<br>") + "<br>" + Environment.NewLine);
        }

        // The end of a run: the wizard goes back to its first page.
        private void c7c91c2e16162fd78795c1e018a4f595a()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(c7c91c2e16162fd78795c1e018a4f595a));
                return;
            }
            ResetForm();
            nextButton.Text = StringResource.Next;
            treeSourceFolders.Nodes.Clear();
            setLabelText(2);
        }

        // A run that could not start or has ended: the inputs and the main button are usable again.
        private void ResetForm()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(ResetForm));
                return;
            }
            c423707f7a4c313bf24d0be90d1acafc0 = null;
            nextButton.Text = StringResource.Migrate;
            nextButton.Enabled = true;
            outputFolderBrowseButton.Enabled = !chkSaveInSourceFolder.Checked;
            txtAccountName.Enabled = true;
            txtPassword.Enabled = true;
            txtServer.Enabled = true;
            txtPort.Enabled = true;
        }

        private void TrayProgress(int iRunning)
        {
            if (iRunning <= 0)
            {
                FormClosing -= MainWindow_FormClosing;
                Close();
            }
        }

        private void SetPort(int iPort)
        {
            c56c71b16db5ee1b1c84e6c9aeb994566 = iPort;
        }

        private void SetTargetFolder(string strFolder)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { SetTargetFolder(strFolder); }));
                return;
            }
            txtDestinationPath.Text = strFolder;
        }

        // After the tool has run: the type's settings are read again and the first page shows.
        private void c815ba056a3b25a8cbec862704d388153()
        {
            buttonReset_Click(this, EventArgs.Empty);
        }

        private void c431b65f55667360d97e4460a6ef26fe6()
        {
            setLabelText(2);
        }

        // Removes from a folder name what a file system or a mail server does not take.
        private void cec50dd9cb8d46cce148fa571dd850982(ref string strFolderName)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
                strFolderName = strFolderName.Replace(c.ToString(), "");
            strFolderName = strFolderName.Trim();
        }

        private void NormalizeFolderPath(ref string strFolderPath)
        {
            while (strFolderPath.Contains("\\\\"))
                strFolderPath = strFolderPath.Replace("\\\\", "\\");
            strFolderPath = strFolderPath.Trim('\\');
        }

        private DateTime ConvertToSystemTimeZone(DateTime dtItem)
        {
            TimeZoneInfo zone = cboTimeZone.SelectedItem as TimeZoneInfo;
            if (!chkAdjustTimeZone.Checked || zone == null)
                return dtItem;
            return TimeZoneInfo.ConvertTime(DateTime.SpecifyKind(dtItem, DateTimeKind.Unspecified), zone, TimeZoneInfo.Local);
        }

        // The mailbox's own names of its well-known folders.
        private void GetLocalizedFolderNames(ref string strDeleted, ref string strInbox, ref string strOutbox, ref string strDrafts, ref string strSent, ref string strCalendar, ref string strContacts)
        {
            strDeleted = Client.GetFolderInfo(exgMailboxInfo.DeletedItemsUri).DisplayName.ToLower();
            strInbox = Client.GetFolderInfo(exgMailboxInfo.InboxUri).DisplayName.ToLower();
            strOutbox = Client.GetFolderInfo(exgMailboxInfo.OutboxUri).DisplayName.ToLower();
            strDrafts = Client.GetFolderInfo(exgMailboxInfo.DraftsUri).DisplayName.ToLower();
            strSent = Client.GetFolderInfo(exgMailboxInfo.SentItemsUri).DisplayName.ToLower();
            strCalendar = Client.GetFolderInfo(exgMailboxInfo.CalendarUri).DisplayName.ToLower();
            strContacts = Client.GetFolderInfo(exgMailboxInfo.ContactsUri).DisplayName.ToLower();
        }
    }
}

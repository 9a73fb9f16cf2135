using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Aspose.Email.Storage.Mbox;


namespace PSTConverterWizard
{
    public partial class MainWindow : Form
    {
    private void DoConversion()
    {
        try
        {
            int strSourceDirLength = strSourceDirectory.Length;
            int i = 0;
            int intFailedFolders = 0;
            for (i = 0; i <= (srcMboxFiles.Count - 1); i++)
            {
                try
                {
                    if (c0ff6e4ea2cb26e2b704073a5bef41803)
                        break;
                    // Get target root name
                    string strSourceSubFolder = string.Empty;
                    string strSourceFolderName = string.Empty;
                    int intLastIndex = strSourceDirectory.ToString().LastIndexOf('\\');
                    if (intLastIndex != -1)
                    {
                        strSourceFolderName = strSourceDirectory.ToString().Substring((intLastIndex + 1));
                        strSourceSubFolder = strSourceFolderName;
                        try
                        {
                            strSourceSubFolder = txtDestinationPath.Text + "\\" + strSourceSubFolder + StringTable.Get(8415);
                            if (System.IO.Directory.Exists(strSourceSubFolder) == false)
                            {
                                System.IO.Directory.CreateDirectory(strSourceSubFolder);
                                cec6aeb7a17aa1438543d9c5a3fbb7719 = txtDestinationPath.Text + "\\" + strSourceFolderName;
                                System.IO.File.Create(cec6aeb7a17aa1438543d9c5a3fbb7719).Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            cab8833412d4b019a77c02d941f29131f("Could not create the target folder of " + srcMboxFiles[i] + " : " + ex.Message);
                            intFailedFolders++;
                            continue;
                        }
                    }
                    else
                    {
                        strSourceSubFolder = txtDestinationPath.Text;
                    }
                    string f_pst_name = string.Empty;
                    try
                    {
                        f_pst_name = srcMboxFiles[i].ToString().Substring((strSourceDirLength + 1));
                        if (f_pst_name.Length > 5)
                        {
                            // get rid of ".pst"
                            string strFileExt = f_pst_name.Substring((f_pst_name.Length - 4), 4);
                            if (strFileExt == ".pst")
                                f_pst_name = f_pst_name.Replace(".pst", "");
                        }
                    }
                    catch
                    {
                        f_pst_name = string.Empty;
                    }
                    // Sub directories exist
                    intLastIndex = strSourceDirectory.ToString().LastIndexOf('\\');
                    if (intLastIndex != -1)
                    {
                        while (intLastIndex != -1)
                        {
                            intLastIndex = f_pst_name.IndexOf('\\');
                            if (intLastIndex != -1)
                            {
                                // New folder exists
                                string strFileName = f_pst_name.Substring(0, intLastIndex);
                                cec50dd9cb8d46cce148fa571dd850982(ref strFileName);
                                // if folder does not exits, craete folder
                                if (System.IO.Directory.Exists(strSourceSubFolder + "\\" + strFileName) == false)
                                {
                                    string ost_NewTarget = strSourceSubFolder + "\\" + strFileName;
                                    strSourceSubFolder = strSourceSubFolder + "\\" + strFileName + StringTable.Get(8415);
                                    System.IO.Directory.CreateDirectory(strSourceSubFolder);
                                    cec6aeb7a17aa1438543d9c5a3fbb7719 = ost_NewTarget;
                                    if (!File.Exists(cec6aeb7a17aa1438543d9c5a3fbb7719))
                                    {
                                        if ((ced86eefc5a3694616aae1ee06e5f41ea != null))
                                        {
                                            ced86eefc5a3694616aae1ee06e5f41ea.Dispose();
                                            ced86eefc5a3694616aae1ee06e5f41ea = null;
                                        }
                                        ced86eefc5a3694616aae1ee06e5f41ea = new MboxrdStorageWriter(cec6aeb7a17aa1438543d9c5a3fbb7719, false);
                                    }
                                }
                                else
                                    strSourceSubFolder = strSourceSubFolder + "\\" + strFileName;
                                // remove the start directory
                                f_pst_name = f_pst_name.Remove(0, (intLastIndex + 1));
                            }
                            else
                            {
                                // No new folder exists
                                if (f_pst_name.ToLower().EndsWith(StringTable.Get(25548))
                                    || f_pst_name.ToLower().EndsWith(StringTable.Get(25565))
                                    || f_pst_name.ToLower().EndsWith(StringTable.Get(25584))
                                    || f_pst_name.ToLower().EndsWith(StringTable.Get(25623))
                                    || f_pst_name.ToLower().EndsWith(StringTable.Get(25664))
                                    || f_pst_name.ToLower().EndsWith(StringTable.Get(25683))
                                    || f_pst_name.ToLower().EndsWith(StringTable.Get(25702))
                                    || f_pst_name.ToLower().EndsWith(StringTable.Get(25719))
                                    || f_pst_name.ToLower().EndsWith(StringTable.Get(25740))
                                    || f_pst_name.ToLower().EndsWith(StringTable.Get(25761))
                                    || f_pst_name.ToLower().EndsWith(StringTable.Get(25772)))
                                {
                                    string strFileName = f_pst_name;
                                    // if folder does not exits, craete folder
                                    if (System.IO.Directory.Exists(strSourceSubFolder + "\\" + strFileName) == false)
                                    {
                                        string ost_NewTarget = strSourceSubFolder + "\\" + strFileName;
                                        strSourceSubFolder = strSourceSubFolder + "\\" + strFileName + StringTable.Get(8415);
                                        System.IO.Directory.CreateDirectory(strSourceSubFolder);
                                        cec6aeb7a17aa1438543d9c5a3fbb7719 = ost_NewTarget;
                                        if (!File.Exists(cec6aeb7a17aa1438543d9c5a3fbb7719))
                                        {
                                            if ((ced86eefc5a3694616aae1ee06e5f41ea != null))
                                            {
                                                ced86eefc5a3694616aae1ee06e5f41ea.Dispose();
                                                ced86eefc5a3694616aae1ee06e5f41ea = null;
                                            }
                                            ced86eefc5a3694616aae1ee06e5f41ea = new MboxrdStorageWriter(cec6aeb7a17aa1438543d9c5a3fbb7719, false);
                                        }
                                    }
                                    else
                                    {
                                        strSourceSubFolder = strSourceSubFolder + "\\" + strFileName;
                                    }
                                }
                                break;
                            }
                        }
                    }
                    ReadFolderStructure(i, 12, null, null, null, strSourceSubFolder, srcMboxFiles[i].ToString(), "", null, null, null, null);
                }
                catch (Exception ex)
                {
                    cab8833412d4b019a77c02d941f29131f("Could not migrate " + srcMboxFiles[i] + " : " + ex.Message);
                    intFailedFolders++;
                }
            }
            if ((ced86eefc5a3694616aae1ee06e5f41ea != null))
            {
                ced86eefc5a3694616aae1ee06e5f41ea.Dispose();
                ced86eefc5a3694616aae1ee06e5f41ea = null;
            }
            string InfoMessage;
            if (c0ff6e4ea2cb26e2b704073a5bef41803)
                InfoMessage = StringTable.Get(25783);
            else if (intFailedFolders > 0)
                InfoMessage = "Migration Completed with Errors.. " + intFailedFolders + " source folder(s) could not be migrated, see the migration report.";
            else
                InfoMessage = StringTable.Get(25822);
            InfoMessage += StringTable.Get(25891) + txtDestinationPath.Text.Trim();
            try
            {
                string strLogText = StringTable.Get(25958) + txtDestinationPath.Text.Trim();
                cab8833412d4b019a77c02d941f29131f(strLogText);
                if (c0ff6e4ea2cb26e2b704073a5bef41803)
                    cab8833412d4b019a77c02d941f29131f(StringTable.Get(25997));
                else if (intFailedFolders > 0)
                    cab8833412d4b019a77c02d941f29131f("Status : Migration completed with errors.");
                else
                    cab8833412d4b019a77c02d941f29131f(StringTable.Get(26052));
            }
            catch
            {
            }
            string tmpFolderBrowserSelectedFolder = txtDestinationPath.Text;
            c7c91c2e16162fd78795c1e018a4f595a();
            MainWindow.TopMostMessageBox.Show(InfoMessage, c56c81c804346ca0949684bd83bd52006);
            if (c98ae206315aa8567613344dd8951268f)
            {
                if (blFullTrialSaving)
                    InfoMessage = StringTable.Get(26137);
                else
                    InfoMessage = StringTable.Get(26421);
                MainWindow.TopMostMessageBox.Show(InfoMessage, c56c81c804346ca0949684bd83bd52006);
            }
            string input_quote_file_info = strInstallationPath + StringTable.Get(5859);
            if (System.IO.File.Exists(input_quote_file_info))
            {
                Process.Start(StringTable.Get(26751), input_quote_file_info);
            }
            if (System.IO.Directory.Exists(tmpFolderBrowserSelectedFolder))
            {
                Process.Start(StringTable.Get(26751), "\"" + tmpFolderBrowserSelectedFolder + (tmpFolderBrowserSelectedFolder.EndsWith("\\") ? "\\\"" : "\""));
            }
            // Open Target folder
            try
            {
                Process.Start(GetDirectoryName(txtDestinationPath.Text.Trim()));
            }
            catch
            {
            }
        }
        catch (System.Exception ex)
        {
            System.Windows.Forms.MessageBox.Show(ex.Message);
        }
    }
    //get directory name of the file path
    private string GetDirectoryName(string strFilePath)
    {
        string __functionReturnValue = null;
        int intStringIndex = strFilePath.LastIndexOf('\\');
        if (intStringIndex != -1)
            __functionReturnValue = strFilePath.Substring(0, intStringIndex);
        else
            __functionReturnValue = strFilePath;
        return __functionReturnValue;
    }

    private void MainWindow_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) // handles FormClosing
    {
        try
        {
          //If user Close the App
            if (c423707f7a4c313bf24d0be90d1acafc0 != null)
            {
                if (c423707f7a4c313bf24d0be90d1acafc0 != null)
                    c423707f7a4c313bf24d0be90d1acafc0.Suspend();
                MessageBox.Show("Conversion is in progress. Are you sure you want to terminate current convertion?",
                    c56c81c804346ca0949684bd83bd52006,
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (c423707f7a4c313bf24d0be90d1acafc0 != null)
                    c423707f7a4c313bf24d0be90d1acafc0.Resume();
                e.Cancel = true;
            }
            else
            {
                DialogResult dre = MessageBox.Show("Are you sure you want to close the application?",
                    c56c81c804346ca0949684bd83bd52006,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dre == DialogResult.Yes)
                {
                    Process[] processes = Process.GetProcesses();
                    int p;
                    for (p = 0; p < processes.Length; p++)
                    {
                        Process process = processes[p];
                        string strProcessName = process.ProcessName.ToLower();
                        if (strProcessName.Contains(StringTable.Get(50676)))
                        {
                            process.Kill();
                        }
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
        }
        catch
        {
        }
    }

    private void NoActionHandler1(object sender, EventArgs e)
    {
    }

    private void NoActionHandler2(object sender, EventArgs e)
    {
    }

    private void NoActionHandler3(object sender, EventArgs e)
    {
    }

    private void SaveInSourceFolder_CheckedChanged(object sender, EventArgs e)
    {
        if (chkSaveInSourceFolder.Visible)
        {
            if (chkSaveInSourceFolder.Checked)
            {
                int intLastIndex = strSourceDirectory.ToString().LastIndexOf('\\');
                if (intLastIndex != -1)
                {
                    txtDestinationPath.Text = strSourceDirectory.Substring(0, intLastIndex);
                }
                else
                    txtDestinationPath.Text = strSourceDirectory;
                c80bee72862ee36cd766d24d519587296 = StringTable.Get(8331);
                outputFolderBrowseButton.Enabled = false;
            }
            else
            {
                string strDate = DateTime.Now.ToString(StringTable.Get(6963));
                string strOutputFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                strOutputFolder += StringTable.Get(8369) + cf396132a0bca138ea30dbc5e09f051dc + StringTable.Get(17733) + strDate;
                txtDestinationPath.Text = strOutputFolder;
                c80bee72862ee36cd766d24d519587296 = StringTable.Get(8331);
                outputFolderBrowseButton.Enabled = true;
            }
        }
    }

    private void LaunchTool_Click(object sender, EventArgs e)
    {
        if (File.Exists(StringTable.Get(50727)))
        {
            Process process = Process.Start(StringTable.Get(50727), c8fec0dbbe0e9dc22420e5a403105d65a);
            process.WaitForExit();
            c815ba056a3b25a8cbec862704d388153();
            c431b65f55667360d97e4460a6ef26fe6();
        }
    }

    private void OpenLink_Click(object sender, EventArgs e)
    {
        Process.Start(new ProcessStartInfo(StringTable.Get(26751), StringTable.Get(8672)));
    }

    public void Add1(System.Windows.Forms.TreeNode treeNodes, string strSource, int iImage, int yImage)
    {
        lblStatus.Text = strSource + " sub-folders...";
        if (treeSourceFolders.Nodes.Count == 0)
        {
            c2e6f75fe59437a7682c36c4788be87b6 = treeSourceFolders.Nodes.Add(strSource, strSource, iImage, yImage);
            treeSourceFolders.SelectedNode = treeSourceFolders.Nodes[0];
            treeSourceFolders.Focus();
        }
        else
        {
            if (caf38c1975518ec2a24cfa3a05dc76ce6)
            {
                if (treeNodes.Level == 1)
                {
                    c2e6f75fe59437a7682c36c4788be87b6 = treeNodes.Nodes.Add(strSource, strSource, 22, 22);
                }
                else
                {
                    c2e6f75fe59437a7682c36c4788be87b6 = treeNodes.Nodes.Add(strSource, strSource, iImage, yImage);
                }
            }
            else
            {
                c2e6f75fe59437a7682c36c4788be87b6 = treeNodes.Nodes.Add(strSource, strSource, iImage, yImage);
            }
        }
    }

    private void ReadFolderStructuresss(string strSourceSubFolder, System.Windows.Forms.TreeNode SubLoadNode)
    {
        try
        {
            string strFolderPath = string.Empty;
            string[] strSubDirectories = System.IO.Directory.GetDirectories(strSourceSubFolder, "*.*", System.IO.SearchOption.TopDirectoryOnly);
            int pFiles = 0;
            for (pFiles = 0; pFiles < strSubDirectories.Length; pFiles++)
            {
                try
                {
                    if (c8690e7e0ba28be8b6db6cbd8b7bce1aa)
                        break;
                    strFolderPath = strSubDirectories[pFiles].Replace('/', '\\');
                    // get rid of the windows system files, folders
                    try
                    {
                        if (strFolderPath.IndexOf("RECYCLER") != -1 || strFolderPath.IndexOf("Application Data") != -1 || strFolderPath.IndexOf("System Volume Information") != -1 || strFolderPath.IndexOf("WINDOWS") != -1)
                            continue;
                    }
                    catch
                    {
                    }
                    try
                    {
                        if (strFolderPath.IndexOf("Windows") != -1 || strFolderPath.IndexOf("ProgramData") != -1 || strFolderPath.IndexOf("Setup") != -1)
                            continue;
                    }
                    catch
                    {
                    }
                    // Get the subfolder root name
                    string folderName = string.Empty;
                    try
                    {
                        int intRootName = strFolderPath.ToString().LastIndexOf('\\');
                        if (intRootName != -1)
                            folderName = strFolderPath.ToString().Substring(intRootName + 1);
                    }
                    catch
                    {
                    }
                    int image = 6;
                    if (folderName.ToLower().Trim().Contains(StringTable.Get(25548))
                        || folderName.ToLower().Trim().Contains(StringTable.Get(25565))
                        || folderName.ToLower().Trim().Contains(StringTable.Get(25584))
                        || folderName.ToLower().Trim().Contains(StringTable.Get(25623))
                        || folderName.ToLower().Trim().Contains(StringTable.Get(25683))
                        || folderName.ToLower().Trim().Contains(StringTable.Get(25664))
                        || folderName.ToLower().Trim().Contains(StringTable.Get(50980)))
                    {
                        image = 3;
                    }
                    else if (folderName.ToLower().Trim().Contains(StringTable.Get(25702))
                        || folderName.ToLower().Trim().Contains(StringTable.Get(25719))
                        || folderName.ToLower().EndsWith(StringTable.Get(25740)))
                    {
                        image = 2;
                    }
                    else if (folderName.ToLower().Trim().Contains(StringTable.Get(28349))
                        || folderName.ToLower().Trim().Contains(StringTable.Get(50997)))
                    {
                        image = 4;
                    }
                    else if (folderName.ToLower().Trim().Contains(StringTable.Get(28389)))
                    {
                        image = 5;
                    }
                    else if (folderName.ToLower().Trim().Contains(StringTable.Get(25203)))
                    {
                        image = 8;
                    }
                    else if (folderName.ToLower().Trim().Contains(StringTable.Get(28402))
                        || folderName.ToLower().Trim().Contains(StringTable.Get(28458)))
                    {
                        image = 17;
                    }
                    else if (folderName.ToLower().Trim().Contains(StringTable.Get(25772)))
                    {
                        image = 13;
                    }
                    else if (folderName.ToLower().Trim().Contains(StringTable.Get(25761)))
                    {
                        image = 18;
                    }
                    // Special Characters (A) table code removal
                    try
                    {
                        folderName = folderName.Replace(StringTable.Get(51012), "");
                    }
                    catch
                    {
                    }
                    if (folderName.Length > 0)
                    {
                        string strImapSubDirectories = folderName;
                        cec50dd9cb8d46cce148fa571dd850982(ref strImapSubDirectories);
                        treeSourceFolders.Invoke(new MainWindow.Add(Add1), new object[]
                        {
                            SubLoadNode,
                            strImapSubDirectories,
                            image,
                            image
                        });
                        System.Windows.Forms.TreeNode treeNodes = c2e6f75fe59437a7682c36c4788be87b6;
                        treeNodes.Tag = folderName;
                        ReadFolderStructuresss(strFolderPath, treeNodes);
                    }
                }
                catch
                {
                }
            }
        }
        catch
        {
        }
    }
}
}

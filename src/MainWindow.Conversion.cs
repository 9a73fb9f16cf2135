/*
 * Converts each selected source path into a tree of output folders and mbox files under the
 * destination folder, then reports the outcome and opens the report and the destination. The same
 * partial class also handles closing the form, the save-in-source-folder toggle, launching an
 * external tool, and building the source folder tree. DoConversion walks sourceFolders and turns
 * each path relative to strSourceDirectory into nested output directories. On each new file it
 * replaces the shared mboxWriter and strTargetPath, then hands the folder to ReadFolderStructure.
 * AddSubFoldersToTree recurses through directories and adds nodes through Invoke into AddTreeNode,
 * whose lastAddedNode it reads straight afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Aspose.Email.Storage.Mbox;


namespace PSTConverterWizard
{
    public partial class MainWindow : Form
    {
    /// <summary>
    /// A failure in one source folder is logged, counted in intFailedFolders and skipped, so the
    /// loop goes on to the next one. blCancelMigration is only checked at the top of each pass, so
    /// a folder already handed to ReadFolderStructure runs to its end.
    /// </summary>
    private void DoConversion()
    {
        try
        {
            // Used to cut the strSourceDirectory prefix and its separator off each source path, so
            // every sourceFolders entry must start with strSourceDirectory.
            int intSourceDirLength = strSourceDirectory.Length;
            int i = 0;
            int intFailedFolders = 0;
            for (i = 0; i <= (sourceFolders.Count - 1); i++)
            {
                try
                {
                    if (blCancelMigration)
                        break;
                    // Get target root name
                    string strSourceSubFolder = string.Empty;
                    string strSourceFolderName = string.Empty;
                    // Example: strSourceDirectory "C:\Mail\Archive" gives strSourceFolderName
                    // "Archive". The output root becomes destination\Archive plus the table
                    // suffix. An empty file destination\Archive is created only when that
                    // directory did not exist yet.
                    int intLastIndex = strSourceDirectory.LastIndexOf('\\');
                    if (intLastIndex != -1)
                    {
                        strSourceFolderName = strSourceDirectory.Substring((intLastIndex + 1));
                        strSourceSubFolder = strSourceFolderName;
                        try
                        {
                            strSourceSubFolder = txtDestinationPath.Text + "\\" + strSourceSubFolder + StringTable.Get(8415);
                            if (System.IO.Directory.Exists(strSourceSubFolder) == false)
                            {
                                System.IO.Directory.CreateDirectory(strSourceSubFolder);
                                strTargetPath = txtDestinationPath.Text + "\\" + strSourceFolderName;
                                // File.Create returns an open stream; closing it at once releases
                                // the handle so the file can be opened again later.
                                System.IO.File.Create(strTargetPath).Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            AppendToReport("Could not create the target folder of " + sourceFolders[i] + " : " + ex.Message);
                            intFailedFolders++;
                            // Skips ReadFolderStructure for this source, because it has no output
                            // folder to write into.
                            continue;
                        }
                    }
                    else
                    {
                        // With no backslash in strSourceDirectory, output goes straight into the
                        // destination folder.
                        strSourceSubFolder = txtDestinationPath.Text;
                    }
                    string strRelativePath = string.Empty;
                    try
                    {
                        // Example: strSourceDirectory "C:\Mail" (length 7) and source
                        // "C:\Mail\Work\inbox.pst" give "Work\inbox.pst". The extension test is
                        // case-sensitive and Replace removes every ".pst", leaving "Work\inbox". A
                        // source equal to strSourceDirectory makes Substring throw, which lands in
                        // the catch below.
                        strRelativePath = sourceFolders[i].Substring((intSourceDirLength + 1));
                        if (strRelativePath.Length > 5)
                        {
                            // get rid of ".pst"
                            string strFileExt = strRelativePath.Substring((strRelativePath.Length - 4), 4);
                            if (strFileExt == ".pst")
                                strRelativePath = strRelativePath.Replace(".pst", "");
                        }
                    }
                    catch
                    {
                        // With an empty relative path no segment is processed, and
                        // ReadFolderStructure gets the output root found above.
                        strRelativePath = string.Empty;
                    }
                    // Sub directories exist
                    intLastIndex = strSourceDirectory.LastIndexOf('\\');
                    // The guard tests strSourceDirectory, but intLastIndex is then reused for the
                    // relative path. The loop really runs while the relative path still holds a
                    // backslash and ends through the break below.
                    if (intLastIndex != -1)
                    {
                        while (intLastIndex != -1)
                        {
                            // Each pass takes the leading segment; its removal after the if/else
                            // lets the next pass see the following one.
                            intLastIndex = strRelativePath.IndexOf('\\');
                            if (intLastIndex != -1)
                            {
                                // New folder exists
                                string strFileName = strRelativePath.Substring(0, intLastIndex);
                                // The existence check below tests the segment path without the
                                // table suffix, while the directory it creates carries the suffix.
                                // When the plain path already exists, the code descends into it
                                // instead.
                                RemoveInvalidCharacters(ref strFileName);
                                // if folder does not exits, craete folder
                                if (System.IO.Directory.Exists(strSourceSubFolder + "\\" + strFileName) == false)
                                {
                                    // Example: current folder "D:\Out\Archive"+S and segment
                                    // "Work" give mbox file "D:\Out\Archive\Work" and new current
                                    // folder "D:\Out\Archive\Work"+S.
                                    string strMboxFile = strSourceSubFolder + "\\" + strFileName;
                                    strSourceSubFolder = strSourceSubFolder + "\\" + strFileName + StringTable.Get(8415);
                                    System.IO.Directory.CreateDirectory(strSourceSubFolder);
                                    strTargetPath = strMboxFile;
                                    if (!File.Exists(strTargetPath))
                                    {
                                        // The previous writer is disposed before it is replaced,
                                        // so at most one mbox file is held open. If the target
                                        // file already exists, the earlier writer stays the active
                                        // one.
                                        if ((mboxWriter != null))
                                        {
                                            mboxWriter.Dispose();
                                            mboxWriter = null;
                                        }
                                        mboxWriter = new MboxrdStorageWriter(strTargetPath, false);
                                    }
                                }
                                else
                                    strSourceSubFolder = strSourceSubFolder + "\\" + strFileName;
                                // remove the start directory
                                strRelativePath = strRelativePath.Remove(0, (intLastIndex + 1));
                            }
                            else
                            {
                                // No new folder exists
                                if (strRelativePath.ToLower().EndsWith(StringTable.Get(25548))
                                    || strRelativePath.ToLower().EndsWith(StringTable.Get(25565))
                                    || strRelativePath.ToLower().EndsWith(StringTable.Get(25584))
                                    || strRelativePath.ToLower().EndsWith(StringTable.Get(25623))
                                    || strRelativePath.ToLower().EndsWith(StringTable.Get(25664))
                                    || strRelativePath.ToLower().EndsWith(StringTable.Get(25683))
                                    || strRelativePath.ToLower().EndsWith(StringTable.Get(25702))
                                    || strRelativePath.ToLower().EndsWith(StringTable.Get(25719))
                                    || strRelativePath.ToLower().EndsWith(StringTable.Get(25740))
                                    || strRelativePath.ToLower().EndsWith(StringTable.Get(25761))
                                    || strRelativePath.ToLower().EndsWith(StringTable.Get(25772)))
                                {
                                    // The final segment has no trailing backslash and only becomes
                                    // a folder when its lowercase name ends with one of the table
                                    // strings. Otherwise strSourceSubFolder stays at its parent.
                                    // Unlike intermediate segments, this name is not passed
                                    // through RemoveInvalidCharacters.
                                    string strFileName = strRelativePath;
                                    // if folder does not exits, craete folder
                                    if (System.IO.Directory.Exists(strSourceSubFolder + "\\" + strFileName) == false)
                                    {
                                        string strMboxFile = strSourceSubFolder + "\\" + strFileName;
                                        strSourceSubFolder = strSourceSubFolder + "\\" + strFileName + StringTable.Get(8415);
                                        System.IO.Directory.CreateDirectory(strSourceSubFolder);
                                        strTargetPath = strMboxFile;
                                        if (!File.Exists(strTargetPath))
                                        {
                                            if ((mboxWriter != null))
                                            {
                                                mboxWriter.Dispose();
                                                mboxWriter = null;
                                            }
                                            mboxWriter = new MboxrdStorageWriter(strTargetPath, false);
                                        }
                                    }
                                    else
                                    {
                                        strSourceSubFolder = strSourceSubFolder + "\\" + strFileName;
                                    }
                                }
                                // The last segment always ends the loop, whether or not it
                                // matched.
                                break;
                            }
                        }
                    }
                    // ReadFolderStructure receives the source index, the computed output folder
                    // and the full source path, and works with whichever writer mboxWriter holds
                    // at this point.
                    ReadFolderStructure(i, 12, null, null, null, strSourceSubFolder, sourceFolders[i], "", null, null, null, null);
                }
                catch (Exception ex)
                {
                    AppendToReport("Could not migrate " + sourceFolders[i] + " : " + ex.Message);
                    intFailedFolders++;
                }
            }
            // The last writer opened is disposed once the loop ends, including after a cancel or a
            // failure.
            if ((mboxWriter != null))
            {
                mboxWriter.Dispose();
                mboxWriter = null;
            }
            string InfoMessage;
            // Cancellation takes precedence over failures, and failures over success.
            if (blCancelMigration)
                InfoMessage = StringTable.Get(25783);
            else if (intFailedFolders > 0)
                InfoMessage = "Migration Completed with Errors.. " + intFailedFolders + " source folder(s) could not be migrated, see the migration report.";
            else
                InfoMessage = StringTable.Get(25822);
            InfoMessage += StringTable.Get(25891) + txtDestinationPath.Text.Trim();
            try
            {
                // Report writing is wrapped so that a failure here still lets the dialogs and
                // folder opening below run.
                string strLogText = StringTable.Get(25958) + txtDestinationPath.Text.Trim();
                AppendToReport(strLogText);
                if (blCancelMigration)
                    AppendToReport(StringTable.Get(25997));
                else if (intFailedFolders > 0)
                    AppendToReport("Status : Migration completed with errors.");
                else
                    AppendToReport(StringTable.Get(26052));
            }
            catch
            {
            }
            // Snapshot of the destination text, used below for the existence check and the shell
            // launch.
            string tmpFolderBrowserSelectedFolder = txtDestinationPath.Text;
            ConversionDone();
            MainWindow.TopMostMessageBox.Show(InfoMessage, strApplicationTitle);
            // A second message is shown only when this flag is set; blFullTrialSaving picks which
            // one.
            if (c98ae206315aa8567613344dd8951268f)
            {
                if (blFullTrialSaving)
                    InfoMessage = StringTable.Get(26137);
                else
                    InfoMessage = StringTable.Get(26421);
                MainWindow.TopMostMessageBox.Show(InfoMessage, strApplicationTitle);
            }
            string strReportFile = strInstallationPath + StringTable.Get(5859);
            if (System.IO.File.Exists(strReportFile))
            {
                // The report is opened only if the file exists under strInstallationPath.
                Process.Start(StringTable.Get(26751), strReportFile);
            }
            if (System.IO.Directory.Exists(tmpFolderBrowserSelectedFolder))
            {
                // The path is quoted. A trailing backslash gets a second one, so command-line
                // parsing does not read "\"" as an escaped quote. Example: D:\Out\ is passed as
                // "D:\Out\\".
                Process.Start(StringTable.Get(26751), "\"" + tmpFolderBrowserSelectedFolder + (tmpFolderBrowserSelectedFolder.EndsWith("\\") ? "\\\"" : "\""));
            }
            // Open Target folder
            try
            {
                // Opens the parent of the destination, e.g. "D:\Out\Mail" gives "D:\Out". Any
                // failure is ignored.
                Process.Start(GetDirectoryName(txtDestinationPath.Text.Trim()));
            }
            catch
            {
            }
        }
        catch (System.Exception ex)
        {
            // Any error not handled per folder ends the run with only a message box, skipping
            // writer disposal and the report.
            System.Windows.Forms.MessageBox.Show(ex.Message);
        }
    }
    //get directory name of the file path
    private string GetDirectoryName(string strFilePath)
    {
        // Example: "D:\Out\Mail" gives "D:\Out" and "D:\Out\" gives "D:\Out"; a path with no
        // backslash comes back unchanged. A null argument throws.
        string strDirectoryName = null;
        int intStringIndex = strFilePath.LastIndexOf('\\');
        if (intStringIndex != -1)
            strDirectoryName = strFilePath.Substring(0, intStringIndex);
        else
            strDirectoryName = strFilePath;
        return strDirectoryName;
    }

    /// <summary>
    /// While migrationThread is set, the thread is suspended during the warning and resumed after
    /// it, and the close is always cancelled. Otherwise a Yes answer kills every process whose
    /// lowercase name contains a table string and lets the form close. An exception raised before
    /// e.Cancel is set is swallowed, so the close goes ahead.
    /// </summary>
    private void MainWindow_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) // handles FormClosing
    {
        try
        {
          //If user Close the App
            if (migrationThread != null)
            {
                if (migrationThread != null)
                    migrationThread.Suspend();
                MessageBox.Show("Conversion is in progress. Are you sure you want to terminate current convertion?",
                    strApplicationTitle,
                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (migrationThread != null)
                    migrationThread.Resume();
                e.Cancel = true;
            }
            else
            {
                DialogResult dre = MessageBox.Show("Are you sure you want to close the application?",
                    strApplicationTitle,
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

    private void selectBtn_Click(object sender, EventArgs e)
    {
    }

    private void backButton_Click(object sender, EventArgs e)
    {
    }

    private void cboItemFilter_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Acts only while the checkbox is visible. Checked: the destination becomes the parent of
    /// strSourceDirectory and browsing is disabled. Unchecked: the destination becomes Desktop plus
    /// a table string, the project name, another table string and the current time formatted by a
    /// table pattern, and browsing is enabled again.
    /// </summary>
    private void SaveInSourceFolder_CheckedChanged(object sender, EventArgs e)
    {
        if (chkSaveInSourceFolder.Visible)
        {
            if (chkSaveInSourceFolder.Checked)
            {
                int intLastIndex = strSourceDirectory.LastIndexOf('\\');
                if (intLastIndex != -1)
                {
                    txtDestinationPath.Text = strSourceDirectory.Substring(0, intLastIndex);
                }
                else
                    txtDestinationPath.Text = strSourceDirectory;
                strPathSeparator = StringTable.Get(8331);
                outputFolderBrowseButton.Enabled = false;
            }
            else
            {
                string strDate = DateTime.Now.ToString(StringTable.Get(6963));
                string strOutputFolder = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                strOutputFolder += StringTable.Get(8369) + strProjectName + StringTable.Get(17733) + strDate;
                txtDestinationPath.Text = strOutputFolder;
                strPathSeparator = StringTable.Get(8331);
                outputFolderBrowseButton.Enabled = true;
            }
        }
    }

    /// <summary>
    /// Nothing happens if the tool file is missing. WaitForExit blocks this handler until the tool
    /// closes; only then is the migration type reloaded and the first page shown.
    /// </summary>
    private void LaunchTool_Click(object sender, EventArgs e)
    {
        if (File.Exists(StringTable.Get(50727)))
        {
            Process process = Process.Start(StringTable.Get(50727), strToolArguments);
            process.WaitForExit();
            ReloadMigrationType();
            ShowFirstPage();
        }
    }

    private void OpenLink_Click(object sender, EventArgs e)
    {
        // Starts a table-defined program with a table-defined argument.
        Process.Start(new ProcessStartInfo(StringTable.Get(26751), StringTable.Get(8672)));
    }

    /// <summary>
    /// Runs on the UI thread through Invoke and publishes the new node in lastAddedNode for the
    /// caller. The first node of an empty tree becomes the root whatever parent is passed, and is
    /// selected and focused. When blMarkFirstLevelNodes is set, children added under a level-1 node
    /// use image 22 instead of the images passed in.
    /// </summary>
    public void AddTreeNode(System.Windows.Forms.TreeNode treeNodes, string strSource, int iImage, int yImage)
    {
        lblStatus.Text = strSource + " sub-folders...";
        if (treeSourceFolders.Nodes.Count == 0)
        {
            lastAddedNode = treeSourceFolders.Nodes.Add(strSource, strSource, iImage, yImage);
            treeSourceFolders.SelectedNode = treeSourceFolders.Nodes[0];
            treeSourceFolders.Focus();
        }
        else
        {
            if (blMarkFirstLevelNodes)
            {
                if (treeNodes.Level == 1)
                {
                    lastAddedNode = treeNodes.Nodes.Add(strSource, strSource, 22, 22);
                }
                else
                {
                    lastAddedNode = treeNodes.Nodes.Add(strSource, strSource, iImage, yImage);
                }
            }
            else
            {
                lastAddedNode = treeNodes.Nodes.Add(strSource, strSource, iImage, yImage);
            }
        }
    }

    /// <summary>
    /// Builds the tree depth-first. Errors for one entry are swallowed and that entry's subtree is
    /// skipped; a failure to list a directory leaves it without children.
    /// </summary>
    private void AddSubFoldersToTree(string strSourceSubFolder, System.Windows.Forms.TreeNode SubLoadNode)
    {
        try
        {
            string strFolderPath = string.Empty;
            // Only direct children are listed; deeper levels come from the recursive call below.
            string[] strSubDirectories = System.IO.Directory.GetDirectories(strSourceSubFolder, "*.*", System.IO.SearchOption.TopDirectoryOnly);
            int pFiles = 0;
            for (pFiles = 0; pFiles < strSubDirectories.Length; pFiles++)
            {
                try
                {
                    // Each recursion level checks the flag, so once it is set every active level
                    // breaks at its next entry.
                    if (blStopReadingFolders)
                        break;
                    // Forward slashes become backslashes so the LastIndexOf('\\') below finds the
                    // last segment.
                    strFolderPath = strSubDirectories[pFiles].Replace('/', '\\');
                    // get rid of the windows system files, folders
                    try
                    {
                        // These are case-sensitive substring tests on the full path, so a match in
                        // any ancestor skips the folder too. Example: every child of "D:\Setup
                        // Files" is skipped because the path contains "Setup".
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
                        int intRootName = strFolderPath.LastIndexOf('\\');
                        if (intRootName != -1)
                            folderName = strFolderPath.Substring(intRootName + 1);
                    }
                    catch
                    {
                    }
                    // Image 6 is the default; groups are tested in order and the first match wins.
                    // Most tests are Contains on the trimmed lowercase name, but one uses EndsWith
                    // on the untrimmed name.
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
                        // Strips a table-defined character sequence from the name before it is
                        // used.
                        folderName = folderName.Replace(StringTable.Get(51012), "");
                    }
                    catch
                    {
                    }
                    // A folder whose name ends up empty is skipped together with its whole
                    // subtree.
                    if (folderName.Length > 0)
                    {
                        string strNodeName = folderName;
                        RemoveInvalidCharacters(ref strNodeName);
                        // Invoke runs AddTreeNode synchronously, so lastAddedNode already holds
                        // the new node when it returns. The Tag keeps the name before
                        // RemoveInvalidCharacters, while the node text shows the cleaned name.
                        treeSourceFolders.Invoke(new MainWindow.AddTreeNodeDelegate(AddTreeNode), new object[]
                        {
                            SubLoadNode,
                            strNodeName,
                            image,
                            image
                        });
                        System.Windows.Forms.TreeNode treeNodes = lastAddedNode;
                        treeNodes.Tag = folderName;
                        // Recurses with the full path, so deeper folders go through the same
                        // filters, icons and stop flag.
                        AddSubFoldersToTree(strFolderPath, treeNodes);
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

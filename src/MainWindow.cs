using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Microsoft.Win32;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using NReco.PdfGenerator;
using iTextSharp.text;
using SautinSoft;
using System.Reflection;
using iTextSharp.text.pdf;
using Aspose.Email.Outlook;
using System.Threading.Tasks;
using Aspose.Email.Exchange;
using Aspose.Email.Clients.Exchange.WebService;

namespace PSTConverterWizard
{
    public partial class MainWindow : Form
    {
        //Call when close button click.
        private void CloseButton_Click(object sender, EventArgs e)
        {
            //if thread is not null then suspend the live thread while the message is shown.
            if (migrationThread != null)
            {
                // The worker thread is paused only while this warning is open, then resumed, so it
                // does no work while the prompt is up.
                if (migrationThread.IsAlive)
                    migrationThread.Suspend();
                string message = "PST Converter is Working.";
                MessageBoxButtons buttons = MessageBoxButtons.OK;
                DialogResult result = MessageBox.Show(message, strApplicationTitle,
                                  buttons, MessageBoxIcon.Warning);
                // IsAlive is checked again so Resume is called only on a thread that was alive; a
                // thread that had already ended before the prompt was never suspended.
                if (migrationThread.IsAlive)
                    migrationThread.Resume();
            }
            //otherwise ask user if user want to close software.
            else
            {
                string message = "Are you sure? You want to close software";
                MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                DialogResult result = MessageBox.Show(message, strApplicationTitle,
                                  buttons, MessageBoxIcon.Question);
                // On Yes only the running count and the tray progress change; this handler does
                // not close the form.
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    intRunningCount--;
                    TrayProgress(intRunningCount);
                }
            }
        }

        //Open browser with target url.
        private void LinkOpenBrowser(object sender, EventArgs e)
        {
            ProcessStartInfo Info = new ProcessStartInfo("explorer", "http://www.vendor.example");
            Process.Start(Info);
        }

        //Create target tree view.
        private void AddFoldersTreeViewTarget()
        {
            ///Add the root node.
            rootNode = new TreeNode(System.Environment.MachineName, 0, 0);


            ///Insert a child node of root node.
            TreeNode childNode = new TreeNode(txtSourceFolder.Text, 2, 2);
            childNode.Tag = txtSourceFolder.Text;

            ///Add a sub node to childnode of root node.
            childNode.Text = txtSourceFolder.Text;
            // A placeholder child makes the tree view draw an expand sign on the node before any
            // real children exist.
            childNode.Nodes.Add("Temp node");

            ///Insert a chidnode at the root.
            rootNode.Nodes.Insert(0, childNode);

            ///Add rootnode to the treeview control.
            ///Promted when exception occurr while cross thread operation.
            this.Invoke(new MethodInvoker(AddRootNodeToTreeView));


        }

        //used to get checked nodes from target tree view.
        private List<string> CheckedNodes(TreeNodeCollection nodes)
        {

            // Walks the tree depth first. Children are visited even when their parent is
            // unchecked, so a checked node under an unchecked one still adds its path.
            List<string> sourcepaths = new List<string>();
            if (nodes != null)
            {
                foreach (TreeNode node in nodes)
                {
                    if (node.Checked)
                    {
                        FileAttributes xattr = FileAttributes.Normal;
                        string sPath;

                        if (!blPSTConverterOption)
                        {
                            // nodePathParts is a shared field, cleared for each checked node and
                            // filled before the recursive call, so each node builds its own path.
                            nodePathParts.Clear();
                            // Every checked node and each of its ancestors needs a non-null Tag,
                            // or ToString throws.
                            nodePathParts.Add(node.Tag.ToString());
                            //stor source path of checked node from parent node till root node.
                            var pnode = node.Parent;
                            while (pnode != null)
                            {
                                nodePathParts.Add(pnode.Tag.ToString());
                                pnode = pnode.Parent;
                            }

                            sPath = string.Empty;
                            // Parts are collected from leaf to root, so they are joined in
                            // reverse. For example, on machine PC with tags "PC", "C:\Mail" and
                            // "x", this builds "PC\C:\Mail\x", and removing "PC\" leaves
                            // "C:\Mail\x".
                            for (int i = nodePathParts.Count - 1; i >= 0; i--)
                            {
                                //combine source path order from root
                                var k = nodePathParts[i];
                                sPath += k;
                                // The last part gets a trailing backslash only when it is an
                                // existing folder. Earlier parts always get one from the check
                                // below.
                                if (Directory.Exists(sPath + @"\"))
                                {
                                    if (i == 0)
                                        sPath += @"\";
                                }

                                if (i != 0)
                                    sPath += @"\";

                                // The replace runs on every pass and removes every occurrence of
                                // the machine name prefix, not just the first.
                                string desktoppath = System.Environment.MachineName + @"\";
                                //genrate source path of checked node from this combine path.
                                sPath = sPath.Replace(desktoppath, "");
                            }

                            //get File Attribute
                            if (Directory.Exists(sPath))
                                xattr = File.GetAttributes(sPath);
                        }
                        //if the option is PST Converter then get path from full path of node.
                        //Get File Attribute
                        else
                        {
                            string DesktopPath = System.Environment.MachineName + @"\";
                            // FullPath joins node Text values with the tree's PathSeparator.
                            // File.GetAttributes throws if the resulting path does not exist.
                            string WithOutDesktopPath = node.FullPath.Replace(DesktopPath, "");
                            xattr = File.GetAttributes(WithOutDesktopPath);
                            sPath = WithOutDesktopPath;
                        }
                        //Task for PST Converter.
                        if (blPSTConverterOption)
                        {

                            //Check file is directory(folder) or file. 
                            if (!((xattr & FileAttributes.Directory) == FileAttributes.Directory))
                            {
                                //while option is PST converter then add source path direct.
                                sourcepaths.Add(sPath);
                            }
                        }
                        else
                        {
                            if (Directory.Exists(sPath))
                            {
                                //Check file is directory(folder) or file. 
                                if (((xattr & FileAttributes.Directory) == FileAttributes.Directory))
                                {

                                    // These are files named only ".pst" and ".xlsx" directly
                                    // inside the folder.
                                    string PstPath = sPath + @"\" + ".pst";
                                    string BackPstPath = sPath + @"\" + ".xlsx";

                                    //Check whether folder is a source or pst & backup file exist.
                                    if (sPath.ToLower().EndsWith(".edb") || sPath.ToLower().EndsWith(".pst") || sPath.ToLower().EndsWith(".ost") || sPath.ToLower().EndsWith(".nsf") || sPath.ToLower().EndsWith(".gwcabinet") || sPath.ToLower().EndsWith(".sdb"))
                                    {
                                        //if this folder is source then add source path.
                                        sourcepaths.Add(sPath);
                                    }

                                    else if (sPath.ToLower().EndsWith("mbox") || sPath.ToLower().EndsWith("dbx") || sPath.ToLower().EndsWith("mbx") || File.Exists(PstPath))
                                    {
                                        //if this folder is source or pst file exist then add source path.
                                        sourcepaths.Add(sPath);
                                    }
                                    else if (sPath.ToLower().EndsWith("eml") || sPath.ToLower().EndsWith("msg") || File.Exists(BackPstPath))
                                    {
                                        //if this folder is source or backup file exist then add source path.
                                        sourcepaths.Add(sPath);
                                    }
                                    else
                                    {
                                        //get source path from files of this folder.
                                        int noOfPath = 1;
                                        for (int i = 0; i < noOfPath; i++)
                                        {
                                            var sPath2 = sPath;
                                            if (i == 1)
                                            {
                                                int index = sPath2.LastIndexOf('\\');
                                                if (index != -1)
                                                {
                                                    sPath2 = sPath2.Substring(0, index);
                                                }
                                            }

                                            string[] allFilePath = new string[Controls.Count];

                                            if (Directory.Exists(sPath2))
                                                allFilePath = Directory.GetFiles(sPath2, "*.jdf", SearchOption.TopDirectoryOnly);

                                            // A folder with no .jdf files at its top level is
                                            // added with a trailing backslash.
                                            if (allFilePath.Length == 0)
                                            {
                                                sourcepaths.Add(sPath2 + @"\");
                                            }
                                            else
                                            {
                                                //get source path of node under checked node.
                                                allFilePath = Directory.GetFiles(sPath, "*.jdc", SearchOption.TopDirectoryOnly);
                                                // When .jdf files are present, the folder is added
                                                // only if it also holds .jdc files.
                                                if (allFilePath.Length > 0)
                                                {
                                                    sourcepaths.Add(sPath + @"\");
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    //recursive call for get all node of target treeview.
                    sourcepaths.AddRange(CheckedNodes(node.Nodes));
                }
            }
            return sourcepaths;
        }

        //Dispose mainwindow.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void treeSourceFolders_AfterSelect(object sender, EventArgs e)
        {
        }

        public static void InstallCertificateValidation()
        {
            RemoteCertificateValidationCallback prevCallback = ServicePointManager.ServerCertificateValidationCallback;
            // The delegate is created once and cached in a static field, then added after whatever
            // callback was already installed, so an earlier handler is kept. When a multicast
            // delegate returns a value, the result comes from the last handler in the list, which
            // is this one.
            if (certificateValidationCallback == null) { certificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate); }
            ServicePointManager.ServerCertificateValidationCallback =
              (RemoteCertificateValidationCallback)Delegate.Combine(prevCallback, certificateValidationCallback);
        }



        private void MainWindow_Load(object sender, EventArgs e)
        {
            ShowFirstPage();

            // Called on every load of this window, after the first page is shown.
            InstallCertificateValidation();
        }
    }
}

/*
 * Copies mail folders into an IMAP mailbox, using either the Chilkat or the Aspose IMAP client
 * depending on cbUseChilkat. MigrateToImap opens and logs in to one connection. For each entry in
 * sourceFolders it builds a backslash-separated destination path from the part of the path below
 * strSourceDirectory, stores the client in activeChilkatImap or activeImapClient, and passes both
 * to ReadFolderStructure. blCancelMigration is checked before each folder. When the loop ends, the
 * connection is closed, report lines are added, ConversionDone runs, a summary is shown and
 * MigrationReport.html is opened if it exists.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;
using PSTConverterWizard;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Clients;
using Aspose.Email;
using NReco.PdfGenerator;
using Microsoft.Win32;
using SautinSoft;
using Aspose.Email.Clients.Imap;


namespace PSTConverterWizard
{
	public partial class MainWindow : Form
	{
		private void MigrateToImap()
		{
			// Holds the length of strSourceDirectory, so that each source path can be cut down to
			// the part below that root.
			int length;
			Chilkat.Imap ImapDest=null;
			ImapClient ImapDest_Aspose=null;
			// Only the Chilkat branch sets this flag, which is why the Chilkat step in the loop
			// checks it and the Aspose step does not.
			bool blSuccess=false;
			try
			{
				length = strSourceDirectory.Length;
				
				if(cbUseChilkat.Checked)
				{ 
					try
					{
						ImapDest= new Chilkat.Imap();
						ImapDest.UnlockComponent("CHILKAT_UNLOCK_CODE");
					}
					catch
					{ 
						MessageBox.Show("Error in Component",strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);  
						return;
					} 
					
					ImapDest.Ssl = true;
					ImapDest.Port = intPort;
					
					if (ImapDest.Connect(strHostName)) 
					{ 
						// Connect Test Login ..
						blSuccess = ImapDest.Login(strAccountName, strPassword);
						if (blSuccess == true) 
						{
							  
							try
							{
								// With cbNoDestinationFolder checked, the folder named in
								// txtDestinationPath is deleted first, and any error from the
								// delete is ignored.
								if(cbNoDestinationFolder.Checked==true)
								{
									ImapDest.DeleteMailbox(txtDestinationPath.Text);
								}
							}
							catch
							{}
						} 
					}
					// This check covers both a failed Connect and a failed Login, because
					// blSuccess stays false in either case.
					if(blSuccess==false)
					{
						ImapDest.Disconnect();
						MessageBox.Show("Could not access mailbox, please check your credentials",strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						ConversionDone();
						return;
					}
				}
				else
				{
					ImapDest_Aspose = new ImapClient(strHostName, intPort, strAccountName, strPassword);
					ImapDest_Aspose.Timeout = 400000;
					try
					{
						if(cbNoDestinationFolder.Checked==true)
						{
							ImapDest_Aspose.DeleteFolder(txtDestinationPath.Text);
						}
					}
					catch
					{}
				}
				
				string destFolder = string.Empty;
				
				for (int i = 0; i < sourceFolders.Count; i++)
				{
					try
					{
						
						string destrelPath=string.Empty;
						int lastindex_par;
						//show reconver structure-------------------
						if(cbNoDestinationFolder.Checked==true)
						{
							destFolder= string.Empty;
						}
						else
						{
							string foldername = string.Empty;
							// Uses the last segment of strSourceDirectory as the folder under
							// txtDestinationPath. For example, "C:\Mail\Archive" with destination
							// "Backup" gives "Backup\Archive".
							lastindex_par = strSourceDirectory.LastIndexOf('\\');
							if(lastindex_par!=-1)
							{
								
								foldername = strSourceDirectory.Substring(lastindex_par+1);
								destFolder = foldername;
								try
								{
									destFolder= txtDestinationPath.Text+'\\'+destFolder;
									if(destFolder.Length>5)
									{
										string checkout;
										checkout = destFolder.Substring(destFolder.Length-5,5);
										// Only a trailing "[SEP]" triggers the Replace, but
										// Replace then removes every "[SEP]" in the string.
										if(checkout=="[SEP]")
										   destFolder=destFolder.Replace("[SEP]","");
									}
								}
								catch
								{}
							}
							else
							{
								destFolder= txtDestinationPath.Text;
							}
						}
						try
						{
							// Cuts off the root plus its separator, so with root "C:\Mail\Archive"
							// (length 15) the path "C:\Mail\Archive\2020\Inbox.pst" becomes
							// "2020\Inbox.pst". If the source path is exactly the root, the start
							// index passes the end, Substring throws, and the catch leaves the
							// relative path empty.
							destrelPath= sourceFolders[i].Substring(length+1);
							// When exactly one source is checked and no destination folder is
							// used, the first relative segment is dropped, so that source's
							// subfolders land directly at the mailbox root.
							if (checkedSourceFolders.Count == 1 && cbNoDestinationFolder.Checked==true)
							{
								lastindex_par = destrelPath.IndexOf('\\');
								if(lastindex_par!=-1)
								{
									destrelPath=destrelPath.Substring(lastindex_par+1);
								}
								
							}
							
							if(destrelPath.Length>5)
							{
								string checkout;
								checkout = destrelPath.Substring(destrelPath.Length-5,5);
								if(checkout=="[SEP]")
								   destrelPath=destrelPath.Replace("[SEP]","");
							}
						}
						catch
						{
							destrelPath= string.Empty;
						}
						
						lastindex_par = strSourceDirectory.LastIndexOf('\\');
						
						if(lastindex_par!=-1)
						{
							// Each leading segment goes through RemoveInvalidCharacters and is
							// appended to destFolder. In the example above, "2020" is appended and
							// the loop leaves "Inbox.pst".
							while(destrelPath.IndexOf('\\')!=-1)
							{
								string strPathPart = destrelPath.Substring(0,destrelPath.IndexOf('\\'));
								RemoveInvalidCharacters(ref strPathPart);
								if(destFolder.Length==0)
									destFolder +=  strPathPart;
								else
									destFolder = destFolder + '\\' + strPathPart;
								
								  destrelPath=destrelPath.Remove(0,destrelPath.IndexOf('\\')+1);
							
							}
							// A final segment that looks like a mail-file name, such as
							// "Inbox.pst", is not added to the path. Any other final segment, such
							// as a plain folder name, becomes the last destination folder.
							if(!destrelPath.ToLower().EndsWith(".pst") && !destrelPath.ToLower().EndsWith(".mbox") && !destrelPath.ToLower().EndsWith(".ost") && !destrelPath.ToLower().EndsWith(".msg")  && !destrelPath.ToLower().EndsWith(".pab")  && !destrelPath.ToLower().EndsWith(".eml") && !destrelPath.ToLower().EndsWith(".emlx") && !destrelPath.ToLower().EndsWith(".ics") && !destrelPath.ToLower().EndsWith(".vcf") && !destrelPath.ToLower().EndsWith(".maildir"))
							{
								if(destFolder.Length==0)
									destFolder += destrelPath;
								else
									destFolder = destFolder + '\\' +destrelPath;
							
							}
						}
					}
					catch(Exception ex)
					{
						// Any error while building the path ends the whole migration: the open
						// client is closed and ConversionDone runs before returning.
						MessageBox.Show(ex.Message);
						if(ImapDest!=null) ImapDest.Disconnect();
						if(ImapDest_Aspose!=null) ImapDest_Aspose.Dispose();
						ConversionDone();
						return;
					}
					
					
					if(cbUseChilkat.Checked==true)
					{
						//-----------------------------------------to make Chlkat----------------------
						if(blSuccess==true)
						{
							// Checking cancellation here stops the loop before the next folder
							// starts. Folders already done are kept.
							if(blCancelMigration)
								break;
							activeChilkatImap=ImapDest;
							destFolder = destFolder.Replace("[SEP]",string.Empty);
							ReadFolderStructure(i,21,null,null,null,destFolder,sourceFolders[i],string.Empty,null,null,ImapDest,null);
							
						}
						//------------------------------end of chilkat------------------------------
					}
					else
					{
						if(blCancelMigration)
							break;
						try
						{
							if(cbNoDestinationFolder.Checked==false)
							{
								// The root destination folder is checked and created if needed on
								// every pass. Errors from this step are ignored.
								if(!ImapDest_Aspose.ExistFolder(txtDestinationPath.Text))
								{
									ImapDest_Aspose.CreateFolder(txtDestinationPath.Text);
								}
							}
						}
						catch
						{}
						activeImapClient = ImapDest_Aspose;
						strCurrentSourceFolder = sourceFolders[i];
						destFolder = destFolder.Replace("[SEP]",string.Empty);
						// strCurrentSourceFolder and activeImapClient are set first so that shared
						// state matches this folder when ReadFolderStructure runs.
						ReadFolderStructure(i,21,null,null,null,destFolder,sourceFolders[i],string.Empty,objImapOptions,ImapDest_Aspose,null,null);
					}
					
					
				}
				
				
				
				
				// Final Convert..
				
				if(cbUseChilkat.Checked==true)
				{
					
					try
					{
						ImapDest.Disconnect();
					}
					catch
					{}
				}
				else
				{
					try
					{
						ImapDest_Aspose.Dispose();
					}
					catch
					{}
				}
				string strFinal;
				
				// The summary header depends on whether the loop was cancelled. The mailbox
				// wording is then chosen from intMigrationType: 24 Gmail, 25 Yahoo, 26
				// Outlook.com, 27 Yandex. Any other value adds no mailbox text.
				if(blCancelMigration) strFinal = "Migration Stopped..\n\nMigration Summary:\n";
				else strFinal = "Migration Done..\n\nMigration Summary:\n";
				
				string strfname = txtDestinationPath.Text.Trim();
				if(cbNoDestinationFolder.Checked==true)
				{
					strfname = "" ;
					if(intMigrationType==24) strFinal = strFinal + "Emails are migrated from Source Folder to Gmail Mailbox.\nRoot Folder is \"" + strfname;
					else if(intMigrationType==25) strFinal = strFinal + "Emails are migrated from Source Folder to Yahoo Mailbox.\nRoot Folder is \"" + strfname;
					else if(intMigrationType==26) strFinal = strFinal + "Emails are migrated from Source Folder to Outlook.com Mailbox.\nRoot Folder is \"" + strfname;
					else if(intMigrationType==27) strFinal = strFinal + "Emails are migrated from Source Folder to Yandex Mailbox.\nRoot Folder is \"" + strfname;
				} 
				else 
				{
					if(intMigrationType==24) strFinal = strFinal + "Emails are migrated from Source Folder(s) to Gmail IMAP Mailbox(s).\nRoot Folder is \"" + strfname;
					else if(intMigrationType==25) strFinal = strFinal + "Emails are migrated from Source Folder(s) to Yahoo IMAP Mailbox(s).\nRoot Folder is \"" + strfname;
					else if(intMigrationType==26) strFinal = strFinal + "Emails are migrated from Source Folder(s) to Outlook.com IMAP Mailbox(s).\nRoot Folder is \"" + strfname;
					else if(intMigrationType==27) strFinal = strFinal + "Emails are migrated from Source Folder(s) to Yandex IMAP Mailbox(s).\nRoot Folder is \"" + strfname;
				} 
				
				
				try
				{
					string strDestn = string.Empty;
					if(intMigrationType==24) strDestn = "Destination : Gmail" + strfname;
					else if(intMigrationType==25) strDestn = "Destination : Yahoo" + strfname;
					else if(intMigrationType==26) strDestn = "Destination : Outlook.com" + strfname;
					else if(intMigrationType==27) strDestn = "Destination : Yandex" + strfname;
					// Report writing is wrapped in try/catch so that a failure here cannot stop
					// the summary or the ConversionDone call.
					AppendToReport(strDestn);
					if(blCancelMigration)
					{
						AppendToReport("Mode : Direct Migration Without Folder Structure");
					} 
					else 
					{
						AppendToReport("Mode : Migration with Mailbox Structure");
					}
				}
				catch{}
				
				
					// ConversionDone runs before the summary dialog appears.
					ConversionDone();
			
				
				
				
				MainWindow.TopMostMessageBox.Show(strFinal, strApplicationTitle);
				if(c98ae206315aa8567613344dd8951268f)
				{
					string strLbls;
					if(blFullTrialSaving) strLbls = "Kindly recheck labels on the server as Full Version of software is needed to save labels on the server.";
					else strLbls = "If not older than Gmail 50K Labels Online Limit, then Labels will be automatically saved on the server.";
					DialogResult result2 = MainWindow.TopMostMessageBox.Show(strLbls, strApplicationTitle);
				}
				// The report is opened through explorer only if the file exists in
				// strInstallationPath.
				string strLogFile = strInstallationPath + "\\MigrationReport.html";
				if(File.Exists(strLogFile))
	               	Process.Start("explorer",strLogFile);
				
			}
			catch(Exception ex)
			{
				// Catches any error from connecting, the loop or the summary. Either client may
				// still be null here, so each is checked before it is closed.
				MessageBox.Show(ex.Message);
				if(ImapDest!=null) ImapDest.Disconnect();
				if(ImapDest_Aspose!=null) ImapDest_Aspose.Dispose();
				ConversionDone();
			}
		}
	}
}

using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Clients.Exchange.WebService;

namespace PSTConverterWizard
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Resolves or creates a target Exchange folder for each source folder in turn, reads its
        /// items into that folder, and counts failures for the final summary and report.
        /// </summary>
        private void UploadDataToO365()
        {
            try
            {
                string sourceFolderName = string.Empty;
                // sourceFolderName is the last segment of the source directory; "C:\Data\Export"
                // gives "Export". Without a backslash it stays empty, and strFolderPath then ends
                // with the separator.
                int intSeparatorPos = strSourceDirectory.LastIndexOf('\\');
                if (intSeparatorPos != -1)
                {
                    sourceFolderName = strSourceDirectory.Substring(intSeparatorPos + 1);
                }
                string strFolderPath = txtDestinationPath.Text + StringTable.Get(22959) + sourceFolderName;
                strTargetRootFolder = strFolderPath;

                int intSourceDirLength = strSourceDirectory.Length;
                // Stays true unless no-destination mode finds that the source files lie below
                // different user folders. It selects the branch taken at the user-folder split
                // below.
                bool blSharedUserFolder = true;

                // Without one mailbox per source folder, the root folder is resolved once against
                // the current mailbox. Otherwise it is resolved per user inside the loop.
                if (cbMailboxPerSourceFolder.Checked == false)
                {
                    if (cbNoDestinationFolder.Checked == true)
                    {
                        if (SourceFilesShareUserFolder(intSourceDirLength) == false) blSharedUserFolder = false;
                        rootFolderInfo = Client.GetFolderInfo(mailboxInfo.RootUri);
                    }
                    else
                    {
                        rootFolderInfo = Client.CreateFolder(mailboxInfo.RootUri, strFolderPath);
                    }
                }

                string strCurrentUserFolder = string.Empty;
                string strCurrentMailbox = string.Empty;
                int failedFolders = 0;
                for (int i = 0; i < sourceFolders.Count; i++)
                {
                    bool isUserFolder = false;
                    if (cbMailboxPerSourceFolder.Checked == true)
                    {
                        if (blUserMailboxes == true)
                        {
                            try
                            {
                                isUserFolder = true;
                                string subFolderName = string.Empty;
                                string strUserFolder = sourceFolders[i];
                                // Strips the source directory and its following backslash, then
                                // keeps the first segment as the user folder name.
                                strUserFolder = strUserFolder.Substring(strSourceDirectory.Length + 1);
                                int index = strUserFolder.IndexOf('\\');
                                if (index != -1)
                                {
                                    strUserFolder = strUserFolder.Substring(0, index);
                                }
                                for (int k = 0; k < userFolderNames.Count; k++)
                                {
                                    try
                                    {
                                        // Together with the length check this is a
                                        // case-insensitive exact match of the folder name. When
                                        // strUserFolder is longer than userFolderNames[k], the
                                        // second IndexOf throws ArgumentOutOfRangeException; the
                                        // empty catch absorbs it, and such an entry could not
                                        // match anyway because the lengths differ.
                                        if ((strUserFolder.IndexOf(userFolderNames[k], 0, strUserFolder.Length, System.StringComparison.OrdinalIgnoreCase) == 0 || userFolderNames[k].IndexOf(strUserFolder, 0, strUserFolder.Length, System.StringComparison.OrdinalIgnoreCase) == 0) && userFolderNames[k].Length == strUserFolder.Length)
                                        {
                                            // userMailboxAddresses is indexed in step with
                                            // userFolderNames.
                                            subFolderName = userMailboxAddresses[k];
                                            break;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                                // A folder with no mapped mailbox, or mapped to ":", is skipped
                                // silently and is not counted as failed.
                                if (subFolderName == ":" || subFolderName.Length == 0) continue;

                                try
                                {
                                    try
                                    {
                                        // A failed impersonation is ignored. GetMailboxInfo
                                        // decides whether the mailbox is reachable, and if it
                                        // throws, the catch below warns and skips the folder.
                                        Client.ImpersonateUser(ItemChoice.SmtpAddress, subFolderName);
                                    }
                                    catch
                                    {
                                    }
                                    mailboxInfo = Client.GetMailboxInfo(subFolderName);
                                    // The report header and strTempErrFile change only when the
                                    // mailbox changes, so consecutive folders of one user log
                                    // once.
                                    if (subFolderName != strCurrentMailbox)
                                    {
                                        if (subFolderName.Length > 0)
                                        {
                                            try
                                            {
                                                strTempErrFile = "Error" + strUserFolder + ".txt";
                                                string logmessage = "";

                                                logmessage = StringTable.Get(28099) + StringTable.Get(19169) + strUserFolder;
                                                AppendToReport(logmessage);

                                                logmessage = StringTable.Get(29161) + StringTable.Get(19169) + subFolderName;
                                                AppendToReport(logmessage);
                                            }
                                            catch
                                            {
                                            }
                                        }

                                        strCurrentUserFolder = strUserFolder;
                                        strCurrentMailbox = subFolderName;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    MessageBoxButtons buttons = MessageBoxButtons.OK;
                                    string msg = "No access to mailbox :  " + subFolderName + "   " + "Error : " + ex.Message + StringTable.Get(1);
                                    // This warning is shown once for every source folder whose
                                    // mailbox lookup fails, and each one waits for the user.
                                    DialogResult result = MessageBox.Show(msg, strApplicationTitle, buttons, MessageBoxIcon.Warning);
                                    continue;
                                }

                                if (cbNoDestinationFolder.Checked == true)
                                {
                                    if (SourceFilesShareUserFolder(intSourceDirLength) == false) blSharedUserFolder = false;
                                    rootFolderInfo = Client.GetFolderInfo(mailboxInfo.RootUri);
                                }
                                else
                                {
                                    // The existing root folder is reused, so later folders of the
                                    // same user do not create it a second time.
                                    Client.FolderExists(mailboxInfo.RootUri, strFolderPath, out rootFolderInfo);
                                    if (rootFolderInfo == null) rootFolderInfo = Client.CreateFolder(mailboxInfo.RootUri, strFolderPath);
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    else
                    {
                        // A folder lying directly in the source directory has no second backslash,
                        // so it keeps isUserFolder false and leaves strCurrentUserFolder
                        // unchanged.
                        if (blUserMailboxes == true && blSharedUserFolder == true)
                        {
                            // Get folder Name
                            string user = sourceFolders[i];
                            user = user.Substring(strSourceDirectory.Length + 1);
                            intSeparatorPos = user.IndexOf('\\');
                            if (intSeparatorPos != -1)
                            {
                                user = user.Substring(0, intSeparatorPos);
                                strCurrentUserFolder = user;
                                isUserFolder = true;
                            }
                        }
                        else if (blUserMailboxes == false && blSharedUserFolder == true)
                        {
                            // Without user mailboxes, every folder goes through the well-known
                            // folder mapping below.
                            isUserFolder = true;
                        }
                    }

                    try
                    {
                        // Cancellation is checked once per folder. A break lands in the cancelled
                        // summary.
                        if (blCancelMigration == true) break;

                        string dir = string.Empty;
                        bool bDriveRoot = false;
                        // sPath
                        string sPath = string.Empty;
                        bool isCalendarFolder = false;
                        bool isTasksFolder = false;
                        bool isNotesFolder = false;
                        bool isContactFolder = false;

                        // Get folder path
                        try
                        {
                            // The relative path drops the source directory and the backslash after
                            // it. If the folder path is not longer than that, the catch leaves
                            // sPath empty.
                            sPath = sourceFolders[i].Substring(intSourceDirLength + 1);
                            if (sPath.Length > 5)
                            {
                                sPath = sPath.Replace(StringTable.Get(25537), "");
                            }
                        }
                        catch
                        {
                            sPath = string.Empty;
                        }

                        if (sPath.Length > 0)
                        {
                            if (sPath.IndexOf(StringTable.Get(28334), 0, System.StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                bDriveRoot = true;
                            }
                        }

                        // Maintaining folder structure inside the folder
                        intSeparatorPos = strSourceDirectory.LastIndexOf('\\');
                        // The first assignment from strSourceDirectory only decides whether the
                        // loop runs at all, which needs a backslash in the source directory. After
                        // that the loop is driven by sPath. Each pass moves one leading segment
                        // into dir, so "a\b\c" gives dir "a\b" and leaves "c". The last segment is
                        // appended only when it marks a contact, calendar, notes or tasks folder,
                        // and then with a leading backslash even if dir is still empty.
                        while (intSeparatorPos != -1)
                        {
                            intSeparatorPos = sPath.IndexOf('\\');
                            if (intSeparatorPos != -1)
                            {
                                string subFolderName = sPath.Substring(0, intSeparatorPos);
                                if (dir.Length == 0)
                                {
                                    dir += subFolderName;
                                }
                                else
                                {
                                    dir += '\\' + subFolderName;
                                }
                                sPath = sPath.Remove(0, intSeparatorPos + 1);
                            }
                            else
                            {
                                // The path is lowercased, so the table suffixes only match if they
                                // are lowercase themselves.
                                string lowerPath = sPath.ToLower();
                                // Only the first matching group sets its flag, so at most one
                                // folder kind is set. Contacts are checked before calendar, then
                                // notes and tasks.
                                if (lowerPath.EndsWith(StringTable.Get(25548)) || lowerPath.EndsWith(StringTable.Get(25565)) || lowerPath.EndsWith(StringTable.Get(25584)) ||
                                    lowerPath.EndsWith(StringTable.Get(25623)) || lowerPath.EndsWith(StringTable.Get(25664)) || lowerPath.EndsWith(StringTable.Get(25683)))
                                {
                                    isContactFolder = true;
                                }
                                else if (lowerPath.EndsWith(StringTable.Get(25702)) || lowerPath.EndsWith(StringTable.Get(25719)) || lowerPath.EndsWith(StringTable.Get(25740)))
                                {
                                    isCalendarFolder = true;
                                }
                                else if (lowerPath.EndsWith(StringTable.Get(25772)))
                                {
                                    isNotesFolder = true;
                                }
                                else if (lowerPath.EndsWith(StringTable.Get(25761)))
                                {
                                    isTasksFolder = true;
                                }

                                if (isContactFolder || isCalendarFolder || isNotesFolder || isTasksFolder)
                                {
                                    dir = dir + '\\' + sPath;
                                }
                            }
                        }

                        // Skip folders whose item type is not selected
                        if (cbFilterItemTypes.Checked == true)
                        {
                            try
                            {
                                // Filtering applies only when at least one type box is checked.
                                // Mail includes every folder that is neither calendar nor contact,
                                // so notes and tasks folders pass with it. Skipped folders are not
                                // counted as failed.
                                if (cbMails.Checked == true || cbCalendars.Checked == true || cbContacts.Checked == true)
                                {
                                    bool includeFolder = false;
                                    if (cbMails.Checked == true && isCalendarFolder == false && isContactFolder == false) includeFolder = true;
                                    if (cbCalendars.Checked == true && isCalendarFolder == true) includeFolder = true;
                                    if (cbContacts.Checked == true && isContactFolder == true) includeFolder = true;
                                    if (includeFolder == false) continue;
                                }
                            }
                            catch
                            {
                            }
                        }

                        // strCurrentFolderPath is taken before the user-folder prefix may be
                        // stripped from dir further down, so it keeps the un-stripped relative
                        // path.
                        NormalizeFolderPath(ref dir);
                        strCurrentFolderPath = dir;

                        ExchangeFolderInfo fldrInfo = new ExchangeFolderInfo();
                        ExchangeFolderInfo parentFldrInfo = new ExchangeFolderInfo();
                        // It stays null for ordinary mail folders. Typed folders are created with
                        // the slash separator turned off.
                        ExchangeFolderType? folderType = null;
                        if (isContactFolder) folderType = ExchangeFolderType.Contact;
                        else if (isCalendarFolder) folderType = ExchangeFolderType.Appointment;
                        else if (isNotesFolder) folderType = ExchangeFolderType.Note;
                        else if (isTasksFolder) folderType = ExchangeFolderType.Task;

                        // Create destination sub folder
                        try
                        {
                            // Paths are joined with the table separator, so the flag is reset to
                            // true for each folder. Every typed create turns it off and restores
                            // it.
                            Client.UseSlashAsFolderSeparator = true;
                            string folderPath = dir;
                            string separator = StringTable.Get(22959);
                            if (cbNoDestinationFolder.Checked == true)
                            {
                                // Only user folders or typed folders go through the default-folder
                                // mapping. Anything else is created under the mailbox root.
                                if (isUserFolder == true || folderType != null)
                                {
                                    if (strCurrentUserFolder.Length > 0)
                                    {
                                        // Removes the user's own top folder so the paths start
                                        // inside the mailbox; "user1\Inbox\Sub" becomes
                                        // "Inbox\Sub".
                                        if (folderPath.StartsWith(strCurrentUserFolder + "\\")) folderPath = folderPath.Substring(strCurrentUserFolder.Length + 1);
                                        dir = folderPath;
                                    }

                                    string deletedName = StringTable.Get(28349);
                                    string inboxName = StringTable.Get(25203);
                                    string outboxName = StringTable.Get(28376);
                                    string draftsName = StringTable.Get(28389);
                                    string sentName = StringTable.Get(28402);
                                    string calendarName = StringTable.Get(25702);
                                    string contactsName = StringTable.Get(25548);
                                    // The localized names replace only those used in the "name +
                                    // backslash" checks. The leaf-suffix checks and the
                                    // fixed-length marker removals still use the table values.
                                    if (cbLocalizedFolderNames.Checked == true)
                                    {
                                        GetLocalizedFolderNames(ref deletedName, ref inboxName, ref outboxName, ref draftsName, ref sentName, ref calendarName, ref contactsName);
                                    }

                                    try
                                    {
                                        string originalPath = dir;
                                        bool handled = false;
                                        if (bDriveRoot == true)
                                        {
                                            try
                                            {
                                                // Only when dir starts with the marker are the first
                                                // 8 characters cut from both dir and folderPath. A
                                                // path of 8 characters or fewer is skipped by
                                                // continue, and it is not counted in failedFolders.
                                                if (dir.IndexOf(StringTable.Get(28334), 0, System.StringComparison.OrdinalIgnoreCase) == 0)
                                                {
                                                    if (dir.Length > 8)
                                                    {
                                                        dir = dir.Remove(0, 8);
                                                        folderPath = folderPath.Remove(0, 8);
                                                    }
                                                    else
                                                    {
                                                        continue;
                                                    }
                                                }
                                                handled = true;
                                                // Drive-root folders are placed under the folder
                                                // named by the table entry, not under the mailbox
                                                // root.
                                                parentFldrInfo = Client.GetFolderInfo(StringTable.Get(28423));
                                                string folderName = folderPath.Replace("\\", separator);
                                                try
                                                {
                                                    fldrInfo = GetOrCreateUploadFolder(parentFldrInfo.Uri, folderName, folderType);
                                                }
                                                catch (Exception)
                                                {
                                                    fldrInfo = GetOrCreateUploadFolder(parentFldrInfo.Uri, strDefaultFolderName, folderType);
                                                }
                                            }
                                            catch
                                            {
                                                // When the drive-root upload fails, including its
                                                // fallback to strDefaultFolderName, the folder is
                                                // retried through the well-known folder mapping
                                                // below.
                                                handled = false;
                                            }
                                        }

                                        // This runs when the drive-root path was not taken or
                                        // failed. The order matters because the first match wins.
                                        // An exact leaf suffix maps to an existing default folder
                                        // without creating anything. After that, a marker anywhere
                                        // in the path uploads the rest of the path below that
                                        // default folder. Calendar and contacts are skipped here
                                        // when the path ends with the excluded suffixes.
                                        if (handled == false)
                                        {
                                            string lowerOriginal = originalPath.ToLower();
                                            int index;
                                            if (lowerOriginal.EndsWith(StringTable.Get(25772))) fldrInfo = Client.GetFolderInfo(mailboxInfo.NotesUri);
                                            else if (lowerOriginal.EndsWith(StringTable.Get(25761))) fldrInfo = Client.GetFolderInfo(mailboxInfo.TasksUri);
                                            else if (lowerOriginal.EndsWith(StringTable.Get(25203))) fldrInfo = Client.GetFolderInfo(mailboxInfo.InboxUri);
                                            else if (lowerOriginal.EndsWith(StringTable.Get(28349))) fldrInfo = Client.GetFolderInfo(mailboxInfo.DeletedItemsUri);
                                            else if (lowerOriginal.EndsWith(StringTable.Get(28389))) fldrInfo = Client.GetFolderInfo(mailboxInfo.DraftsUri);
                                            else if (lowerOriginal.EndsWith(StringTable.Get(28402)) || lowerOriginal.EndsWith(StringTable.Get(28458))) fldrInfo = Client.GetFolderInfo(mailboxInfo.SentItemsUri);
                                            else if (lowerOriginal.EndsWith(StringTable.Get(28376))) fldrInfo = Client.GetFolderInfo(mailboxInfo.OutboxUri);
                                            else if (lowerOriginal.EndsWith(StringTable.Get(28467))) fldrInfo = Client.GetFolderInfo(mailboxInfo.JournalUri);
                                            else if (lowerOriginal.EndsWith(StringTable.Get(28482))) fldrInfo = Client.GetFolderInfo(mailboxInfo.JunkeMailsUri);
                                            else if (lowerOriginal.EndsWith(StringTable.Get(25702)) && !lowerOriginal.EndsWith(StringTable.Get(28505))) fldrInfo = Client.GetFolderInfo(mailboxInfo.CalendarUri);
                                            else if (lowerOriginal.EndsWith(StringTable.Get(25548)) && !lowerOriginal.EndsWith(StringTable.Get(28524))) fldrInfo = Client.GetFolderInfo(mailboxInfo.ContactsUri);
                                            else if (folderPath.IndexOf(StringTable.Get(28543), System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                index = folderPath.IndexOf(StringTable.Get(28556), System.StringComparison.OrdinalIgnoreCase);
                                                // The fixed count 6 removes exactly six characters
                                                // from the first match of the searched marker.
                                                // Replace then drops any further occurrences, and
                                                // the remainder is created below the default folder.
                                                // The same pattern with other counts (7, 8, 9, 11,
                                                // 12, 14, 5) follows in the branches below.
                                                if (index != -1) folderPath = folderPath.Remove(index, 6);
                                                folderPath = folderPath.Replace(StringTable.Get(28556), "");
                                                fldrInfo = GetOrCreateUploadFolder(mailboxInfo.NotesUri, folderPath.Replace("\\", separator), null);
                                            }
                                            else if (folderPath.IndexOf(StringTable.Get(28569), System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                index = folderPath.IndexOf(StringTable.Get(28582), System.StringComparison.OrdinalIgnoreCase);
                                                if (index != -1) folderPath = folderPath.Remove(index, 6);
                                                folderPath = folderPath.Replace(StringTable.Get(28582), "");
                                                fldrInfo = GetOrCreateUploadFolder(mailboxInfo.TasksUri, folderPath.Replace("\\", separator), null);
                                            }
                                            else if (folderPath.IndexOf(StringTable.Get(28595), System.StringComparison.OrdinalIgnoreCase) != -1 || folderPath.IndexOf(inboxName + "\\", System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                // The localized name plus backslash is removed
                                                // before the fixed-length marker, so a path that
                                                // holds both loses both.
                                                index = folderPath.IndexOf(inboxName + "\\", System.StringComparison.OrdinalIgnoreCase);
                                                if (index != -1) folderPath = folderPath.Remove(index, inboxName.Length + 1);
                                                index = folderPath.IndexOf(StringTable.Get(28595), System.StringComparison.OrdinalIgnoreCase);
                                                if (index != -1) folderPath = folderPath.Remove(index, 6);
                                                folderPath = folderPath.Replace(StringTable.Get(28608), "");
                                                fldrInfo = GetOrCreateUploadFolder(mailboxInfo.InboxUri, folderPath.Replace("\\", separator), null);
                                            }
                                            else if (folderPath.IndexOf(StringTable.Get(28621), System.StringComparison.OrdinalIgnoreCase) != -1 || folderPath.IndexOf(deletedName + "\\", System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                index = folderPath.IndexOf(deletedName + "\\", System.StringComparison.OrdinalIgnoreCase);
                                                if (index != -1) folderPath = folderPath.Remove(index, deletedName.Length + 1);
                                                index = folderPath.IndexOf(StringTable.Get(28621), System.StringComparison.OrdinalIgnoreCase);
                                                if (index != -1) folderPath = folderPath.Remove(index, 14);
                                                folderPath = folderPath.Replace(StringTable.Get(28650), "");
                                                fldrInfo = GetOrCreateUploadFolder(mailboxInfo.DeletedItemsUri, folderPath.Replace("\\", separator), null);
                                            }
                                            else if (folderPath.IndexOf(StringTable.Get(28679), System.StringComparison.OrdinalIgnoreCase) != -1 || folderPath.IndexOf(draftsName + "\\", System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                index = folderPath.IndexOf(draftsName + "\\", System.StringComparison.OrdinalIgnoreCase);
                                                if (index != -1) folderPath = folderPath.Remove(index, draftsName.Length + 1);
                                                index = folderPath.IndexOf(StringTable.Get(28679), System.StringComparison.OrdinalIgnoreCase);
                                                if (index != -1) folderPath = folderPath.Remove(index, 7);
                                                folderPath = folderPath.Replace(StringTable.Get(28694), "");
                                                fldrInfo = GetOrCreateUploadFolder(mailboxInfo.DraftsUri, folderPath.Replace("\\", separator), null);
                                            }
                                            else if (folderPath.IndexOf(StringTable.Get(28709), System.StringComparison.OrdinalIgnoreCase) != -1 || folderPath.IndexOf(StringTable.Get(28732), System.StringComparison.OrdinalIgnoreCase) != -1 ||
                                                     folderPath.IndexOf(sentName + "\\", System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                index = folderPath.IndexOf(sentName + "\\", System.StringComparison.OrdinalIgnoreCase);
                                                if (index != -1) folderPath = folderPath.Remove(index, sentName.Length + 1);
                                                index = folderPath.IndexOf(StringTable.Get(28709), System.StringComparison.OrdinalIgnoreCase);
                                                if (index != -1) folderPath = folderPath.Remove(index, 11);
                                                index = folderPath.IndexOf(StringTable.Get(28732), System.StringComparison.OrdinalIgnoreCase);
                                                if (index != -1) folderPath = folderPath.Remove(index, 5);
                                                folderPath = folderPath.Replace(StringTable.Get(28743), "");
                                                fldrInfo = GetOrCreateUploadFolder(mailboxInfo.SentItemsUri, folderPath.Replace("\\", separator), null);
                                            }
                                            else if (folderPath.IndexOf(StringTable.Get(28766), System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                index = folderPath.IndexOf(StringTable.Get(28766), System.StringComparison.OrdinalIgnoreCase);
                                                if (index != -1) folderPath = folderPath.Remove(index, 7);
                                                folderPath = folderPath.Replace(StringTable.Get(28781), "");
                                                fldrInfo = GetOrCreateUploadFolder(mailboxInfo.OutboxUri, folderPath.Replace("\\", separator), null);
                                            }
                                            else if (folderPath.IndexOf(StringTable.Get(28796), System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                index = folderPath.IndexOf(StringTable.Get(28796), System.StringComparison.OrdinalIgnoreCase);
                                                if (index != -1) folderPath = folderPath.Remove(index, 8);
                                                folderPath = folderPath.Replace(StringTable.Get(28813), "");
                                                fldrInfo = GetOrCreateUploadFolder(mailboxInfo.JournalUri, folderPath.Replace("\\", separator), null);
                                            }
                                            else if (folderPath.IndexOf(StringTable.Get(28830), System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                index = folderPath.IndexOf(StringTable.Get(28830), System.StringComparison.OrdinalIgnoreCase);
                                                if (index != -1) folderPath = folderPath.Remove(index, 12);
                                                folderPath = folderPath.Replace(StringTable.Get(28855), "");
                                                fldrInfo = GetOrCreateUploadFolder(mailboxInfo.JunkeMailsUri, folderPath.Replace("\\", separator), null);
                                            }
                                            else if (folderPath.IndexOf(StringTable.Get(28878), System.StringComparison.OrdinalIgnoreCase) != -1 || folderPath.IndexOf(calendarName + "\\", System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                index = folderPath.IndexOf(calendarName + "\\", System.StringComparison.OrdinalIgnoreCase);
                                                if (index != -1) folderPath = folderPath.Remove(index, calendarName.Length + 1);
                                                index = folderPath.IndexOf(StringTable.Get(28878), System.StringComparison.OrdinalIgnoreCase);
                                                if (index != -1) folderPath = folderPath.Remove(index, 9);
                                                folderPath = folderPath.Replace(StringTable.Get(28897), "");
                                                fldrInfo = GetOrCreateUploadFolder(mailboxInfo.CalendarUri, folderPath.Replace("\\", separator), ExchangeFolderType.Appointment);
                                            }
                                            else if (folderPath.IndexOf(StringTable.Get(28916), System.StringComparison.OrdinalIgnoreCase) != -1 || folderPath.IndexOf(contactsName + "\\", System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                index = folderPath.IndexOf(contactsName + "\\", System.StringComparison.OrdinalIgnoreCase);
                                                if (index != -1) folderPath = folderPath.Remove(index, contactsName.Length + 1);
                                                index = folderPath.IndexOf(StringTable.Get(28916), System.StringComparison.OrdinalIgnoreCase);
                                                if (index != -1) folderPath = folderPath.Remove(index, 9);
                                                folderPath = folderPath.Replace(StringTable.Get(28935), "");
                                                fldrInfo = GetOrCreateUploadFolder(mailboxInfo.ContactsUri, folderPath.Replace("\\", separator), ExchangeFolderType.Contact);
                                            }
                                            else
                                            {
                                                string folderName = folderPath.Replace("\\", separator);
                                                try
                                                {
                                                    fldrInfo = GetOrCreateUploadFolder(mailboxInfo.RootUri, folderName, folderType);
                                                }
                                                catch
                                                {
                                                    fldrInfo = GetOrCreateUploadFolder(mailboxInfo.RootUri, strDefaultFolderName, folderType);
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        // A rethrow reaches the folder-creation catch, where it is
                                        // reported and counted in failedFolders.
                                        throw;
                                    }
                                }
                                else
                                {
                                    string folderName = folderPath.Replace("\\", separator);
                                    try
                                    {
                                        fldrInfo = GetOrCreateUploadFolder(mailboxInfo.RootUri, folderName, null);
                                    }
                                    catch
                                    {
                                        fldrInfo = GetOrCreateUploadFolder(mailboxInfo.RootUri, strDefaultFolderName, null);
                                    }
                                }
                            }
                            else
                            {
                                // In destination-folder mode every name is prefixed with the
                                // target root folder. CreateFolder is called directly, without an
                                // existence check.
                                string folderName = strTargetRootFolder + separator + folderPath.Replace("\\", separator);
                                if (isContactFolder == true)
                                {
                                    Client.UseSlashAsFolderSeparator = false;
                                    fldrInfo = Client.CreateFolder(mailboxInfo.ContactsUri, folderName, ExchangeFolderType.Contact);
                                    Client.UseSlashAsFolderSeparator = true;
                                }
                                else if (isCalendarFolder == true)
                                {
                                    Client.UseSlashAsFolderSeparator = false;
                                    fldrInfo = Client.CreateFolder(mailboxInfo.CalendarUri, folderName, ExchangeFolderType.Appointment);
                                    Client.UseSlashAsFolderSeparator = true;
                                }
                                else if (isNotesFolder == true)
                                {
                                    Client.UseSlashAsFolderSeparator = false;
                                    fldrInfo = Client.CreateFolder(mailboxInfo.NotesUri, folderName, ExchangeFolderType.Note);
                                    Client.UseSlashAsFolderSeparator = true;
                                }
                                else if (isTasksFolder == true)
                                {
                                    Client.UseSlashAsFolderSeparator = false;
                                    fldrInfo = Client.CreateFolder(mailboxInfo.TasksUri, folderName, ExchangeFolderType.Task);
                                    Client.UseSlashAsFolderSeparator = true;
                                }
                                else
                                {
                                    fldrInfo = Client.CreateFolder(mailboxInfo.RootUri, folderName);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failing to create the target folder counts the source folder as
                            // failed and skips its migration.
                            AppendToReport("Could not create the target folder of " + sourceFolders[i] + " : " + ex.Message);
                            failedFolders++;
                            continue;
                        }

                        // The folder content is read into fldrInfo, with dir as stripped above.
                        ReadFolderStructure(i, 23, null, null, null, dir, sourceFolders[i], "", null, null, null, fldrInfo);
                    }
                    catch (Exception ex)
                    {
                        // Migration errors are also counted. Folders skipped by continue elsewhere
                        // never add to failedFolders.
                        AppendToReport("Could not migrate " + sourceFolders[i] + " : " + ex.Message);
                        failedFolders++;
                    }
                }

                string str;
                // Cancellation takes precedence over errors, and errors over success, both in the
                // message and in the report line below.
                if (blCancelMigration == true) str = StringTable.Get(25783);
                else if (failedFolders > 0) str = "Migration Completed with Errors.. " + failedFolders + " source folder(s) could not be migrated, see the migration report.";
                else str = StringTable.Get(25822);
                string destination = txtDestinationPath.Text.Trim();
                // In no-destination mode the destination shown in the summary is left blank.
                if (cbNoDestinationFolder.Checked == true) destination = string.Empty;
                str += StringTable.Get(29212) + destination;
                try
                {
                    AppendToReport(StringTable.Get(29364) + destination);
                    if (blCancelMigration == true)
                    {
                        AppendToReport(StringTable.Get(25997));
                    }
                    else if (failedFolders > 0)
                    {
                        AppendToReport("Status : Migration completed with errors.");
                    }
                    else
                    {
                        AppendToReport(StringTable.Get(26052));
                    }
                }
                catch
                {
                }

                // The conversion is ended before the blocking message box. The outer catch ends it
                // too.
                ConversionDone();
                MainWindow.TopMostMessageBox.Show(str, strApplicationTitle);
                if (blTrialVersion == true)
                {
                    if (blFullTrialSaving == true) str = StringTable.Get(26137);
                    else str = StringTable.Get(26421);
                    MainWindow.TopMostMessageBox.Show(str, strApplicationTitle);
                }

                string logFilePath = strInstallationPath + StringTable.Get(5859);
                if (File.Exists(logFilePath))
                {
                    // The log is opened only if the file exists.
                    Process.Start(StringTable.Get(26751), logFilePath);
                }
            }
            catch (Exception ex)
            {
                // On an unhandled error no status line is written to the report. Only the message
                // box is shown.
                MessageBox.Show(ex.Message);
                ConversionDone();
            }
        }

        // Checks whether all source files lie below the same user folder
        private bool SourceFilesShareUserFolder(int intSourceDirLength)
        {
            string strMainUserFolder = string.Empty;
            try
            {
                for (int i = 0; i < sourceFolders.Count; i++)
                {
                    // The search starts at the source directory length, so it finds the backslash
                    // that follows the source directory.
                    int intSeparatorPos = sourceFolders[i].IndexOf('\\', intSourceDirLength);
                    // Folders with no separator after the source directory are ignored in the
                    // comparison.
                    if (intSeparatorPos == -1) continue;

                    string user = sourceFolders[i].Substring(intSeparatorPos + 1);
                    if (i > 0)
                    {
                        // Appending a backslash to both sides stops a prefix name from matching.
                        // With the reference "user1", "user1\Inbox" passes, but "user10\Inbox"
                        // fails because "user10\Inbox\" does not start with "user1\".
                        if ((user + "\\").IndexOf(strMainUserFolder + "\\", 0) != 0)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // The first folder's first segment is the reference name for all the
                        // others.
                        strMainUserFolder = user;
                        intSeparatorPos = strMainUserFolder.IndexOf("\\", 0);
                        if (intSeparatorPos != -1) strMainUserFolder = strMainUserFolder.Substring(0, intSeparatorPos);
                    }
                }
            }
            catch
            {
            }
            // An empty folder list, or an exception during the scan, also yields true.
            return true;
        }

        /// <summary>
        /// Looks up folderName under parentUri and creates it only when it is missing. Exceptions
        /// from the lookup or the create reach the caller, which falls back to
        /// strDefaultFolderName.
        /// </summary>
        private ExchangeFolderInfo GetOrCreateUploadFolder(string parentUri, string folderName, ExchangeFolderType? folderType)
        {
            ExchangeFolderInfo folderInfo;
            Client.FolderExists(parentUri, folderName, out folderInfo);
            if (folderInfo == null)
            {
                if (folderType == null)
                {
                    folderInfo = Client.CreateFolder(parentUri, folderName);
                }
                else
                {
                    // Typed folders are created with the slash separator off. The finally restores
                    // true even when CreateFolder throws, which later calls expect.
                    Client.UseSlashAsFolderSeparator = false;
                    try
                    {
                        folderInfo = Client.CreateFolder(parentUri, folderName, folderType.Value);
                    }
                    finally
                    {
                        Client.UseSlashAsFolderSeparator = true;
                    }
                }
            }
            return folderInfo;
        }
    }
}

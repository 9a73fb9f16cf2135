using System;
using System.Windows.Forms;

using System.Collections.Generic;
using System.IO;

namespace PSTConverterWizard
{
    public partial class MainWindow : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs the whole migration on the calling thread. It reads the form's check boxes,
        /// `strSourceDirectory`, `sourceFolders` and the user-mailbox lists, and writes
        /// `mailboxInfo`, `rootFolderInfo`, `strTargetRootFolder`, `strCurrentFolderPath` and
        /// `strImportStatus` along the way. Per-folder failures are counted rather than thrown, so
        /// the method returns normally unless something outside the per-folder try blocks fails.
        /// </summary>
        private void CreateExchangeFolderStructureAndStartMigration()
        {
            // Anything thrown outside the per-folder try blocks, such as the root folder creation
            // below, lands in the final catch: it shows the message and calls ConversionDone, and
            // no summary is shown.
            try
            {
                string strRootFolderName = this.txtDestinationPath.Text;
                string strSourceName = string.Empty;
                // Takes the last path segment of the source directory. For example,
                // "C:\Data\Export" gives "Export", and a destination of "Migrated" then yields the
                // root name "Migrated~Export". With no backslash in the source directory,
                // strSourceName stays empty and the name ends in a bare "~".
                int iSgmtPos = strSourceDirectory.LastIndexOf(@"\");
                if (iSgmtPos != -1)
                {
                    strSourceName = strSourceDirectory.Substring(iSgmtPos + 1);
                }
                strRootFolderName = strRootFolderName + "~" + strSourceName;
                // Kept in a field because the destination-folder branch below prefixes every
                // flattened folder name with it.
                strTargetRootFolder = strRootFolderName;
                // Every source folder path is assumed to start with strSourceDirectory. This
                // length is the index where the separator before the relative part is expected,
                // and it is used to split paths below.
                int intSourceDirLength = strSourceDirectory.Length;
                // Starts true and is cleared only when the anchored scan finds a source folder
                // whose first relative segment differs from the first folder's. It later decides
                // whether folders outside per-mailbox mode get blCreateLogin set.
                bool blSharedUserFolder = true;

                // Single-mailbox mode: the target root is fixed once here against the mailbox
                // already held in mailboxInfo.
                if (this.cbMailboxPerSourceFolder.Checked == false)
                {
                    string strParentFolder = mailboxInfo.RootUri;

                    // With no destination folder, items go straight under the mailbox root. The
                    // scan first checks whether all source folders share one first path segment.
                    if (this.cbNoDestinationFolder.Checked == true)
                    {
                        try
                        {

                            string strAnchoredRoot = String.Empty;
                            string strAnchoredPath = String.Empty;

                            // Compares every source folder's relative path against the first
                            // segment of the first folder's relative path. It stops at the first
                            // folder that does not start with that segment.
                            for (int mbCount = 0; mbCount < sourceFolders.Count; mbCount++)
                            {
                                // Searches from intSourceDirLength so the separator found is the
                                // one right after the source directory. For example, with source
                                // "C:\Src" (length 6) and folder "C:\Src\Bob\Inbox", the index is
                                // 6 and strAnchoredRoot becomes "Bob\Inbox".
                                iSgmtPos = sourceFolders[mbCount].IndexOf(@"\", intSourceDirLength);
                                if (iSgmtPos != -1)
                                {
                                    strAnchoredRoot = sourceFolders[mbCount].Substring(iSgmtPos + 1);
                                    if (mbCount > 0)
                                    {
                                        // Adding a trailing backslash to both sides makes the test
                                        // match whole segments only. "Bobby\Inbox\" does not start
                                        // with "Bob\", so a folder named Bobby counts as a
                                        // different user from Bob.
                                        if ((strAnchoredRoot + @"\").IndexOf(strAnchoredPath + @"\", 0) != 0)
                                        {
                                            // One mismatch is enough to decide that the folders do
                                            // not all belong to a single shared top folder, so the
                                            // scan stops here.
                                            blSharedUserFolder = false;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        // The first folder fixes the anchor. "Bob\Inbox" is cut at
                                        // its first backslash to "Bob", while a relative path with
                                        // no backslash is used whole.
                                        strAnchoredPath = strAnchoredRoot;

                                        iSgmtPos = strAnchoredPath.IndexOf(@"\", 0);
                                        if (iSgmtPos != -1)
                                        {
                                            strAnchoredPath = strAnchoredPath.Substring(0, iSgmtPos);
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }

                        // In this mode the mailbox root itself is the target root, and no named
                        // folder is created.
                        rootFolderInfo = Client.GetFolderInfo(strParentFolder);

                    }
                    else
                    {
                        // Creates the named root, such as "Migrated~Export", under the mailbox
                        // root and stores it in the shared rootFolderInfo field. A failure here
                        // escapes to the outer catch and ends the run.
                        rootFolderInfo = Client.CreateFolder(strParentFolder, strRootFolderName);
                    }

                }

                // strCurrentUserFolder holds the first path segment that is later stripped from
                // folder names. strCurrentMailbox remembers the last impersonated address, so
                // report lines are written only when the mailbox changes.
                string strPersonalMailBox = string.Empty;
                string strCurrentUserFolder = string.Empty;
                string strCurrentMailbox = string.Empty;
                // Counts source folders whose target folder could not be made or whose copy threw.
                // Folders skipped by `continue` for other reasons are not counted.
                int iFailedFolders = 0;

                // Main pass: each iteration resolves the mailbox, derives the folder name and
                // type, finds or creates the target folder, and copies into it.
                for (int mbCount = 0; mbCount < sourceFolders.Count; mbCount++)
                {
                    // Reset for every folder. When true, the no-destination branch maps names onto
                    // the mailbox's well-known folders instead of creating a plain root-level
                    // folder.
                    bool blCreateLogin = false;

                    if (this.cbMailboxPerSourceFolder.Checked == true)
                    {
                       
                        // In per-mailbox mode without user mailboxes, nothing is set here, and the
                        // folder is processed against the current mailboxInfo.
                        if (blUserMailboxes == true)
                        {

                            // Any exception inside this block is ignored. Processing then
                            // continues below with whatever mailboxInfo and rootFolderInfo were
                            // set before.
                            try
                            {
                                blCreateLogin = true;

                                string strMailboxAddress = string.Empty;
                                string strUserFolder = sourceFolders[mbCount];

                                // Drops the source directory and its separator, then keeps only
                                // the first segment. For example, "C:\Src\Bob\Inbox" becomes
                                // "Bob".
                                strUserFolder = strUserFolder.Substring(strSourceDirectory.Length + 1);

                                iSgmtPos = strUserFolder.IndexOf(@"\");
                                if (iSgmtPos != -1)
                                {
                                    strUserFolder = strUserFolder.Substring(0, iSgmtPos);
                                }

                                // userFolderNames and userMailboxAddresses are read as parallel
                                // lists: the index of the matching folder name selects the
                                // address.
                                for (int pstCnt = 0; pstCnt < userFolderNames.Count; pstCnt++)
                                {
                                    try
                                    {
                                        // Together with the length check below, this accepts only
                                        // names equal to strUserFolder, ignoring case. For "bob":
                                        // "Bob" matches; "Bobby" passes the second test but fails
                                        // the length check; "Bo" passes the first test but also
                                        // fails on length.
                                        if (strUserFolder.IndexOf(userFolderNames[pstCnt], 0, strUserFolder.Length, StringComparison.OrdinalIgnoreCase) == 0 || userFolderNames[pstCnt].IndexOf(strUserFolder, 0, strUserFolder.Length, StringComparison.OrdinalIgnoreCase) == 0 )
                                        {
                                            // When an entry is shorter than strUserFolder and the
                                            // first test fails, the second IndexOf's count runs
                                            // past the entry and throws. The empty catch then
                                            // skips that entry.
                                            if (userFolderNames[pstCnt].Length == strUserFolder.Length)
                                            {
                                                strMailboxAddress = userMailboxAddresses[pstCnt];
                                                break;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }


                                // A folder whose first segment has no mapped address is skipped
                                // entirely, with no report line and no failure count.
                                if (strMailboxAddress != string.Empty)
                                {
                                    try
                                    {
                                        try
                                        {
                                            // A failed impersonation is ignored, and the mailbox
                                            // lookup below is still attempted.
                                            Client.ImpersonateUser(Aspose.Email.Clients.Exchange.WebService.ItemChoice.SmtpAddress, strMailboxAddress);
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                        // Replaces the shared mailboxInfo, so every later RootUri,
                                        // InboxUri and similar URI for this folder points into the
                                        // impersonated mailbox.
                                        mailboxInfo = Client.GetMailboxInfo(strMailboxAddress);

                                        // Consecutive source folders for the same user log the
                                        // logon lines only once. The address and user folder are
                                        // remembered after the first one.
                                        if (strMailboxAddress != strCurrentMailbox)
                                        {
                                            if (strMailboxAddress.Length > 0)
                                            {
                                                try
                                                {
                                                    strImportStatus = "\r\nImporting " + strUserFolder + " To ";

                                                    string strReportLine = String.Empty;

                                                    strReportLine = "\r\n   -- Logon to " + " >> " + strUserFolder;
                                                    AppendToReport(strReportLine);

                                                    strReportLine = "\r\n   -- Mail WIll be Redirected to " + " >> " + strMailboxAddress;
                                                    AppendToReport(strReportLine);
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            strCurrentUserFolder = strUserFolder;
                                            strCurrentMailbox = strMailboxAddress;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed mailbox lookup shows a message box and skips
                                        // the folder without adding to iFailedFolders.
                                        string StrMessage = "Unable to Logon to User Mailbox :" + strMailboxAddress + "\r\n" + " >> " + ex.Message + ".";
                                        MessageBox.Show(StrMessage, strApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        continue;
                                    }


                                }
                                else
                                {
                                    continue;
                                }


                                // From here on, the target root is resolved inside the mailbox
                                // just selected.
                                string strParentFolder = mailboxInfo.RootUri;

                                // Repeats the shared-top-folder scan for each user folder. The
                                // scan reads only sourceFolders, and its result does not depend on
                                // the current folder.
                                if (this.cbNoDestinationFolder.Checked == true)
                                {

                                    try
                                    {
                                        string strAnchoredRoot = String.Empty;
                                        string strAnchoredPath = String.Empty;

                                        for (int mbCount1 = 0; mbCount1 < sourceFolders.Count; mbCount1++)
                                        {
                                            iSgmtPos = sourceFolders[mbCount1].IndexOf(@"\", intSourceDirLength);
                                            if (iSgmtPos != -1)
                                            {
                                                strAnchoredRoot = sourceFolders[mbCount1].Substring(iSgmtPos + 1);
                                                if (mbCount1 > 0)
                                                {
                                                    if ((strAnchoredRoot + @"\").IndexOf(strAnchoredPath + @"\", 0) != 0)
                                                    {
                                                        blSharedUserFolder = false;
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    strAnchoredPath = strAnchoredRoot;

                                                    iSgmtPos = strAnchoredPath.IndexOf(@"\", 0);
                                                    if (iSgmtPos != -1)
                                                    {
                                                        strAnchoredPath = strAnchoredPath.Substring(0, iSgmtPos);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }

                                    // As in single-mailbox mode, the mailbox root itself serves as
                                    // the root here.
                                    rootFolderInfo = Client.GetFolderInfo(strParentFolder);
                                }
                                else
                                {
                                    // Looks the root folder up first and creates it only when the
                                    // lookup returns null. Later folders of the same user
                                    // therefore reuse one root instead of creating it again.
                                    Client.FolderExists(strParentFolder, strRootFolderName, out rootFolderInfo);
                                    if (rootFolderInfo == null) rootFolderInfo = Client.CreateFolder(strParentFolder, strRootFolderName);
                                }
                            }
                            catch
                            {
                            }

                        }
                    }
                    else if (blUserMailboxes == true && blSharedUserFolder == true)
                    {
                        strPersonalMailBox = sourceFolders[mbCount];
                        strPersonalMailBox = strPersonalMailBox.Substring(strSourceDirectory.Length + 1);

                        iSgmtPos = strPersonalMailBox.IndexOf(@"\");
                        if (iSgmtPos != -1)
                        {
                            strPersonalMailBox = strPersonalMailBox.Substring(0, iSgmtPos);
                            strCurrentUserFolder = strPersonalMailBox;
                            blCreateLogin = true;
                        }
                    }
                    else if (blUserMailboxes == false && blSharedUserFolder == true)
                    {
                        blCreateLogin = true;
                    }

                    try
                    {
                        // Cancellation is checked before each folder. Breaking leaves the loop,
                        // and the summary then reports the cancelled run.
                        if (blCancelMigration)
                            break;

                        string strMBFName = string.Empty;
                        string mbPath = string.Empty;
                        bool blIsPublic = false;
                        string strSplitFolder = string.Empty;
                        bool blIsCalendar = false;
                        bool blIsTasks = false;
                        bool blIsNotes = false;
                        bool blIsContacts = false;

                        try
                        {
                            // Produces the relative path and removes every ".pst" in it, not only
                            // a trailing one. For example, "Bob\Archive.pst\Inbox" becomes
                            // "Bob\Archive\Inbox". Paths of five characters or fewer keep ".pst".
                            // A folder equal to the source directory throws here and leaves the
                            // path empty.
                            strSplitFolder = sourceFolders[mbCount].Substring(intSourceDirLength + 1);
                            if (strSplitFolder.Length > 5)
                            {
                                strSplitFolder = strSplitFolder.Replace(@".pst", "");
                            }
                        }
                        catch
                        {
                            strSplitFolder = string.Empty;
                        }

                        if (strSplitFolder.Length > 0)
                        {
                            // Only a leading "Public." counts, compared without regard to case.
                            // This flag later sends the folder to the public-archive branch.
                            if (strSplitFolder.IndexOf("Public.", 0, StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                blIsPublic = true;
                            }
                        }

                        // The splitting runs only when strSourceDirectory contains a backslash.
                        // Otherwise strMBFName stays empty for every folder.
                        iSgmtPos = strSourceDirectory.LastIndexOf(@"\");
                        if (iSgmtPos != -1)
                        {
                            // Splits the relative path at backslashes. Every segment except the
                            // last is added to strMBFName with backslash joins. The last segment
                            // is added only when it ends with one of the listed suffixes.
                            while (true)
                            {
                                iSgmtPos = strSplitFolder.IndexOf(@"\");
                                if (iSgmtPos != -1)
                                {
                                    mbPath = strSplitFolder.Substring(0, iSgmtPos);
                                    if (strMBFName.Length == 0)
                                    {
                                        // The first segment is added without a leading separator,
                                        // so "Bob\Mail\Inbox" builds "Bob" and then "Bob\Mail".
                                        strMBFName = strMBFName + mbPath;
                                    }
                                    else
                                    {
                                        strMBFName = strMBFName + '\\' + mbPath;
                                    }
                                    strSplitFolder = strSplitFolder.Remove(0, iSgmtPos + 1);
                                }
                                else
                                {
                                    // A last segment without a listed suffix is dropped. For
                                    // example, "Bob\Mail\Inbox" yields strMBFName "Bob\Mail". A
                                    // matching segment is added after a backslash, even when
                                    // strMBFName is still empty, which then gives a leading "\".
                                    if (strSplitFolder.ToLower().EndsWith("personalfolders") || strSplitFolder.ToLower().EndsWith("publicfolders") || strSplitFolder.ToLower().EndsWith("publicfoldersstore") || strSplitFolder.ToLower().EndsWith("systemmailbox") || strSplitFolder.ToLower().EndsWith("top of folder hierarchy") || strSplitFolder.ToLower().EndsWith("publicstore") || strSplitFolder.ToLower().EndsWith("instruction email") || strSplitFolder.ToLower().EndsWith("hierarchy") || strSplitFolder.ToLower().EndsWith("entourage lost and found items") || strSplitFolder.ToLower().EndsWith("photos") || strSplitFolder.ToLower().EndsWith("conflicts"))
                                    {
                                        mbPath = strSplitFolder;
                                        strMBFName = strMBFName + '\\' + mbPath;
                                        // The tests run in order and the first group that matches
                                        // wins. "top of folder hierarchy" also ends with
                                        // "hierarchy", but the contacts test comes first, so that
                                        // segment sets blIsContacts.
                                        if (strSplitFolder.ToLower().EndsWith("personalfolders") || strSplitFolder.ToLower().EndsWith("publicfolders") || strSplitFolder.ToLower().EndsWith("publicfoldersstore") || strSplitFolder.ToLower().EndsWith("systemmailbox") || strSplitFolder.ToLower().EndsWith("top of folder hierarchy") || strSplitFolder.ToLower().EndsWith("publicstore"))
                                        {
                                            blIsContacts = true;
                                        }
                                        else if (strSplitFolder.ToLower().EndsWith("instruction email") || strSplitFolder.ToLower().EndsWith("hierarchy") || strSplitFolder.ToLower().EndsWith("entourage lost and found items"))
                                        {
                                            blIsCalendar = true;
                                        }
                                        else if (strSplitFolder.ToLower().EndsWith("conflicts"))
                                        {
                                            blIsNotes = true;
                                        }
                                        else if (strSplitFolder.ToLower().EndsWith("photos"))
                                        {
                                            blIsTasks = true;
                                        }
                                    }
                                    break;
                                }
                            }
                        }

                        // The filter takes effect only when at least one of the three item-type
                        // boxes is checked; with none checked, every folder passes.
                        if (this.cbFilterItemTypes.Checked == true)
                        {
                            try
                            {
                                if (this.cbMails.Checked == true || this.cbCalendars.Checked == true || this.cbContacts.Checked == true)
                                {
                                    bool blMigrateItem = false;
                                    // Mail covers every folder not flagged as calendar or
                                    // contacts, so notes and tasks folders pass whenever Mails is
                                    // checked.
                                    if (this.cbMails.Checked == true && !blIsCalendar && !blIsContacts)
                                    {
                                        blMigrateItem = true;
                                    }
                                    if (this.cbCalendars.Checked == true && blIsCalendar)
                                    {
                                        blMigrateItem = true;
                                    }
                                    if (this.cbContacts.Checked == true && blIsContacts)
                                    {
                                        blMigrateItem = true;
                                    }
                                    // A filtered-out folder is skipped without a report line or a
                                    // failure count.
                                    if (blMigrateItem == false)
                                        continue;
                                }
                            }
                            catch
                            {
                            }
                        }

                        // The normalized name is both published in strCurrentFolderPath and used
                        // below as the base for the target folder name.
                        NormalizeFolderPath(ref strMBFName);
                        strCurrentFolderPath = strMBFName;

                        // objBlankFinfo ends up holding the target folder passed to
                        // ReadFolderStructure. The lookups below use it as their out parameter.
                        Aspose.Email.Clients.Exchange.ExchangeFolderInfo objBlankFinfo = new Aspose.Email.Clients.Exchange.ExchangeFolderInfo();
                        Aspose.Email.Clients.Exchange.ExchangeFolderInfo objArchiveFInfo = new Aspose.Email.Clients.Exchange.ExchangeFolderInfo();

                        try
                        {
                            // Slash separation is switched on here for each folder. Every typed
                            // CreateFolder below turns it off around its call and back on
                            // afterwards. If one of those calls throws, this line restores the
                            // setting on the next iteration.
                            Client.UseSlashAsFolderSeparator = true;
                            string currMBFName = strMBFName;

                            if (this.cbNoDestinationFolder.Checked == true)
                            {
                                // This branch maps folders onto the mailbox's well-known folders.
                                // The plain root-level folder in the else branch is used only when
                                // no login flag or type flag is set.
                                if (blCreateLogin == true || blIsContacts == true || blIsCalendar == true || blIsNotes == true || blIsTasks == true)
                                {
                                    if (strCurrentUserFolder.Length > 0)
                                    {
                                        // Strips the user segment so the name is relative to that
                                        // user's mailbox. For example, "Bob\Mail" with user folder
                                        // "Bob" becomes "Mail". strMBFName takes the same value
                                        // because it is what ReadFolderStructure receives.
                                        if (currMBFName.StartsWith(strCurrentUserFolder + @"\")) currMBFName = currMBFName.Substring(strCurrentUserFolder.Length + 1);
                                        strMBFName = currMBFName;
                                    }

                                    // Default well-known folder names come from the string table.
                                    // The calendar and contacts defaults are the same literal
                                    // suffixes used for classification above.
                                    string strDeletedName = StringTable.Get(28349);
                                    string strInboxName = StringTable.Get(25203);
                                    string strOutboxName = StringTable.Get(28376);
                                    string strDraftsName = StringTable.Get(28389);
                                    string strSentName = StringTable.Get(28402);
                                    string strCalendarName = "instruction email";
                                    string strContactsName = "personalfolders";

                                    if (this.cbLocalizedFolderNames.Checked == true)
                                    {
                                        // When the box is checked, GetLocalizedFolderNames may
                                        // overwrite any of the seven names by reference. Only the
                                        // inbox, deleted, drafts, sent, calendar and contacts
                                        // names are used in the substring tests below.
                                        GetLocalizedFolderNames(ref strDeletedName, ref strInboxName, ref strOutboxName, ref strDraftsName, ref strSentName, ref strCalendarName, ref strContactsName);
                                    }

                                    try
                                    {
                                        // The untrimmed name is kept for the suffix tests in the
                                        // regular mapping, because the public branch may cut
                                        // strMBFName.
                                        string strOrigName = strMBFName;
                                        bool blPublicDone = false;

                                        if (blIsPublic == true)
                                        {
                                            try
                                            {
                                                // Removes eight characters: "Public." plus the
                                                // character after it. For example, "Public.\Sales"
                                                // becomes "Sales". A name of eight characters or
                                                // fewer has nothing left, so the folder is skipped
                                                // without being counted.
                                                if (strMBFName.IndexOf("Public.", 0, StringComparison.OrdinalIgnoreCase) == 0)
                                                {
                                                    if (strMBFName.Length > 8)
                                                    {
                                                        strMBFName = strMBFName.Remove(0, 8);
                                                        currMBFName = currMBFName.Remove(0, 8);
                                                    }
                                                    else
                                                    {
                                                        continue;
                                                    }
                                                }

                                                // Set before the archive lookup, so any failure in
                                                // the lookup or in the creation below reaches the
                                                // catch. That catch clears it, and the folder then
                                                // falls through to the regular mapping.
                                                blPublicDone = true;
                                                objArchiveFInfo = Client.GetFolderInfo(StringTable.Get(28423));
                                                // Nested paths are flattened into one folder name
                                                // under the archive parent. For example,
                                                // "Sales\West" becomes "Sales~West".
                                                string strFName = currMBFName.Replace(@"\", "~");

                                                if (!blIsCalendar && !blIsContacts && !blIsNotes && !blIsTasks)
                                                {
                                                    try
                                                    {
                                                        // Looks the folder up and creates it only if
                                                        // missing. If that throws, the folder named by
                                                        // strDefaultFolderName under the same parent is used
                                                        // instead. If the fallback also throws, the outer
                                                        // catch clears blPublicDone.
                                                        Client.FolderExists(objArchiveFInfo.Uri, strFName, out objBlankFinfo);
                                                        if (objBlankFinfo == null)
                                                        {
                                                            objBlankFinfo = Client.CreateFolder(objArchiveFInfo.Uri, strFName);
                                                        }
                                                    }
                                                    catch (Exception excbf)
                                                    {
                                                        Client.FolderExists(objArchiveFInfo.Uri, strDefaultFolderName, out objBlankFinfo);
                                                        if (objBlankFinfo == null) objBlankFinfo = Client.CreateFolder(objArchiveFInfo.Uri, strDefaultFolderName);
                                                    }
                                                }
                                                else if (blIsContacts == true)
                                                {
                                                    try
                                                    {
                                                        Client.FolderExists(objArchiveFInfo.Uri, strFName, out objBlankFinfo);
                                                        if (objBlankFinfo == null)
                                                        {
                                                            // Typed folders are created with slash separation
                                                            // off and then restored. The contacts, calendar,
                                                            // notes and tasks cases below follow the same
                                                            // pattern.
                                                            Client.UseSlashAsFolderSeparator = false;
                                                            objBlankFinfo = Client.CreateFolder(objArchiveFInfo.Uri, strFName, Aspose.Email.Clients.Exchange.ExchangeFolderType.Contact);
                                                            Client.UseSlashAsFolderSeparator = true;
                                                        }
                                                    }
                                                    catch
                                                    {
                                                        Client.FolderExists(objArchiveFInfo.Uri, strDefaultFolderName, out objBlankFinfo);
                                                        if (objBlankFinfo == null)
                                                        {
                                                            Client.UseSlashAsFolderSeparator = false;
                                                            objBlankFinfo = Client.CreateFolder(objArchiveFInfo.Uri, strDefaultFolderName, Aspose.Email.Clients.Exchange.ExchangeFolderType.Contact);
                                                            Client.UseSlashAsFolderSeparator = true;
                                                        }
                                                    }
                                                }
                                                else if (blIsCalendar == true)
                                                {
                                                    try
                                                    {
                                                        Client.FolderExists(objArchiveFInfo.Uri, strFName, out objBlankFinfo);
                                                        if (objBlankFinfo == null)
                                                        {
                                                            Client.UseSlashAsFolderSeparator = false;
                                                            objBlankFinfo = Client.CreateFolder(objArchiveFInfo.Uri, strFName, Aspose.Email.Clients.Exchange.ExchangeFolderType.Appointment);
                                                            Client.UseSlashAsFolderSeparator = true;
                                                        }
                                                    }
                                                    catch
                                                    {
                                                        Client.FolderExists(objArchiveFInfo.Uri, strDefaultFolderName, out objBlankFinfo);
                                                        if (objBlankFinfo == null)
                                                        {
                                                            Client.UseSlashAsFolderSeparator = false;
                                                            objBlankFinfo = Client.CreateFolder(objArchiveFInfo.Uri, strDefaultFolderName, Aspose.Email.Clients.Exchange.ExchangeFolderType.Appointment);
                                                            Client.UseSlashAsFolderSeparator = true;
                                                        }
                                                    }
                                                }
                                                else if (blIsNotes == true)
                                                {
                                                    try
                                                    {
                                                        Client.FolderExists(objArchiveFInfo.Uri, strFName, out objBlankFinfo);
                                                        if (objBlankFinfo == null)
                                                        {
                                                            Client.UseSlashAsFolderSeparator = false;
                                                            objBlankFinfo = Client.CreateFolder(objArchiveFInfo.Uri, strFName, Aspose.Email.Clients.Exchange.ExchangeFolderType.Note);
                                                            Client.UseSlashAsFolderSeparator = true;
                                                        }
                                                    }
                                                    catch
                                                    {
                                                        Client.FolderExists(objArchiveFInfo.Uri, strDefaultFolderName, out objBlankFinfo);
                                                        if (objBlankFinfo == null)
                                                        {
                                                            Client.UseSlashAsFolderSeparator = false;
                                                            objBlankFinfo = Client.CreateFolder(objArchiveFInfo.Uri, strDefaultFolderName, Aspose.Email.Clients.Exchange.ExchangeFolderType.Note);
                                                            Client.UseSlashAsFolderSeparator = true;
                                                        }
                                                    }
                                                }
                                                else if (blIsTasks == true)
                                                {
                                                    try
                                                    {
                                                        Client.FolderExists(objArchiveFInfo.Uri, strFName, out objBlankFinfo);
                                                        if (objBlankFinfo == null)
                                                        {
                                                            Client.UseSlashAsFolderSeparator = false;
                                                            objBlankFinfo = Client.CreateFolder(objArchiveFInfo.Uri, strFName, Aspose.Email.Clients.Exchange.ExchangeFolderType.Task);
                                                            Client.UseSlashAsFolderSeparator = true;
                                                        }
                                                    }
                                                    catch
                                                    {
                                                        Client.FolderExists(objArchiveFInfo.Uri, strDefaultFolderName, out objBlankFinfo);
                                                        if (objBlankFinfo == null)
                                                        {
                                                            Client.UseSlashAsFolderSeparator = false;
                                                            objBlankFinfo = Client.CreateFolder(objArchiveFInfo.Uri, strDefaultFolderName, Aspose.Email.Clients.Exchange.ExchangeFolderType.Task);
                                                            Client.UseSlashAsFolderSeparator = true;
                                                        }
                                                    }
                                                }
                                            }
                                            catch
                                            {
                                                // Any failure in the public branch sends the folder
                                                // to the regular mapping below, using strOrigName
                                                // and the already-trimmed currMBFName.
                                                blPublicDone = false;
                                            }
                                        }

                                        // The first half of this chain tests strOrigName's ending
                                        // and uses an existing well-known folder as the target
                                        // without creating anything. The second half searches
                                        // currMBFName for a marker and creates a flattened
                                        // subfolder under the matching well-known folder. Anything
                                        // left over goes under the mailbox root.
                                        if (blPublicDone == false)
                                        {
                                            // These two tests mirror the classification above:
                                            // "conflicts" goes to Notes and "photos" goes to
                                            // Tasks.
                                            if (strOrigName.ToLower().EndsWith("conflicts"))
                                            {
                                                objBlankFinfo = Client.GetFolderInfo(mailboxInfo.NotesUri);
                                            }
                                            else if (strOrigName.ToLower().EndsWith("photos"))
                                            {
                                                objBlankFinfo = Client.GetFolderInfo(mailboxInfo.TasksUri);
                                            }
                                            else if (strOrigName.ToLower().EndsWith(StringTable.Get(25203)))
                                            {
                                                objBlankFinfo = Client.GetFolderInfo(mailboxInfo.InboxUri);
                                            }
                                            else if (strOrigName.ToLower().EndsWith(StringTable.Get(28349)))
                                            {
                                                objBlankFinfo = Client.GetFolderInfo(mailboxInfo.DeletedItemsUri);
                                            }
                                            else if (strOrigName.ToLower().EndsWith(StringTable.Get(28389)))
                                            {
                                                objBlankFinfo = Client.GetFolderInfo(mailboxInfo.DraftsUri);
                                            }
                                            else if (strOrigName.ToLower().EndsWith(StringTable.Get(28402)) || strOrigName.ToLower().EndsWith(StringTable.Get(28458)))
                                            {
                                                objBlankFinfo = Client.GetFolderInfo(mailboxInfo.SentItemsUri);
                                            }
                                            else if (strOrigName.ToLower().EndsWith(StringTable.Get(28376)))
                                            {
                                                objBlankFinfo = Client.GetFolderInfo(mailboxInfo.OutboxUri);
                                            }
                                            else if (strOrigName.ToLower().EndsWith(StringTable.Get(28467)))
                                            {
                                                objBlankFinfo = Client.GetFolderInfo(mailboxInfo.JournalUri);
                                            }
                                            else if (strOrigName.ToLower().EndsWith(StringTable.Get(28482)))
                                            {
                                                objBlankFinfo = Client.GetFolderInfo(mailboxInfo.JunkeMailsUri);
                                            }
                                            else if (strOrigName.ToLower().EndsWith("instruction email") && !strOrigName.ToLower().EndsWith(StringTable.Get(28505)))
                                            {
                                                objBlankFinfo = Client.GetFolderInfo(mailboxInfo.CalendarUri);
                                            }
                                            else if (strOrigName.ToLower().EndsWith("personalfolders") && !strOrigName.ToLower().EndsWith(StringTable.Get(28524)))
                                            {
                                                objBlankFinfo = Client.GetFolderInfo(mailboxInfo.ContactsUri);
                                            }
                                            else if (currMBFName.IndexOf(StringTable.Get(28543), System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                int validPos = currMBFName.IndexOf(StringTable.Get(28556), System.StringComparison.OrdinalIgnoreCase);
                                                if (validPos != -1)
                                                {
                                                    // Removes six characters starting at the match. The
                                                    // Replace on the next line then removes any
                                                    // remaining occurrences of that table entry, and the
                                                    // rest is flattened with "~" into a subfolder of
                                                    // Notes.
                                                    currMBFName = currMBFName.Remove(validPos, 6);
                                                }
                                                currMBFName = currMBFName.Replace(StringTable.Get(28556), "");
                                                string strFName = currMBFName.Replace(@"\", "~");
                                                Client.FolderExists(mailboxInfo.NotesUri, strFName, out objBlankFinfo);
                                                if (objBlankFinfo == null) objBlankFinfo = Client.CreateFolder(mailboxInfo.NotesUri, strFName);
                                            }
                                            else if (currMBFName.IndexOf(StringTable.Get(28569), System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                int validPos = currMBFName.IndexOf(StringTable.Get(28582), System.StringComparison.OrdinalIgnoreCase);
                                                if (validPos != -1)
                                                {
                                                    currMBFName = currMBFName.Remove(validPos, 6);
                                                }
                                                currMBFName = currMBFName.Replace(StringTable.Get(28582), "");
                                                string strFName = currMBFName.Replace(@"\", "~");
                                                Client.FolderExists(mailboxInfo.TasksUri, strFName, out objBlankFinfo);
                                                if (objBlankFinfo == null) objBlankFinfo = Client.CreateFolder(mailboxInfo.TasksUri, strFName);
                                            }
                                            else if (currMBFName.IndexOf(StringTable.Get(28595), System.StringComparison.OrdinalIgnoreCase) != -1 || currMBFName.IndexOf(strInboxName + @"\", System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                int validPos = currMBFName.IndexOf(strInboxName + @"\", System.StringComparison.OrdinalIgnoreCase);
                                                if (validPos != -1)
                                                {
                                                    // Removes the name and its backslash together, so
                                                    // "N\Projects" for an inbox name N becomes
                                                    // "Projects". A second Remove then strips six
                                                    // characters at the table marker if it is present.
                                                    currMBFName = currMBFName.Remove(validPos, strInboxName.Length + 1);
                                                }
                                                validPos = currMBFName.IndexOf(StringTable.Get(28595), System.StringComparison.OrdinalIgnoreCase);
                                                if (validPos != -1)
                                                {
                                                    currMBFName = currMBFName.Remove(validPos, 6);
                                                }
                                                currMBFName = currMBFName.Replace(StringTable.Get(28608), "");
                                                string strFName = currMBFName.Replace(@"\", "~");
                                                Client.FolderExists(mailboxInfo.InboxUri, strFName, out objBlankFinfo);
                                                if (objBlankFinfo == null) objBlankFinfo = Client.CreateFolder(mailboxInfo.InboxUri, strFName);
                                            }
                                            else if (currMBFName.IndexOf(StringTable.Get(28621), System.StringComparison.OrdinalIgnoreCase) != -1 || currMBFName.IndexOf(strDeletedName + @"\", System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                int validPos = currMBFName.IndexOf(strDeletedName + @"\", System.StringComparison.OrdinalIgnoreCase);
                                                if (validPos != -1)
                                                {
                                                    currMBFName = currMBFName.Remove(validPos, strDeletedName.Length + 1);
                                                }
                                                validPos = currMBFName.IndexOf(StringTable.Get(28621), System.StringComparison.OrdinalIgnoreCase);
                                                if (validPos != -1)
                                                {
                                                    // Each branch removes its own fixed number of
                                                    // characters at the marker match. This one removes
                                                    // fourteen; the drafts, sent, outbox, journal, junk,
                                                    // calendar and contacts branches use their own
                                                    // counts.
                                                    currMBFName = currMBFName.Remove(validPos, 14);
                                                }
                                                currMBFName = currMBFName.Replace(StringTable.Get(28650), "");
                                                string strFName = currMBFName.Replace(@"\", "~");
                                                Client.FolderExists(mailboxInfo.DeletedItemsUri, strFName, out objBlankFinfo);
                                                if (objBlankFinfo == null) objBlankFinfo = Client.CreateFolder(mailboxInfo.DeletedItemsUri, strFName);
                                            }
                                            else if (currMBFName.IndexOf(StringTable.Get(28679), System.StringComparison.OrdinalIgnoreCase) != -1 || currMBFName.IndexOf(strDraftsName + @"\", System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                int validPos = currMBFName.IndexOf(strDraftsName + @"\", System.StringComparison.OrdinalIgnoreCase);
                                                if (validPos != -1)
                                                {
                                                    currMBFName = currMBFName.Remove(validPos, strDraftsName.Length + 1);
                                                }
                                                validPos = currMBFName.IndexOf(StringTable.Get(28679), System.StringComparison.OrdinalIgnoreCase);
                                                if (validPos != -1)
                                                {
                                                    currMBFName = currMBFName.Remove(validPos, 7);
                                                }
                                                currMBFName = currMBFName.Replace(StringTable.Get(28694), "");
                                                string strFName = currMBFName.Replace(@"\", "~");
                                                Client.FolderExists(mailboxInfo.DraftsUri, strFName, out objBlankFinfo);
                                                if (objBlankFinfo == null) objBlankFinfo = Client.CreateFolder(mailboxInfo.DraftsUri, strFName);
                                            }
                                            else if (currMBFName.IndexOf(StringTable.Get(28709), System.StringComparison.OrdinalIgnoreCase) != -1 || currMBFName.IndexOf(StringTable.Get(28732), System.StringComparison.OrdinalIgnoreCase) != -1 || currMBFName.IndexOf(strSentName + @"\", System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                int validPos = currMBFName.IndexOf(strSentName + @"\", System.StringComparison.OrdinalIgnoreCase);
                                                if (validPos != -1)
                                                {
                                                    currMBFName = currMBFName.Remove(validPos, strSentName.Length + 1);
                                                }
                                                validPos = currMBFName.IndexOf(StringTable.Get(28709), System.StringComparison.OrdinalIgnoreCase);
                                                if (validPos != -1)
                                                {
                                                    currMBFName = currMBFName.Remove(validPos, 11);
                                                }
                                                validPos = currMBFName.IndexOf(StringTable.Get(28732), System.StringComparison.OrdinalIgnoreCase);
                                                if (validPos != -1)
                                                {
                                                    currMBFName = currMBFName.Remove(validPos, 5);
                                                }
                                                currMBFName = currMBFName.Replace(StringTable.Get(28743), "");
                                                string strFName = currMBFName.Replace(@"\", "~");
                                                Client.FolderExists(mailboxInfo.SentItemsUri, strFName, out objBlankFinfo);
                                                if (objBlankFinfo == null) objBlankFinfo = Client.CreateFolder(mailboxInfo.SentItemsUri, strFName);
                                            }
                                            else if (currMBFName.IndexOf(StringTable.Get(28766), System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                int validPos = currMBFName.IndexOf(StringTable.Get(28766), System.StringComparison.OrdinalIgnoreCase);
                                                if (validPos != -1)
                                                {
                                                    currMBFName = currMBFName.Remove(validPos, 7);
                                                }
                                                currMBFName = currMBFName.Replace(StringTable.Get(28781), "");
                                                string strFName = currMBFName.Replace(@"\", "~");
                                                Client.FolderExists(mailboxInfo.OutboxUri, strFName, out objBlankFinfo);
                                                if (objBlankFinfo == null) objBlankFinfo = Client.CreateFolder(mailboxInfo.OutboxUri, strFName);
                                            }
                                            else if (currMBFName.IndexOf(StringTable.Get(28796), System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                int validPos = currMBFName.IndexOf(StringTable.Get(28796), System.StringComparison.OrdinalIgnoreCase);
                                                if (validPos != -1)
                                                {
                                                    currMBFName = currMBFName.Remove(validPos, 8);
                                                }
                                                currMBFName = currMBFName.Replace(StringTable.Get(28813), "");
                                                string strFName = currMBFName.Replace(@"\", "~");
                                                Client.FolderExists(mailboxInfo.JournalUri, strFName, out objBlankFinfo);
                                                if (objBlankFinfo == null) objBlankFinfo = Client.CreateFolder(mailboxInfo.JournalUri, strFName);
                                            }
                                            else if (currMBFName.IndexOf(StringTable.Get(28830), System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                int validPos = currMBFName.IndexOf(StringTable.Get(28830), System.StringComparison.OrdinalIgnoreCase);
                                                if (validPos != -1)
                                                {
                                                    currMBFName = currMBFName.Remove(validPos, 12);
                                                }
                                                currMBFName = currMBFName.Replace(StringTable.Get(28855), "");
                                                string strFName = currMBFName.Replace(@"\", "~");
                                                Client.FolderExists(mailboxInfo.JunkeMailsUri, strFName, out objBlankFinfo);
                                                if (objBlankFinfo == null) objBlankFinfo = Client.CreateFolder(mailboxInfo.JunkeMailsUri, strFName);
                                            }
                                            else if (currMBFName.IndexOf(StringTable.Get(28878), System.StringComparison.OrdinalIgnoreCase) != -1 || currMBFName.IndexOf(strCalendarName + @"\", System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                int validPos = currMBFName.IndexOf(strCalendarName + @"\", System.StringComparison.OrdinalIgnoreCase);
                                                if (validPos != -1)
                                                {
                                                    currMBFName = currMBFName.Remove(validPos, strCalendarName.Length + 1);
                                                }
                                                validPos = currMBFName.IndexOf(StringTable.Get(28878), System.StringComparison.OrdinalIgnoreCase);
                                                if (validPos != -1)
                                                {
                                                    currMBFName = currMBFName.Remove(validPos, 9);
                                                }
                                                currMBFName = currMBFName.Replace(StringTable.Get(28897), "");
                                                string strFName = currMBFName.Replace(@"\", "~");
                                                Client.FolderExists(mailboxInfo.CalendarUri, strFName, out objBlankFinfo);
                                                // Calendar and contacts subfolders are created with
                                                // a folder type and slash separation switched off.
                                                // The other well-known parents receive plain
                                                // folders.
                                                if (objBlankFinfo == null)
                                                {
                                                    Client.UseSlashAsFolderSeparator = false;
                                                    objBlankFinfo = Client.CreateFolder(mailboxInfo.CalendarUri, strFName, Aspose.Email.Clients.Exchange.ExchangeFolderType.Appointment);
                                                    Client.UseSlashAsFolderSeparator = true;
                                                }
                                            }
                                            else if (currMBFName.IndexOf(StringTable.Get(28916), System.StringComparison.OrdinalIgnoreCase) != -1 || currMBFName.IndexOf(strContactsName + @"\", System.StringComparison.OrdinalIgnoreCase) != -1)
                                            {
                                                int validPos = currMBFName.IndexOf(strContactsName + @"\", System.StringComparison.OrdinalIgnoreCase);
                                                if (validPos != -1)
                                                {
                                                    currMBFName = currMBFName.Remove(validPos, strContactsName.Length + 1);
                                                }
                                                validPos = currMBFName.IndexOf(StringTable.Get(28916), System.StringComparison.OrdinalIgnoreCase);
                                                if (validPos != -1)
                                                {
                                                    currMBFName = currMBFName.Remove(validPos, 9);
                                                }
                                                currMBFName = currMBFName.Replace(StringTable.Get(28935), "");
                                                string strFName = currMBFName.Replace(@"\", "~");
                                                Client.FolderExists(mailboxInfo.ContactsUri, strFName, out objBlankFinfo);
                                                if (objBlankFinfo == null)
                                                {
                                                    Client.UseSlashAsFolderSeparator = false;
                                                    objBlankFinfo = Client.CreateFolder(mailboxInfo.ContactsUri, strFName, Aspose.Email.Clients.Exchange.ExchangeFolderType.Contact);
                                                    Client.UseSlashAsFolderSeparator = true;
                                                }
                                            }
                                            else
                                            {
                                                // No marker matched: the flattened name becomes a
                                                // folder directly under the mailbox root, with its
                                                // type chosen from the classification flags.
                                                string strFName = currMBFName.Replace(@"\", "~");

                                                if (!blIsCalendar && !blIsContacts && !blIsNotes && !blIsTasks)
                                                {
                                                    try
                                                    {
                                                        Client.FolderExists(mailboxInfo.RootUri, strFName, out objBlankFinfo);
                                                        if (objBlankFinfo == null) objBlankFinfo = Client.CreateFolder(mailboxInfo.RootUri, strFName);
                                                    }
                                                    catch
                                                    {
                                                        // If creating the named folder throws, the folder
                                                        // named by strDefaultFolderName under the root is
                                                        // looked up or created instead.
                                                        Client.FolderExists(mailboxInfo.RootUri, strDefaultFolderName, out objBlankFinfo);
                                                        if (objBlankFinfo == null) objBlankFinfo = Client.CreateFolder(mailboxInfo.RootUri, strDefaultFolderName);
                                                    }
                                                }
                                                else if (blIsContacts == true)
                                                {
                                                    try
                                                    {
                                                        Client.FolderExists(mailboxInfo.RootUri, strFName, out objBlankFinfo);
                                                        if (objBlankFinfo == null)
                                                        {
                                                            Client.UseSlashAsFolderSeparator = false;
                                                            objBlankFinfo = Client.CreateFolder(mailboxInfo.RootUri, strFName, Aspose.Email.Clients.Exchange.ExchangeFolderType.Contact);
                                                            Client.UseSlashAsFolderSeparator = true;
                                                        }
                                                    }
                                                    catch
                                                    {
                                                        Client.FolderExists(mailboxInfo.RootUri, strDefaultFolderName, out objBlankFinfo);
                                                        if (objBlankFinfo == null)
                                                        {
                                                            Client.UseSlashAsFolderSeparator = false;
                                                            objBlankFinfo = Client.CreateFolder(mailboxInfo.RootUri, strDefaultFolderName, Aspose.Email.Clients.Exchange.ExchangeFolderType.Contact);
                                                            Client.UseSlashAsFolderSeparator = true;
                                                        }
                                                    }
                                                }
                                                else if (blIsCalendar == true)
                                                {
                                                    try
                                                    {
                                                        Client.FolderExists(mailboxInfo.RootUri, strFName, out objBlankFinfo);
                                                        if (objBlankFinfo == null)
                                                        {
                                                            Client.UseSlashAsFolderSeparator = false;
                                                            objBlankFinfo = Client.CreateFolder(mailboxInfo.RootUri, strFName, Aspose.Email.Clients.Exchange.ExchangeFolderType.Appointment);
                                                            Client.UseSlashAsFolderSeparator = true;
                                                        }
                                                    }
                                                    catch
                                                    {
                                                        Client.FolderExists(mailboxInfo.RootUri, strDefaultFolderName, out objBlankFinfo);
                                                        if (objBlankFinfo == null)
                                                        {
                                                            Client.UseSlashAsFolderSeparator = false;
                                                            objBlankFinfo = Client.CreateFolder(mailboxInfo.RootUri, strDefaultFolderName, Aspose.Email.Clients.Exchange.ExchangeFolderType.Appointment);
                                                            Client.UseSlashAsFolderSeparator = true;
                                                        }
                                                    }
                                                }
                                                else if (blIsNotes == true)
                                                {
                                                    try
                                                    {
                                                        Client.FolderExists(mailboxInfo.RootUri, strFName, out objBlankFinfo);
                                                        if (objBlankFinfo == null)
                                                        {
                                                            Client.UseSlashAsFolderSeparator = false;
                                                            objBlankFinfo = Client.CreateFolder(mailboxInfo.RootUri, strFName, Aspose.Email.Clients.Exchange.ExchangeFolderType.Note);
                                                            Client.UseSlashAsFolderSeparator = true;
                                                        }
                                                    }
                                                    catch
                                                    {
                                                        Client.FolderExists(mailboxInfo.RootUri, strDefaultFolderName, out objBlankFinfo);
                                                        if (objBlankFinfo == null)
                                                        {
                                                            Client.UseSlashAsFolderSeparator = false;
                                                            objBlankFinfo = Client.CreateFolder(mailboxInfo.RootUri, strDefaultFolderName, Aspose.Email.Clients.Exchange.ExchangeFolderType.Note);
                                                            Client.UseSlashAsFolderSeparator = true;
                                                        }
                                                    }
                                                }
                                                else if (blIsTasks == true)
                                                {
                                                    try
                                                    {
                                                        Client.FolderExists(mailboxInfo.RootUri, strFName, out objBlankFinfo);
                                                        if (objBlankFinfo == null)
                                                        {
                                                            Client.UseSlashAsFolderSeparator = false;
                                                            objBlankFinfo = Client.CreateFolder(mailboxInfo.RootUri, strFName, Aspose.Email.Clients.Exchange.ExchangeFolderType.Task);
                                                            Client.UseSlashAsFolderSeparator = true;
                                                        }
                                                    }
                                                    catch
                                                    {
                                                        Client.FolderExists(mailboxInfo.RootUri, strDefaultFolderName, out objBlankFinfo);
                                                        if (objBlankFinfo == null)
                                                        {
                                                            Client.UseSlashAsFolderSeparator = false;
                                                            objBlankFinfo = Client.CreateFolder(mailboxInfo.RootUri, strDefaultFolderName, Aspose.Email.Clients.Exchange.ExchangeFolderType.Task);
                                                            Client.UseSlashAsFolderSeparator = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        // Rethrows to the catch below, where the folder is logged
                                        // as not created and counted as failed.
                                        throw;
                                    }
                                }
                                else
                                {
                                    // With no login flag and no type flag, the whole flattened
                                    // relative path becomes a plain folder under the mailbox root.
                                    string strFName = currMBFName.Replace(@"\", "~");
                                    try
                                    {
                                        Client.FolderExists(mailboxInfo.RootUri, strFName, out objBlankFinfo);
                                        if (objBlankFinfo == null) objBlankFinfo = Client.CreateFolder(mailboxInfo.RootUri, strFName);
                                    }
                                    catch
                                    {
                                        Client.FolderExists(mailboxInfo.RootUri, strDefaultFolderName, out objBlankFinfo);
                                        if (objBlankFinfo == null) objBlankFinfo = Client.CreateFolder(mailboxInfo.RootUri, strDefaultFolderName);
                                    }
                                }
                            }
                            else
                            {
                                // Destination-folder mode: the flattened name is prefixed with the
                                // root name. For example, "Mail\2020" under root "Migrated~Export"
                                // becomes "Migrated~Export~Mail~2020".
                                string strFName = currMBFName.Replace(@"\", "~");
                                string strConData = strTargetRootFolder + "~" + strFName;

                                // Typed folders go under the matching well-known folder, and
                                // everything else goes under the root. CreateFolder is called here
                                // without a FolderExists lookup, and any exception it raises is
                                // caught below as a failed folder.
                                if (blIsContacts == true)
                                {
                                    Client.UseSlashAsFolderSeparator = false;
                                    objBlankFinfo = Client.CreateFolder(mailboxInfo.ContactsUri, strConData, Aspose.Email.Clients.Exchange.ExchangeFolderType.Contact);
                                    Client.UseSlashAsFolderSeparator = true;
                                }
                                else if (blIsCalendar == true)
                                {
                                    Client.UseSlashAsFolderSeparator = false;
                                    objBlankFinfo = Client.CreateFolder(mailboxInfo.CalendarUri, strConData, Aspose.Email.Clients.Exchange.ExchangeFolderType.Appointment);
                                    Client.UseSlashAsFolderSeparator = true;
                                }
                                else if (blIsNotes == true)
                                {
                                    Client.UseSlashAsFolderSeparator = false;
                                    objBlankFinfo = Client.CreateFolder(mailboxInfo.NotesUri, strConData, Aspose.Email.Clients.Exchange.ExchangeFolderType.Note);
                                    Client.UseSlashAsFolderSeparator = true;
                                }
                                else if (blIsTasks == true)
                                {
                                    Client.UseSlashAsFolderSeparator = false;
                                    objBlankFinfo = Client.CreateFolder(mailboxInfo.TasksUri, strConData, Aspose.Email.Clients.Exchange.ExchangeFolderType.Task);
                                    Client.UseSlashAsFolderSeparator = true;
                                }
                                else
                                {
                                    objBlankFinfo = Client.CreateFolder(mailboxInfo.RootUri, strConData);
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // Target-folder failures are written to the report and counted, and
                            // the loop moves on to the next source folder.
                            AppendToReport("Could not create the target folder of " + sourceFolders[mbCount] + " : " + ex.Message);
                            iFailedFolders++;
                            continue;
                        }

                        // Copies the source folder's contents into objBlankFinfo, passing the
                        // final strMBFName and the original source path. Exceptions from the copy
                        // reach the catch below and count as a failed folder.
                        ReadFolderStructure(mbCount, 11, null, null, null, strMBFName, sourceFolders[mbCount], "", null, null, null, objBlankFinfo);
                    }
                    catch (Exception ex)
                    {
                        AppendToReport("Could not migrate " + sourceFolders[mbCount] + " : " + ex.Message);
                        iFailedFolders++;
                    }
                }

                // Cancellation takes priority over errors, and errors take priority over plain
                // success, both in the summary text and in the report status line.
                string strSummary = string.Empty;
                if (blCancelMigration)
                {
                    strSummary = StringTable.Get(25783);
                }
                else if (iFailedFolders > 0)
                {
                    strSummary = "Migration Completed with Errors.. " + iFailedFolders + " source folder(s) could not be migrated, see the migration report.";
                }
                else
                {
                    strSummary = StringTable.Get(25822);
                }

                string strTargetFolder = this.txtDestinationPath.Text.Trim();
                // In no-destination mode items were placed straight into the mailbox, so the
                // summary and report show an empty target.
                if (this.cbNoDestinationFolder.Checked == true) strTargetFolder = string.Empty;
                strSummary = strSummary + string.Concat(StringTable.Get(28954), strTargetFolder);

                try
                {
                    string strReportLine = StringTable.Get(29096) + strTargetFolder;
                    AppendToReport(strReportLine);
                    if (blCancelMigration)
                    {
                        AppendToReport(StringTable.Get(25997));
                    }
                    else if (iFailedFolders > 0)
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

                // ConversionDone runs before the blocking summary box. The outer catch calls it
                // too, so both ways out of the method reach it.
                ConversionDone();
                MainWindow.TopMostMessageBox.Show(strSummary, strApplicationTitle);

                if (chkShowPermissionWarning == true)
                {
                    string StrMessage2 = String.Empty;

                    // Only one of the two warning texts is shown, chosen by blFullTrialSaving. The
                    // dialog result is stored but not read.
                    if (blFullTrialSaving == false)
                    {
                        StrMessage2 = "NOTE: Please ensure that the login ID under which the integration tool is operating (i.e. your login ID) is a member of the local Administrators group in the Exchange Server. This is to ensure that you have appropriate permission on the migrated items." + "\r\n" + "\r\n" + "Administrators => This utility operates with the same permissions as the logged on user and using a login that is not a member of the local Administrators group might not guarantee sufficient permission to create content on the target mailbox.";
                    }
                    else
                    {
                        StrMessage2 = "WARNING: This version of the program saves the output to an MSG file. Check that access to the output folder has been granted to the user account that will open it." + "Based on permissions, you might get an access denied error when Outlook tries to write to the output file" + "\r\n" + "If the converted data missing from the output file, please contact support@migrator.example for assistance.";
                    }

                    DialogResult mbr3 = MainWindow.TopMostMessageBox.Show(StrMessage2, strApplicationTitle);
                }

                // If a file named rp.txt exists in the installation folder, it is opened in
                // Notepad once the run is finished.
                string strExpFilePath = strInstallationPath + "\\rp.txt";
                if (System.IO.File.Exists(strExpFilePath) == true)
                {
                    System.Diagnostics.Process.Start("notepad.exe", strExpFilePath);
                }
            }
            catch (Exception e)
            {
                // Shows the raw exception text with no summary or report status. ConversionDone is
                // still called.
                MessageBox.Show(e.Message);
                ConversionDone();
            }
        }
    }
}

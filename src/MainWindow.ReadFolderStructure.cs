/*
 * Copies the files of one source folder to one target and records the result in the migration
 * report. ReadFolderStructure first opens or creates the target, then reads each file as calendar
 * records, as an mbox file or as one message, and hands every item to StoreItem. StoreItem writes
 * to the shared mbox writer, to an IMAP folder or to the EWS Client, depending on the operation
 * code. A failure in one file is counted and logged, and the loop goes on with the next file.
 * blCancelMigration is checked between files and between items.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Calendar;
using Aspose.Email.Clients.Exchange;
using Aspose.Email.Clients.Imap;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Mbox;

namespace PSTConverterWizard
{
    public partial class MainWindow : Form
    {
        // Copies every item of one source folder to its target: 12 = the open mbox writer, 21 = an IMAP folder,
        // 23 (Office 365) and 11 (Exchange) = the folder info it is given.
        private void ReadFolderStructure(int iIndex, int iOperation, object objStore, object objFolder, object objParent, string strDestFolder, string strSourceFolder, string strParentName, object objOptions, ImapClient imapDest, Chilkat.Imap chilkatDest, ExchangeFolderInfo fldrInfo)
        {
            // Counts only for this folder; the summary line at the end reports both counts.
            int iWritten = 0;
            int iFailed = 0;
            try
            {
                // The mbox writer is created only once and stays open for the later folders of
                // operation 12.
                if (iOperation == 12 && mboxWriter == null)
                {
                    // Removes a trailing backslash and the ".sbd" suffix from entry 8415. For
                    // example, "Inbox.sbd\" names the mbox file "Inbox".
                    string strMboxFile = strDestFolder.TrimEnd('\\');
                    if (strMboxFile.EndsWith(StringTable.Get(8415)))
                        strMboxFile = strMboxFile.Substring(0, strMboxFile.Length - StringTable.Get(8415).Length);
                    mboxWriter = new MboxrdStorageWriter(strMboxFile, false);
                }
                // The path is normalized before the existence check, so "A\\B\" and "A\B" refer to
                // the same IMAP folder.
                if (iOperation == 21)
                {
                    NormalizeFolderPath(ref strDestFolder);
                    if (!imapDest.ExistFolder(strDestFolder))
                        imapDest.CreateFolder(strDestFolder);
                }
            }
            catch (Exception ex)
            {
                // If the target cannot be opened, no file of the folder is read, and only this
                // line is reported.
                AppendToReport("Could not open the target " + strDestFolder + ": " + ex.Message);
                return;
            }

            string[] strFiles = Directory.GetFiles(strSourceFolder);
            // Ordinal sorting gives the same file order on every platform and culture, because
            // Directory.GetFiles does not guarantee any order.
            Array.Sort(strFiles, StringComparer.Ordinal);
            foreach (string strFile in strFiles)
            {
                if (blCancelMigration)
                    break;
                bool blContactsFolder = false, blCalendarFolder = false, blNotesFolder = false, blTaskFolder = false;
                // Of the four flags that are set, only the calendar flag changes how the file is
                // read here.
                CheckFileRawLevel(strSourceFolder, strFile, ref blContactsFolder, ref blCalendarFolder, ref blNotesFolder, ref blTaskFolder);
                try
                {
                    if (blCalendarFolder)
                    {
                        int iTotalItemsFound = 0;
                        bool blEOF = false;
                        using (StreamReader fpRead = new StreamReader(strFile))
                        {
                            // Reads one record per pass until the reader reports the end or a stop
                            // is requested.
                            while (!blEOF && !blCancelMigration)
                            {
                                MapiCalendar calendar = CreateCalendarVcfFile(fpRead, iTotalItemsFound, ref iTotalItemsFound, ref blEOF);
                                if (calendar != null)
                                {
                                    // Each record goes through ICS in memory and is loaded again
                                    // as an Appointment, so the same object can become an EWS
                                    // appointment or a mail message with an alternate view.
                                    MemoryStream ics = new MemoryStream();
                                    calendar.Save(ics, AppointmentSaveFormat.Ics);
                                    ics.Position = 0;
                                    Appointment appointment = Appointment.Load(ics);
                                    MailMessage message = new MailMessage();
                                    message.Subject = appointment.Summary;
                                    message.AddAlternateView(appointment.RequestApointment());
                                    StoreItem(iOperation, message, appointment, strDestFolder, imapDest, fldrInfo);
                                    iWritten++;
                                }
                                else if (!blEOF)
                                {
                                    // A null result before the end counts as one failed record,
                                    // and the loop goes on with the next one.
                                    iFailed++;
                                    AppendToReport("Item " + iTotalItemsFound + " of " + strFile + " could not be read.");
                                }
                            }
                        }
                    }
                    else if (ReadFirstLine(strFile).StartsWith("From "))
                    {
                        // The file is read as mbox because its first line starts with "From ". An
                        // empty file gives an empty line and is loaded as a single message
                        // instead.
                        using (MboxrdStorageReader reader = new MboxrdStorageReader(strFile, false))
                        {
                            MailMessage message;
                            // Reads messages until the reader returns null or a stop is requested.
                            while (!blCancelMigration && (message = reader.ReadNextMessage()) != null)
                            {
                                StoreItem(iOperation, message, null, strDestFolder, imapDest, fldrInfo);
                                iWritten++;
                            }
                        }
                    }
                    else
                    {
                        // Any other file is loaded as one message.
                        StoreItem(iOperation, MailMessage.Load(strFile), null, strDestFolder, imapDest, fldrInfo);
                        iWritten++;
                    }
                }
                catch (Exception ex)
                {
                    // One failure is counted for the whole file, even if some of its mbox messages
                    // were already written and counted.
                    iFailed++;
                    AppendToReport("Could not read " + strFile + ": " + ex.Message);
                }
            }
            // Written even after a stop, so the report shows how far the folder got.
            AppendToReport("Folder " + strSourceFolder + " -> " + strDestFolder + ": " + iWritten + " item(s) migrated, " + iFailed + " failed.");
        }

        /// <summary>
        /// Returns an empty string for an empty file, so the "From " test never meets null.
        /// </summary>
        private static string ReadFirstLine(string strFile)
        {
            using (StreamReader reader = new StreamReader(strFile))
            {
                return reader.ReadLine() ?? string.Empty;
            }
        }

        /// <summary>
        /// For operations 12 and 21 the appointment is not used: the wrapper message is written
        /// instead.
        /// </summary>
        private void StoreItem(int iOperation, MailMessage message, Appointment appointment, string strDestFolder, ImapClient imapDest, ExchangeFolderInfo fldrInfo)
        {
            // Operation 12 needs the mbox writer opened by ReadFolderStructure. Every code other
            // than 12 and 21 goes to the EWS Client and fldrInfo.Uri.
            if (iOperation == 12)
                mboxWriter.WriteMessage(message);
            else if (iOperation == 21)
                imapDest.AppendMessage(strDestFolder, message);
            else if (appointment != null)
                Client.CreateAppointment(appointment, fldrInfo.Uri);
            else
                Client.AppendMessage(fldrInfo.Uri, message);
        }
    }
}

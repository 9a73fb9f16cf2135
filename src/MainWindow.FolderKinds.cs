/*
 * Classifies a file as contacts, calendar, tasks or notes data by scanning the start of its bytes,
 * decoded as UTF-8, for marker strings. It then clears the contacts and calendar results when the
 * folder's last path segment ends with one of several excluded names. Results go back through ref
 * flags. The scan only raises flags and the name check only lowers them. Errors in either phase
 * are swallowed.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;


namespace PSTConverterWizard
{
    public partial class MainWindow : Form
    {

        
        /// <summary>
        /// The caller must initialise the flags, because flags passed in as true stay true unless
        /// the name check clears them. An exception, such as a missing file or a null folder path,
        /// leaves the flags as they were at that point.
        /// </summary>
        public void CheckFileRawLevel(string strFolderPath, string fileName, ref bool blContactsFolder, ref bool blCalendarFolder, ref bool blNotesFolder, ref bool blTaskFolder)
        {
            try
            {                
                byte[] data = null;

                // Create a stream for the file
                FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);

                // Create a BinaryReader for the file.
                System.IO.BinaryReader reader = new System.IO.BinaryReader(stream);

                // Read in at most the first 5000 bytes of the file.
                Int64 length = new FileInfo(fileName).Length;

                // The cap keeps the int cast in range and limits the scan: a 12000-byte file reads
                // 5000 bytes, and a 300-byte file reads all 300.
                if (length > 5000)
                {
                    length = 5000;
                }

                data = reader.ReadBytes((int)length);
                                
                string strData = string.Empty;
                try
                {
                    strData = System.Text.Encoding.UTF8.GetString(data);
                    // The branches are ordered, so a contacts marker wins. A header containing
                    // both "Postoffice:" and "<Notes FileFormat" sets only the contacts flag.
                    // Every search ignores case.
                    if (strData.IndexOf("Postoffice:", 0, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        blContactsFolder = true;
                    }
                    else if (strData.IndexOf("www.entourage.com", 0, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        // Inside the web-address branch, a tasks header selects tasks, and
                        // anything else is treated as calendar data.
                        if (strData.IndexOf("<Tasks FileFormat", 0, StringComparison.OrdinalIgnoreCase) != -1)
                            blTaskFolder = true;
                        else
                            blCalendarFolder = true;
                    }
                    else if ((strData.IndexOf("<Body FileFormat", 0, StringComparison.OrdinalIgnoreCase) != -1)
                    || (strData.IndexOf("<Notes FileFormat", 0, StringComparison.OrdinalIgnoreCase) != -1))
                    {
                        blNotesFolder = true;
                    }
                }
                catch
                { }

                // Close the reader and stream.
                reader.Close();
                stream.Close();
            }
            catch
            { }

            try
            {
                string LastFolder = "";
                // A trailing backslash is handled by stepping back one segment: "C:\Data\Sent
                // Mail\" first yields an empty string, then "Sent Mail". A path with no backslash
                // leaves LastFolder empty, so no exclusion matches.
                int nLastIndex = strFolderPath.LastIndexOf('\\');
                if (nLastIndex != -1)
                {
                    LastFolder = strFolderPath.Substring(nLastIndex + 1);
                    if (LastFolder.Length == 0)
                    {
                        LastFolder = strFolderPath.Substring(0, nLastIndex);
                        nLastIndex = LastFolder.LastIndexOf('\\');
                        if (nLastIndex != -1)
                        {
                            LastFolder = LastFolder.Substring(nLastIndex + 1);
                        }
                    }
                }
                string strLastFolder = LastFolder;
                // Matching is by suffix on the lowercased name, so "My News" also matches "news".
                // Each exclusion clears only the contacts and calendar flags, so task and notes
                // flags from the scan survive.
                if (strLastFolder.ToLower().EndsWith("recipients"))
                {
                    blContactsFolder = false;
                    blCalendarFolder = false;
                }
                else if (strLastFolder.ToLower().EndsWith("favorites"))
                {
                    blContactsFolder = false;
                    blCalendarFolder = false;
                }
                else if (strLastFolder.ToLower().EndsWith("news"))
                {
                    blContactsFolder = false;
                    blCalendarFolder = false;
                }
                else if (strLastFolder.ToLower().EndsWith("suggested contacts"))
                {
                    blContactsFolder = false;
                    blCalendarFolder = false;
                }
                else if (strLastFolder.ToLower().EndsWith("sendable groups"))
                {
                    blContactsFolder = false;
                    blCalendarFolder = false;
                }
                else if (strLastFolder.ToLower().EndsWith("test group") || strLastFolder.ToLower().EndsWith("testgroup"))
                {
                    blContactsFolder = false;
                    blCalendarFolder = false;
                }
                else if (strLastFolder.ToLower().EndsWith("sent mail"))
                {
                    blContactsFolder = false;
                    blCalendarFolder = false;
                }
            }
            catch
            { }
        }
    }
}

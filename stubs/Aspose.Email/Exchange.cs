// Stand-in for Aspose.Email's EWS client (no Exchange server or Office 365 can be had here):
// a small replacement with only the members PST Converter Wizard calls. It keeps each mailbox
// as a folder tree on disk under the folder named by PSTCW_EWS_ROOT (default "pstcw-ews" in
// the temp folder): a folder per mail folder, a file per item (<n>.eml, <n>.ics).
// A folder's URI is its path relative to that root with '/' separators.
using System;
using System.IO;
using System.Linq;
using System.Text;
using Aspose.Email.Calendar;

namespace Aspose.Email.Clients.Exchange
{
    public enum ExchangeFolderType
    {
        Note,
        Appointment,
        Contact,
        Task,
        Mail
    }

    public class ExchangeFolderInfo
    {
        public ExchangeFolderInfo()
        {
        }

        public string Uri { get; set; }

        public string DisplayName { get; set; }
    }

    public class ExchangeMailboxInfo
    {
        internal ExchangeMailboxInfo(string rootUri)
        {
            RootUri = rootUri;
            InboxUri = rootUri + "/Inbox";
            DraftsUri = rootUri + "/Drafts";
            SentItemsUri = rootUri + "/Sent Items";
            DeletedItemsUri = rootUri + "/Deleted Items";
            OutboxUri = rootUri + "/Outbox";
            JunkeMailsUri = rootUri + "/Junk E-mail";
            JournalUri = rootUri + "/Journal";
            CalendarUri = rootUri + "/Calendar";
            ContactsUri = rootUri + "/Contacts";
            NotesUri = rootUri + "/Notes";
            TasksUri = rootUri + "/Tasks";
        }

        public string RootUri { get; }
        public string InboxUri { get; }
        public string DraftsUri { get; }
        public string SentItemsUri { get; }
        public string DeletedItemsUri { get; }
        public string OutboxUri { get; }
        public string JunkeMailsUri { get; }
        public string JournalUri { get; }
        public string CalendarUri { get; }
        public string ContactsUri { get; }
        public string NotesUri { get; }
        public string TasksUri { get; }
    }
}

namespace Aspose.Email.Clients.Exchange.WebService
{
    public enum ItemChoice
    {
        SmtpAddress,
        PrincipalName,
        SID
    }

    public interface IEWSClient : IDisposable
    {
        bool UseSlashAsFolderSeparator { get; set; }
        ExchangeFolderInfo CreateFolder(string parentUri, string folderName);
        ExchangeFolderInfo CreateFolder(string parentUri, string folderName, ExchangeFolderType folderType);
        bool FolderExists(string parentUri, string folderName, out ExchangeFolderInfo folderInfo);
        ExchangeFolderInfo GetFolderInfo(string folderUri);
        void ImpersonateUser(ItemChoice choice, string userId);
        ExchangeMailboxInfo GetMailboxInfo();
        ExchangeMailboxInfo GetMailboxInfo(string mailboxAddress);
        string AppendMessage(string folderUri, MailMessage message);
        string CreateAppointment(Appointment appointment, string folderUri);
    }

    public static class EWSClient
    {
        /// <summary>
        /// The mailboxUri argument is ignored and no server is contacted: only empty credentials
        /// fail, with a 401 WebException; any other username and password succeed and open a folder
        /// tree on disk named after the username. Aspose.Email's client connects to the given
        /// server and has the server check the credentials.
        /// </summary>
        public static IEWSClient GetEWSClient(string mailboxUri, string username, string password)
        {
            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
            {
                throw new System.Net.WebException("The remote server returned an error: (401) Unauthorized.");
            }
            return new DiskEWSClient(username);
        }
    }

    internal class DiskEWSClient : IEWSClient
    {
        private const string TopFolder = "Top of Information Store";
        private const string TypeMarker = ".foldertype";

        private static readonly string[] MailFolders = { "Inbox", "Drafts", "Sent Items", "Deleted Items", "Outbox", "Junk E-mail", "Journal" };

        private readonly string root;
        private string mailbox;

        public DiskEWSClient(string username)
        {
            string envRoot = Environment.GetEnvironmentVariable("PSTCW_EWS_ROOT");
            root = string.IsNullOrEmpty(envRoot) ? Path.Combine(Path.GetTempPath(), "pstcw-ews") : envRoot;
            mailbox = OpenMailbox(username);
        }

        public bool UseSlashAsFolderSeparator { get; set; } = true;

        public ExchangeFolderInfo CreateFolder(string parentUri, string folderName)
        {
            return CreateFolder(parentUri, folderName, ExchangeFolderType.Mail);
        }

        public ExchangeFolderInfo CreateFolder(string parentUri, string folderName, ExchangeFolderType folderType)
        {
            string uri = GetFolderInfo(parentUri).Uri;
            string[] names = SplitName(folderName);
            for (int i = 0; i < names.Length; i++)
            {
                string existing = FindChild(uri, names[i]);
                if (existing != null)
                {
                    uri = existing;
                    continue;
                }
                uri = uri + "/" + Encode(names[i]);
                Directory.CreateDirectory(ToPath(uri));
                if (i == names.Length - 1 && folderType != ExchangeFolderType.Mail)
                {
                    File.WriteAllText(Path.Combine(ToPath(uri), TypeMarker), folderType.ToString());
                }
            }
            return GetFolderInfo(uri);
        }

        public bool FolderExists(string parentUri, string folderName, out ExchangeFolderInfo folderInfo)
        {
            folderInfo = null;
            string uri = GetFolderInfo(parentUri).Uri;
            foreach (string name in SplitName(folderName))
            {
                uri = FindChild(uri, name);
                if (uri == null)
                {
                    return false;
                }
            }
            folderInfo = GetFolderInfo(uri);
            return true;
        }

        public ExchangeFolderInfo GetFolderInfo(string folderUri)
        {
            string[] parts = (folderUri ?? "").Split('/');
            if (parts.Length < 2 || parts[1] != TopFolder || parts.Any(p => p == "" || p == "." || p == "..")
                || !Directory.Exists(ToPath(folderUri)))
            {
                throw new InvalidOperationException("The folder does not exist: " + folderUri);
            }
            return new ExchangeFolderInfo { Uri = folderUri, DisplayName = Decode(parts[parts.Length - 1]) };
        }

        /// <summary>
        /// The choice argument is ignored: userId is taken as a mailbox name, and that mailbox's
        /// folder tree on disk is made if missing and becomes the current mailbox. Aspose.Email
        /// asks the server to act as that user.
        /// </summary>
        public void ImpersonateUser(ItemChoice choice, string userId)
        {
            mailbox = OpenMailbox(userId);
        }

        public ExchangeMailboxInfo GetMailboxInfo()
        {
            return new ExchangeMailboxInfo(mailbox + "/" + TopFolder);
        }

        public ExchangeMailboxInfo GetMailboxInfo(string mailboxAddress)
        {
            return new ExchangeMailboxInfo(OpenMailbox(mailboxAddress) + "/" + TopFolder);
        }

        public string AppendMessage(string folderUri, MailMessage message)
        {
            return SaveItem(folderUri, ".eml", stream => message.Save(stream));
        }

        public string CreateAppointment(Appointment appointment, string folderUri)
        {
            return SaveItem(folderUri, ".ics", stream => appointment.Save(stream, AppointmentSaveFormat.Ics));
        }

        /// <summary>
        /// Empty because the stub holds no connection or other resource to release.
        /// </summary>
        public void Dispose()
        {
        }

        // Makes the mailbox folder with its well-known folders if missing; returns its URI.
        private string OpenMailbox(string address)
        {
            if (string.IsNullOrEmpty(address))
            {
                throw new ArgumentException("A mailbox address is needed.");
            }
            string top = Encode(address) + "/" + TopFolder;
            Directory.CreateDirectory(ToPath(top));
            foreach (string name in MailFolders)
            {
                Directory.CreateDirectory(ToPath(top + "/" + name));
            }
            MakeTypedFolder(top + "/Calendar", ExchangeFolderType.Appointment);
            MakeTypedFolder(top + "/Contacts", ExchangeFolderType.Contact);
            MakeTypedFolder(top + "/Notes", ExchangeFolderType.Note);
            MakeTypedFolder(top + "/Tasks", ExchangeFolderType.Task);
            return Encode(address);
        }

        private void MakeTypedFolder(string uri, ExchangeFolderType type)
        {
            if (!Directory.Exists(ToPath(uri)))
            {
                Directory.CreateDirectory(ToPath(uri));
                File.WriteAllText(Path.Combine(ToPath(uri), TypeMarker), type.ToString());
            }
        }

        private string[] SplitName(string folderName)
        {
            string[] names = UseSlashAsFolderSeparator
                ? (folderName ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
                : new[] { folderName ?? "" };
            if (names.Length == 0 || names.Any(n => n == ""))
            {
                throw new ArgumentException("A folder name is needed.");
            }
            return names;
        }

        // The URI of the subfolder with this name (compared ignoring case, like Exchange), or null.
        private string FindChild(string parentUri, string name)
        {
            string path = Directory.GetDirectories(ToPath(parentUri))
                .FirstOrDefault(d => string.Equals(Decode(Path.GetFileName(d)), name, StringComparison.OrdinalIgnoreCase));
            return path == null ? null : parentUri + "/" + Path.GetFileName(path);
        }

        private string SaveItem(string folderUri, string extension, Action<Stream> save)
        {
            string uri = GetFolderInfo(folderUri).Uri;
            string folder = ToPath(uri);
            for (int n = Directory.GetFiles(folder, "*" + extension).Length + 1; ; n++)
            {
                string path = Path.Combine(folder, n + extension);
                FileStream stream;
                try
                {
                    stream = new FileStream(path, FileMode.CreateNew);
                }
                catch (IOException) when (File.Exists(path))
                {
                    continue;
                }
                using (stream)
                {
                    save(stream);
                }
                return uri + "/" + n + extension;
            }
        }

        private string ToPath(string uri)
        {
            return Path.Combine(new[] { root }.Concat(uri.Split('/')).ToArray());
        }

        // Makes a name safe as one file name on any system: '%', '/', '\', characters the
        // system refuses and a leading '.' become %XX; Decode maps them back.
        private static string Encode(string name)
        {
            StringBuilder safe = new StringBuilder();
            char[] refused = Path.GetInvalidFileNameChars();
            for (int i = 0; i < name.Length; i++)
            {
                char c = name[i];
                bool escape = c == '%' || c == '/' || c == '\\' || c == ':' || c < ' ' || refused.Contains(c) || (i == 0 && c == '.');
                safe.Append(escape ? "%" + ((int)c).ToString("X2") : c.ToString());
            }
            return safe.ToString();
        }

        private static string Decode(string name)
        {
            return Uri.UnescapeDataString(name);
        }
    }
}

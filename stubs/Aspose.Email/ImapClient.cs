// Stand-in for Aspose.Email's ImapClient and ImapFolderInfo (a paid library that cannot be had here): only the
// members that PST Converter Wizard calls; MailKit does the work. Folder names use '\' or '/' between levels;
// "INBOX" (any case) is the inbox.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using MailKit;
using MailKit.Security;

namespace Aspose.Email.Clients.Imap
{
    /// <summary>
    /// Empty in this stub, so callers get no folder details from it, unlike Aspose.Email, whose
    /// ImapFolderInfo carries details such as the folder's name and message count.
    /// </summary>
    public class ImapFolderInfo
    {
    }

    public class ImapClient : IDisposable
    {
        private readonly MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient();

        public ImapClient(string host, int port, string username, string password)
        {
            client.ServerCertificateValidationCallback = CheckCertificate;
            var options = port == 993 ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.StartTlsWhenAvailable;
            try
            {
                client.Connect(host, port, options);
                client.Authenticate(username, password);
            }
            catch
            {
                client.Dispose();
                throw;
            }
        }

        public int Timeout
        {
            get { return client.Timeout; }
            set { client.Timeout = value; }
        }

        /// <summary>
        /// Returns an empty ImapFolderInfo: the message count that Status fetches is not kept, so
        /// it serves only to throw FolderNotFoundException for a folder that is missing.
        /// </summary>
        public ImapFolderInfo GetFolderInfo(string folderName)
        {
            var folder = FindFolder(folderName);
            if (folder == null)
            {
                throw new FolderNotFoundException(folderName);
            }
            folder.Status(StatusItems.Count);
            return new ImapFolderInfo();
        }

        public bool ExistFolder(string folderName)
        {
            return FindFolder(folderName) != null;
        }

        public void CreateFolder(string folderName)
        {
            var folder = StartFolder(folderName, out List<string> levels);
            foreach (var level in levels)
            {
                folder = Subfolder(folder, level) ?? folder.Create(level, true);
            }
        }

        public void DeleteFolder(string folderName)
        {
            var folder = FindFolder(folderName);
            if (folder == null)
            {
                throw new FolderNotFoundException(folderName);
            }
            DeleteTree(folder);
        }

        public string AppendMessage(string folderName, MailMessage message)
        {
            var folder = FindFolder(folderName);
            if (folder == null)
            {
                throw new FolderNotFoundException(folderName);
            }
            var request = new AppendRequest(message.ToMime(), MessageFlags.None);
            if (message.Date.Year > 1)
            {
                request.InternalDate = new DateTimeOffset(message.Date);
            }
            UniqueId? uid = folder.Append(request);
            return uid.HasValue ? uid.Value.Id.ToString() : string.Empty;
        }

        public void Dispose()
        {
            try
            {
                if (client.IsConnected)
                {
                    client.Disconnect(true);
                }
            }
            catch (Exception)
            {
                // The connection is going away anyway.
            }
            client.Dispose();
        }

        // The folder to start from (the inbox, or the root of the personal namespace) and the levels below it.
        private IMailFolder StartFolder(string folderName, out List<string> levels)
        {
            levels = new List<string>((folderName ?? string.Empty).Split(new[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries));
            if (levels.Count > 0 && levels[0].Equals("INBOX", StringComparison.OrdinalIgnoreCase))
            {
                levels.RemoveAt(0);
                return client.Inbox;
            }
            return client.GetFolder(client.PersonalNamespaces[0]);
        }

        private IMailFolder FindFolder(string folderName)
        {
            var folder = StartFolder(folderName, out List<string> levels);
            foreach (var level in levels)
            {
                folder = Subfolder(folder, level);
                if (folder == null)
                {
                    return null;
                }
            }
            return folder;
        }

        // Asks the server each time (MailKit's GetSubfolder may answer from its cache after a delete).
        private static IMailFolder Subfolder(IMailFolder parent, string name)
        {
            foreach (var child in parent.GetSubfolders(false))
            {
                if (child.Name == name && (child.Attributes & FolderAttributes.NonExistent) == 0)
                {
                    return child;
                }
            }
            return null;
        }

        private static void DeleteTree(IMailFolder folder)
        {
            foreach (var child in folder.GetSubfolders(false))
            {
                DeleteTree(child);
            }
            folder.Delete();
        }

        // Uses the check the program installs in ServicePointManager (any entry of it may accept), else the default one.
        private static bool CheckCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            var callback = ServicePointManager.ServerCertificateValidationCallback;
            if (callback == null)
            {
                return errors == SslPolicyErrors.None;
            }
            foreach (RemoteCertificateValidationCallback check in callback.GetInvocationList())
            {
                if (check(sender, certificate, chain, errors))
                {
                    return true;
                }
            }
            return false;
        }
    }
}

// Stand-in for Aspose.Email's MboxrdStorageWriter and MboxrdStorageReader (a paid library that cannot be had here):
// only the members that PST Converter Wizard calls; MimeKit does the work. The files are mboxrd: each message
// starts with a "From " line and body lines matching ">*From " get one more '>'.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using MimeKit;

namespace Aspose.Email.Storage.Mbox
{
    public class MboxrdStorageWriter : IDisposable
    {
        private readonly FileStream stream;

        public MboxrdStorageWriter(string path, bool leaveOpen)
        {
            stream = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.Read);
        }

        public void WriteMessage(MailMessage msg)
        {
            if (msg == null)
            {
                throw new ArgumentNullException(nameof(msg));
            }

            byte[] bytes;
            var options = FormatOptions.Default.Clone();
            options.NewLineFormat = NewLineFormat.Unix;
            using (var buffer = new MemoryStream())
            {
                msg.ToMime().WriteTo(options, buffer);
                bytes = buffer.ToArray();
            }

            string sender = msg.From != null ? msg.From.Address.Replace(' ', '_') : "MAILER-DAEMON";
            DateTime date = msg.Date.Year > 1 ? msg.Date.ToUniversalTime() : DateTime.UtcNow;
            string marker = string.Format(CultureInfo.InvariantCulture, "From {0} {1:ddd MMM} {2,2} {1:HH:mm:ss yyyy}\n", sender, date, date.Day);
            byte[] markerBytes = Encoding.ASCII.GetBytes(marker);
            stream.Write(markerBytes, 0, markerBytes.Length);

            int start = 0;
            while (start < bytes.Length)
            {
                int end = Array.IndexOf(bytes, (byte)'\n', start);
                end = end < 0 ? bytes.Length : end + 1;
                if (Mboxrd.IsFromLine(bytes, start, end))
                {
                    stream.WriteByte((byte)'>');
                }
                stream.Write(bytes, start, end - start);
                start = end;
            }
            if (bytes.Length > 0 && bytes[bytes.Length - 1] != '\n')
            {
                stream.WriteByte((byte)'\n');
            }
            stream.WriteByte((byte)'\n');
            stream.Flush();
        }

        public void Dispose()
        {
            stream.Dispose();
        }
    }

    public class MboxrdStorageReader : IDisposable
    {
        private readonly FileStream stream;
        private readonly FileStream raw;
        private readonly MimeParser parser;
        private long begin;
        private long end;

        public MboxrdStorageReader(string path, bool leaveOpen)
        {
            stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            raw = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            parser = new MimeParser(stream, MimeFormat.Mbox, true);
            parser.MimeMessageEnd += OnMessageEnd;
        }

        // Returns the next message, or null at the end of the file; throws FormatException when the file is not an mbox.
        public MailMessage ReadNextMessage()
        {
            if (stream.Length == 0 || parser.IsEndOfStream)
            {
                return null;
            }
            begin = -1;
            parser.ParseMessage();
            if (begin < 0)
            {
                throw new FormatException("No message found in the mbox file.");
            }

            // The parser found where the message lies; read it again without the mboxrd quoting.
            var bytes = new byte[end - begin];
            raw.Position = begin;
            int read = 0;
            while (read < bytes.Length)
            {
                int n = raw.Read(bytes, read, bytes.Length - read);
                if (n == 0)
                {
                    break;
                }
                read += n;
            }

            // The last message of the file also holds the blank line that ends every message: drop it.
            if (end == raw.Length && read >= 2 && bytes[read - 1] == '\n' && bytes[read - 2] == '\n')
            {
                read--;
            }

            using (var unquoted = new MemoryStream(bytes.Length))
            {
                int start = 0;
                while (start < read)
                {
                    int lineEnd = Array.IndexOf(bytes, (byte)'\n', start, read - start);
                    lineEnd = lineEnd < 0 ? read : lineEnd + 1;
                    int skip = bytes[start] == '>' && Mboxrd.IsFromLine(bytes, start + 1, lineEnd) ? 1 : 0;
                    unquoted.Write(bytes, start + skip, lineEnd - start - skip);
                    start = lineEnd;
                }
                unquoted.Position = 0;
                return MailMessage.FromMime(MimeMessage.Load(unquoted));
            }
        }

        public void Dispose()
        {
            parser.MimeMessageEnd -= OnMessageEnd;
            stream.Dispose();
            raw.Dispose();
        }

        private void OnMessageEnd(object sender, MimeMessageEndEventArgs e)
        {
            if (e.Parent == null)
            {
                begin = e.BeginOffset;
                end = e.EndOffset;
            }
        }
    }

    internal static class Mboxrd
    {
        // True when the line from start to end reads ">*From ".
        internal static bool IsFromLine(byte[] bytes, int start, int end)
        {
            int i = start;
            while (i < end && bytes[i] == '>')
            {
                i++;
            }
            const string from = "From ";
            if (end - i < from.Length)
            {
                return false;
            }
            for (int k = 0; k < from.Length; k++)
            {
                if (bytes[i + k] != from[k])
                {
                    return false;
                }
            }
            return true;
        }
    }
}

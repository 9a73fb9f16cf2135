// Stand-in for Aspose.Email's MailMessage, MailAddress, MailAddressCollection and AlternateView (a paid library
// that cannot be had here): only the members that PST Converter Wizard calls; MimeKit does the work.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using MimeKit;

namespace Aspose.Email
{
    public class MailAddress
    {
        public MailAddress(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
            {
                throw new ArgumentException("The address is empty.", nameof(address));
            }
            Address = address.Trim();
        }

        internal string Address { get; }

        public override string ToString()
        {
            return Address;
        }
    }

    public class MailAddressCollection : Collection<MailAddress>
    {
        public void Add(string address)
        {
            Add(new MailAddress(address));
        }
    }

    public class AlternateView
    {
        public AlternateView(string content, string mediaType)
        {
            Content = content ?? string.Empty;
            MediaType = string.IsNullOrWhiteSpace(mediaType) ? "text/plain" : mediaType;
        }

        internal string Content { get; }

        internal string MediaType { get; }
    }

    public class MailMessage : IDisposable
    {
        private readonly List<AlternateView> alternateViews = new List<AlternateView>();

        // Headers and attachments of a parsed message that this class has no member for; kept for the round trip.
        private readonly HeaderList otherHeaders = new HeaderList();
        private readonly List<MimeEntity> otherParts = new List<MimeEntity>();

        public MailMessage()
        {
            Date = DateTime.Now;
        }

        public string Subject { get; set; }

        internal string Body { get; set; }

        internal MailAddress From { get; set; }

        internal DateTime Date { get; set; }

        internal IList<AlternateView> AlternateViews
        {
            get { return alternateViews; }
        }

        public void AddAlternateView(AlternateView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }
            alternateViews.Add(view);
        }

        public static MailMessage Load(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return Load(stream);
            }
        }

        internal static MailMessage Load(Stream stream)
        {
            var mime = MimeMessage.Load(stream);
            if (mime.Headers.Count == 0)
            {
                throw new FormatException("The input is not a mail message: it has no headers.");
            }
            return FromMime(mime);
        }

        internal void Save(Stream stream)
        {
            ToMime().WriteTo(stream);
        }

        /// <summary>
        /// Dispose does nothing in this stub, which holds no stream or other resource, unlike
        /// Aspose's MailMessage, whose Dispose releases what the message holds.
        /// </summary>
        public void Dispose()
        {
        }

        internal MimeMessage ToMime()
        {
            var mime = new MimeMessage();
            mime.Headers.Remove(HeaderId.Date);
            if (otherHeaders.Contains(HeaderId.MessageId))
            {
                mime.Headers.Remove(HeaderId.MessageId);
            }
            foreach (var header in otherHeaders)
            {
                mime.Headers.Add(header.Clone());
            }
            if (Subject != null)
            {
                mime.Subject = Subject;
            }
            if (From != null)
            {
                MailboxAddress sender;
                mime.From.Add(MailboxAddress.TryParse(From.Address, out sender) ? sender : new MailboxAddress(string.Empty, From.Address));
            }
            if (Date.Year > 1)
            {
                mime.Date = new DateTimeOffset(Date);
            }

            MimeEntity body = TextPartOf(Body ?? string.Empty, "text/plain");
            if (alternateViews.Count > 0)
            {
                var alternative = new MultipartAlternative();
                alternative.Add(body);
                foreach (var view in alternateViews)
                {
                    alternative.Add(TextPartOf(view.Content, view.MediaType));
                }
                body = alternative;
            }
            if (otherParts.Count > 0)
            {
                var mixed = new Multipart("mixed");
                mixed.Add(body);
                foreach (var part in otherParts)
                {
                    mixed.Add(part);
                }
                body = mixed;
            }
            mime.Body = body;
            mime.Prepare(EncodingConstraint.SevenBit);
            return mime;
        }

        internal static MailMessage FromMime(MimeMessage mime)
        {
            var message = new MailMessage();
            message.Subject = mime.Subject;
            var from = mime.From.Mailboxes;
            foreach (var mailbox in from)
            {
                if (!string.IsNullOrWhiteSpace(mailbox.Address))
                {
                    message.From = new MailAddress(mailbox.Address);
                    break;
                }
            }
            bool dated = mime.Headers.Contains(HeaderId.Date) && mime.Date != DateTimeOffset.MinValue;
            message.Date = dated ? mime.Date.LocalDateTime : DateTime.MinValue;

            foreach (var header in mime.Headers)
            {
                bool known = header.Id == HeaderId.Subject || header.Id == HeaderId.From || header.Id == HeaderId.Date
                    || header.Id == HeaderId.MimeVersion || header.Field.StartsWith("Content-", StringComparison.OrdinalIgnoreCase);
                if (!known)
                {
                    message.otherHeaders.Add(header.Clone());
                }
            }

            if (mime.Body != null)
            {
                message.AddBodyParts(mime.Body);
            }
            return message;
        }

        private void AddBodyParts(MimeEntity entity)
        {
            if (entity is Multipart multipart)
            {
                foreach (var child in multipart)
                {
                    AddBodyParts(child);
                }
                return;
            }

            if (entity is TextPart text && !text.IsAttachment)
            {
                if (text.ContentType.IsMimeType("text", "plain") && Body == null)
                {
                    Body = text.Text;
                }
                else
                {
                    alternateViews.Add(new AlternateView(text.Text, MediaTypeOf(text.ContentType)));
                }
                return;
            }

            otherParts.Add(entity);
        }

        private static TextPart TextPartOf(string content, string mediaType)
        {
            var type = ContentType.Parse(mediaType);
            var part = new TextPart(type.MediaSubtype);
            part.ContentType.MediaType = type.MediaType;
            foreach (var parameter in type.Parameters)
            {
                part.ContentType.Parameters[parameter.Name] = parameter.Value;
            }
            part.SetText(Encoding.UTF8, content);
            return part;
        }

        // "text/calendar; method=REQUEST": the media type with its parameters, less the charset.
        private static string MediaTypeOf(ContentType contentType)
        {
            var text = new StringBuilder(contentType.MimeType);
            foreach (var parameter in contentType.Parameters)
            {
                if (!parameter.Name.Equals("charset", StringComparison.OrdinalIgnoreCase))
                {
                    bool quote = parameter.Value.IndexOfAny(" \t;,\"()<>@:\\/[]?=".ToCharArray()) >= 0;
                    string value = quote ? "\"" + parameter.Value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"" : parameter.Value;
                    text.Append("; ").Append(parameter.Name).Append('=').Append(value);
                }
            }
            return text.ToString();
        }
    }
}

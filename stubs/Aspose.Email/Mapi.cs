// Stand-in for Aspose.Email's MAPI classes (MapiMessage, MapiCalendar and their helpers; a paid library that cannot
// be had here): only the members that PST Converter Wizard calls. A MapiCalendar is the Appointment read from a
// message's text/calendar view, and it saves as iCalendar text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Aspose.Email.Calendar;

namespace Aspose.Email.Mapi
{
    public class MapiConversionOptions
    {
        private static readonly MapiConversionOptions unicodeFormat = new MapiConversionOptions();

        private MapiConversionOptions()
        {
        }

        public static MapiConversionOptions UnicodeFormat
        {
            get { return unicodeFormat; }
        }
    }

    public interface IMapiMessageItem
    {
    }

    // What ToMapiMessageItem returns for a message that is not an appointment.
    internal class MapiMessageItem : IMapiMessageItem
    {
    }

    public class MapiMessage
    {
        private readonly MailMessage message;

        private MapiMessage(MailMessage message)
        {
            this.message = message;
        }

        /// <summary>
        /// The options argument is ignored and nothing is converted: the stub only wraps the given
        /// MailMessage, whereas Aspose builds a MAPI message whose format, Unicode or not, follows
        /// the options.
        /// </summary>
        public static MapiMessage FromMailMessage(MailMessage msg, MapiConversionOptions options)
        {
            if (msg == null)
            {
                throw new ArgumentNullException(nameof(msg));
            }
            return new MapiMessage(msg);
        }

        public IMapiMessageItem ToMapiMessageItem()
        {
            foreach (var view in message.AlternateViews)
            {
                if (view.MediaType.TrimStart().StartsWith("text/calendar", StringComparison.OrdinalIgnoreCase))
                {
                    using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(view.Content)))
                    {
                        return new MapiCalendar(Appointment.Load(stream), message);
                    }
                }
            }
            return new MapiMessageItem();
        }
    }

    public class MapiCalendar : IMapiMessageItem
    {
        private readonly Appointment appointment;
        private readonly MailMessage message;
        private readonly Dictionary<MapiPropertyTag, DateTime> properties = new Dictionary<MapiPropertyTag, DateTime>();

        internal MapiCalendar(Appointment appointment, MailMessage message)
        {
            this.appointment = appointment;
            this.message = message;
        }

        public MapiCalendarTimeZone StartDateTimeZone { get; set; }

        public MapiCalendarTimeZone EndDateTimeZone { get; set; }

        public MapiCalendarAttendees Attendees { get; set; }

        public void SetProperty(MapiProperty property)
        {
            if (property == null)
            {
                throw new ArgumentNullException(nameof(property));
            }
            properties[property.Tag] = property.Value;
        }

        // The times are written in UTC, so the time zones need no VTIMEZONE.
        public void Save(Stream stream, AppointmentSaveFormat format)
        {
            // The format argument is ignored, so the output is always iCalendar text, even for
            // AppointmentSaveFormat.Msg, for which Aspose's MapiCalendar writes an Outlook MSG
            // file.
            List<string> attendeeLines = null;
            if (Attendees != null && Attendees.AppointmentRecipients != null)
            {
                attendeeLines = new List<string>();
                string rsvp = Attendees.ResponseRequested ? "TRUE" : "FALSE";
                foreach (var recipient in Attendees.AppointmentRecipients.Recipients)
                {
                    string name = (recipient.DisplayName ?? string.Empty).Replace("\"", "");
                    attendeeLines.Add("ATTENDEE;CN=\"" + name + "\";ROLE=" + RoleOf(recipient.Type) + ";RSVP=" + rsvp + ":mailto:" + recipient.Email);
                }
            }

            DateTime created;
            DateTime? creationTime = properties.TryGetValue(MapiPropertyTag.PR_CREATION_TIME, out created) ? created : (DateTime?)null;
            byte[] bytes = new UTF8Encoding(false).GetBytes(appointment.ToICalendar(null, attendeeLines, creationTime));
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        private static string RoleOf(MapiRecipientType type)
        {
            switch (type)
            {
                case MapiRecipientType.MAPI_ORIG:
                    return "CHAIR";
                case MapiRecipientType.MAPI_CC:
                    return "OPT-PARTICIPANT";
                case MapiRecipientType.MAPI_BCC:
                    return "NON-PARTICIPANT";
                default:
                    return "REQ-PARTICIPANT";
            }
        }
    }

    public class MapiCalendarTimeZone
    {
        internal readonly TimeZoneInfo Zone;

        public MapiCalendarTimeZone(TimeZoneInfo zone)
        {
            Zone = zone ?? throw new ArgumentNullException(nameof(zone));
        }
    }

    public enum MapiPropertyTag : long
    {
        PR_CREATION_TIME = 0x30070040
    }

    public class MapiProperty
    {
        internal readonly MapiPropertyTag Tag;
        internal readonly DateTime Value;

        public MapiProperty(MapiPropertyTag tag, DateTime value)
        {
            Tag = tag;
            Value = value;
        }
    }

    public enum MapiRecipientType
    {
        MAPI_ORIG = 0,
        MAPI_TO = 1,
        MAPI_CC = 2,
        MAPI_BCC = 3
    }

    public class MapiRecipientCollection
    {
        internal readonly List<MapiRecipient> Recipients = new List<MapiRecipient>();

        public void Add(string email, string displayName, MapiRecipientType type)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                throw new ArgumentException("The address is empty.", nameof(email));
            }
            Recipients.Add(new MapiRecipient { Email = email.Trim(), DisplayName = displayName, Type = type });
        }
    }

    internal class MapiRecipient
    {
        internal string Email;
        internal string DisplayName;
        internal MapiRecipientType Type;
    }

    public class MapiCalendarAttendees
    {
        public MapiRecipientCollection AppointmentRecipients { get; set; }

        public bool ResponseRequested { get; set; }
    }
}

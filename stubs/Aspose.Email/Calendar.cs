// Stand-in for Aspose.Email's Appointment (a paid library that cannot be had here): only the members that
// PST Converter Wizard calls. It reads the first VEVENT of an iCalendar text and writes iCalendar text itself
// (RFC 5545, line based: folded lines, escaped text, CRLF line ends).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Aspose.Email.Calendar
{
    public enum AppointmentStatus
    {
        Tentative,
        Confirmed,
        Cancelled
    }

    public enum AppointmentSaveFormat
    {
        Ics
    }

    public class Appointment
    {
        private DateTime startDate;
        private DateTime endDate;
        private bool allDay;
        private string organizer;
        private DateTime? created;

        internal Appointment()
        {
            Attendees = new MailAddressCollection();
        }

        public string Summary { get; set; }

        /// <summary>
        /// Description, Location, UniqueId, StartDate and EndDate are internal in this stub, and
        /// the only constructor is internal and takes no arguments, so callers outside this
        /// assembly can get an Appointment only through Load and can't read or set these values; in
        /// Aspose.Email these are public properties and the class has public constructors.
        /// </summary>
        internal string Description { get; set; }

        internal string Location { get; set; }

        internal string UniqueId { get; set; }

        internal DateTime StartDate
        {
            get { return startDate; }
            set { startDate = value; allDay = false; }
        }

        internal DateTime EndDate
        {
            get { return endDate; }
            set { endDate = value; allDay = false; }
        }

        public MailAddressCollection Attendees { get; set; }

        public AppointmentStatus Status { get; set; }

        public static Appointment Load(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                return Load(stream);
            }
        }

        public static Appointment Load(Stream stream)
        {
            using (var reader = new StreamReader(stream, Encoding.UTF8, true, 4096, true))
            {
                return Parse(reader.ReadToEnd());
            }
        }

        public AlternateView RequestApointment()
        {
            return new AlternateView(ToICalendar("REQUEST", null, null), "text/calendar; method=REQUEST");
        }

        /// <summary>
        /// The format argument is ignored: the stub always writes iCalendar text as UTF-8 without a
        /// byte order mark and flushes the stream, where Aspose.Email writes the format that is
        /// asked for.
        /// </summary>
        public void Save(Stream stream, AppointmentSaveFormat format)
        {
            byte[] bytes = new UTF8Encoding(false).GetBytes(ToICalendar(null, null, null));
            stream.Write(bytes, 0, bytes.Length);
            stream.Flush();
        }

        // The iCalendar text of this appointment; attendeeLines replaces the ATTENDEE lines made from Attendees,
        // created, when given, stands for the creation time read from its CREATED line.
        internal string ToICalendar(string method, IList<string> attendeeLines, DateTime? created)
        {
            created = created ?? this.created;
            if (string.IsNullOrEmpty(UniqueId))
            {
                UniqueId = Guid.NewGuid().ToString();
            }

            var lines = new List<string>();
            lines.Add("BEGIN:VCALENDAR");
            lines.Add("PRODID:-//PST Converter Wizard//Aspose.Email stand-in//EN");
            lines.Add("VERSION:2.0");
            if (method != null)
            {
                lines.Add("METHOD:" + method);
            }
            lines.Add("BEGIN:VEVENT");
            lines.Add("UID:" + Escape(UniqueId));
            lines.Add("DTSTAMP:" + UtcText(DateTime.UtcNow));
            if (created.HasValue)
            {
                lines.Add("CREATED:" + UtcText(created.Value));
            }
            if (allDay)
            {
                lines.Add("DTSTART;VALUE=DATE:" + startDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
                lines.Add("DTEND;VALUE=DATE:" + endDate.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            }
            else
            {
                lines.Add("DTSTART:" + UtcText(startDate));
                lines.Add("DTEND:" + UtcText(endDate));
            }
            lines.Add("SUMMARY:" + Escape(Summary));
            if (!string.IsNullOrEmpty(Description))
            {
                lines.Add("DESCRIPTION:" + Escape(Description));
            }
            if (!string.IsNullOrEmpty(Location))
            {
                lines.Add("LOCATION:" + Escape(Location));
            }
            if (!string.IsNullOrEmpty(organizer))
            {
                lines.Add("ORGANIZER:mailto:" + organizer);
            }
            if (attendeeLines != null)
            {
                lines.AddRange(attendeeLines);
            }
            else if (Attendees != null)
            {
                foreach (var attendee in Attendees)
                {
                    string rsvp = method == "REQUEST" ? ";RSVP=TRUE" : "";
                    lines.Add("ATTENDEE;ROLE=REQ-PARTICIPANT" + rsvp + ":mailto:" + attendee.Address);
                }
            }
            lines.Add("STATUS:" + Status.ToString().ToUpperInvariant());
            lines.Add("END:VEVENT");
            lines.Add("END:VCALENDAR");

            var text = new StringBuilder();
            foreach (var line in lines)
            {
                Fold(text, line);
            }
            return text.ToString();
        }

        internal static Appointment Parse(string text)
        {
            var appointment = new Appointment();
            bool inEvent = false;
            bool found = false;
            bool hasEnd = false;
            int depth = 0;
            foreach (var line in Unfold(text))
            {
                string name;
                Dictionary<string, string> parameters;
                string value;
                if (!SplitLine(line, out name, out parameters, out value))
                {
                    continue;
                }

                if (!inEvent)
                {
                    if (name == "BEGIN" && value.Trim().Equals("VEVENT", StringComparison.OrdinalIgnoreCase))
                    {
                        inEvent = true;
                        found = true;
                    }
                    continue;
                }

                // Inside the event: skip nested components such as VALARM.
                if (name == "BEGIN")
                {
                    depth++;
                    continue;
                }
                if (name == "END")
                {
                    if (depth == 0)
                    {
                        break;
                    }
                    depth--;
                    continue;
                }
                if (depth > 0)
                {
                    continue;
                }

                bool dateOnly;
                switch (name)
                {
                    case "DTSTART":
                        appointment.startDate = ParseDate(value, parameters, out dateOnly);
                        appointment.allDay = dateOnly;
                        break;
                    case "DTEND":
                        appointment.endDate = ParseDate(value, parameters, out dateOnly);
                        hasEnd = true;
                        break;
                    case "CREATED":
                        appointment.created = ParseDate(value, parameters, out dateOnly);
                        break;
                    case "SUMMARY":
                        appointment.Summary = Unescape(value);
                        break;
                    case "DESCRIPTION":
                        appointment.Description = Unescape(value);
                        break;
                    case "LOCATION":
                        appointment.Location = Unescape(value);
                        break;
                    case "UID":
                        appointment.UniqueId = Unescape(value);
                        break;
                    case "ORGANIZER":
                        appointment.organizer = MailtoAddress(value);
                        break;
                    case "ATTENDEE":
                        string address = MailtoAddress(value);
                        if (address.Length > 0)
                        {
                            appointment.Attendees.Add(address);
                        }
                        break;
                    case "STATUS":
                        AppointmentStatus status;
                        if (Enum.TryParse(value.Trim(), true, out status))
                        {
                            appointment.Status = status;
                        }
                        break;
                }
            }

            if (!found)
            {
                throw new FormatException("The text holds no iCalendar VEVENT.");
            }
            if (!hasEnd)
            {
                appointment.endDate = appointment.allDay ? appointment.startDate.AddDays(1) : appointment.startDate;
            }
            return appointment;
        }

        private static List<string> Unfold(string text)
        {
            var lines = new List<string>();
            foreach (var raw in text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n'))
            {
                if (raw.Length > 0 && (raw[0] == ' ' || raw[0] == '\t') && lines.Count > 0)
                {
                    lines[lines.Count - 1] += raw.Substring(1);
                }
                else if (raw.Trim().Length > 0)
                {
                    lines.Add(raw);
                }
            }
            return lines;
        }

        // NAME;PARAM=VALUE;PARAM="VA:LUE":value. Parameter values in quotes may hold ':' and ';'.
        private static bool SplitLine(string line, out string name, out Dictionary<string, string> parameters, out string value)
        {
            name = null;
            value = null;
            parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            var parts = new List<string>();
            int start = 0;
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (!quoted && (c == ';' || c == ':'))
                {
                    parts.Add(line.Substring(start, i - start));
                    start = i + 1;
                    if (c == ':')
                    {
                        value = line.Substring(start);
                        break;
                    }
                }
            }
            if (value == null || parts.Count == 0)
            {
                return false;
            }

            name = parts[0].Trim().ToUpperInvariant();
            for (int i = 1; i < parts.Count; i++)
            {
                int equals = parts[i].IndexOf('=');
                if (equals > 0)
                {
                    parameters[parts[i].Substring(0, equals).Trim()] = parts[i].Substring(equals + 1).Trim().Trim('"');
                }
            }
            return true;
        }

        // 20240105T093000 is local time, 20240105T093000Z is UTC, TZID=... names the zone, 20240105 (VALUE=DATE) is a date.
        private static DateTime ParseDate(string value, Dictionary<string, string> parameters, out bool dateOnly)
        {
            value = value.Trim();
            string type;
            dateOnly = value.Length == 8 || (parameters.TryGetValue("VALUE", out type) && type.Equals("DATE", StringComparison.OrdinalIgnoreCase));
            if (dateOnly)
            {
                var date = DateTime.ParseExact(value.Substring(0, 8), "yyyyMMdd", CultureInfo.InvariantCulture);
                return DateTime.SpecifyKind(date, DateTimeKind.Local);
            }

            bool utc = value.EndsWith("Z", StringComparison.OrdinalIgnoreCase);
            string digits = utc ? value.Substring(0, value.Length - 1) : value;
            var formats = new[] { "yyyyMMdd'T'HHmmss", "yyyyMMdd'T'HHmm" };
            var time = DateTime.ParseExact(digits, formats, CultureInfo.InvariantCulture, DateTimeStyles.None);
            if (utc)
            {
                return DateTime.SpecifyKind(time, DateTimeKind.Utc);
            }

            string zoneId;
            if (parameters.TryGetValue("TZID", out zoneId))
            {
                try
                {
                    var zone = TimeZoneInfo.FindSystemTimeZoneById(zoneId);
                    return TimeZoneInfo.ConvertTime(time, zone, TimeZoneInfo.Local);
                }
                catch (Exception e) when (e is TimeZoneNotFoundException || e is InvalidTimeZoneException || e is ArgumentException)
                {
                    // An unknown zone: take the time as local.
                }
            }
            return DateTime.SpecifyKind(time, DateTimeKind.Local);
        }

        private static string UtcText(DateTime time)
        {
            DateTime utc = time.Kind == DateTimeKind.Utc ? time : time.ToUniversalTime();
            return utc.ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture);
        }

        private static string MailtoAddress(string value)
        {
            value = value.Trim();
            if (value.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase))
            {
                value = value.Substring("mailto:".Length);
            }
            return value.Trim();
        }

        private static string Escape(string text)
        {
            if (text == null)
            {
                return string.Empty;
            }
            return text.Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,")
                .Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\\n");
        }

        private static string Unescape(string text)
        {
            var result = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\\' && i + 1 < text.Length)
                {
                    char next = text[++i];
                    result.Append(next == 'n' || next == 'N' ? '\n' : next);
                }
                else
                {
                    result.Append(c);
                }
            }
            return result.ToString();
        }

        // Writes the line with CRLF, folded so that no line is longer than 75 octets.
        private static void Fold(StringBuilder text, string line)
        {
            int octets = 0;
            for (int i = 0; i < line.Length; i++)
            {
                int width = char.IsHighSurrogate(line[i]) && i + 1 < line.Length ? 2 : 1;
                int size = Encoding.UTF8.GetByteCount(line.ToCharArray(i, width));
                if (octets + size > 75)
                {
                    text.Append("\r\n ");
                    octets = 1;
                }
                text.Append(line, i, width);
                octets += size;
                i += width - 1;
            }
            text.Append("\r\n");
        }
    }
}

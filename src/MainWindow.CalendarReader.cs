/*
 * Reads one calendar item at a time from a line-based text export and turns it into an Aspose
 * MapiCalendar. CreateCalendarVcfFile scans lines from the caller's StreamReader. A line whose
 * first 9 characters equal table string 31924 starts an item, and a line exactly equal to 32189
 * ends it. Lines in between fill local fields, either item fields matched by nine opening/closing
 * text pairs or recurrence attributes while a recurrence block is open. At the end line the fields
 * are written as calendar text to a temp file, loaded with Appointment.Load and converted through
 * a MailMessage and MapiMessage into the returned MapiCalendar. Callers call it repeatedly on the
 * same reader until blEOF comes back true; on a normal end of input the method closes the reader
 * itself.
 */
namespace PSTConverterWizard
{
    using System;
    using System.Collections;
    using System.IO;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class MainWindow : Form
    {
        /// <summary>
        /// Consumes lines from fpRead up to and including one item's end line and returns the
        /// converted MapiCalendar. It returns null with blEOF set when input runs out, when fpRead
        /// is null, when blGetMethod is set or when an outer error occurs. iTotalItemsFound is
        /// incremented once per end line reached, even when conversion failed and null comes back,
        /// so a null return alone does not mean end of input; only blEOF does. blEOF is never set
        /// to false here, so the caller's starting value must be false.
        /// </summary>
        public Aspose.Email.Mapi.MapiCalendar CreateCalendarVcfFile(StreamReader fpRead, int iItemNo, ref int iTotalItemsFound, ref bool blEOF)
        {
            // Result for the current item; it stays null unless every step of the conversion at
            // the end line succeeds.
            Aspose.Email.Mapi.MapiCalendar acal;

            // Holds the current line from ReadLine. It is rewritten in place as opening and
            // closing texts are stripped, so later steps in the same iteration see the stripped
            // text, not the raw line.
            string strFullContent;

            // bBeginBodyFound marks an open multi-line body whose following lines are appended to
            // strBodyPart1. blFromFound is set once an item start line was seen and gates field
            // parsing. bFromOutlook97 is set when the end line is reached.
            bool bBeginBodyFound, blFromFound, bFromOutlook97;
            // Parsed start and end of the event. Both default to today, so the recurrence end-time
            // merge at the end line always has a value even when no date line was read.
            System.DateTime dtStart, dtEnd;
            // Field texts collected between the start and end lines; each non-empty one becomes an
            // entry in the generated calendar text.
            string strCreated, strStartTime, strEndTime, strsummary, strBodyPart1, strLocation, strOrganizer, strBodyPart2;
            string strUID, strDateStamp, strTransp, strTimezone;
            string strRecurrencePatternFrequency, strRecurrenceInterval, strRecurrenceCount, strRecurrenceDays;
            // True while a recurrence block is open. The 32008 prefix line sets it, and it stays
            // set on later lines until a 31981, 31924 or 32189 line clears it; while it is true
            // the ordinary field parser is skipped.
            bool blFromTerm;
            string strRecurrenceStartDate, strRecurrenceEndDate, strRecurrenceMonthDays, strRecurrenceMonths;
            // Years kept as integers only to derive the recurrence count: event start and end
            // years come from the date lines, recurrence start and end years from the recurrence
            // block.
            int iStartYear, iEndYear, iRecurrenceStartYear, iRecurrenceEndYear;

            // Mirror of the recurrence text appended to strOutlookCal; every recurrence piece is
            // added to both in parallel.
            string strRecurrency;
            // Raw attendee line texts, one entry per matching line; at the end line they are
            // handed to Aspose as addresses.
            System.Collections.ArrayList vcAttendees;

            // Creation time pieces for PR_CREATION_TIME. They start at -1 and are reset to 0 on
            // each item start, so if no creation line is read the DateTime constructor rejects
            // them and the creation property is simply not set.
            int iCRYear, iCRDay, iCRMonth, iCRHour, iCRMin, iCRSec;

            string strScanSection;
            int iPos;

            string strOutlookCal;
            string strStartDateOnly, strEndTimeOnly, strEndDateTime, strStartDateText, strEndTimeText;
            int iSpace;
            int iTemp;
            string strCount;

            Aspose.Email.Calendar.Appointment appt;
            Aspose.Email.MailAddressCollection newValue;
            int iCount;
            Aspose.Email.MailMessage mailmessage;
            Aspose.Email.Mapi.MapiMessage msg;
            System.TimeZoneInfo tzZone, tzCalendarZone;
            Aspose.Email.Mapi.MapiCalendarTimeZone mctz;
            Aspose.Email.Mapi.MapiProperty property;
            Aspose.Email.Mapi.MapiRecipientCollection appointmentRecipients;
            Aspose.Email.Mapi.MapiCalendarAttendees mcattnds;

            // Pairs of opening and closing text, indexed so the switch below knows which field a
            // matching line fills.
            string[][] sBodyPart;
            int inBodyParts;
            int ibFor;
            string str, str1;

            // Date text pieces split out of a date line before each is converted to an integer.
            string strYear, strDay, strMonth, strHour, strMinute, strSecond, strRemain;
            int iIndexOfT;
            int icYear, icDay, icMonth, icHour, icMinute, icSec;
            System.DateTime dtParsed;
            string strDateText, strValue;

            // Outer guard: anything that escapes the per-line handlers, such as a failing
            // ReadLine, is reported and ends reading with blEOF set. The reader is not closed on
            // that path.
            try
            {
                // Reset at the start of every call; nothing about an item survives between calls
                // except the reader's position.
                acal = null;
                strFullContent = string.Empty;

                // A null reader skips straight to the end-of-input result, blEOF true and null
                // returned.
                if (null != fpRead)
                {
                    // All parse state is local and starts empty on each call, which is why an item
                    // must be read start to end within one call.
                    bBeginBodyFound = false;
                    blFromFound = false;
                    bFromOutlook97 = false;
                    dtStart = System.DateTime.Today;
                    dtEnd = System.DateTime.Today;
                    strCreated = string.Empty;
                    strStartTime = string.Empty;
                    strEndTime = string.Empty;
                    strsummary = string.Empty;
                    strBodyPart1 = string.Empty;
                    strLocation = string.Empty;
                    strOrganizer = string.Empty;
                    strBodyPart2 = string.Empty;
                    strUID = string.Empty;
                    strDateStamp = string.Empty;
                    strTransp = string.Empty;
                    strTimezone = string.Empty;
                    strRecurrencePatternFrequency = string.Empty;
                    strRecurrenceInterval = string.Empty;
                    strRecurrenceCount = string.Empty;
                    strRecurrenceDays = string.Empty;
                    blFromTerm = false;
                    strRecurrenceStartDate = string.Empty;
                    strRecurrenceEndDate = string.Empty;
                    strRecurrenceMonthDays = string.Empty;
                    strRecurrenceMonths = string.Empty;
                    iStartYear = 0;
                    iEndYear = 0;
                    iRecurrenceStartYear = 0;
                    iRecurrenceEndYear = 0;
                    strRecurrency = string.Empty;
                    // Created once per call and cleared at each item start, so attendees from an
                    // unfinished earlier item are not carried into the next one.
                    vcAttendees = new System.Collections.ArrayList();
                    // -1 marks that no item has started yet; like 0, it is out of range for
                    // DateTime, so the creation property step fails quietly until a creation line
                    // is parsed.
                    iCRYear = -1;
                    iCRDay = -1;
                    iCRMonth = -1;
                    iCRHour = -1;
                    iCRMin = -1;
                    iCRSec = -1;
                    // Each pass handles one line. The loop ends at end of stream, on blGetMethod,
                    // or by returning at an item end line, which leaves the reader positioned just
                    // after that line for the next call.
                    while (null != (strFullContent = fpRead.ReadLine()))
                    {
                        // Per-line guard, so a line that throws is dropped without ending the
                        // scan.
                        try
                        {
                            // Checked before each line, so setting this shared flag elsewhere
                            // stops the scan at the next line; the method then closes the reader
                            // and reports end of input exactly as at a normal end of stream.
                            if (blGetMethod)
                                break;

                            // Takes the first 9 characters, or the whole line if it is shorter, so
                            // Substring never runs past the end; a 5-character line yields all 5
                            // characters.
                            strScanSection = string.Empty;
                            if (strFullContent.Length >= 9)
                                strScanSection = strFullContent.Substring(0, 9);
                            else
                                strScanSection = strFullContent.Substring(0, strFullContent.Length);
                            try
                            {
                                // Item start: the first 9 characters equal table string 31924,
                                // ignoring case under the current culture. Everything collected
                                // for a previous unfinished item is discarded here.
                                if (0 == string.Compare(strScanSection, StringTable.Get(31924), System.StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // A new item closes any open body or recurrence block and
                                    // enables field parsing for the following lines.
                                    bBeginBodyFound = false;
                                    blFromTerm = false;
                                    blFromFound = true;
                                    bFromOutlook97 = false;

                                    // Clears the collected texts; strLocation, strCreated, dtStart
                                    // and dtEnd are not reset here and keep earlier values until a
                                    // later line overwrites them.
                                    strUID = string.Empty;
                                    strBodyPart2 = string.Empty;
                                    strDateStamp = string.Empty;
                                    strOrganizer = string.Empty;
                                    strBodyPart1 = string.Empty;
                                    strsummary = string.Empty;
                                    strEndTime = string.Empty;
                                    strStartTime = string.Empty;

                                    strRecurrenceDays = string.Empty;
                                    strRecurrenceCount = string.Empty;
                                    strRecurrenceInterval = string.Empty;
                                    strRecurrencePatternFrequency = string.Empty;
                                    strTimezone = string.Empty;
                                    strTransp = string.Empty;

                                    strRecurrenceMonths = string.Empty;
                                    strRecurrenceMonthDays = string.Empty;
                                    strRecurrenceEndDate = string.Empty;
                                    strRecurrenceStartDate = string.Empty;

                                    iRecurrenceEndYear = 0;
                                    iRecurrenceStartYear = 0;
                                    iEndYear = 0;
                                    iStartYear = 0;

                                    // Reset to 0 rather than -1; either value gives a date that
                                    // DateTime rejects if this item has no creation line.
                                    iCRSec = 0;
                                    iCRMin = 0;
                                    iCRHour = 0;
                                    iCRMonth = 0;
                                    iCRDay = 0;
                                    iCRYear = 0;

                                    vcAttendees.Clear();

                                    // Each of the three attribute scans restarts from the full
                                    // line, so their order does not matter and a missing attribute
                                    // does not affect the others. An exception in one scan still
                                    // skips the rest, because all three share this try.
                                    strScanSection = strFullContent;
                                    iPos = strScanSection.IndexOf(StringTable.Get(31459), 0);
                                    if (-1 != iPos)
                                    {
                                        // Drops everything before the match plus a fixed 10
                                        // characters, so the value is taken to begin 10 characters
                                        // past where table string 31459 was found.
                                        strScanSection = strScanSection.Remove(0, iPos + 10);
                                        // The value ends before the next occurrence of table
                                        // string 798, and Substring(0, iPos - 1) also drops the
                                        // one character just before it. If that string sits at
                                        // position 0 the length is -1, Substring throws, and the
                                        // catch below also skips the transparency and time zone
                                        // scans for this line.
                                        iPos = strScanSection.IndexOf(StringTable.Get(798), 0);
                                        if (-1 != iPos)
                                        {
                                            strScanSection = strScanSection.Substring(0, iPos - 1);
                                            strScanSection = strScanSection.Replace('"', '\0');
                                            strUID = strScanSection;
                                        }
                                    }

                                    strScanSection = strFullContent;
                                    iPos = strScanSection.IndexOf(StringTable.Get(31943), 0);
                                    if (-1 != iPos)
                                    {
                                        // Same pattern with a 12-character skip; the value runs up
                                        // to the next double quote. Without a closing quote
                                        // nothing is stored and strTransp stays empty.
                                        strScanSection = strScanSection.Remove(0, iPos + 12);
                                        iPos = strScanSection.IndexOf('"', 0);
                                        if (-1 != iPos)
                                        {
                                            strScanSection = strScanSection.Substring(0, iPos);
                                            strScanSection = strScanSection.Replace('"', '\0');
                                            strTransp = strScanSection;
                                        }
                                    }

                                    // Time zone attribute: an 8-character skip, then the value up
                                    // to the next quote. Later only its non-emptiness matters, for
                                    // how the start and end texts are cut and whether a fixed time
                                    // zone entry is written.
                                    strScanSection = strFullContent;
                                    iPos = strScanSection.IndexOf(StringTable.Get(31966), 0);
                                    if (-1 != iPos)
                                    {
                                        strScanSection = strScanSection.Remove(0, iPos + 8);
                                        iPos = strScanSection.IndexOf('"', 0);
                                        if (-1 != iPos)
                                        {
                                            strScanSection = strScanSection.Substring(0, iPos);
                                            strScanSection = strScanSection.Replace('"', '\0');
                                            strTimezone = strScanSection;
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }
                            // Closes a recurrence block. This check runs before the block-opening
                            // check, so the open/close decision for a line follows that order.
                            try
                            {
                                // strScanSection here is the 9-character prefix, or the text the
                                // start-line branch last left in it if that branch ran.
                                if ((0 == string.Compare(strScanSection, StringTable.Get(31981),
                                       System.StringComparison.CurrentCultureIgnoreCase))
                                   )
                                {
                                    blFromTerm = false;
                                }
                            }
                            catch
                            {
                            }
                            try
                            {
                                // A 16-character prefix, or the whole shorter line, for the
                                // recurrence block test.
                                if (strFullContent.Length >= 16)
                                    strScanSection = strFullContent.Substring(0, 16);
                                else
                                    strScanSection = strFullContent.Substring(0, strFullContent.Length);

                                // Entered on the line that opens a recurrence block and, because
                                // blFromTerm stays set, on every later line until something clears
                                // it, so attributes spread over several lines are all picked up.
                                if ((0 == string.Compare(strScanSection, StringTable.Get(32008), System.StringComparison.CurrentCultureIgnoreCase))
                                    || blFromTerm
                                   )
                                {
                                    blFromTerm = true;

                                    // Each recurrence attribute is found in the full line with the
                                    // same skip-then-read-to-quote pattern. The skip widths 18, 9,
                                    // 10, 15, 12 and 13 are fixed per attribute, and a later line
                                    // with the same attribute overwrites the earlier value.
                                    strScanSection = strFullContent;
                                    iPos = strScanSection.IndexOf(StringTable.Get(32041), 0);
                                    if (-1 != iPos)
                                    {
                                        strScanSection = strScanSection.Remove(0, iPos + 18);
                                        iPos = strScanSection.IndexOf('"', 0);
                                        if (-1 != iPos)
                                        {
                                            strScanSection = strScanSection.Substring(0, iPos);
                                            strScanSection = strScanSection.Replace('"', '\0');
                                            strRecurrencePatternFrequency = strScanSection;
                                        }
                                    }

                                    // Interval value; the generated text below does not include
                                    // it.
                                    strScanSection = strFullContent;
                                    iPos = strScanSection.IndexOf(StringTable.Get(32076), 0);
                                    if (-1 != iPos)
                                    {
                                        strScanSection = strScanSection.Remove(0, iPos + 9);
                                        iPos = strScanSection.IndexOf('"', 0);
                                        if (-1 != iPos)
                                        {
                                            strScanSection = strScanSection.Substring(0, iPos);
                                            strScanSection = strScanSection.Replace('"', '\0');
                                            strRecurrenceInterval = strScanSection;
                                        }
                                    }

                                    // Count value; the count written at the end line is derived
                                    // from years instead of this text.
                                    strScanSection = strFullContent;
                                    iPos = strScanSection.IndexOf(StringTable.Get(32093), 0);
                                    if (-1 != iPos)
                                    {
                                        strScanSection = strScanSection.Remove(0, iPos + 10);
                                        iPos = strScanSection.IndexOf('"', 0);
                                        if (-1 != iPos)
                                        {
                                            strScanSection = strScanSection.Substring(0, iPos);
                                            strScanSection = strScanSection.Replace('"', '\0');
                                            strRecurrenceCount = strScanSection;
                                        }
                                    }

                                    // Day value, later mapped through a fixed seven-entry table
                                    // into the recurrence text.
                                    strScanSection = strFullContent;
                                    iPos = strScanSection.IndexOf(StringTable.Get(32112), 0);
                                    if (-1 != iPos)
                                    {
                                        strScanSection = strScanSection.Remove(0, iPos + 15);
                                        iPos = strScanSection.IndexOf('"', 0);
                                        if (-1 != iPos)
                                        {
                                            strScanSection = strScanSection.Substring(0, iPos);
                                            strScanSection = strScanSection.Replace('"', '\0');
                                            strRecurrenceDays = strScanSection;
                                        }
                                    }

                                    // Month-day value: mapped through the same seven-entry table
                                    // when the frequency is 32560, or written as-is when it is
                                    // 32588.
                                    strScanSection = strFullContent;
                                    iPos = strScanSection.IndexOf(StringTable.Get(32141), 0);
                                    if (-1 != iPos)
                                    {
                                        strScanSection = strScanSection.Remove(0, iPos + 12);
                                        iPos = strScanSection.IndexOf('"', 0);
                                        if (-1 != iPos)
                                        {
                                            strScanSection = strScanSection.Substring(0, iPos);
                                            strScanSection = strScanSection.Replace('"', '\0');
                                            strRecurrenceMonthDays = strScanSection;
                                        }
                                    }

                                    // Month value, written as-is, and only when the frequency is
                                    // 32588.
                                    strScanSection = strFullContent;
                                    iPos = strScanSection.IndexOf(StringTable.Get(32164), 0);
                                    if (-1 != iPos)
                                    {
                                        strScanSection = strScanSection.Remove(0, iPos + 13);
                                        iPos = strScanSection.IndexOf('"', 0);
                                        if (-1 != iPos)
                                        {
                                            strScanSection = strScanSection.Substring(0, iPos);
                                            strScanSection = strScanSection.Replace('"', '\0');
                                            strRecurrenceMonths = strScanSection;
                                        }
                                    }
                                }
                            }
                            catch
                            {
                            }

                            try
                            {
                                // Item end: the whole line must equal table string 32189, ignoring
                                // case. The calendar text is built from whatever fields were
                                // collected, even if no start line was seen, and the method
                                // returns from inside this branch.
                                if (0 == string.Compare(strFullContent, StringTable.Get(32189), System.StringComparison.CurrentCultureIgnoreCase))
                                {
                                    // Clears the parse flags; since they are locals, the next call
                                    // starts fresh anyway.
                                    bBeginBodyFound = false;
                                    blFromTerm = false;
                                    bFromOutlook97 = true;

                                    // Three fixed header entries, each closed by table string
                                    // 28329 like every entry that follows.
                                    strOutlookCal = StringTable.Get(32206);
                                    strOutlookCal += StringTable.Get(28329);

                                    strOutlookCal += StringTable.Get(32237);
                                    strOutlookCal += StringTable.Get(28329);

                                    strOutlookCal += StringTable.Get(32260);
                                    strOutlookCal += StringTable.Get(28329);

                                    // Each optional entry is written only when its field is
                                    // non-empty, as label text, value, then 28329.
                                    if (strStartTime.Length > 0)
                                    {
                                        strOutlookCal += StringTable.Get(32285);
                                        strOutlookCal += strStartTime;
                                        strOutlookCal += StringTable.Get(28329);
                                    }

                                    if (strEndTime.Length > 0)
                                    {
                                        // With a recurrence, the end is moved onto the start's
                                        // date while keeping the end's time of day, both as a
                                        // DateTime and as text.
                                        if (strRecurrencePatternFrequency.Length > 0)
                                        {
                                            // dtStart.ToString() uses the current culture, and
                                            // everything before the first space is taken as the
                                            // date; in en-US, 5/1/2021 9:00:00 AM gives 5/1/2021.
                                            strStartDateOnly = dtStart.ToString();
                                            iSpace = strStartDateOnly.IndexOf(' ', 0);
                                            if (-1 != iSpace)
                                                strStartDateOnly = strStartDateOnly.Substring(0, iSpace);

                                            // The end's text from its first space on, e.g. '
                                            // 10:00:00 AM' from 5/8/2021 10:00:00 AM. Joined to
                                            // the start date this gives 5/1/2021 10:00:00 AM,
                                            // parsed back by Convert.ToDateTime in the same
                                            // culture. If parsing fails, the catch after this
                                            // branch swallows it, nothing is returned for this end
                                            // line and scanning goes on.
                                            strEndTimeOnly = dtEnd.ToString();
                                            iSpace = strEndTimeOnly.IndexOf(' ', 0);
                                            if (-1 != iSpace)
                                                strEndTimeOnly = strEndTimeOnly.Substring(iSpace, strEndTimeOnly.Length - iSpace);

                                            strEndDateTime = strStartDateOnly + strEndTimeOnly;
                                            dtEnd = System.Convert.ToDateTime(strEndDateTime);

                                            strStartDateText = string.Empty;
                                            strEndTimeText = string.Empty;
                                            // The same merge on the text form: the start text
                                            // before its first 'T' plus the end text from its
                                            // first 'T' on, so 20210501T090000 and 20210508T100000
                                            // give 20210501T100000. If the start text has no 'T',
                                            // only the end text remains.
                                            iPos = strStartTime.IndexOf('T', 0);
                                            if (-1 != iPos)
                                            {
                                                strStartDateText = strStartTime.Substring(0, iPos);
                                            }

                                            strEndTimeText = strEndTime;
                                            iPos = strEndTimeText.IndexOf('T', 0);
                                            if (-1 != iPos)
                                            {
                                                strEndTimeText = strEndTimeText.Remove(0, iPos);
                                            }

                                            strEndTime = strStartDateText + strEndTimeText;
                                        }

                                        // The end entry is written with the merged text when a
                                        // recurrence exists, otherwise with the end text as
                                        // collected.
                                        strOutlookCal += StringTable.Get(32302);
                                        strOutlookCal += strEndTime;
                                        strOutlookCal += StringTable.Get(28329);
                                    }

                                    if (strsummary.Length > 0)
                                    {
                                        strOutlookCal += StringTable.Get(32315);
                                        strOutlookCal += strsummary;
                                        strOutlookCal += StringTable.Get(28329);
                                    }

                                    if (strBodyPart1.Length > 0)
                                    {
                                        strOutlookCal += StringTable.Get(32332);
                                        strOutlookCal += strBodyPart1;
                                        strOutlookCal += StringTable.Get(28329);
                                    }

                                    if (strBodyPart2.Length > 0)
                                    {
                                        strOutlookCal += StringTable.Get(32357);
                                        strOutlookCal += strBodyPart2;
                                        strOutlookCal += StringTable.Get(28329);
                                    }

                                    if (strLocation.Length > 0)
                                    {
                                        strOutlookCal += StringTable.Get(32376);
                                        strOutlookCal += strLocation;
                                        strOutlookCal += StringTable.Get(28329);
                                    }

                                    if (strUID.Length > 0)
                                    {
                                        strOutlookCal += StringTable.Get(32397);
                                        strOutlookCal += strUID;
                                        strOutlookCal += StringTable.Get(28329);
                                    }

                                    // The transparency value is mapped through three fixed pairs;
                                    // a value matching none still writes the label and terminator
                                    // with nothing between them.
                                    if (strTransp.Length > 0)
                                    {
                                        strOutlookCal += StringTable.Get(32416);
                                        if (strTransp == StringTable.Get(32431))
                                        {
                                            strOutlookCal += StringTable.Get(32434);
                                        }
                                        else if (strTransp == StringTable.Get(9638))
                                        {
                                            strOutlookCal += StringTable.Get(32443);
                                        }
                                        else if (strTransp == StringTable.Get(32452))
                                        {
                                            strOutlookCal += StringTable.Get(32455);
                                        }
                                        strOutlookCal += StringTable.Get(28329);
                                    }

                                    // Only the fixed entry from table string 32474 is written; the
                                    // captured zone text is not copied here, its presence only
                                    // changed how the start and end texts were cut.
                                    if (strTimezone.Length > 0)
                                    {
                                        strOutlookCal += StringTable.Get(32474);
                                        strOutlookCal += StringTable.Get(28329);
                                    }

                                    // Builds the whole recurrence entry on one line: frequency,
                                    // then day, count and month pieces, closed by a single 28329.
                                    if (strRecurrencePatternFrequency.Length > 0)
                                    {
                                        strRecurrency = string.Empty;
                                        strOutlookCal += StringTable.Get(32503);

                                        // Four frequency values are recognised; any other value
                                        // writes the label with no frequency after it.
                                        if (strRecurrencePatternFrequency == StringTable.Get(32452))
                                        {
                                            strOutlookCal += StringTable.Get(32516);
                                            strRecurrency += StringTable.Get(32516);
                                        }
                                        else if (strRecurrencePatternFrequency == StringTable.Get(32431))
                                        {
                                            strOutlookCal += StringTable.Get(32537);
                                            strRecurrency += StringTable.Get(32537);
                                        }
                                        else if (strRecurrencePatternFrequency == StringTable.Get(32560))
                                        {
                                            strOutlookCal += StringTable.Get(32563);
                                            strRecurrency += StringTable.Get(32563);
                                        }
                                        else if (strRecurrencePatternFrequency == StringTable.Get(32588))
                                        {
                                            strOutlookCal += StringTable.Get(32591);
                                            strRecurrency += StringTable.Get(32591);
                                        }

                                        // The day label 32614 is written first; each of the seven
                                        // fixed day values then maps to its own output text, and a
                                        // value matching none leaves just the label.
                                        if (strRecurrenceDays.Length > 0)
                                        {
                                            strOutlookCal += StringTable.Get(32614);
                                            strRecurrency += StringTable.Get(32614);

                                            if (strRecurrenceDays == StringTable.Get(32452))
                                            {
                                                strOutlookCal += StringTable.Get(32629);
                                                strRecurrency += StringTable.Get(32629);
                                            }
                                            if (strRecurrenceDays == StringTable.Get(32431))
                                            {
                                                strOutlookCal += StringTable.Get(32634);
                                                strRecurrency += StringTable.Get(32634);
                                            }
                                            if (strRecurrenceDays == StringTable.Get(32588))
                                            {
                                                strOutlookCal += StringTable.Get(32639);
                                                strRecurrency += StringTable.Get(32639);
                                            }
                                            if (strRecurrenceDays == StringTable.Get(32644))
                                            {
                                                strOutlookCal += StringTable.Get(32647);
                                                strRecurrency += StringTable.Get(32647);
                                            }
                                            if (strRecurrenceDays == StringTable.Get(32652))
                                            {
                                                strOutlookCal += StringTable.Get(32657);
                                                strRecurrency += StringTable.Get(32657);
                                            }
                                            if (strRecurrenceDays == StringTable.Get(32662))
                                            {
                                                strOutlookCal += StringTable.Get(32667);
                                                strRecurrency += StringTable.Get(32667);
                                            }
                                            if (strRecurrenceDays == StringTable.Get(32672))
                                            {
                                                strOutlookCal += StringTable.Get(32677);
                                                strRecurrency += StringTable.Get(32677);
                                            }
                                        }

                                        // A count is derived from whole years, and only for
                                        // frequencies 32560 and 32588.
                                        iTemp = 0;
                                        if ((strRecurrencePatternFrequency == StringTable.Get(32560)) ||
                                            (strRecurrencePatternFrequency == StringTable.Get(32588)))
                                        {
                                            strCount = string.Empty;
                                            // When the recurrence end year equals 4500, the
                                            // event's own end and start years are used instead.
                                            // Example: recurrence years 2020 to 2023 give 3, which
                                            // becomes 36 for frequency 32560; equal years give 0
                                            // and no count is written.
                                            if (iRecurrenceEndYear == 4500)
                                            {
                                                iTemp = iEndYear - iStartYear;
                                            }
                                            else
                                            {
                                                iTemp = iRecurrenceEndYear - iRecurrenceStartYear;
                                            }

                                            // Zero or negative differences, including when no
                                            // years were parsed and both are 0, write no count
                                            // piece.
                                            if (iTemp > 0)
                                            {
                                                if (strRecurrencePatternFrequency == StringTable.Get(32560))
                                                {
                                                    iTemp *= 12;
                                                }

                                                strCount = iTemp.ToString();
                                                strOutlookCal += StringTable.Get(32682);
                                                strOutlookCal += strCount;
                                                strRecurrency += StringTable.Get(32682);
                                                strRecurrency += strCount;
                                            }
                                        }

                                        // Month days use the seven-entry day mapping for frequency
                                        // 32560; for 32588 they are written raw together with the
                                        // months.
                                        if (strRecurrencePatternFrequency == StringTable.Get(32560))
                                        {
                                            if (strRecurrenceMonthDays.Length > 0)
                                            {
                                                strOutlookCal += StringTable.Get(32614);
                                                strRecurrency += StringTable.Get(32614);

                                                if (strRecurrenceMonthDays == StringTable.Get(32452))
                                                {
                                                    strOutlookCal += StringTable.Get(32629);
                                                    strRecurrency += StringTable.Get(32629);
                                                }
                                                if (strRecurrenceMonthDays == StringTable.Get(32431))
                                                {
                                                    strOutlookCal += StringTable.Get(32634);
                                                    strRecurrency += StringTable.Get(32634);
                                                }
                                                if (strRecurrenceMonthDays == StringTable.Get(32588))
                                                {
                                                    strOutlookCal += StringTable.Get(32639);
                                                    strRecurrency += StringTable.Get(32639);
                                                }
                                                if (strRecurrenceMonthDays == StringTable.Get(32644))
                                                {
                                                    strOutlookCal += StringTable.Get(32647);
                                                    strRecurrency += StringTable.Get(32647);
                                                }
                                                if (strRecurrenceMonthDays == StringTable.Get(32652))
                                                {
                                                    strOutlookCal += StringTable.Get(32657);
                                                    strRecurrency += StringTable.Get(32657);
                                                }
                                                if (strRecurrenceMonthDays == StringTable.Get(32662))
                                                {
                                                    strOutlookCal += StringTable.Get(32667);
                                                    strRecurrency += StringTable.Get(32667);
                                                }
                                                if (strRecurrenceMonthDays == StringTable.Get(32672))
                                                {
                                                    strOutlookCal += StringTable.Get(32677);
                                                    strRecurrency += StringTable.Get(32677);
                                                }
                                            }
                                        }
                                        else if (strRecurrencePatternFrequency == StringTable.Get(32588))
                                        {
                                            // Raw month days and months follow their labels 32697
                                            // and 32722 with no mapping.
                                            if (strRecurrenceMonthDays.Length > 0)
                                            {
                                                strOutlookCal += StringTable.Get(32697);
                                                strOutlookCal += strRecurrenceMonthDays;
                                                strRecurrency += StringTable.Get(32697);
                                                strRecurrency += strRecurrenceMonthDays;
                                            }

                                            if (strRecurrenceMonths.Length > 0)
                                            {
                                                strOutlookCal += StringTable.Get(32722);
                                                strOutlookCal += strRecurrenceMonths;
                                                strRecurrency += StringTable.Get(32722);
                                                strRecurrency += strRecurrenceMonths;
                                            }
                                        }

                                        // One terminator closes the whole recurrence entry.
                                        strOutlookCal += StringTable.Get(28329);
                                    }

                                    // Fixed closing entries, each with its terminator.
                                    strOutlookCal += StringTable.Get(32741);
                                    strOutlookCal += StringTable.Get(28329);
                                    strOutlookCal += StringTable.Get(32762);
                                    strOutlookCal += StringTable.Get(28329);

                                    // The path joins the system temp folder with two table
                                    // strings, so every item reuses the same file name. Deleting
                                    // first means a failed write leaves no file, and the Exists
                                    // check below then skips loading instead of reading an earlier
                                    // item.
                                    string strProcName = System.IO.Path.GetTempPath();
                                    strProcName = strProcName + StringTable.Get(32789) + StringTable.Get(32804);
                                    if (System.IO.File.Exists(strProcName))
                                        System.IO.File.Delete(strProcName);

                                    // A failure anywhere in writing or loading is swallowed; acal
                                    // stays null, but the item is still counted and returned.
                                    try
                                    {
                                        // Encoding.UTF8.GetBytes emits no byte-order mark, so the
                                        // file holds only the generated text.
                                        System.IO.File.WriteAllBytes(strProcName, System.Text.Encoding.UTF8.GetBytes(strOutlookCal));

                                        if (System.IO.File.Exists(strProcName))
                                        {
                                            // Aspose parses the generated text back into an
                                            // Appointment; this round trip is how the collected
                                            // fields become a calendar object.
                                            appt = Aspose.Email.Calendar.Appointment.Load(strProcName);
                                            try
                                            {
                                                // Attendees are assigned only when at least one was
                                                // collected, so otherwise the loaded appointment
                                                // keeps its own. If Add throws on any entry, the
                                                // catch skips the assignment and none of the
                                                // collected attendees are applied.
                                                newValue = new Aspose.Email.MailAddressCollection();
                                                try
                                                {
                                                    for (iCount = 0; iCount < vcAttendees.Count; iCount++)
                                                    {
                                                        newValue.Add(vcAttendees[iCount].ToString());
                                                    }
                                                    if (vcAttendees.Count > 0)
                                                    {
                                                        appt.Attendees = newValue;
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            catch
                                            {
                                            }

                                            // The appointment reaches MAPI form through a message:
                                            // it is added as a request view to a MailMessage,
                                            // converted to a Unicode MapiMessage, then to a MAPI
                                            // item.
                                            mailmessage = new Aspose.Email.MailMessage();
                                            try
                                            {
                                                // The status is set before the request view is
                                                // generated from the appointment.
                                                appt.Status = Aspose.Email.Calendar.AppointmentStatus.Confirmed;
                                                mailmessage.AddAlternateView(appt.RequestApointment());
                                                msg = Aspose.Email.Mapi.MapiMessage.FromMailMessage(mailmessage, Aspose.Email.Mapi.MapiConversionOptions.UnicodeFormat);

                                                // The cast expects the item to be a MapiCalendar; if
                                                // it is not, the InvalidCastException lands in the
                                                // catch below and acal is set to null.
                                                acal = (Aspose.Email.Mapi.MapiCalendar)(msg.ToMapiMessageItem());
                                                // Start and end zones are both set to the machine's
                                                // local zone, looked up again by its Id. If the Id
                                                // is empty the zone named by table string 32813 is
                                                // used; a failed lookup throws to the same catch and
                                                // nulls acal.
                                                tzZone = System.TimeZoneInfo.Local;
                                                if (tzZone.Id.Length > 0)
                                                {
                                                    tzCalendarZone = System.TimeZoneInfo.FindSystemTimeZoneById(tzZone.Id);
                                                    mctz = new Aspose.Email.Mapi.MapiCalendarTimeZone(tzCalendarZone);
                                                    acal.StartDateTimeZone = mctz;
                                                    acal.EndDateTimeZone = mctz;
                                                }
                                                else
                                                {
                                                    tzCalendarZone = System.TimeZoneInfo.FindSystemTimeZoneById(StringTable.Get(32813));
                                                    mctz = new Aspose.Email.Mapi.MapiCalendarTimeZone(tzCalendarZone);
                                                    acal.StartDateTimeZone = mctz;
                                                    acal.EndDateTimeZone = mctz;
                                                }

                                                // Creation time built from the item's creation line
                                                // and passed through ConvertToSystemTimeZone. A
                                                // missing or invalid date throws in the DateTime
                                                // constructor and is ignored here, so the calendar
                                                // is still returned without it.
                                                try
                                                {
                                                    property = new Aspose.Email.Mapi.MapiProperty(Aspose.Email.Mapi.MapiPropertyTag.PR_CREATION_TIME, ConvertToSystemTimeZone(new System.DateTime(iCRYear, iCRMonth, iCRDay, iCRHour, iCRMin, iCRSec)));
                                                    acal.SetProperty(property);
                                                }
                                                catch
                                                {
                                                }

                                                // Each attendee text becomes a To recipient with the
                                                // same text as address and display name, and the set
                                                // is attached with no response requested. Failures
                                                // here are ignored and do not affect acal.
                                                try
                                                {
                                                    if (null != appt)
                                                    {
                                                        if (null != appt.Attendees)
                                                        {
                                                            if (appt.Attendees.Count > 0)
                                                            {
                                                                appointmentRecipients = new Aspose.Email.Mapi.MapiRecipientCollection();
                                                                for (iCount = 0; iCount < appt.Attendees.Count; iCount++)
                                                                {
                                                                    appointmentRecipients.Add(appt.Attendees[iCount].ToString(), appt.Attendees[iCount].ToString(), Aspose.Email.Mapi.MapiRecipientType.MAPI_TO);
                                                                }

                                                                mcattnds = new Aspose.Email.Mapi.MapiCalendarAttendees();
                                                                mcattnds.AppointmentRecipients = appointmentRecipients;
                                                                mcattnds.ResponseRequested = false;
                                                                acal.Attendees = mcattnds;
                                                            }
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                }
                                            }
                                            catch
                                            {
                                                // Any failure after conversion began discards the
                                                // partly built calendar, so the caller gets null for
                                                // this item.
                                                acal = null;
                                            }
                                        }
                                    }
                                    catch (System.Exception)
                                    {
                                    }

                                    // Counted even when acal is null, so iTotalItemsFound reflects
                                    // end lines reached, not calendars produced.
                                    iTotalItemsFound++;
                                    // Returns without touching blEOF and leaves the reader open
                                    // just after the end line for the next call.
                                    return acal;
                                }
                            }
                            catch
                            {

                            }

                            // Field lines are parsed only after an item start and outside a
                            // recurrence block.
                            if ((true == blFromFound) && (false == bFromOutlook97) && (false == blFromTerm))
                            {
                                // Index order matters for the switch below: 0, 1 and 2 are the
                                // date lines for creation, dtStart and dtEnd, 3 fills strsummary,
                                // 4 opens strBodyPart1, 5 strLocation, 6 strOrganizer, 7
                                // strBodyPart2 and 8 adds an attendee. Entries 1 and 2 are the
                                // same pairs the recurrence block uses for its own start and end
                                // dates.
                                sBodyPart = new string[][]
                                {
                                    new string[] { StringTable.Get(31564), StringTable.Get(31585) },
                                    new string[] { StringTable.Get(32856), StringTable.Get(32871) },
                                    new string[] { StringTable.Get(32888), StringTable.Get(32899) },
                                    new string[] { StringTable.Get(31608), StringTable.Get(31627) },
                                    new string[] { StringTable.Get(32912), StringTable.Get(32931) },
                                    new string[] { StringTable.Get(31648), StringTable.Get(31667) },
                                    new string[] { StringTable.Get(32952), StringTable.Get(32971) },
                                    new string[] { StringTable.Get(32992), StringTable.Get(33013) },
                                    new string[] { StringTable.Get(33036), StringTable.Get(33051) },
                                };

                                inBodyParts = 9;
                                // First pass: a line containing any of the nine closing texts
                                // anywhere ends an open body before the second pass decides
                                // whether this line is appended.
                                for (ibFor = 0; ibFor < inBodyParts; ibFor++)
                                {
                                    try
                                    {
                                        str = sBodyPart[ibFor][1];
                                        if (strFullContent.IndexOf(str, 0) != -1)
                                        {
                                            bBeginBodyFound = false;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }

                                // Second pass: the first pair whose opening text starts the line
                                // wins. While a body is open the test is already true at index 0,
                                // so the line goes to the body instead.
                                for (ibFor = 0; ibFor < inBodyParts; ibFor++)
                                {
                                    try
                                    {
                                        str1 = sBodyPart[ibFor][0];
                                        str = sBodyPart[ibFor][1];
                                        if ((0 == strFullContent.IndexOf(str1, 0)
                                            ) || (true == bBeginBodyFound)
                                           )
                                        {
                                            // Strips the pair's opening and closing texts and
                                            // table strings 31701 and 31720 wherever they appear
                                            // in the line, not just at its ends.
                                            strFullContent = strFullContent.Replace(str1, string.Empty);
                                            strFullContent = strFullContent.Replace(str, string.Empty);
                                            strFullContent = strFullContent.Replace(StringTable.Get(31701), string.Empty);
                                            strFullContent = strFullContent.Replace(StringTable.Get(31720), string.Empty);

                                            // In an open body, pair 0's texts were the ones
                                            // stripped, and the rest is appended to strBodyPart1
                                            // with no separator between lines.
                                            if (true == bBeginBodyFound)
                                            {
                                                strBodyPart1 += strFullContent;
                                                break;
                                            }

                                            switch (ibFor)
                                            {
                                                case 3:
                                                    {
                                                        strsummary = strFullContent;
                                                    }
                                                    break;
                                                // Opens a body: this line starts strBodyPart1, and
                                                // later lines are appended until one contains a
                                                // closing text.
                                                case 4:
                                                    {
                                                        bBeginBodyFound = true;
                                                        strBodyPart1 = strFullContent;
                                                    }
                                                    break;
                                                case 5:
                                                    {
                                                        strLocation = strFullContent;
                                                    }
                                                    break;
                                                case 6:
                                                    {
                                                        strOrganizer = strFullContent;
                                                    }
                                                    break;
                                                case 7:
                                                    {
                                                        strBodyPart2 = strFullContent;
                                                    }
                                                    break;
                                                // Each attendee line adds an entry, so duplicates
                                                // are kept.
                                                case 8:
                                                    {
                                                        vcAttendees.Add(strFullContent);
                                                    }
                                                    break;
                                                // The three date lines share one parser; only the
                                                // final assignment depends on which pair matched.
                                                case 0:
                                                case 1:
                                                case 2:
                                                    {
                                                        strYear = string.Empty;
                                                        strDay = string.Empty;
                                                        strMonth = string.Empty;
                                                        strHour = string.Empty;
                                                        strMinute = string.Empty;
                                                        strSecond = string.Empty;
                                                        strRemain = strFullContent;
                                                        // The text is split as year-month-day, a space, then
                                                        // hour:minute:second; 2021-03-04 09:15:30 gives
                                                        // 2021, 03, 04, 09, 15 and 30.
                                                        iIndexOfT = strRemain.IndexOf('-', 0);
                                                        if (-1 != iIndexOfT)
                                                        {
                                                            strYear = strRemain.Substring(0, iIndexOfT);
                                                            // Only the last four characters before the first '-'
                                                            // are kept, so any leading text is dropped; 'ab2021'
                                                            // gives '2021'.
                                                            if (strYear.Length > 4)
                                                                strYear = strYear.Substring(strYear.Length - 4, 4);
                                                            strRemain = strRemain.Remove(0, iIndexOfT + 1);
                                                        }

                                                        iIndexOfT = strRemain.IndexOf('-', 0);
                                                        if (-1 != iIndexOfT)
                                                        {
                                                            strMonth = strRemain.Substring(0, iIndexOfT);
                                                            strRemain = strRemain.Remove(0, iIndexOfT + 1);
                                                        }

                                                        // The day ends at the first space; without a space
                                                        // the day stays empty and the hour search runs on
                                                        // the text after the month.
                                                        iIndexOfT = strRemain.IndexOf(' ', 0);
                                                        if (-1 != iIndexOfT)
                                                        {
                                                            strDay = strRemain.Substring(0, iIndexOfT);
                                                            strRemain = strRemain.Remove(0, iIndexOfT + 1);
                                                        }

                                                        iIndexOfT = strRemain.IndexOf(':', 0);
                                                        if (-1 != iIndexOfT)
                                                        {
                                                            strHour = strRemain.Substring(0, iIndexOfT);
                                                            strRemain = strRemain.Remove(0, iIndexOfT + 1);
                                                        }

                                                        // Without a second ':' the rest becomes the minute
                                                        // and the second stays empty, so '09:15' gives
                                                        // minute 15.
                                                        iIndexOfT = strRemain.IndexOf(':', 0);
                                                        if (-1 != iIndexOfT)
                                                        {
                                                            strMinute = strRemain.Substring(0, iIndexOfT);
                                                            strRemain = strRemain.Remove(0, iIndexOfT + 1);
                                                            strSecond = strRemain;
                                                            // Seconds are cut to two characters, so trailing
                                                            // text after them is ignored; '30xyz' gives '30'.
                                                            if (strSecond.Length > 2)
                                                                strSecond = strSecond.Substring(0, 2);
                                                        }
                                                        else
                                                            strMinute = strRemain;

                                                        // Empty pieces fall back to table string 31727. If
                                                        // that or any piece is not a valid integer,
                                                        // Convert.ToInt32 throws and the per-pair catch
                                                        // leaves the field unset for this line.
                                                        if (strYear.Length <= 0)
                                                            strYear = StringTable.Get(31727);

                                                        if (strMonth.Length <= 0)
                                                            strMonth = StringTable.Get(31727);

                                                        if (strDay.Length <= 0)
                                                            strDay = StringTable.Get(31727);

                                                        if (strHour.Length <= 0)
                                                            strHour = StringTable.Get(31727);

                                                        if (strMinute.Length <= 0)
                                                            strMinute = StringTable.Get(31727);

                                                        if (strSecond.Length <= 0)
                                                            strSecond = StringTable.Get(31727);

                                                        icYear = System.Convert.ToInt32(strYear);
                                                        icMonth = System.Convert.ToInt32(strMonth);
                                                        icDay = System.Convert.ToInt32(strDay);
                                                        icHour = System.Convert.ToInt32(strHour);
                                                        icMinute = System.Convert.ToInt32(strMinute);
                                                        icSec = System.Convert.ToInt32(strSecond);

                                                        // The DateTime constructor also checks ranges, so
                                                        // month 13 or April 31 throws here with the same
                                                        // effect.
                                                        dtParsed = new System.DateTime(icYear, icMonth, icDay, icHour, icMinute, icSec);
                                                        // strDateText, formatted with table string 31732, is
                                                        // kept only as the date stamp of the creation line.
                                                        strDateText = dtParsed.ToString(StringTable.Get(31732));

                                                        // strValue is the line text with table strings 15258
                                                        // and 31795 removed and 798 replaced by 31798;
                                                        // creation, start and end each then add their own
                                                        // suffix.
                                                        strValue = strFullContent;
                                                        strValue = strValue.Replace(StringTable.Get(15258), string.Empty);
                                                        strValue = strValue.Replace(StringTable.Get(31795), string.Empty);
                                                        strValue = strValue.Replace(StringTable.Get(798), StringTable.Get(31798));

                                                        // Creation line: stores the text, date stamp and the
                                                        // numeric pieces later used for PR_CREATION_TIME.
                                                        if (ibFor == 0)
                                                        {
                                                            strValue += StringTable.Get(31921);
                                                            strCreated = strValue;
                                                            strDateStamp = strDateText;
                                                            iCRYear = icYear;
                                                            iCRDay = icDay;
                                                            iCRMonth = icMonth;
                                                            iCRHour = icHour;
                                                            iCRMin = icMinute;
                                                            iCRSec = icSec;
                                                        }
                                                        else if (ibFor == 1)
                                                        {
                                                            // Start line: keeps the parsed time and its year for
                                                            // the recurrence count.
                                                            dtStart = dtParsed;
                                                            iStartYear = icYear;

                                                            // With a captured time zone the start text is the
                                                            // line cut before table string 798 with 15258
                                                            // removed; if 798 does not occur, strStartTime keeps
                                                            // its previous value.
                                                            if (strTimezone.Length > 0)
                                                            {
                                                                iPos = strFullContent.IndexOf(StringTable.Get(798), 0);
                                                                if (-1 != iPos)
                                                                {
                                                                    strFullContent = strFullContent.Substring(0, iPos);
                                                                    strValue = strFullContent;
                                                                    strValue = strValue.Replace(StringTable.Get(15258), string.Empty);
                                                                    strStartTime = strValue;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                // Without a time zone the prepared strValue plus
                                                                // table string 31727 becomes the start text.
                                                                strValue += StringTable.Get(31727);
                                                                strStartTime = strValue;
                                                            }
                                                        }
                                                        else if (ibFor == 2)
                                                        {
                                                            // End line: same rules as the start line, filling
                                                            // dtEnd, iEndYear and strEndTime.
                                                            dtEnd = dtParsed;
                                                            iEndYear = icYear;

                                                            if (strTimezone.Length > 0)
                                                            {
                                                                iPos = strFullContent.IndexOf(StringTable.Get(798), 0);
                                                                if (-1 != iPos)
                                                                {
                                                                    strFullContent = strFullContent.Substring(0, iPos);
                                                                    strValue = strFullContent;
                                                                    strValue = strValue.Replace(StringTable.Get(15258), string.Empty);
                                                                    strEndTime = strValue;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                strValue += StringTable.Get(31727);
                                                                strEndTime = strValue;
                                                            }
                                                        }
                                                    }
                                                    break;
                                            }

                                            // Only one pair is handled per line.
                                            break;
                                        }
                                    }
                                    catch
                                    {

                                    }
                                }
                            }
                            else if (true == blFromTerm)
                            {
                                // Inside a recurrence block only the two date pairs are looked
                                // for, and here they set the recurrence start and end.
                                sBodyPart = new string[][]
                                {
                                    new string[] { StringTable.Get(32856), StringTable.Get(32871) },
                                    new string[] { StringTable.Get(32888), StringTable.Get(32899) },
                                };

                                inBodyParts = 2;
                                for (ibFor = 0; ibFor < inBodyParts; ibFor++)
                                {
                                    try
                                    {
                                        str1 = sBodyPart[ibFor][0];
                                        str = sBodyPart[ibFor][1];
                                        // There is no body handling here; the line must start with
                                        // the opening text to count.
                                        if (strFullContent.IndexOf(str1, 0) == 0)
                                        {
                                            strFullContent = strFullContent.Replace(str1, string.Empty);
                                            strFullContent = strFullContent.Replace(str, string.Empty);
                                            strFullContent = strFullContent.Replace(StringTable.Get(31701), string.Empty);
                                            strFullContent = strFullContent.Replace(StringTable.Get(31720), string.Empty);

                                            switch (ibFor)
                                            {
                                                case 0:
                                                case 1:
                                                    {
                                                        strYear = string.Empty;
                                                        strDay = string.Empty;
                                                        strMonth = string.Empty;
                                                        strHour = string.Empty;
                                                        strMinute = string.Empty;
                                                        strSecond = string.Empty;
                                                        strRemain = strFullContent;
                                                        // Same split as the field dates, but the year is not
                                                        // trimmed to four characters and empty pieces get no
                                                        // default. Only the year is converted, so an empty
                                                        // or non-numeric year throws and leaves that date
                                                        // unset.
                                                        iIndexOfT = strRemain.IndexOf('-', 0);
                                                        if (-1 != iIndexOfT)
                                                        {
                                                            strYear = strRemain.Substring(0, iIndexOfT);
                                                            strRemain = strRemain.Remove(0, iIndexOfT + 1);
                                                        }

                                                        iIndexOfT = strRemain.IndexOf('-', 0);
                                                        if (-1 != iIndexOfT)
                                                        {
                                                            strMonth = strRemain.Substring(0, iIndexOfT);
                                                            strRemain = strRemain.Remove(0, iIndexOfT + 1);
                                                        }

                                                        iIndexOfT = strRemain.IndexOf(' ', 0);
                                                        if (-1 != iIndexOfT)
                                                        {
                                                            strDay = strRemain.Substring(0, iIndexOfT);
                                                            strRemain = strRemain.Remove(0, iIndexOfT + 1);
                                                        }

                                                        iIndexOfT = strRemain.IndexOf(':', 0);
                                                        if (-1 != iIndexOfT)
                                                        {
                                                            strHour = strRemain.Substring(0, iIndexOfT);
                                                            strRemain = strRemain.Remove(0, iIndexOfT + 1);
                                                        }

                                                        iIndexOfT = strRemain.IndexOf(':', 0);
                                                        if (-1 != iIndexOfT)
                                                        {
                                                            strMinute = strRemain.Substring(0, iIndexOfT);
                                                            strRemain = strRemain.Remove(0, iIndexOfT + 1);
                                                            strSecond = strRemain;
                                                        }

                                                        // Text prepared like the field dates, then given the
                                                        // suffix 31727.
                                                        strValue = strFullContent;
                                                        strValue = strValue.Replace(StringTable.Get(15258), string.Empty);
                                                        strValue = strValue.Replace(StringTable.Get(31795), string.Empty);
                                                        strValue = strValue.Replace(StringTable.Get(798), StringTable.Get(31798));

                                                        if (ibFor == 0)
                                                        {
                                                            // A line beginning 2020-01-15 after stripping sets
                                                            // iRecurrenceStartYear to 2020, used for the count
                                                            // at the end line.
                                                            iRecurrenceStartYear = System.Convert.ToInt32(strYear);
                                                            strValue += StringTable.Get(31727);
                                                            strRecurrenceStartDate = strValue;
                                                        }
                                                        else if (ibFor == 1)
                                                        {
                                                            // The end year is compared with 4500 when the count
                                                            // is derived.
                                                            iRecurrenceEndYear = System.Convert.ToInt32(strYear);
                                                            strValue += StringTable.Get(31727);
                                                            strRecurrenceEndDate = strValue;
                                                        }
                                                    }
                                                    break;
                                            }

                                            break;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        catch
                        {

                        }
                    }

                    // Reached only when the loop ends without returning, at end of stream or on
                    // blGetMethod. The reader is closed here, so the caller must not read from it
                    // again.
                    fpRead.Close();
                }

                // End-of-input result: blEOF true and no calendar.
                blEOF = true;
                return null;
            }
            catch (System.Exception ex)
            {
                // Covers failures outside the per-line handlers; the reader is left as it is.
                AppendToReport("Could not read the rest of the calendar export: " + ex.Message);
            }

            // Same end-of-input result after an error, so a caller looping on blEOF stops.
            blEOF = true;
            return null;
        }

    }
}

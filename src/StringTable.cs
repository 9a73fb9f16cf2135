/*
 * Keeps the program's fixed text in one lookup by number, plus the page titles, button texts and a
 * few other constants. The migration code reads entries through StringTable.Get. For example,
 * RunMigration and AppendToReport add entry 5859 to the program folder to get the report path, and
 * ReadFolderStructure removes entry 8415 from an mbox target name. StringResource holds the titles
 * that nextButton_Click compares with the first tab page, and the two button texts that ResetForm
 * and ConversionDone set.
 */
namespace PSTConverterWizard
{
    // The program's string table: every string that the code reads by id (StringTable.Get(n)).
    internal static class StringTable
    {
        /// <summary>
        /// Keys must be unique: a repeated key makes the initializer throw when the class is first
        /// used, and then every Get fails. Equal values under different keys are allowed, as with
        /// 8331 and 8369.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<int, string> strings = new System.Collections.Generic.Dictionary<int, string>
        {
            { 1, "\n\nPST Converter Wizard could not open this mailbox with the administrator account. Please check that the user mailbox exists, that the email address given for this source folder is correct, and that the administrator account holds the ApplicationImpersonation role for this mailbox in Office 365. The source folder of this user is skipped for now; the migration goes on with the next source folder." },
            { 798, " " },    // calendar reader: ends the EventUID value; separates date and time
            { 5859, "\\MigrationReport.html" },
            { 6022, "Each first-level source folder is migrated into the user mailbox it is mapped to." },
            { 6963, "yyyyMMddHHmmss" },
            { 8331, "\\" },
            { 8369, "\\" },
            { 8415, ".sbd" },
            { 8672, "https://www.vendor.example/pst-converter-wizard/help" },
            { 9430, "Map first-level source folders to Exchange Server user mailboxes" },
            { 9638, "0" },    // calendar reader: ShowTimeAs free
            { 11522, "Office 365 Root Folder (administrator account)" },
            { 15258, "-" },    // calendar reader: removed from dates
            { 17733, "_" },
            { 17745, "Mailbox Options" },
            { 17776, "Target Mailbox Settings:" },
            { 17825, "Office 365 Root Folder" },
            { 17870, "Map first-level source folders to Office 365 user mailboxes" },
            { 18004, "Target Root Folder" },
            { 18041, "Gmail Target Root Folder" },
            { 18090, "Outlook.com Mailbox Folder" },
            { 18143, "Yahoo Mail Root Folder" },
            { 18188, "IMAP Root Folder Name" },
            { 18231, "Skip existing" },
            { 18258, "Skip duplicates" },
            { 18289, "PST Files|*.pst" },
            { 18320, ".pst" },
            { 18329, "\\Thunderbird\\Profiles" },
            { 18372, "No Thunderbird profiles folder was found for this Windows user." },
            { 18512, "\\Thunderbird\\profiles.ini" },
            { 18563, "Default=Profiles/" },
            { 18598, ".default" },
            { 18615, "\\Mail\\Local Folders" },
            { 18654, "No Thunderbird profile was found in the Thunderbird profiles folder of this Windows user. Please start Thunderbird once so that it creates its profile, close Thunderbird, and then choose this migration type again. You can also migrate to MBOX files instead." },
            { 19169, " : " },
            { 22959, "/" },    // Office 365 folder path separator (levels, see UseSlashAsFolderSeparator)
            { 25203, "inbox" },
            { 25537, ".mbox" },
            { 25548, "contacts" },
            { 25565, "contactos" },
            { 25584, "global address list" },
            { 25623, "offline address book" },
            { 25664, "kontakter" },
            { 25683, "adressbok" },
            { 25702, "calendar" },
            { 25719, "calendario" },
            { 25740, "calendrier" },
            { 25761, "tasks" },
            { 25772, "notes" },
            { 25783, "Migration Stopped.." },
            { 25822, "Migration Completed Successfully.." },
            { 25891, "\n\nConverted files are saved to : " },
            { 25958, "Destination Path : " },
            { 25997, "Status : Migration stopped." },
            { 26052, "Status : Migration completed successfully." },
            { 26137, "This is the trial version of PST Converter Wizard: the full version is needed to save all items. Please buy it at www.vendor.example." },
            { 26421, "You are using the trial version of PST Converter Wizard. Please check the migrated items, and buy the full version at www.vendor.example to use it without limits." },
            { 26751, "explorer" },
            { 28099, "Migrating from source folder" },
            { 28329, "\r\n" },    // line break of the iCalendar text
            { 28334, "Public." },
            { 28349, "deleted items" },
            { 28376, "outbox" },
            { 28389, "drafts" },
            { 28402, "sent items" },
            { 28423, "publicfoldersroot" },
            { 28458, "sent" },
            { 28467, "journal" },
            { 28482, "junk e-mail" },
            { 28505, " calendar" },
            { 28524, " contacts" },
            { 28543, "notes\\" },
            { 28556, "Notes\\" },
            { 28569, "tasks\\" },
            { 28582, "Tasks\\" },
            { 28595, "inbox\\" },
            { 28608, "\\Inbox" },
            { 28621, "deleted items\\" },
            { 28650, "\\Deleted Items" },
            { 28679, "drafts\\" },
            { 28694, "\\Drafts" },
            { 28709, "sent items\\" },
            { 28732, "sent\\" },
            { 28743, "\\Sent Items" },
            { 28766, "outbox\\" },
            { 28781, "\\Outbox" },
            { 28796, "journal\\" },
            { 28813, "\\Journal" },
            { 28830, "junk e-mail\\" },
            { 28855, "\\Junk Email" },
            { 28878, "calendar\\" },
            { 28897, "\\Calendar" },
            { 28916, "contacts\\" },
            { 28935, "\\Contacts" },
            { 28954, "\n\nItems are migrated to the Exchange Server mailbox.\nRoot Folder : " },
            { 29096, "Destination : Exchange Server - " },
            { 29161, "Migrating to user mailbox" },
            { 29212, "\n\nItems are migrated to the Office 365 mailbox.\nRoot Folder : " },
            { 29364, "Destination : Office 365 - " },
            { 31459, "EventUID=" },    // calendar reader: event attribute, value after 10 chars
            { 31564, "<Creation>" },
            { 31585, "</Creation>" },
            { 31608, "<Summary>" },
            { 31627, "</Summary>" },
            { 31648, "<Address>" },
            { 31667, "</Address>" },
            { 31701, "<![CDATA[" },    // removed from element values
            { 31720, "]]>" },    // removed from element values
            { 31727, "00" },    // default date field; seconds appended to start/end
            { 31732, "yyyy-MM-dd'T'HH:mm:ss.ffffffzzz" },    // date stamp format
            { 31795, ":" },    // calendar reader: removed from times
            { 31798, "T" },    // calendar reader: replaces the date/time separator
            { 31921, "Z" },    // appended to the creation date (UTC)
            { 31924, "<Event ID" },    // first 9 chars of an event record line
            { 31943, "ShowTimeAs=" },    // event attribute, value after 12 chars
            { 31966, "TZName=" },    // event attribute, value after 8 chars
            { 31981, "</Recurrence>" },    // end of a recurrence record
            { 32008, "<Recurrence Patt" },    // first 16 chars of a recurrence record line
            { 32041, "PatternFrequency=" },
            { 32076, "Cadence=" },
            { 32093, "MaxCount=" },
            { 32112, "DayOfWeekMask=" },
            { 32141, "DayOfMonth=" },
            { 32164, "MonthOfYear=" },
            { 32189, "</Event>" },    // end of an event record (whole line)
            { 32206, "BEGIN:VCALENDAR" },
            { 32237, "VERSION:2.0" },
            { 32260, "BEGIN:VEVENT" },
            { 32285, "DTSTART:" },
            { 32302, "DTEND:" },
            { 32315, "SUMMARY:" },
            { 32332, "DESCRIPTION:" },
            { 32357, "LOCATION:" },
            { 32376, "X-ADDRESS:" },
            { 32397, "UID:PSTC-" },
            { 32416, "X-SHOW:" },
            { 32431, "2" },    // ShowTimeAs busy; weekly; Monday
            { 32434, "BUSY" },
            { 32443, "FREE" },
            { 32452, "1" },    // ShowTimeAs tentative; daily; Sunday
            { 32455, "TENTATIVE" },
            { 32474, "X-WR-TIMEZONE:" },
            { 32503, "RRULE:" },
            { 32516, "FREQ=DAILY" },
            { 32537, "FREQ=WEEKLY" },
            { 32560, "3" },    // monthly
            { 32563, "FREQ=MONTHLY" },
            { 32588, "4" },    // yearly; Tuesday
            { 32591, "FREQ=YEARLY" },
            { 32614, ";BYDAY=" },
            { 32629, "SU" },
            { 32634, "MO" },
            { 32639, "TU" },
            { 32644, "8" },    // Wednesday
            { 32647, "WE" },
            { 32652, "16" },    // Thursday
            { 32657, "TH" },
            { 32662, "32" },    // Friday
            { 32667, "FR" },
            { 32672, "64" },    // Saturday
            { 32677, "SA" },
            { 32682, ";COUNT=" },
            { 32697, ";BYMONTHDAY=" },
            { 32722, ";BYMONTH=" },
            { 32741, "END:VEVENT" },
            { 32762, "END:VCALENDAR" },
            { 32789, "tempcal" },    // temp file name
            { 32804, ".ics" },
            { 32813, "Eastern Standard Time" },    // fallback Windows time zone id
            { 32856, "<Start>" },
            { 32871, "</Start>" },
            { 32888, "<End>" },
            { 32899, "</End>" },
            { 32912, "<Details>" },
            { 32931, "</Details>" },
            { 32952, "<Creator>" },
            { 32971, "</Creator>" },
            { 32992, "<Location>" },
            { 33013, "</Location>" },
            { 33036, "<Guest>" },
            { 33051, "</Guest>" },
            { 50676, "pstconverterwizard-helper" },    // process name of the helper tool
            { 50727, ".\\Tools\\PSTConverterWizard-Helper.exe" },    // helper tool, relative to the working folder
            { 50980, "kontakte" },
            { 50997, "deleted" },
            { 51012, "\n" },    // special character removed from folder names
        };

        /// <summary>
        /// A missing id throws KeyNotFoundException instead of returning null, so every id used in
        /// the code must be present here.
        /// </summary>
        public static string Get(int id)
        {
            return strings[id];
        }
    }

    // Page titles and button texts of the wizard.
    internal static class StringResource
    {
        /// <summary>
        /// Page titles and button texts must match the designer's tab texts exactly, because
        /// nextButton_Click finds the current step by comparing these strings.
        /// </summary>
        public const string MigratingMail_GUIText = "Migration in Progress";
        public const string Migrate_GUIText = "Select Migration Type and Source";
        public const string SelectMigratedData_GUIText = "Select Folders to Migrate";
        public const string SelectDestination_GUIText = "Select Destination";
        /// <summary>
        /// ConversionDone sets the main button text to Next, and ResetForm sets it to Migrate.
        /// </summary>
        public const string Next = "Next";
        public const string Migrate = "Migrate";
        public const string TimeZoneWarning = "Migrate (TZ)";
    }

    internal static class Constants
    {
        /// <summary>
        /// Fixed texts kept as compile-time constants, so every use gets the value copied in when
        /// it is compiled.
        /// </summary>
        public const string waitingForAction = "Waiting for your action...";    // status label text
        public const string emptySeparator = "";    // separator after the destination of file outputs (types 0 and 16)
        public const string foldersFilter = "PST Files (*.pst)|*.pst";    // save dialog filter of the PST output (type 0)
    }
}

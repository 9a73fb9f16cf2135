/*
 * Tests the mbox outputs (types 0, 1 and 19). Each folder becomes an mbox file named after it, and
 * its child folders go into a ".sbd" folder beside that file. The first test also checks time-zone
 * handling of the calendar export, the report, the closing messages and the two shell launches;
 * the second deletes a ticked folder before the run; the third browses for the Thunderbird profile
 * output.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PSTConverterWizard.Tests
{
    public class MboxTests
    {
        [Fact]
        public void MigratingToMboxFilesBuildsTheThunderbirdTree()
        {
            string source = Sources.Make();
            // The desktop is moved to a new folder through XDG_DESKTOP_DIR, so type 0's default
            // output lands there, and the shell log is kept in the same folder.
            string desktop = Wizard.NewFolder();
            string shellLog = Path.Combine(desktop, "shell.log");
            Environment.SetEnvironmentVariable("PSTCW_SHELL_LOG", shellLog);
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            using (Wizard wizard = new Wizard())
            {
                // Type 0: the default output folder, a new folder on the desktop, kept with backslashes.
                wizard.WalkToDestination(0, source, "Inbox", "Inbox/Sub", "Calendar");
                string outputBox = wizard.Get<Control>(Wizard.DestinationBox).Text;
                // The box uses backslashes; the file checks below use '/'.
                string output = outputBox.Replace('\\', '/');
                Assert.StartsWith(desktop + "\\", outputBox);
                // The zone list opens when the box is ticked; the creation time is read in the zone chosen.
                ComboBox zones = wizard.Get<ComboBox>("cboTimeZone");
                Assert.False(zones.Enabled);
                wizard.Get<CheckBox>("chkAdjustTimeZone").Checked = true;
                Assert.True(zones.Enabled);
                // The chosen zone has a base offset different from local time, so a CREATED value
                // read in the wrong zone would not match.
                TimeZoneInfo zone = zones.Items.Cast<TimeZoneInfo>().First(z => z.BaseUtcOffset != TimeZoneInfo.Local.BaseUtcOffset);
                zones.SelectedItem = zone;
                wizard.Migrate(2);

                // "Src" is a file (the mbox of the Src folder itself); its children are in
                // Src.sbd.
                Assert.True(File.Exists(Path.Combine(output, "Src")));
                string inbox = File.ReadAllText(Path.Combine(output, "Src.sbd", "Inbox"));
                Assert.Contains("Subject: First inbox mail", inbox);
                Assert.Contains("Subject: Second inbox mail", inbox);
                Assert.Contains("Subject: Single inbox mail", inbox);
                Assert.Contains("Subject: Sub folder mail", File.ReadAllText(Path.Combine(output, "Src.sbd", "Inbox.sbd", "Sub")));
                string calendar = File.ReadAllText(Path.Combine(output, "Src.sbd", "Calendar"));
                Assert.Contains("SUMMARY:Quarterly planning meeting", calendar);
                Assert.Contains("SUMMARY:Weekly team call", calendar);
                // DTSTART is still read as local time; only CREATED goes through the chosen zone,
                // converted from that zone to local time and then to UTC.
                Assert.Contains("DTSTART:" + new DateTime(2024, 1, 15, 9, 30, 0, DateTimeKind.Local).ToUniversalTime().ToString("yyyyMMdd'T'HHmmss'Z'"), calendar);
                Assert.Contains("CREATED:" + TimeZoneInfo.ConvertTime(new DateTime(2024, 1, 2, 8, 15, 42), zone, TimeZoneInfo.Local).ToUniversalTime().ToString("yyyyMMdd'T'HHmmss'Z'"), calendar);

                string report = wizard.Report();
                // The broken.eml in the source tree is named in the report, yet the status is
                // still "completed successfully".
                Assert.Contains("broken.eml", report);
                Assert.Contains("Status : Migration completed successfully.", report);
                Assert.Contains(wizard.Messages, m => m.StartsWith("Migration Completed Successfully.."));
                // The two launches may be logged after the run ends, so the test waits, with a
                // limit of 10, until the log has both lines: the report and the output folder.
                Assert.True(wizard.WaitFor(() => File.Exists(shellLog) && File.ReadAllLines(shellLog).Length == 2, 10));
                Assert.Contains("explorer: " + wizard.Get<string>("strInstallationPath") + "MigrationReport.html", File.ReadAllLines(shellLog));
                Assert.Contains("explorer: " + outputBox, File.ReadAllLines(shellLog));
                Assert.Equal(2, wizard.Messages.Count);
            }
            Environment.SetEnvironmentVariable("PSTCW_SHELL_LOG", null);
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", null);
        }

        [Fact]
        public void ASourceFolderThatCannotBeReadIsReported()
        {
            string source = Sources.Make();
            string output = Wizard.NewFolder();
            using (Wizard wizard = new Wizard())
            {
                wizard.WalkToDestination(1, source, "Inbox", "Calendar");
                wizard.SetText(Wizard.DestinationBox, output);
                // Calendar is deleted after the walk, so it is still ticked but cannot be read;
                // Inbox is still written.
                Directory.Delete(Path.Combine(source, "Calendar"), true);
                wizard.Migrate(2);

                Assert.StartsWith("Migration Completed with Errors.. 1 source folder(s) could not be migrated", wizard.Messages[0]);
                Assert.Contains("Could not migrate ", wizard.Report());
                Assert.Contains("Status : Migration completed with errors.", wizard.Report());
                Assert.Contains("Subject: First inbox mail", File.ReadAllText(Path.Combine(output, "Src.sbd", "Inbox")));
            }
        }

        [Fact]
        public void BrowsingForTheThunderbirdProfileOutputMakesAFolderFileAndItsSbdFolder()
        {
            string output = Wizard.NewFolder();
            using (Wizard wizard = new Wizard())
            {
                wizard.WalkToDestination(19, Sources.Make(), "Inbox");
                // Preset so the browse button picks this folder.
                wizard.Get<FolderBrowserDialog>("folderBrowserDialog").SelectedPath = output;
                // A Windows Forms Timer ticks on the UI thread, which keeps running while the
                // modal DialogForm is open. Every 100 ms the timer looks for that form, clicks OK
                // once and then stops.
                Timer answer = new Timer { Interval = 100 };
                answer.Tick += delegate
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                    if (dialog != null)
                    {
                        answer.Stop();
                        dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                    }
                };
                answer.Start();
                wizard.Get<Button>("outputFolderBrowseButton").PerformClick();

                // Browsing creates exactly one file in the output folder, and the destination box
                // becomes that file's ".sbd" folder with a trailing separator.
                string folder = Directory.GetFiles(output).Single();
                Assert.Equal(folder + ".sbd/", wizard.Get<TextBox>(Wizard.DestinationBox).Text.Replace('\\', '/'));
                Assert.True(Directory.Exists(folder + ".sbd"));
            }
        }
    }
}

/*
 * Tests moving through the wizard's pages: from the source page through the folder tree to the
 * destination page, the refusals of an empty source and of a tree with nothing ticked, the
 * launch-tool button, and stopping a run that is in progress. Each test builds its own Wizard and
 * source folders in new directories.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace PSTConverterWizard.Tests
{
    public class FlowTests
    {
        [Fact]
        public void TheWizardWalksToTheDestinationWithTheTickedFolderAsSource()
        {
            // Src holds Inbox and Sent; only Inbox is ticked, so exactly one source folder is
            // expected.
            string source = Path.Combine(Wizard.NewFolder(), "Src");
            Directory.CreateDirectory(Path.Combine(source, "Inbox"));
            Directory.CreateDirectory(Path.Combine(source, "Sent"));
            using (Wizard wizard = new Wizard())
            {
                wizard.WalkToDestination(1, source, "Inbox");

                Assert.Equal("Select Destination", wizard.Page);
                Assert.True(wizard.Get<Panel>("panelDestination").Visible);
                Assert.Equal("Migrate", wizard.Get<Button>(Wizard.MainButton).Text);
                // sourceFolders is the window's private list of ticked folders. Its entry uses
                // backslashes and ends with one, hence "\Src\Inbox\".
                List<string> sources = wizard.Get<List<string>>("sourceFolders");
                Assert.Single(sources);
                Assert.Contains("\\Src\\Inbox\\", sources[0]);
            }
        }

        [Fact]
        public void AnEmptySourceFolderIsRefused()
        {
            using (Wizard wizard = new Wizard())
            {
                // A new folder with nothing in it; one click on the main button is refused, and
                // the wizard stays on its first page.
                wizard.SetText(Wizard.SourceBox, Wizard.NewFolder());
                wizard.Click();

                Assert.Equal(new[] { "Source Folder is empty." }, wizard.Messages);
                Assert.Equal(Wizard.FirstPage, wizard.Page);
            }
        }

        [Fact]
        public void NoTickedFolderKeepsTheTreePage()
        {
            using (Wizard wizard = new Wizard())
            {
                // No folder names are passed, so nothing in the tree is ticked.
                wizard.WalkToDestination(1, Sources.Make());

                Assert.Equal(new[] { "Please select the folders to migrate." }, wizard.Messages);
                Assert.Equal("Select Folders to Migrate", wizard.Page);
            }
        }

        [Fact]
        public void LaunchToolRunsTheHelperAndShowsTheFirstPage()
        {
            // Shell launches are written to this log, one line each, as the program, a colon and
            // its argument; here the helper is expected with an empty argument.
            string log = Path.Combine(Wizard.NewFolder(), "shell.log");
            Environment.SetEnvironmentVariable("PSTCW_SHELL_LOG", log);
            using (Wizard wizard = new Wizard())
            {
                wizard.WalkToDestination(1, Sources.Make(), "Inbox");
                wizard.Get<Button>("launchToolButton").PerformClick();

                Assert.Equal(new[] { "PSTConverterWizard-Helper.exe: " }, File.ReadAllLines(log));
                Assert.Equal(Wizard.FirstPage, wizard.Page);
            }
            // Cleared so that later tests in the same process do not write to this log.
            Environment.SetEnvironmentVariable("PSTCW_SHELL_LOG", null);
        }

        [Fact]
        public void StopDuringARunStopsItAndTheWizardGoesBackToItsFirstPage()
        {
            // Output goes to a new folder, so the run has a writable destination of its own.
            string output = Wizard.NewFolder();
            using (Wizard wizard = new Wizard())
            {
                wizard.WalkToDestination(1, Sources.Make(), "Inbox");
                wizard.SetText(Wizard.DestinationBox, output);
                // No events are pumped between the two clicks: the run's thread waits at its first Invoke until Stop is in.
                wizard.Get<Button>(Wizard.MainButton).PerformClick();
                // While a run is in progress, the main button reads "Stop".
                Assert.Equal("Stop", wizard.Get<Button>(Wizard.MainButton).Text);
                wizard.Migrate(2);

                // The stopped run reports "Migration Stopped", the report records the stopped
                // status, and the wizard is back on its first page with the button reading "Next".
                Assert.StartsWith("Migration Stopped..", wizard.Messages[0]);
                Assert.Contains("Status : Migration stopped.", wizard.Report());
                Assert.Equal(Wizard.FirstPage, wizard.Page);
                Assert.Equal("Next", wizard.Get<Button>(Wizard.MainButton).Text);
            }
        }
    }
}

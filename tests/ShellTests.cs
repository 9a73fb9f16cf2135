/*
 * Checks two user actions on the wizard window: that both link labels open their addresses through
 * the shell, and that closing the window needs a Yes answer. The link test points a log at a fresh
 * folder and fires each link's click. It then waits for two log lines and compares them in a set
 * order. The close test changes the Wizard helper's Answer between two close attempts and counts
 * the boxes shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PSTConverterWizard.Tests
{
    // The links, run through the shell stand-in (stubs/shell on PATH), and closing the window.
    public class ShellTests
    {
        [Fact]
        public void TheLinksOpenThroughTheShell()
        {
            string log = Path.Combine(Wizard.NewFolder(), "shell.log");
            Environment.SetEnvironmentVariable("PSTCW_SHELL_LOG", log);
            using (Wizard wizard = new Wizard())
            {
                // OnClick is protected, so it is found on Control and invoked through reflection
                // for each label.
                foreach (string link in new[] { "linkVendorSite", "linkHelp" })
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wizard.Get<LinkLabel>(link), new object[] { EventArgs.Empty });

                // The lines can arrive after the clicks return, so this polls for up to 10
                // seconds.
                Assert.True(wizard.WaitFor(() => File.Exists(log) && File.ReadAllLines(log).Length == 2, 10));
                // Sorting by length puts the shorter site address first, whatever order the two
                // lines were written in.
                Assert.Equal(new[] { "explorer: http://www.vendor.example", "explorer: https://www.vendor.example/pst-converter-wizard/help" }, File.ReadAllLines(log).OrderBy(line => line.Length));
            }
            // Clearing the variable keeps later tests from writing to this log.
            Environment.SetEnvironmentVariable("PSTCW_SHELL_LOG", null);
        }

        [Fact]
        public void TheWindowClosesOnlyWhenTheUserAnswersYes()
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.Answer = "No";
                wizard.Window.Close();
                // Answering No cancels the close, so the window stays shown.
                Assert.True(wizard.Window.Visible);

                wizard.Answer = "Yes";
                wizard.Get<Button>("closeButton").PerformClick();
                Assert.True(wizard.WaitFor(() => !wizard.Window.Visible, 10));
                // Each close attempt showed one confirmation box, so two were kept.
                Assert.Equal(2, wizard.Messages.Count);
            }
        }
    }
}

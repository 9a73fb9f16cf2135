using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PSTConverterWizard.Tests
{
    // Drives the wizard as a user does: the window as Program.Main creates it, its controls by their
    // names, the main button, and the message boxes it shows, answered and kept in Messages.
    internal sealed class Wizard : IDisposable
    {
        public const string MainButton = "nextButton";
        public const string TypeList = "cboMigrationType";
        public const string SourceBox = "txtSourceFolder";
        public const string DestinationBox = "txtDestinationPath";
        public const string Tree = "treeSourceFolders";
        public const string AccountBox = "txtAccountName";
        public const string PasswordBox = "txtPassword";
        public const string ServerBox = "txtServer";
        public const string PortBox = "txtPort";
        public const string NoDestinationFolderBox = "cbNoDestinationFolder";
        public const string FirstPage = "Select Migration Type and Source";

        public readonly MainWindow Window;
        public readonly List<string> Messages = new List<string>();
        public string Answer = "OK";
        private readonly HashSet<Form> answered = new HashSet<Form>();
        private readonly System.Windows.Forms.Timer boxTimer = new System.Windows.Forms.Timer();

        public Wizard()
        {
            Window = new MainWindow();
            Window.Show();
            // Answers boxes that open while no WaitFor loop is running, such as those raised
            // during Click.
            boxTimer.Interval = 50;
            boxTimer.Tick += delegate { AnswerBoxes(); };
            boxTimer.Start();
            Application.DoEvents();
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pstcw-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        public T Get<T>(string name)
        {
            FieldInfo field = typeof(MainWindow).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
            if (field != null)
                return (T)field.GetValue(Window);
            // With neither a field nor a property of this name, this throws a
            // NullReferenceException.
            return (T)typeof(MainWindow).GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Window);
        }

        public void Set(string name, object value)
        {
            typeof(MainWindow).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Window, value);
        }

        public void SetText(string name, string text)
        {
            Get<Control>(name).Text = text;
        }

        public string Page
        {
            get { return Get<TabControl>("tabWizard").TabPages[0].Text; }
        }

        public void Click()
        {
            Get<Button>(MainButton).PerformClick();
            Application.DoEvents();
        }

        // Type and source, then the tree with the given folders (paths below the source) ticked, then the destination page.
        public void WalkToDestination(int type, string source, params string[] tickedFolders)
        {
            Get<ComboBox>(TypeList).SelectedIndex = type;
            SetText(SourceBox, source);
            Click();
            foreach (string folder in tickedFolders)
                FindNode(folder).Checked = true;
            Click();
        }

        public TreeNode FindNode(string folderBelowSource)
        {
            // Each '/'-separated part is matched against a node's Tag, starting below the first
            // root's first child; a missing part throws.
            TreeNode node = Get<TreeView>(Tree).Nodes[0].Nodes[0];
            foreach (string name in folderBelowSource.Split('/'))
                node = node.Nodes.Cast<TreeNode>().First(n => (string)n.Tag == name);
            return node;
        }

        // Starts the run with the main button and waits until it has shown this many message boxes and its worker
        // and its thread have ended. The thread is taken before events are pumped, as the run's end clears the field.
        public void Migrate(int boxes)
        {
            const string runField = "migrationThread";
            int shown = Messages.Count;
            Thread run = Get<Thread>(runField);
            Get<Button>(MainButton).PerformClick();
            // The click may create the thread and, once events are pumped, the run's end sets the
            // field back to null, so it is read straight after the click and otherwise the earlier
            // value is kept.
            run = Get<Thread>(runField) ?? run;
            bool ended = WaitFor(() =>
            {
                run = Get<Thread>(runField) ?? run;
                // The thread must be gone as well as the worker idle, so that no box it might
                // still show is missed.
                return Messages.Count >= shown + boxes && !Get<System.ComponentModel.BackgroundWorker>("bwMigration").IsBusy
                    && Get<Thread>(runField) == null && (run == null || !run.IsAlive);
            }, 120);
            if (!ended)
                throw new TimeoutException("The run did not end; messages: " + string.Join(" | ", Messages));
        }

        public string Report()
        {
            return File.ReadAllText(Get<string>("strInstallationPath") + "/MigrationReport.html");
        }

        public bool WaitFor(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                // While a box of the run's thread is open, this thread keeps off X: Mono's X11 driver can hang
                // when two threads read events at once.
                if (!AnswerBoxes())
                    Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        // Answers the boxes not answered yet; true while a box of another thread is open.
        private bool AnswerBoxes()
        {
            List<Form> forms;
            try
            {
                forms = Application.OpenForms.Cast<Form>().ToList();
            }
            catch (InvalidOperationException)
            {
                // Enumerating OpenForms throws when a form opens or closes meanwhile; this round
                // is skipped and the next tick or wait loop tries again.
                return false;
            }
            bool foreignBoxOpen = false;
            foreach (Form form in forms)
            {
                if (form.GetType().Name != "MessageBoxForm")
                    continue;
                // A box needing Invoke belongs to the run's thread, which tells WaitFor to stop
                // pumping events.
                foreignBoxOpen |= form.InvokeRequired;
                // Both the timer and WaitFor call this while a click is still pending, so each box
                // is recorded and answered only once.
                if (!answered.Add(form))
                    continue;
                Messages.Add(MessageText(form));
                // Mnemonic ampersands are dropped before matching Answer; with no match, the box's
                // first button is clicked.
                Button button = form.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == Answer) ?? form.Controls.OfType<Button>().First();
                // The click is queued on the box's own thread and is not waited for.
                form.BeginInvoke(new MethodInvoker(button.PerformClick));
            }
            return foreignBoxOpen;
        }

        private static string MessageText(Form form)
        {
            // The message is taken as the longest non-null string field that differs from the
            // box's title; a box with none gives an empty string.
            return form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Where(f => f.FieldType == typeof(string)).Select(f => (string)f.GetValue(form))
                .Where(s => s != null && s != form.Text).OrderByDescending(s => s.Length).FirstOrDefault() ?? string.Empty;
        }

        public void Dispose()
        {
            boxTimer.Stop();
            Window.Dispose();
            Application.DoEvents();
        }
    }
}

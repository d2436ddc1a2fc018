using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace LanmeLin.Tests
{
    /// <summary>
    /// Drives MainForm as Program starts it, on one UI thread shared by every test: shows it (its Load
    /// sets up the API through the stand-in), clicks its controls, pumps messages until the callbacks
    /// have come, and answers each modal box itself: a message box is closed and its text kept, an
    /// input box or file dialog gets the next entry of Answers.
    /// </summary>
    sealed class FormDriver : IDisposable
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static FormDriver()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            var ui = new Thread(() => { foreach (var action in work.GetConsumingEnumerable()) action(); });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        /// <summary>Runs a test body on the UI thread with a new, shown form, and closes it after.</summary>
        public static void Run(Action<FormDriver> body)
        {
            Exception failure = null;
            using (var done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { using (var driver = new FormDriver()) body(driver); }
                    catch (Exception ex) { failure = ex; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (failure != null) throw new Exception(failure.Message, failure);
        }

        public readonly MainForm Form;
        public readonly List<string> Boxes = new List<string>();
        public readonly Queue<string> Answers = new Queue<string>();
        readonly System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer { Interval = 50 };

        FormDriver()
        {
            Form = new MainForm();
            dialogs.Tick += AnswerDialogs;
            dialogs.Start();
            Form.Show();
            WaitFor(() => Log.Contains("SetCallbackFuncs"));
        }

        public T Get<T>(string field) =>
            (T)typeof(MainForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);

        public object Call(string method, params object[] args) =>
            typeof(MainForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);

        public string Log => Get<RichTextBox>("LogRichTextBox").Text;

        public void Click(string button) => Get<Button>(button).PerformClick();

        public void Type(string textBox, string text) => Get<TextBox>(textBox).Text = text;

        public void WaitFor(Func<bool> condition, int milliseconds = 15000)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.ElapsedMilliseconds > milliseconds)
                    throw new TimeoutException("Timed out; log:\n" + Log + "\nboxes: " + string.Join(" | ", Boxes));
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Waits until the log holds the text, count times.</summary>
        public void WaitForLog(string text, int count = 1) =>
            WaitFor(() => Occurrences(Log, text) >= count);

        public static int Occurrences(string text, string part)
        {
            int count = 0;
            for (int at = text.IndexOf(part); at >= 0; at = text.IndexOf(part, at + part.Length)) count++;
            return count;
        }

        /// <summary>Pumps a while, so that worker threads on their way back to the window arrive.</summary>
        public void Settle()
        {
            var clock = Stopwatch.StartNew();
            WaitFor(() => clock.ElapsedMilliseconds > 300);
        }

        public void Connect(string id = "A123456789")
        {
            Type("txtID", id);
            Type("txtPassword", "secret");
            Type("txtCaFilePathAndName", "cert.pfx");
            Type("txtCaPassword", "certpass");
            Click("btnConnect");
            WaitForLog("已取得帳號，請選擇帳號!");
            Settle();
        }

        public ToolStripMenuItem AccountItem(string text) =>
            Get<ToolStripMenuItem>("ToolStripMenuItemSelectAccounts").DropDownItems.Cast<ToolStripMenuItem>()
                .First(item => item.Text.Contains(text));

        /// <summary>Checks "..." in 選擇帳號 and answers the input box with "Kind,AccountNo".</summary>
        public void AddAccountByHand(string kindAndNumber)
        {
            var menu = Get<ToolStripMenuItem>("ToolStripMenuItemSelectAccounts");
            menu.ShowDropDown();
            Answers.Enqueue(kindAndNumber);
            AccountItem("...").Checked = true;
            menu.DropDown.Close(ToolStripDropDownCloseReason.ItemClicked);
            menu.HideDropDown();
        }

        /// <summary>Connects, checks the given accounts in 選擇帳號 and logs on with them.</summary>
        public void Logon(params string[] accounts)
        {
            Connect();
            foreach (var account in accounts) AccountItem(account).Checked = true;
            Click("btnLogon");
            WaitForLog("登入成功!");
        }

        public DataGridView Orders => Get<DataGridView>("OrderDataGridView");

        public string Cell(int row, string column) => Orders.Rows[row].Cells[column].Value?.ToString();

        void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f != Form).ToList())
            {
                var message = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (message != null)
                {
                    Boxes.Add((string)message.GetValue(dialog));
                    dialog.DialogResult = DialogResult.OK;
                    continue;
                }
                if (Answers.Count == 0 || !dialog.Visible) continue;
                // An input box has one text box; a file dialog has one editable combo, its file name.
                var controls = All(dialog).ToList();
                var entry = controls.FirstOrDefault(c => c.Visible && (c is TextBox ||
                    c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown));
                entry.Text = Answers.Dequeue();
                controls.OfType<Button>().First(b => b.Text == "OK" || b.Text == "Open").PerformClick();
            }
        }

        static IEnumerable<Control> All(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        public void Dispose()
        {
            if (!Form.IsDisposed) Settle();
            if (!Form.IsDisposed) Form.Close();
            dialogs.Stop();
            dialogs.Dispose();
        }
    }
}

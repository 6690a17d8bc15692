using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ui;
using Xunit;

namespace UiTests
{
    /// <summary>
    /// One test's world: a fresh database from the shipped schema in a temporary working folder,
    /// the main window as the program starts it, and answers for the dialogs the test expects.
    /// </summary>
    public sealed class Harness : IDisposable
    {
        public const string AdminCode = "abcd";
        public readonly string Folder;
        public readonly Si2.Datasource Db;
        public FormMain3 Main;
        public readonly List<string> Messages = new List<string>();

        private readonly string oldFolder = Environment.CurrentDirectory;
        private readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> expected =
            new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly List<Form> shown = new List<Form>();
        private readonly List<string> failures = new List<string>();
        private readonly Timer timer = new Timer();
        private DateTime lastAnswer = DateTime.Now;

        static Harness()
        {
            // Tests print to no printer, whatever the machine has: CUPS is pointed at a socket that is not there.
            Environment.SetEnvironmentVariable("CUPS_SERVER", Path.Combine(Path.GetTempPath(), "si2test-no-cups.sock"));
        }

        public Harness()
        {
            Folder = Path.Combine(Path.GetTempPath(), "si2test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
            string schema = File.ReadAllText(Path.Combine(
                AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
            string file = Path.Combine(Folder, ".\\MsWinX64b.db");
            using (var conn = new SQLiteConnection("Data Source=" + file))
            {
                conn.Open();
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandText = schema;
                    cmd.ExecuteNonQuery();
                }
            }
            Db = new Si2.Datasource("Data Source=" + file);
            timer.Interval = 50;
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>Starts the main window as Program.Main does.</summary>
        public FormMain3 Start()
        {
            Main = new FormMain3();
            Main.Show();
            Application.DoEvents();
            return Main;
        }

        /// <summary>Starts the main window and logs the seeded administrator in (F8).</summary>
        public FormMain3 StartAsAdmin()
        {
            Start();
            LogIn("admin", AdminCode);
            Key(Main, "grdItems", Keys.F8);
            return Main;
        }

        /// <summary>Answers the next FormLogin: picks the user, types the code, presses Log in.</summary>
        public void LogIn(string nickname, string code)
        {
            On<FormLogin>(f =>
            {
                Find<ComboBox>(f, "cboUser").SelectedItem = nickname;
                Find<TextBox>(f, "txtPassword").Text = code;
                Click(f, "btnLogin");
            });
        }

        public static readonly double[] Prices = { 5, 12.5, 20 }, Costs = { 3, 10, 12 };

        /// <summary>Category 1 "Food" with Apple (pc, 5.00, cost 3), Bread (loaf, 12.50, cost 10) and Milk (box, 20.00, cost 12), 10 of each counted.</summary>
        public void MakeItems()
        {
            var item = new Si2.Item(Db);
            item.CategoryNew(0, "Food");
            string[] names = { "Apple", "Bread", "Milk" }, units = { "pc", "loaf", "box" };
            for (int i = 1; i <= 3; i++)
            {
                item.NewItem(1, "C0" + i, names[i - 1], 1);
                item.ItemUnit(i, units[i - 1]);
                item.SetPrice(i, Costs[i - 1], i, Prices[i - 1], 2, false);
                item.SetQuantity(2, i, 0, 10, "count", i, i, 10);
            }
        }

        public int EmpId
        {
            get { return (int)typeof(FormMain3).GetField("empId", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main); }
        }

        // ---- finding and using controls

        public static T Find<T>(Control root, string name) where T : Control
        {
            Control[] found = root.Controls.Find(name, true);
            Assert.True(found.Length > 0, "no control " + name + " on " + root.GetType().Name);
            return (T)found[0];
        }

        public static void Click(Control root, string name)
        {
            Find<Button>(root, name).PerformClick();
            Application.DoEvents();
        }

        public static void SetText(Control root, string name, string text)
        {
            Find<Control>(root, name).Text = text;
        }

        public static ToolStripMenuItem Menu(Form f, string name)
        {
            foreach (MenuStrip strip in f.Controls.OfType<MenuStrip>())
            {
                ToolStripMenuItem m = FindItem(strip.Items, name);
                if (m != null) return m;
            }
            throw new ArgumentException("no menu item " + name);
        }

        private static ToolStripMenuItem FindItem(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem i in items)
            {
                ToolStripMenuItem m = i as ToolStripMenuItem;
                if (m == null) continue;
                if (m.Name == name) return m;
                m = FindItem(m.DropDownItems, name);
                if (m != null) return m;
            }
            return null;
        }

        /// <summary>Clicks a menu item as a user would, hidden ones through their wired handler.</summary>
        public static void ClickMenu(Form f, string name)
        {
            Menu(f, name).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Raises a control's KeyDown and KeyUp for a key, as pressing it does.</summary>
        public static void Key(Control root, string name, Keys key)
        {
            Control c = name == null ? root : Find<Control>(root, name);
            var args = new KeyEventArgs(key);
            Raise(c, "OnKeyDown", args);
            Raise(c, "OnKeyUp", args);
            Application.DoEvents();
        }

        private static void Raise(Control c, string method, KeyEventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { e });
        }

        /// <summary>Selects a grid row and makes it current.</summary>
        public static void SelectRow(DataGridView g, int row)
        {
            int col = 0;
            while (!g.Columns[col].Visible) col++;
            g.CurrentCell = g[col, row];
        }

        // ---- dialogs

        /// <summary>The next new window of type T gets this action; the test fails if it does not come.</summary>
        public void On<T>(Action<T> act) where T : Form
        {
            expected.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => act((T)f)));
        }

        /// <summary>The next message box whose caption is this is answered with this button.</summary>
        public void OnMessage(string caption, DialogResult answer = DialogResult.OK)
        {
            expected.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(
                f => IsMessageBox(f) && f.Text == caption, f => Answer(f, answer)));
        }

        /// <summary>Closes a modal window as Escape or the close box does.</summary>
        public static void Close(Form f)
        {
            f.Close();
        }

        private static bool IsMessageBox(Form f)
        {
            return f.GetType().Name.Contains("MessageBox");
        }

        private static void Answer(Form f, DialogResult answer)
        {
            f.DialogResult = answer;
            f.Close();
        }

        private static string MessageText(Form f)
        {
            FieldInfo field = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return field == null ? string.Empty : Convert.ToString(field.GetValue(f));
        }

        private void Tick(object sender, EventArgs e)
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!shown.Contains(f)) shown.Add(f);
                if (f == Main || seen.Contains(f) || !f.Visible || !f.IsHandleCreated) continue;
                if (IsMessageBox(f)) Messages.Add(f.Text + ": " + MessageText(f));
                if (expected.Count > 0 && expected.Peek().Key(f))
                {
                    seen.Add(f);
                    Action<Form> act = expected.Dequeue().Value;
                    lastAnswer = DateTime.Now;
                    // Run it from the dialog's own message loop, so that a dialog it opens is answered too.
                    f.BeginInvoke((MethodInvoker)delegate
                    {
                        // A failed check inside a dialog closes it and fails the test at Verify.
                        try { act(f); }
                        catch (Exception ex) { failures.Add(f.GetType().Name + ": " + ex.Message); f.Close(); }
                    });
                }
                else if (f.Modal || IsMessageBox(f))
                {
                    if (IsMessageBox(f)) Messages.RemoveAt(Messages.Count - 1);
                    if ((DateTime.Now - lastAnswer).TotalSeconds < 5) continue;
                    seen.Add(f);
                    failures.Add("unexpected window " + f.GetType().Name + " \"" + f.Text + "\" " + MessageText(f));
                    f.BeginInvoke((MethodInvoker)delegate { Answer(f, DialogResult.Cancel); });
                }
            }
        }

        /// <summary>Fails the test if an expected dialog did not come or an unexpected one did.</summary>
        public void Verify()
        {
            Application.DoEvents();
            Assert.Empty(failures);
            Assert.True(expected.Count == 0, expected.Count + " expected dialog(s) did not open");
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            // Dialogs the program leaves to the collector would otherwise be finalized after their owner.
            shown.AddRange(Application.OpenForms.Cast<Form>());
            shown.Reverse();
            foreach (Form f in shown) if (f != Main) f.Dispose();
            if (Main != null)
            {
                // The main window refuses to close while someone is logged in.
                typeof(FormMain3).GetField("empId", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Main, 0);
                Main.Close();
                Main.Dispose();
            }
            Db.CloseDatabase();
            Environment.CurrentDirectory = oldFolder;
            SQLiteConnection.ClearAllPools();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HostStandIn;

namespace Cyretix.DatabaseQuery.Tests
{
    /// <summary>
    /// The stand-in host's main window over a collection, with the plug-in that it loaded and the
    /// query window opened from its menu item.
    /// </summary>
    internal sealed class PluginSession : IDisposable
    {
        public PluginSession(CollectionApi api)
        {
            Api = api;
            Host = new MainForm(api);
            Host.Show();
            Host.Plugins.OfType<DatabaseQueryPlugin>().Single().HandleMenuClick(0);
            HostWindow = Application.OpenForms.OfType<PluginHostWindow>().Single();
            Window = (QueryWindow)HostWindow.Controls[0];
        }

        public CollectionApi Api { get; private set; }
        public MainForm Host { get; private set; }
        public PluginHostWindow HostWindow { get; private set; }
        public QueryWindow Window { get; private set; }

        /// <summary>Presses Begin, with or without cast and crew, and waits for the load.</summary>
        public void Begin(bool castCrew)
        {
            Field<CheckBox>(Window, "chkLoadCastCrew").Checked = castCrew;
            Field<Button>(Window, "btnBegin").PerformClick();
            Pump(() => Window.ProfilesLoaded);
        }

        /// <summary>Selects the tab and returns its query control.</summary>
        public QueryControl SelectTab(Tabs tab)
        {
            Field<Cyretix.DVDProfilerControls.GradientTabControl>(Window, "tabControl1").SelectedIndex = (int)tab;
            return Window.GetCurrentQueryControl();
        }

        /// <summary>Selects the tab and returns its query control, set to the field and query.</summary>
        public QueryControl Tab(Tabs tab, string field, string query)
        {
            QueryControl queryControl = SelectTab(tab);
            Field<ComboBox>(queryControl, "cboFields").SelectedItem = field;
            Field<ComboBox>(queryControl, "cboPredefinedQueries").SelectedItem = query;
            return queryControl;
        }

        /// <summary>Selects the tab, field and query, presses Run and returns the tab's query control.</summary>
        public QueryControl Run(Tabs tab, string field, string query)
        {
            QueryControl queryControl = Tab(tab, field, query);
            Field<Button>(queryControl, "btnRun").PerformClick();
            return queryControl;
        }

        /// <summary>Presses the key in the host window, as the keyboard does.</summary>
        public bool Press(Keys keyData)
        {
            Message message = new Message();
            object[] arguments = { message, keyData };
            return (bool)typeof(PluginHostWindow).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(HostWindow, arguments);
        }

        /// <summary>The grid's visible headers, then each row, as "cell|cell|...".</summary>
        public static List<string> Rows(DataGridView grid)
        {
            List<DataGridViewColumn> columns = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
            List<string> rows = new List<string> { string.Join("|", columns.Select(c => c.HeaderText)) };
            foreach (DataGridViewRow row in grid.Rows)
                rows.Add(string.Join("|", columns.Select(c => row.Cells[c.Index].FormattedValue)));
            return rows;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Runs the window's messages until the condition holds.</summary>
        public static void Pump(Func<bool> done)
        {
            DateTime until = DateTime.Now.AddSeconds(30);
            while (!done())
            {
                if (DateTime.Now > until)
                    throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>
        /// Calls the action on the first form of type T to show, as a modal dialog is shown. The
        /// result tells whether it has been called.
        /// </summary>
        public static Func<bool> WhenShown<T>(Action<T> action) where T : Form
        {
            return WhenShown<T>(f => true, action);
        }

        /// <summary>Presses the button of the next message box to show.</summary>
        public static Func<bool> AnswerMessageBox(string button)
        {
            return WhenShown<Form>(f => f.GetType().Name == "MessageBoxForm",
                f => f.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick());
        }

        public static Func<bool> WhenShown<T>(Func<T, bool> match, Action<T> action) where T : Form
        {
            bool called = false;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    timer.Dispose();
                    action(form);
                    called = true;
                }
            };
            timer.Start();
            return () => called;
        }

        public void Dispose()
        {
            Host.Close();
            Host.Dispose();
        }
    }
}

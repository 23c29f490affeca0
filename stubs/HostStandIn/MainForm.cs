// Stand-in for the host program's main window: lists the collection's titles, follows
// SelectDVDByProfileID, and loads the plug-ins found beside the exe (classes implementing
// IDVDProfilerPlugin in its *.dll files), each with a menu item under Plug-ins; closing the window
// unloads them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Valsafen.DVDProfilerPlugin;

namespace HostStandIn
{
    public class MainForm : Form
    {
        private readonly CollectionApi _api;
        private readonly ListView _list = new ListView();
        private readonly ToolStripMenuItem _pluginMenu = new ToolStripMenuItem("&Plug-ins");
        private readonly List<IDVDProfilerPlugin> _plugins = new List<IDVDProfilerPlugin>();
        private readonly Timer _watch = new Timer { Interval = 2000 };

        public MainForm(CollectionApi api)
        {
            _api = api;
            Text = "Host program (stand-in) - " + Path.GetFileName(api.FileName);
            Width = 720;
            Height = 480;

            _list.Dock = DockStyle.Fill;
            _list.View = View.Details;
            _list.FullRowSelect = true;
            _list.HideSelection = false;
            _list.MultiSelect = false;
            _list.Columns.Add("Title", 300);
            _list.Columns.Add("Edition", 180);
            _list.Columns.Add("Profile ID", 180);
            Controls.Add(_list);

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            file.DropDownItems.Add("E&xit", null, (s, e) => Close());
            menu.Items.Add(file);
            menu.Items.Add(_pluginMenu);
            Controls.Add(menu);
            MainMenuStrip = menu;

            FillList();
            _api.CollectionChanged += (s, e) => OnUiThread(FillList);
            _api.SelectionChanged += (s, e) => OnUiThread(() => SelectProfile(_api.SelectedProfileID));
            _watch.Tick += (s, e) => CheckForChanges();
            _watch.Start();
        }

        /// <summary>The plug-ins loaded when the window was shown.</summary>
        public IList<IDVDProfilerPlugin> Plugins
        {
            get { return _plugins; }
        }

        private void OnUiThread(Action action)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>A file caught half-written is tried again at the next tick.</summary>
        private void CheckForChanges()
        {
            try
            {
                _api.CheckForChanges();
            }
            catch (Exception ex) when (ex is IOException || ex is System.Xml.XmlException)
            {
                Console.Error.WriteLine("Collection file not read: " + ex.Message);
            }
        }

        private void FillList()
        {
            string selected = _list.SelectedItems.Count > 0 ? (string)_list.SelectedItems[0].Tag : null;
            _list.BeginUpdate();
            _list.Items.Clear();
            foreach (DvdInfo dvd in _api.GetProfiles())
            {
                ListViewItem item = new ListViewItem(new[] { dvd.GetTitle(), dvd.GetEdition(), dvd.GetFormattedProfileID() });
                item.Tag = dvd.GetProfileID();
                _list.Items.Add(item);
            }
            _list.EndUpdate();
            SelectProfile(selected);
        }

        private void SelectProfile(string profileID)
        {
            foreach (ListViewItem item in _list.Items)
            {
                item.Selected = (string)item.Tag == profileID;
                if (item.Selected)
                {
                    item.Focused = true;
                    item.EnsureVisible();
                }
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            LoadPlugins();
        }

        /// <summary>Creates every non-abstract IDVDProfilerPlugin class in the *.dll files beside the exe and hands it the API.</summary>
        private void LoadPlugins()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string dll in Directory.GetFiles(folder, "*.dll").OrderBy(f => f))
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom(dll).GetTypes();
                }
                catch (ReflectionTypeLoadException ex)
                {
                    types = ex.Types.Where(t => t != null).ToArray();
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Skipping " + dll + ": " + ex.Message);
                    continue;
                }
                foreach (Type type in types)
                {
                    if (!type.IsClass || type.IsAbstract || !typeof(IDVDProfilerPlugin).IsAssignableFrom(type))
                    {
                        continue;
                    }
                    try
                    {
                        IDVDProfilerPlugin plugin = (IDVDProfilerPlugin)Activator.CreateInstance(type);
                        plugin.Load(_api);
                        _plugins.Add(plugin);
                        _pluginMenu.DropDownItems.Add(plugin.GetName(), null, (s, e) => plugin.HandleMenuClick(0));
                    }
                    catch (Exception ex)
                    {
                        Console.Error.WriteLine("Plug-in " + type.FullName + " failed to load: " + ex);
                    }
                }
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            _watch.Stop();
            foreach (IDVDProfilerPlugin plugin in _plugins)
            {
                try
                {
                    plugin.Unload();
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Plug-in " + plugin.GetType().FullName + " failed to unload: " + ex);
                }
            }
            _plugins.Clear();
            base.OnFormClosing(e);
        }
    }
}

using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cyretix.DatabaseQuery.Properties;
using Valsafen.DVDProfilerPlugin;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// The plug-in class that the host calls: its menu item opens the query window inside a host
    /// window.
    /// </summary>
    [ComVisible(true)]
    [Guid("5E0F2B7C-9D14-4F63-A8E2-71C3B94D0A6F")]
    public class DatabaseQueryPlugin : IDVDProfilerPlugin
    {
        private IDVDProfilerAPI _dvdProfilerAPI;
        private PluginHostWindow _window;

        public string GetName()
        {
            return "Database Query";
        }

        public void Load(IDVDProfilerAPI dvdProfilerAPI)
        {
            _dvdProfilerAPI = dvdProfilerAPI;
        }

        public void Unload()
        {
            if (_window != null)
                _window.Close();
        }

        public void HandleMenuClick(int menuID)
        {
            if (_window == null || _window.IsDisposed)
            {
                _window = new PluginHostWindow(new QueryWindow(_dvdProfilerAPI), GetName());
                _window.Show();
            }
            _window.Activate();
        }

        #region COM Registration

        [ComRegisterFunction]
        public static void RegisterFunction(Type t)
        {
            Guid clsid = t.GUID;
            GetCategoryRegistrar().RegisterClassImplCategories(ref clsid, 1, new Guid[] { new Guid(PluginCategory.ID) });
        }

        [ComUnregisterFunction]
        public static void UnregisterFunction(Type t)
        {
            Guid clsid = t.GUID;
            GetCategoryRegistrar().UnRegisterClassImplCategories(ref clsid, 1, new Guid[] { new Guid(PluginCategory.ID) });
        }

        private static CategoryRegistrar.ICatRegister GetCategoryRegistrar()
        {
            // The system's component categories manager
            return (CategoryRegistrar.ICatRegister)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("0002E005-0000-0000-C000-000000000046")));
        }

        #endregion
    }

    /// <summary>
    /// The window that the borderless query window sits in. It hands the keys that the query
    /// window handles itself to its Handle* methods.
    /// </summary>
    [ComVisible(false)]
    internal class PluginHostWindow : Form, IDVDProfilerPluginHostWindow
    {
        private readonly QueryWindow _queryWindow;

        public PluginHostWindow(QueryWindow queryWindow, string caption)
        {
            _queryWindow = queryWindow;
            _queryWindow.HostWindow = this;
            _queryWindow.TopLevel = false;
            _queryWindow.Dock = DockStyle.Fill;
            Controls.Add(_queryWindow);
            _queryWindow.Show();

            Text = caption;
            StartPosition = FormStartPosition.Manual;
            Location = Settings.Default.WindowPosition;
            ClientSize = Settings.Default.WindowSize;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // SaveProperties stores the query window's own size, which is this window's client
            // size, and its position inside this window, so the position is this window's.
            _queryWindow.SaveProperties();
            Settings.Default.WindowPosition = Location;
            Settings.Default.Save();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            QueryControl queryControl = _queryWindow.GetCurrentQueryControl();
            switch (keyData)
            {
                case Keys.Tab:
                case Keys.Shift | Keys.Tab:
                    _queryWindow.HandleTab(keyData == Keys.Tab);
                    return true;
                case Keys.Enter:
                    _queryWindow.HandleEnter();
                    // The grid still gets the Enter: its KeyDown clears QueryControl's enterHandled.
                    return queryControl == null || !queryControl.Grid.Focused;
                case Keys.Alt | Keys.Left:
                case Keys.Alt | Keys.Right:
                    _queryWindow.HandleAltArrows(keyData & Keys.KeyCode);
                    return true;
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                    bool overGrid = queryControl != null && queryControl.Grid.Visible &&
                        queryControl.Grid.Parent.RectangleToScreen(queryControl.GridRect).Contains(Cursor.Position);
                    _queryWindow.HandleArrows(keyData, overGrid);
                    // A key that moved the grid's row or changed the tab is not handled again.
                    return overGrid || queryControl != _queryWindow.GetCurrentQueryControl() || base.ProcessCmdKey(ref msg, keyData);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}

/*
 * Shows the plugin's options dialog and moves values between storage and its controls. The
 * constructor colors the panels from host interface colors and copies Settings.Default values, the
 * four word lists and the birth-year table into checkboxes, text boxes and a grid, then sizes the
 * grid. While the dialog is open, the reset, reload, merge and delete handlers change only a text
 * box or the in-memory table held in acceptedBirthYears. Only btnOK_Click calls the save methods,
 * and it writes the checkbox states, the delay, the lists, the table and then
 * Settings.Default.Save, in that order. Nothing in this class writes on Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Cyretix.DatabaseQuery.Properties;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// Options dialog for the plugin. Controls are filled from Settings.Default and the word-list
    /// objects when it opens, and written back only when OK is pressed with a popup delay that
    /// parses.
    /// </summary>
    [ComVisible(false)]
    public class Options : DVDProfilerForm
    {
        /// <summary>
        /// The birth-year table shown in the grid. Reset, reload and merge replace this reference
        /// with a new table from GetData, and btnOK_Click saves whichever table it holds at that
        /// moment.
        /// </summary>
        private System.Data.DataTable acceptedBirthYears;

        /// <summary>
        /// Owns the two context menus and the tooltip, which InitializeComponent creates with this
        /// container. Dispose releases them through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Cyretix.DVDProfilerControls.GradientPanel gradientPanel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.CheckBox chkShowPopups;
        private System.Windows.Forms.CheckBox chkColorCodeNames;
        private System.Windows.Forms.CheckBox chkAppendTitleArticles;
        private System.Windows.Forms.CheckBox chkDisplayEdition;
        private System.Windows.Forms.CheckBox chkColorCodeTitles;
        private System.Windows.Forms.Label lblPopupDelay;
        private System.Windows.Forms.TextBox txtPopupDelay;
        private Cyretix.DVDProfilerControls.GradientTabControl gradientTabControl1;
        private Cyretix.DVDProfilerControls.GradientTabPage gradientTabPage1;
        private Cyretix.DVDProfilerControls.GradientTabPage gradientTabPage2;
        private System.Windows.Forms.RichTextBox rtbArticles;
        private System.Windows.Forms.CheckBox chkUseTitleForOriginalTitle;
        private Cyretix.DVDProfilerControls.GradientTabPage gradientTabPage4;
        private System.Windows.Forms.RichTextBox rtbNamePrefixes;
        private Cyretix.DVDProfilerControls.GradientTabPage gradientTabPage3;
        private System.Windows.Forms.RichTextBox rtbNameTitles;
        private Cyretix.DVDProfilerControls.GradientTabPage gradientTabPage5;
        private System.Windows.Forms.RichTextBox rtbNameSuffixes;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkHideMoney;
        private System.Windows.Forms.CheckBox chkTreatWishlistAsOwned;
        private System.Windows.Forms.CheckBox chkSortNumerically;
        private System.Windows.Forms.CheckBox chkUseOriginalTitleOnSummary;
        /// <summary>
        /// The four word lists. Their ToString output fills the matching text boxes when the dialog
        /// opens, and their Values are replaced from the box lines only on OK. The reset handler
        /// reads defaults from them but leaves them unchanged.
        /// </summary>
        private Articles articles = new Articles();
        private NameTitles nameTitles = new NameTitles();
        private NamePrefixes namePrefixes = new NamePrefixes();
        private NameSuffixes nameSuffixes = new NameSuffixes();
        private System.Windows.Forms.CheckBox chkLastNameFirst;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private Cyretix.DVDProfilerControls.GradientTabPage gradientTabPage6;
        private System.Windows.Forms.DataGridView dgAcceptedBirthyears;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem deleteRowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reloadDataFromValsafenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mergeDataFromValsafenToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn Key;
        private System.Windows.Forms.DataGridViewTextBoxColumn Person;
        private System.Windows.Forms.DataGridViewTextBoxColumn BirthYear;
        /// <summary>
        /// Source and store for the birth-year table. GetData builds the table on opening and for
        /// reset, reload and merge, and SaveAcceptableBirthyears writes it on OK.
        /// </summary>
        private AcceptedBirthYearsData acceptedBirthyearsData = new AcceptedBirthYearsData();

        /// <summary>
        /// InitializeComponent has to run first, because every control field is null until it
        /// creates them. The settings and list values set afterwards then overwrite the designer
        /// defaults.
        /// </summary>
        public Options(Valsafen.DVDProfilerPlugin.IDVDProfilerAPI dvdProfilerAPI, Font font)
            : base(dvdProfilerAPI)
        {
            this.InitializeComponent();

            // This must come before ResizeDataGridView, which copies the form font to the grid and
            // measures with it.
            this.Font = font;

            int backgroundGradientTop = DVDProfilerAPI.GetInterfaceColor(1);
            int backgroundGradientBottom = DVDProfilerAPI.GetInterfaceColor(2);

            this.gradientPanel1.ColorTop = ConvertToColor(backgroundGradientTop);
            this.gradientPanel1.ColorBottom = ConvertToColor(backgroundGradientBottom);

            // The tab control uses the panel's two interface colors in reverse order, so its
            // gradient runs the other way.
            this.gradientTabControl1.BackgroundGradientTop = ConvertToColor(DVDProfilerAPI.GetInterfaceColor(2));
            this.gradientTabControl1.BackgroundGradientBottom = ConvertToColor(DVDProfilerAPI.GetInterfaceColor(1));

            this.gradientTabControl1.TabGradientTop = ConvertToColor(DVDProfilerAPI.GetInterfaceColor(10));
            this.gradientTabControl1.TabGradientBottom = ConvertToColor(DVDProfilerAPI.GetInterfaceColor(9));

            this.gradientTabControl1.SetTabPageBackColors(ConvertToColor(DVDProfilerAPI.GetInterfaceColor(0)));

            // set values of controls
            this.chkHideMoney.Checked = Settings.Default.HideMoney;
            this.chkUseOriginalTitleOnSummary.Checked = Settings.Default.UseOriginalTitleOnSummary;
            this.chkAppendTitleArticles.Checked = Settings.Default.AppendTitleArticles;
            this.chkColorCodeNames.Checked = Settings.Default.ColorCodeNames;
            this.chkColorCodeTitles.Checked = Settings.Default.ColorCodeTitles;
            // Setting Checked raises CheckedChanged only when the value changes. The designer
            // starts this box checked, so a stored false runs chkShowPopups_CheckedChanged and
            // disables the delay field, while a stored true leaves the field enabled as designed.
            this.chkShowPopups.Checked = Settings.Default.ShowPopups;
            this.chkDisplayEdition.Checked = Settings.Default.DisplayEdition;
            this.chkUseTitleForOriginalTitle.Checked = Settings.Default.UseTitleForOriginalTitle;
            this.chkTreatWishlistAsOwned.Checked = Settings.Default.TreatWishlistAsOwned;
            this.chkSortNumerically.Checked = Settings.Default.SortNumerically;
            this.chkLastNameFirst.Checked = Settings.Default.LastNameFirst;
            // PopupDelay is stored in milliseconds and shown in seconds, so 1500 appears as "1.5".
            // The text uses the current culture, which matches the culture double.TryParse uses on
            // OK.
            this.txtPopupDelay.Text = (Settings.Default.PopupDelay / 1000.0).ToString();
            this.rtbArticles.Text = this.articles.ToString();
            this.rtbNameTitles.Text = this.nameTitles.ToString();
            this.rtbNamePrefixes.Text = this.namePrefixes.ToString();
            this.rtbNameSuffixes.Text = this.nameSuffixes.ToString();

            // The first argument is true only for reset and the second only for reload and merge.
            // Merge alone passes the current table as the third argument.
            acceptedBirthYears = this.acceptedBirthyearsData.GetData(false, false, null);
            // The constructor binds the table's DefaultView, while the reset, reload and merge
            // handlers bind the table itself.
            dgAcceptedBirthyears.DataSource = acceptedBirthYears.DefaultView;

            // Sizing runs after binding so the columns and rows it measures already hold the data.
            ResizeDataGridView();

            dgAcceptedBirthyears.ColumnHeadersBorderStyle = ProperColumnHeadersBorderStyle;

            // The designer leaves the birth-year tab selected, so the dialog always opens on the
            // first tab.
            this.gradientTabControl1.SelectedIndex = 0;
        }

        /// <summary>
        /// Read from the system message box font on each access. Only the constructor applies it to
        /// the grid headers, and rebinds do not apply it again.
        /// </summary>
        private static DataGridViewHeaderBorderStyle ProperColumnHeadersBorderStyle
        {
            get
            {
                // With Segoe UI as the message box font, header borders are dropped. Any other
                // font gets raised headers.
                return (SystemFonts.MessageBoxFont.Name == "Segoe UI") ?
                    DataGridViewHeaderBorderStyle.None :
                    DataGridViewHeaderBorderStyle.Raised;
            }
        }


        /// <summary>
        /// Fits column widths and row heights to the current data. The constructor calls it, and so
        /// does each reset, reload or merge rebind. Example: in the designer order Key, Person,
        /// Birth Year, Key is hidden and skipped, Person gets a fixed width from its longest cell,
        /// and Birth Year, at DisplayIndex 2, fills the rest. If a user drags Person to the end,
        /// Person fills instead.
        /// </summary>
        private void ResizeDataGridView()
        {
            // The grid takes the form font, so the constructor must set Font before calling this.
            dgAcceptedBirthyears.Font = this.Font;

            DataGridViewColumn lastVisibleColumn = null;
            for (int i = 0; i < dgAcceptedBirthyears.Columns.Count; i++)
            {
                // The last column is picked by DisplayIndex, not by collection index, because
                // users may reorder columns.
                if (dgAcceptedBirthyears.Columns[i].DisplayIndex == dgAcceptedBirthyears.Columns.Count - 1)
                {
                    lastVisibleColumn = dgAcceptedBirthyears.Columns[i];
                }
                // Auto-size is switched off first so AutoResizeColumn sets a fixed width from the
                // current cells. After that, only the last column fills the leftover space.
                dgAcceptedBirthyears.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                // Hidden columns, such as Key, are not measured.
                if (dgAcceptedBirthyears.Columns[i].Visible)
                {
                    dgAcceptedBirthyears.AutoResizeColumn(i, DataGridViewAutoSizeColumnMode.AllCells);
                }
            }

            // Stays null only when no column has the highest display index, for example when the
            // grid has no columns. In that case no column fills.
            if (lastVisibleColumn != null)
            {
                lastVisibleColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            // Rows are sized once here because users cannot resize rows. Rows are also sized again
            // after each rebind.
            for (int i = 0; i < dgAcceptedBirthyears.Rows.Count; i++)
            {
                dgAcceptedBirthyears.AutoResizeRow(i, DataGridViewAutoSizeRowMode.AllCellsExceptHeader);
            }
        }

        /// <summary>
        /// Runs before the form closes with the OK result set on btnOK in the designer. Example:
        /// "2" parses and is stored as 2000, and "2 s" fails, so a message is shown and the dialog
        /// stays open. No range is checked, so "-1" is stored as -1000.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            double popupDelay;
            // If the delay text does not parse, none of the settings below are written, including
            // the word lists and birth years.
            if (double.TryParse(txtPopupDelay.Text, out popupDelay))
            {
                // update settings with values of controls
                Settings.Default.HideMoney = chkHideMoney.Checked;
                Settings.Default.UseOriginalTitleOnSummary = chkUseOriginalTitleOnSummary.Checked;
                Settings.Default.AppendTitleArticles = chkAppendTitleArticles.Checked;
                Settings.Default.ColorCodeNames = chkColorCodeNames.Checked;
                Settings.Default.ColorCodeTitles = chkColorCodeTitles.Checked;
                Settings.Default.ShowPopups = chkShowPopups.Checked;
                Settings.Default.DisplayEdition = chkDisplayEdition.Checked;
                Settings.Default.UseTitleForOriginalTitle = chkUseTitleForOriginalTitle.Checked;
                Settings.Default.TreatWishlistAsOwned = chkTreatWishlistAsOwned.Checked;
                Settings.Default.SortNumerically = chkSortNumerically.Checked;
                Settings.Default.LastNameFirst = chkLastNameFirst.Checked;
                // Seconds are turned back into milliseconds. The cast drops any fraction, so 1.5
                // becomes 1500 and 0.0015 becomes 1.
                Settings.Default.PopupDelay = (int)(popupDelay * 1000.0);
                // Each line of the box becomes one entry, with blank lines kept as they are.
                this.articles.Values = new List<string>(rtbArticles.Lines);
                this.nameTitles.Values = new List<string>(rtbNameTitles.Lines);
                this.namePrefixes.Values = new List<string>(rtbNamePrefixes.Lines);
                this.nameSuffixes.Values = new List<string>(rtbNameSuffixes.Lines);
                // The birth-year table is saved here, before Settings.Default.Save. Reset, reload,
                // merge and row deletes only change the in-memory table until then.
                acceptedBirthyearsData.SaveAcceptableBirthyears(acceptedBirthYears);
                Settings.Default.Save();
            }
            else
            {
                MessageBox.Show(String.Format("{0} is not a valid value.", txtPopupDelay.Text), "Bad data", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // Clearing DialogResult cancels the close that the button's OK result would
                // otherwise cause, so the user can correct the text.
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Also runs from the constructor when the stored ShowPopups is false, because that changes
        /// the designer's checked state.
        /// </summary>
        private void chkShowPopups_CheckedChanged(object sender, System.EventArgs e)
        {
            // The delay field is only editable while popups are on. Its text is still parsed and
            // saved on OK either way.
            if (this.chkShowPopups.Checked)
            {
                this.lblPopupDelay.Enabled = true;
                this.txtPopupDelay.Enabled = true;
            }
            else
            {
                this.lblPopupDelay.Enabled = false;
                this.txtPopupDelay.Enabled = false;
            }
        }

        private void resetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts as OK so that an empty box skips the prompt and goes straight to the reset
            // below.
            DialogResult dialogResult = DialogResult.OK;
            // One context menu is shared by all four word-list boxes. SourceControl tells which
            // box was right-clicked, and its Name selects the list. Renaming a box in the designer
            // breaks this match.
            ContextMenuStrip ownerItem = (sender as ToolStripMenuItem).Owner as ContextMenuStrip;
            string sourceControlName = ownerItem.SourceControl.Name;
            RichTextBox richTextBox;
            // Typed as MyCollections so the same code can take defaults from any of the four
            // lists.
            MyCollections collection;

            if (sourceControlName == "rtbArticles")
            {
                richTextBox = rtbArticles;
                collection = articles;
            }
            else if (sourceControlName == "rtbNameTitles")
            {
                richTextBox = rtbNameTitles;
                collection = nameTitles;
            }
            else if (sourceControlName == "rtbNamePrefixes")
            {
                richTextBox = rtbNamePrefixes;
                collection = namePrefixes;
            }
            else if (sourceControlName == "rtbNameSuffixes")
            {
                richTextBox = rtbNameSuffixes;
                collection = nameSuffixes;
            }
            else
            {   // can't happen
                // Any other source name ends the handler with nothing changed.
                return;
            }

            // An empty box is filled with defaults without asking. There is nothing to lose.
            if (!String.IsNullOrEmpty(richTextBox.Text))
            {
                dialogResult = MessageBox.Show("Are you sure you want to replace the current entries with the default values?", "Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            }

            if (dialogResult == DialogResult.OK)
            {
                // Only the text box changes here. The list object itself is updated from the box
                // text on OK.
                richTextBox.Lines = collection.GetDefaultValues().ToArray();
            }
        }

        /// <summary>
        /// The enabled state is decided from the selection when the right button is released over
        /// the grid. Left clicks leave it as it was.
        /// </summary>
        private void dgAcceptedBirthyears_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Delete is enabled only when whole rows are selected. Cell selections alone do
                // not count.
                if (dgAcceptedBirthyears.SelectedRows.Count > 0)
                {
                    deleteRowToolStripMenuItem.Enabled = true;
                }
                else
                {
                    deleteRowToolStripMenuItem.Enabled = false;                
                }
            }
        }

        /// <summary>
        /// Reset always asks for confirmation, even when the grid is empty.
        /// </summary>
        private void resetToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Are you sure you want to replace the current entries with the default values?", "Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result == DialogResult.OK)
            {
                // reset
                this.acceptedBirthYears = acceptedBirthyearsData.GetData(true, false, null);
                // The new table is bound directly, replacing the DefaultView bound in the
                // constructor, and the grid is then sized again for the new rows.
                dgAcceptedBirthyears.DataSource = acceptedBirthYears;
                ResizeDataGridView();
            }
        }

        /// <summary>
        /// After confirmation, replaces the whole table with fetched values. Unlike merge, it
        /// passes no current table, so rows added or edited here no longer show in the grid.
        /// </summary>
        private void reloadDataFromValsafenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Are you sure you want to replace the current entries with the values from Valsafen?", "Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result == DialogResult.OK)
            {
                // reset
                this.Cursor = Cursors.WaitCursor;
                // Reloading can take a while, so a wait cursor is shown until the grid is rebound.
                this.acceptedBirthYears = acceptedBirthyearsData.GetData(false, true, null);
                dgAcceptedBirthyears.DataSource = acceptedBirthYears;
                ResizeDataGridView();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Follows the same flow as the reload handler and differs only in the table argument.
        /// </summary>
        private void mergeDataFromValsafenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("Are you sure you want to merge the current entries with the values from Valsafen?", "Confirm", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;
                // The current table is passed in so the fetched rows are combined with it, not
                // swapped in for it.
                this.acceptedBirthYears = acceptedBirthyearsData.GetData(false, true, this.acceptedBirthYears);
                dgAcceptedBirthyears.DataSource = acceptedBirthYears;
                ResizeDataGridView();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Acts only on whole selected rows, the same condition the MouseUp handler uses to enable
        /// this item.
        /// </summary>
        private void deleteRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgAcceptedBirthyears.SelectedRows)
            {
                // The grid's placeholder row for new entries cannot be removed, so it is skipped.
                if (!row.IsNewRow)
                {
                    // Deleted from the bound table, which the grid follows: under Mono, removing
                    // only the grid's row left the table as it was, and OK saved the row again.
                    ((System.Data.DataRowView)row.DataBoundItem).Delete();
                }
            }
        }

        #region Dispose

        /// <summary>
        /// When called from Dispose(), disposes the components container, then lets the base form
        /// dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-built layout that creates each control, sets its text, tooltip and position,
        /// and hooks the event handlers above. All four word-list boxes share one context menu,
        /// which resetToolStripMenuItem_Click tells apart by Name. The grid columns bind to table
        /// columns named Key, Name and Birth Year, so those names must match the table GetData
        /// returns. The designer selects the last tab, and the constructor overrides that.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Options));
            this.gradientPanel1 = new Cyretix.DVDProfilerControls.GradientPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkTreatWishlistAsOwned = new System.Windows.Forms.CheckBox();
            this.chkShowPopups = new System.Windows.Forms.CheckBox();
            this.lblPopupDelay = new System.Windows.Forms.Label();
            this.txtPopupDelay = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkColorCodeNames = new System.Windows.Forms.CheckBox();
            this.chkLastNameFirst = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkAppendTitleArticles = new System.Windows.Forms.CheckBox();
            this.chkDisplayEdition = new System.Windows.Forms.CheckBox();
            this.chkColorCodeTitles = new System.Windows.Forms.CheckBox();
            this.chkUseTitleForOriginalTitle = new System.Windows.Forms.CheckBox();
            this.chkSortNumerically = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkHideMoney = new System.Windows.Forms.CheckBox();
            this.chkUseOriginalTitleOnSummary = new System.Windows.Forms.CheckBox();
            this.gradientTabControl1 = new Cyretix.DVDProfilerControls.GradientTabControl();
            this.gradientTabPage6 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.dgAcceptedBirthyears = new System.Windows.Forms.DataGridView();
            this.Key = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Person = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BirthYear = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resetToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.reloadDataFromValsafenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mergeDataFromValsafenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gradientTabPage1 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.gradientTabPage2 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.rtbArticles = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gradientTabPage3 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.rtbNameTitles = new System.Windows.Forms.RichTextBox();
            this.gradientTabPage4 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.rtbNamePrefixes = new System.Windows.Forms.RichTextBox();
            this.gradientTabPage5 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.rtbNameSuffixes = new System.Windows.Forms.RichTextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gradientPanel1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gradientTabControl1.SuspendLayout();
            this.gradientTabPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAcceptedBirthyears)).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            this.gradientTabPage1.SuspendLayout();
            this.gradientTabPage2.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.gradientTabPage3.SuspendLayout();
            this.gradientTabPage4.SuspendLayout();
            this.gradientTabPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.gradientPanel1.ColorBottom = System.Drawing.Color.Wheat;
            this.gradientPanel1.ColorTop = System.Drawing.Color.Black;
            this.gradientPanel1.Controls.Add(this.btnCancel);
            this.gradientPanel1.Controls.Add(this.btnOK);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 418);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(365, 50);
            this.gradientPanel1.TabIndex = 100;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(278, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 102;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(197, 15);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 101;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox5.Controls.Add(this.chkTreatWishlistAsOwned);
            this.groupBox5.Controls.Add(this.chkShowPopups);
            this.groupBox5.Controls.Add(this.lblPopupDelay);
            this.groupBox5.Controls.Add(this.txtPopupDelay);
            this.groupBox5.Location = new System.Drawing.Point(9, 296);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(341, 89);
            this.groupBox5.TabIndex = 13;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Miscellaneous";
            // 
            // chkTreatWishlistAsOwned
            // 
            this.chkTreatWishlistAsOwned.AutoSize = true;
            this.chkTreatWishlistAsOwned.Location = new System.Drawing.Point(6, 19);
            this.chkTreatWishlistAsOwned.Name = "chkTreatWishlistAsOwned";
            this.chkTreatWishlistAsOwned.Size = new System.Drawing.Size(224, 17);
            this.chkTreatWishlistAsOwned.TabIndex = 14;
            this.chkTreatWishlistAsOwned.Text = "Treat Ordered / Wishlist profiles as owned";
            this.toolTip1.SetToolTip(this.chkTreatWishlistAsOwned, resources.GetString("chkTreatWishlistAsOwned.ToolTip"));
            this.chkTreatWishlistAsOwned.UseVisualStyleBackColor = true;
            // 
            // chkShowPopups
            // 
            this.chkShowPopups.AutoSize = true;
            this.chkShowPopups.Checked = true;
            this.chkShowPopups.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowPopups.Location = new System.Drawing.Point(6, 42);
            this.chkShowPopups.Name = "chkShowPopups";
            this.chkShowPopups.Size = new System.Drawing.Size(207, 17);
            this.chkShowPopups.TabIndex = 15;
            this.chkShowPopups.Text = "Show popups when hovering over title";
            this.toolTip1.SetToolTip(this.chkShowPopups, "When checked, this will display a popup with basic information about\r\nthe DVD whe" +
                    "n hovering over a title.");
            this.chkShowPopups.UseVisualStyleBackColor = true;
            this.chkShowPopups.CheckedChanged += new System.EventHandler(this.chkShowPopups_CheckedChanged);
            // 
            // lblPopupDelay
            // 
            this.lblPopupDelay.AutoSize = true;
            this.lblPopupDelay.Location = new System.Drawing.Point(3, 68);
            this.lblPopupDelay.Name = "lblPopupDelay";
            this.lblPopupDelay.Size = new System.Drawing.Size(140, 13);
            this.lblPopupDelay.TabIndex = 16;
            this.lblPopupDelay.Text = "Title popup delay (seconds):";
            this.toolTip1.SetToolTip(this.lblPopupDelay, "You can change this value to change how long you must hover over a\r\ntitle before " +
                    "the popup appears.");
            // 
            // txtPopupDelay
            // 
            this.txtPopupDelay.Location = new System.Drawing.Point(149, 65);
            this.txtPopupDelay.Name = "txtPopupDelay";
            this.txtPopupDelay.Size = new System.Drawing.Size(61, 20);
            this.txtPopupDelay.TabIndex = 17;
            this.toolTip1.SetToolTip(this.txtPopupDelay, "You can change this value to change how long you must hover over a\r\ntitle before " +
                    "the popup appears.");
            // 
            // groupBox4
            // 
            this.groupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox4.Controls.Add(this.chkColorCodeNames);
            this.groupBox4.Controls.Add(this.chkLastNameFirst);
            this.groupBox4.Location = new System.Drawing.Point(9, 223);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(341, 67);
            this.groupBox4.TabIndex = 10;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Names";
            // 
            // chkColorCodeNames
            // 
            this.chkColorCodeNames.AutoSize = true;
            this.chkColorCodeNames.Checked = true;
            this.chkColorCodeNames.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkColorCodeNames.Location = new System.Drawing.Point(6, 19);
            this.chkColorCodeNames.Name = "chkColorCodeNames";
            this.chkColorCodeNames.Size = new System.Drawing.Size(169, 17);
            this.chkColorCodeNames.TabIndex = 11;
            this.chkColorCodeNames.Text = "Color-code cast && crew names";
            this.toolTip1.SetToolTip(this.chkColorCodeNames, "When checked, this will color code cast and crew names like in the\r\nmain program" +
                    ".");
            this.chkColorCodeNames.UseVisualStyleBackColor = true;
            // 
            // chkLastNameFirst
            // 
            this.chkLastNameFirst.AutoSize = true;
            this.chkLastNameFirst.Location = new System.Drawing.Point(6, 42);
            this.chkLastNameFirst.Name = "chkLastNameFirst";
            this.chkLastNameFirst.Size = new System.Drawing.Size(190, 17);
            this.chkLastNameFirst.TabIndex = 12;
            this.chkLastNameFirst.Text = "Display names as Last, First Middle";
            this.toolTip1.SetToolTip(this.chkLastNameFirst, "When checked, names will be displayed as \"Last, First\r\nMiddle\".  Otherwise they\'re" +
                    " displayed as \"First Middle\r\nLast\".");
            this.chkLastNameFirst.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.chkAppendTitleArticles);
            this.groupBox3.Controls.Add(this.chkDisplayEdition);
            this.groupBox3.Controls.Add(this.chkColorCodeTitles);
            this.groupBox3.Controls.Add(this.chkUseTitleForOriginalTitle);
            this.groupBox3.Controls.Add(this.chkSortNumerically);
            this.groupBox3.Location = new System.Drawing.Point(9, 82);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(341, 135);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Titles";
            // 
            // chkAppendTitleArticles
            // 
            this.chkAppendTitleArticles.AutoSize = true;
            this.chkAppendTitleArticles.Checked = true;
            this.chkAppendTitleArticles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkAppendTitleArticles.Location = new System.Drawing.Point(6, 19);
            this.chkAppendTitleArticles.Name = "chkAppendTitleArticles";
            this.chkAppendTitleArticles.Size = new System.Drawing.Size(118, 17);
            this.chkAppendTitleArticles.TabIndex = 5;
            this.chkAppendTitleArticles.Text = "Append title articles";
            this.toolTip1.SetToolTip(this.chkAppendTitleArticles, "When checked, \"The Lion King\" would be displayed as \r\n\"Lion King, The\".\r\n\r\nYou can" +
                    " customize which articles are recognized on the\r\nArticles tab.");
            this.chkAppendTitleArticles.UseVisualStyleBackColor = true;
            // 
            // chkDisplayEdition
            // 
            this.chkDisplayEdition.AutoSize = true;
            this.chkDisplayEdition.Location = new System.Drawing.Point(6, 42);
            this.chkDisplayEdition.Name = "chkDisplayEdition";
            this.chkDisplayEdition.Size = new System.Drawing.Size(95, 17);
            this.chkDisplayEdition.TabIndex = 6;
            this.chkDisplayEdition.Text = "Display Edition";
            this.toolTip1.SetToolTip(this.chkDisplayEdition, "When checked, this will append the edition to the title as in\r\n\"101 Dalmations: Pla" +
                    "tinum Edition\"");
            this.chkDisplayEdition.UseVisualStyleBackColor = true;
            // 
            // chkColorCodeTitles
            // 
            this.chkColorCodeTitles.AutoSize = true;
            this.chkColorCodeTitles.Checked = true;
            this.chkColorCodeTitles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkColorCodeTitles.Location = new System.Drawing.Point(6, 65);
            this.chkColorCodeTitles.Name = "chkColorCodeTitles";
            this.chkColorCodeTitles.Size = new System.Drawing.Size(101, 17);
            this.chkColorCodeTitles.TabIndex = 7;
            this.chkColorCodeTitles.Text = "Color-code titles";
            this.toolTip1.SetToolTip(this.chkColorCodeTitles, "When checked, this will display HD DVD titles in red and Blu-ray\r\ntitles in blue." +
                    "");
            this.chkColorCodeTitles.UseVisualStyleBackColor = true;
            // 
            // chkUseTitleForOriginalTitle
            // 
            this.chkUseTitleForOriginalTitle.AutoSize = true;
            this.chkUseTitleForOriginalTitle.Location = new System.Drawing.Point(6, 88);
            this.chkUseTitleForOriginalTitle.Name = "chkUseTitleForOriginalTitle";
            this.chkUseTitleForOriginalTitle.Size = new System.Drawing.Size(197, 17);
            this.chkUseTitleForOriginalTitle.TabIndex = 8;
            this.chkUseTitleForOriginalTitle.Text = "Use Title when Original Title is blank";
            this.toolTip1.SetToolTip(this.chkUseTitleForOriginalTitle, "When checked, this will display Title instead of Original Title\r\nif the Original T" +
                    "itle is blank.  Otherwise it will display nothing\r\nfor the Original title.");
            this.chkUseTitleForOriginalTitle.UseVisualStyleBackColor = true;
            // 
            // chkSortNumerically
            // 
            this.chkSortNumerically.AutoSize = true;
            this.chkSortNumerically.Checked = true;
            this.chkSortNumerically.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSortNumerically.Location = new System.Drawing.Point(6, 111);
            this.chkSortNumerically.Name = "chkSortNumerically";
            this.chkSortNumerically.Size = new System.Drawing.Size(226, 17);
            this.chkSortNumerically.TabIndex = 9;
            this.chkSortNumerically.Text = "Sort titles starting with numbers numerically";
            this.toolTip1.SetToolTip(this.chkSortNumerically, resources.GetString("chkSortNumerically.ToolTip"));
            this.chkSortNumerically.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.chkHideMoney);
            this.groupBox2.Controls.Add(this.chkUseOriginalTitleOnSummary);
            this.groupBox2.Location = new System.Drawing.Point(9, 9);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(341, 67);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Summary Tab";
            // 
            // chkHideMoney
            // 
            this.chkHideMoney.AutoSize = true;
            this.chkHideMoney.Checked = true;
            this.chkHideMoney.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHideMoney.Location = new System.Drawing.Point(6, 19);
            this.chkHideMoney.Name = "chkHideMoney";
            this.chkHideMoney.Size = new System.Drawing.Size(193, 17);
            this.chkHideMoney.TabIndex = 2;
            this.chkHideMoney.Text = "Hide financial data on Summary tab";
            this.toolTip1.SetToolTip(this.chkHideMoney, "When checked, this will hide the total SRP and purchase\r\nprice on the Summary tab" +
                    " for those who\'d rather not\r\nknow.");
            this.chkHideMoney.UseVisualStyleBackColor = true;
            // 
            // chkUseOriginalTitleOnSummary
            // 
            this.chkUseOriginalTitleOnSummary.AutoSize = true;
            this.chkUseOriginalTitleOnSummary.Location = new System.Drawing.Point(6, 42);
            this.chkUseOriginalTitleOnSummary.Name = "chkUseOriginalTitleOnSummary";
            this.chkUseOriginalTitleOnSummary.Size = new System.Drawing.Size(185, 17);
            this.chkUseOriginalTitleOnSummary.TabIndex = 3;
            this.chkUseOriginalTitleOnSummary.Text = "Use Original Title on Summary tab";
            this.toolTip1.SetToolTip(this.chkUseOriginalTitleOnSummary, "When checked, this will use the Original Title on the\r\nSummary tab or the Title i" +
                    "f the Original Title is blank.");
            this.chkUseOriginalTitleOnSummary.UseVisualStyleBackColor = true;
            // 
            // gradientTabControl1
            // 
            this.gradientTabControl1.Alignment = System.Windows.Forms.TabAlignment.Top;
            this.gradientTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right;
            this.gradientTabControl1.BackgroundGradientBottom = System.Drawing.Color.FromArgb(219, 235, 254);
            this.gradientTabControl1.BackgroundGradientTop = System.Drawing.Color.FromArgb(130, 169, 226);
            this.gradientTabControl1.Location = new System.Drawing.Point(0, 0);
            this.gradientTabControl1.Name = "gradientTabControl1";
            this.gradientTabControl1.SelectedIndex = 5;
            this.gradientTabControl1.SelectedTab = this.gradientTabPage6;
            this.gradientTabControl1.Size = new System.Drawing.Size(365, 417);
            this.gradientTabControl1.TabGradientBottom = System.Drawing.Color.FromArgb(238, 245, 254);
            this.gradientTabControl1.TabGradientTop = System.Drawing.Color.FromArgb(255, 255, 255);
            this.gradientTabControl1.TabHoverGradientBottom = System.Drawing.Color.FromArgb(255, 214, 155);
            this.gradientTabControl1.TabHoverGradientTop = System.Drawing.Color.FromArgb(255, 246, 214);
            this.gradientTabControl1.TabIndex = 9;
            this.gradientTabControl1.TabPages.AddRange(new Cyretix.DVDProfilerControls.GradientTabPage[] {
            this.gradientTabPage1,
            this.gradientTabPage2,
            this.gradientTabPage3,
            this.gradientTabPage4,
            this.gradientTabPage5,
            this.gradientTabPage6});
            // 
            // gradientTabPage6
            // 
            this.gradientTabPage6.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage6.Controls.Add(this.dgAcceptedBirthyears);
            this.gradientTabPage6.Name = "gradientTabPage6";
            this.gradientTabPage6.Size = new System.Drawing.Size(359, 388);
            this.gradientTabPage6.Text = "Accepted Birth Years";
            // 
            // dgAcceptedBirthyears
            // 
            this.dgAcceptedBirthyears.AllowUserToOrderColumns = true;
            this.dgAcceptedBirthyears.AllowUserToResizeRows = false;
            this.dgAcceptedBirthyears.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgAcceptedBirthyears.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgAcceptedBirthyears.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Key,
            this.Person,
            this.BirthYear});
            this.dgAcceptedBirthyears.ContextMenuStrip = this.contextMenuStrip2;
            this.dgAcceptedBirthyears.Location = new System.Drawing.Point(9, 9);
            this.dgAcceptedBirthyears.Name = "dgAcceptedBirthyears";
            this.dgAcceptedBirthyears.Size = new System.Drawing.Size(341, 376);
            this.dgAcceptedBirthyears.TabIndex = 0;
            this.toolTip1.SetToolTip(this.dgAcceptedBirthyears, resources.GetString("dgAcceptedBirthyears.ToolTip"));
            this.dgAcceptedBirthyears.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgAcceptedBirthyears_MouseUp);
            // 
            // Key
            // 
            this.Key.DataPropertyName = "Key";
            this.Key.HeaderText = "Key";
            this.Key.Name = "Key";
            this.Key.Visible = false;
            // 
            // Person
            // 
            this.Person.DataPropertyName = "Name";
            this.Person.HeaderText = "Name";
            this.Person.Name = "Person";
            // 
            // BirthYear
            // 
            this.BirthYear.DataPropertyName = "Birth Year";
            this.BirthYear.HeaderText = "Birth Year";
            this.BirthYear.Name = "BirthYear";
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetToolStripMenuItem1,
            this.reloadDataFromValsafenToolStripMenuItem,
            this.mergeDataFromValsafenToolStripMenuItem,
            this.deleteRowToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            this.contextMenuStrip2.Size = new System.Drawing.Size(248, 92);
            // 
            // resetToolStripMenuItem1
            // 
            this.resetToolStripMenuItem1.Name = "resetToolStripMenuItem1";
            this.resetToolStripMenuItem1.Size = new System.Drawing.Size(247, 22);
            this.resetToolStripMenuItem1.Text = "Reset Default Data";
            this.resetToolStripMenuItem1.Click += new System.EventHandler(this.resetToolStripMenuItem1_Click);
            // 
            // reloadDataFromValsafenToolStripMenuItem
            // 
            this.reloadDataFromValsafenToolStripMenuItem.Name = "reloadDataFromValsafenToolStripMenuItem";
            this.reloadDataFromValsafenToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.reloadDataFromValsafenToolStripMenuItem.Text = "Overwrite With Data from Valsafen";
            this.reloadDataFromValsafenToolStripMenuItem.Click += new System.EventHandler(this.reloadDataFromValsafenToolStripMenuItem_Click);
            // 
            // mergeDataFromValsafenToolStripMenuItem
            // 
            this.mergeDataFromValsafenToolStripMenuItem.Name = "mergeDataFromValsafenToolStripMenuItem";
            this.mergeDataFromValsafenToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.mergeDataFromValsafenToolStripMenuItem.Text = "Merge With Data from Valsafen";
            this.mergeDataFromValsafenToolStripMenuItem.Click += new System.EventHandler(this.mergeDataFromValsafenToolStripMenuItem_Click);
            // 
            // deleteRowToolStripMenuItem
            // 
            this.deleteRowToolStripMenuItem.Name = "deleteRowToolStripMenuItem";
            this.deleteRowToolStripMenuItem.Size = new System.Drawing.Size(247, 22);
            this.deleteRowToolStripMenuItem.Text = "Delete Rows";
            this.deleteRowToolStripMenuItem.Click += new System.EventHandler(this.deleteRowToolStripMenuItem_Click);
            // 
            // gradientTabPage1
            // 
            this.gradientTabPage1.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage1.Controls.Add(this.groupBox5);
            this.gradientTabPage1.Controls.Add(this.groupBox4);
            this.gradientTabPage1.Controls.Add(this.groupBox2);
            this.gradientTabPage1.Controls.Add(this.groupBox3);
            this.gradientTabPage1.Name = "gradientTabPage1";
            this.gradientTabPage1.Size = new System.Drawing.Size(359, 388);
            this.gradientTabPage1.Text = "Display";
            // 
            // gradientTabPage2
            // 
            this.gradientTabPage2.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage2.Controls.Add(this.rtbArticles);
            this.gradientTabPage2.Name = "gradientTabPage2";
            this.gradientTabPage2.Size = new System.Drawing.Size(369, 416);
            this.gradientTabPage2.Text = "Articles";
            // 
            // rtbArticles
            // 
            this.rtbArticles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbArticles.ContextMenuStrip = this.contextMenuStrip1;
            this.rtbArticles.Location = new System.Drawing.Point(9, 9);
            this.rtbArticles.Name = "rtbArticles";
            this.rtbArticles.Size = new System.Drawing.Size(351, 398);
            this.rtbArticles.TabIndex = 0;
            this.rtbArticles.Text = "";
            this.toolTip1.SetToolTip(this.rtbArticles, "These are the articles that the plugin will use to format titles.\r\n\r\nIf you ever w" +
                    "ish to reset them back to the defaults, right click\r\nand choose Reset.");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(114, 26);
            // 
            // resetToolStripMenuItem
            // 
            this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
            this.resetToolStripMenuItem.Size = new System.Drawing.Size(113, 22);
            this.resetToolStripMenuItem.Text = "Reset";
            this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
            // 
            // gradientTabPage3
            // 
            this.gradientTabPage3.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage3.Controls.Add(this.rtbNameTitles);
            this.gradientTabPage3.Name = "gradientTabPage3";
            this.gradientTabPage3.Size = new System.Drawing.Size(369, 416);
            this.gradientTabPage3.Text = "Name Titles";
            // 
            // rtbNameTitles
            // 
            this.rtbNameTitles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbNameTitles.ContextMenuStrip = this.contextMenuStrip1;
            this.rtbNameTitles.Location = new System.Drawing.Point(9, 9);
            this.rtbNameTitles.Name = "rtbNameTitles";
            this.rtbNameTitles.Size = new System.Drawing.Size(351, 398);
            this.rtbNameTitles.TabIndex = 0;
            this.rtbNameTitles.Text = "";
            this.toolTip1.SetToolTip(this.rtbNameTitles, resources.GetString("rtbNameTitles.ToolTip"));
            // 
            // gradientTabPage4
            // 
            this.gradientTabPage4.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage4.Controls.Add(this.rtbNamePrefixes);
            this.gradientTabPage4.Name = "gradientTabPage4";
            this.gradientTabPage4.Size = new System.Drawing.Size(359, 388);
            this.gradientTabPage4.Text = "Name Prefixes";
            // 
            // rtbNamePrefixes
            // 
            this.rtbNamePrefixes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbNamePrefixes.ContextMenuStrip = this.contextMenuStrip1;
            this.rtbNamePrefixes.Location = new System.Drawing.Point(9, 9);
            this.rtbNamePrefixes.Name = "rtbNamePrefixes";
            this.rtbNamePrefixes.Size = new System.Drawing.Size(341, 370);
            this.rtbNamePrefixes.TabIndex = 0;
            this.rtbNamePrefixes.Text = "";
            this.toolTip1.SetToolTip(this.rtbNamePrefixes, resources.GetString("rtbNamePrefixes.ToolTip"));
            // 
            // gradientTabPage5
            // 
            this.gradientTabPage5.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage5.Controls.Add(this.rtbNameSuffixes);
            this.gradientTabPage5.Name = "gradientTabPage5";
            this.gradientTabPage5.Size = new System.Drawing.Size(359, 388);
            this.gradientTabPage5.Text = "Name Suffixes";
            // 
            // rtbNameSuffixes
            // 
            this.rtbNameSuffixes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbNameSuffixes.ContextMenuStrip = this.contextMenuStrip1;
            this.rtbNameSuffixes.Location = new System.Drawing.Point(9, 9);
            this.rtbNameSuffixes.Name = "rtbNameSuffixes";
            this.rtbNameSuffixes.Size = new System.Drawing.Size(341, 370);
            this.rtbNameSuffixes.TabIndex = 0;
            this.rtbNameSuffixes.Text = "";
            this.toolTip1.SetToolTip(this.rtbNameSuffixes, resources.GetString("rtbNameSuffixes.ToolTip"));
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 30000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // Options
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(365, 468);
            this.Controls.Add(this.gradientTabControl1);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "Options";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.gradientPanel1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.gradientTabControl1.ResumeLayout(false);
            this.gradientTabPage6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgAcceptedBirthyears)).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            this.gradientTabPage1.ResumeLayout(false);
            this.gradientTabPage2.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.gradientTabPage3.ResumeLayout(false);
            this.gradientTabPage4.ResumeLayout(false);
            this.gradientTabPage5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

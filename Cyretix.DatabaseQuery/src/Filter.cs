/*
 * Shows a modal dialog for editing the filter settings held on a Profiles object. The constructor
 * copies each setting from Profiles into check boxes, three And/Or radio pairs and two tri-state
 * trees, one for tags and one for genres. The OK click handler calls SaveFilters, which copies the
 * same settings back to Profiles. ClearFilters resets one tab or all tabs to fixed defaults, and
 * is reached from the context menus and from click handlers. LayoutControls sizes the groups and
 * trees to the selected tab after setup, on every tab change and on every form resize.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Cyretix.DVDProfilerControls;
using Cyretix.DatabaseQuery.Properties;
using Valsafen.DVDProfilerPlugin;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// Form that allows the user to set filters for profiles.
    /// </summary>
    [ComVisible(false)]
    public class Filter : DVDProfilerForm
    {
        /// <summary>
        /// Assigned once in the constructor and read only there and in SaveFilters. The ref
        /// parameter is never reassigned, so this field and the caller's variable refer to the same
        /// object.
        /// </summary>
        private Profiles profiles;

        /// <summary>
        /// Whether to OR the checked boxsets or use the selected boxsets's member's tags
        /// </summary>
        public bool FilterOrCheckedBoxsets
        {
            get
            {
                // Reads the control live, so the result is whatever the user last clicked rather
                // than the value loaded from profiles.
                return rdoOrBoxsets.Checked;
            }
            set
            {
                rdoOrBoxsets.Checked = value;
                // Both radio buttons are set explicitly so the And choice is selected whenever Or
                // is not, and the pair never shows neither option selected.
                rdoAndBoxsets.Checked = !value;
            }
        }

        /// <summary>
        /// Checked tags used to filter profiles.
        /// </summary>
        public List<string> FilterCheckedTags
        {
            get
            {
                // The list comes from TreeViewTriState, based on the current state of its nodes,
                // and SaveFilters passes it straight to profiles.FilterCheckedTags.
                return treeTags.CheckedTags;
            }
            set
            {
                treeTags.CheckedTags = value;
            }
        }

        /// <summary>
        /// Unchecked tags used to filter profiles.
        /// </summary>
        public List<string> FilterUncheckedTags
        {
            get
            {
                return treeTags.UncheckedTags;
            }
            set
            {
                treeTags.UncheckedTags = value;
            }
        }

        /// <summary>
        /// Whether to OR the tags or AND them when filtering profiles.
        /// </summary>
        public bool FilterOrChecked
        {
            get
            {
                return rdoOr.Checked;
            }
            set
            {
                rdoOr.Checked = value;
                // Both buttons are set so that false selects And rather than leaving the pair with
                // no choice shown.
                rdoAnd.Checked = !value;
            }
        }

        /// <summary>
        /// Checked tags used to filter profiles by genre.
        /// </summary>
        public List<string> FilterCheckedTagsGenres
        {
            get
            {
                return treeGenres.CheckedTags;
            }
            set
            {
                treeGenres.CheckedTags = value;
            }
        }

        /// <summary>
        /// Unchecked tags used to filter profiles by genre.
        /// </summary>
        public List<string> FilterUncheckedTagsGenres
        {
            get
            {
                return treeGenres.UncheckedTags;
            }
            set
            {
                treeGenres.UncheckedTags = value;
            }
        }

        /// <summary>
        /// Whether to OR the tags or AND them when filtering profiles by genre.
        /// </summary>
        public bool FilterOrCheckedGenres
        {
            get
            {
                return rdoOrGenre.Checked;
            }
            set
            {
                rdoOrGenre.Checked = value;
                // Both genre radio buttons are set so that a false value selects And for genres.
                rdoAndGenre.Checked = !value;
            }
        }

        /// <summary>
        /// Creates a new instance of the Filter dialog.
        /// </summary>
        /// <param name="dvdProfilerAPI">Valsafen.DVDProfilerPlugin.IDVDProfilerAPI</param>
        /// <param name="_profiles">Profiles loaded that can be filtered.</param>
        /// <param name="font">Font</param>
        public Filter(IDVDProfilerAPI dvdProfilerAPI, ref Profiles _profiles, Font font)
            : base(dvdProfilerAPI)
        {
            // This must run first, because every control field used below is null until
            // InitializeComponent creates it.
            InitializeComponent();

            // The dialog keeps the caller's Profiles object and writes the chosen filters back to
            // it in SaveFilters. Cancel never calls SaveFilters, so it leaves the settings as they
            // were.
            profiles = _profiles;

            // Child controls that do not set their own Font inherit this one, so it also affects
            // the control sizes that LayoutControls reads later.
            this.Font = font;

            // Color tabs
            int colorTop = DVDProfilerAPI.GetInterfaceColor(1);
            // The same two interface colors are used top-to-bottom for the button panel and then
            // reversed, 2 over 1, for the tab control background below.
            int colorBottom = DVDProfilerAPI.GetInterfaceColor(2);

            // ConvertToColor turns the int returned by the API into a Color, which replaces the
            // designer's fixed gradient colors.
            gradientPanel1.ColorTop = ConvertToColor(colorTop);
            gradientPanel1.ColorBottom = ConvertToColor(colorBottom);

            gradientTabControl1.BackgroundGradientTop = ConvertToColor(
                DVDProfilerAPI.GetInterfaceColor(2));
            gradientTabControl1.BackgroundGradientBottom = ConvertToColor(
                DVDProfilerAPI.GetInterfaceColor(1));

            // The tab strip uses its own pair of interface colors, 10 on top and 9 at the bottom.
            gradientTabControl1.TabGradientTop = ConvertToColor(
                DVDProfilerAPI.GetInterfaceColor(10));
            gradientTabControl1.TabGradientBottom = ConvertToColor(
                DVDProfilerAPI.GetInterfaceColor(9));

            // Every tab page gets the same back color from interface color 0, which replaces the
            // designer's AliceBlue.
            gradientTabControl1.SetTabPageBackColors(ConvertToColor(
                DVDProfilerAPI.GetInterfaceColor(0)));

            // Load Tags from profiles.
            treeTags.Tags = profiles.AllTags;

            // The genre tree is filled from the fixed Genres collection, while the tag tree is
            // filled from tags found in the loaded profiles.
            IDataCollection genres = new Genres();
            List<string> g_Tags = genres.Values;
            // The table's empty entry 0 is already left out of the list (ReadConstants), so every
            // entry is a tree node.

            treeGenres.Tags = g_Tags;

            // Initialize data.
            chkOwned.CheckState = profiles.FilterOwned;
            chkOrdered.CheckState = profiles.FilterOrdered;
            chkWishlist.CheckState = profiles.FilterWishlist;
            chkCustom.CheckState = profiles.FilterCustom;

            // Settings are loaded only after both trees have their Tags set, so the checked and
            // unchecked tag lists can be applied to nodes that already exist.
            FilterOrCheckedBoxsets = profiles.FilterOrCheckedBoxsets;
            FilterCheckedTags = profiles.FilterCheckedTags;
            FilterUncheckedTags = profiles.FilterUncheckedTags;
            FilterOrChecked = profiles.FilterOrChecked;

            // Whole CheckState values are copied, so an Indeterminate value stored on profiles is
            // shown as is, even on boxes that are not ThreeState in the designer.
            chkDVD.CheckState = profiles.FilterDVD;
            chkHDDVD.CheckState = profiles.FilterHDDVD;
            chkHDDVDCombo.CheckState = profiles.FilterHDDVDCombo;
            chkBluRay.CheckState = profiles.FilterBluRay;
            chkBluRayCombo.CheckState = profiles.FilterBluRayCombo;
            chkMediaTypeCustom.CheckState = profiles.FilterMediaTypeCustom;
            
            // These three boxes and the collection-number box are ThreeState, so the user can also
            // cycle them to Indeterminate.
            chkProfilesStandard.CheckState = profiles.FilterProfilesStandard;
            chkProfilesBoxsets.CheckState = profiles.FilterProfilesBoxsets;
            chkProfilesChildren.CheckState = profiles.FilterProfilesChildren;
            chkCollectionNumbers.CheckState = profiles.FilterCollectionNumbers;

            // Genre settings are applied in the same order as the tag tab: checked list, then
            // unchecked list, then the And/Or pair.
            FilterCheckedTagsGenres = profiles.FilterCheckedTagsGenres;
            FilterUncheckedTagsGenres = profiles.FilterUncheckedTagsGenres;
            FilterOrCheckedGenres = profiles.FilterOrCheckedGenres;

            // The dialog always opens on the General tab, whatever tab was selected when it was
            // last closed.
            gradientTabControl1.SelectedIndex = 0;

            // Add extra context menu items
            treeTags.ContextMenuStrip.Items.AddRange(GetExtraContextMenuItems());

            // Each call builds new item instances, because a ToolStripItem belongs to only one
            // ToolStrip. Sharing one array between the trees would move the items off treeTags's
            // menu.
            treeGenres.ContextMenuStrip.Items.AddRange(GetExtraContextMenuItems());

            // Layout runs here because it sizes controls relative to the selected tab and the
            // button panel, and those take their final sizes once the font is assigned.
            LayoutControls();

            // This handler is attached after the first layout, so that layout is not repeated by a
            // tab change during setup.
            gradientTabControl1.TabPageSelectionChanged +=
                new TabPageChangedHandler(gradientTabControl1_TabPageSelectionChanged);
        }

        /// <summary>
        /// Adds extra menu items to the context menu strip (on the right click popup).
        /// </summary>
        /// <returns>ToolStripItem[]</returns>
        private ToolStripItem[] GetExtraContextMenuItems()
        {
            // The separator goes first so that the two added items sit apart from the items
            // already in the tree's menu.
            ToolStripSeparator toolStripSeparator = new ToolStripSeparator();
            toolStripSeparator.Name = "toolStripSeparator1";
            toolStripSeparator.Size = new System.Drawing.Size(6, 25);

            ToolStripMenuItem clearFilters = new ToolStripMenuItem();
            clearFilters.Image = Resources.ClearFilterThin;
            // The names, sizes, text and image match the designer's items on contextMenuStrip1, so
            // the tree menus look the same as the form's own menu.
            clearFilters.Name = "clearFiltersToolStripMenuItem";
            clearFilters.Size = new System.Drawing.Size(156, 22);
            clearFilters.Text = "Clear Filters";
            // Both trees' Clear Filters items share one handler, which clears only the tab that is
            // selected at the moment of the click.
            clearFilters.Click +=
                new System.EventHandler(this.clearFiltersToolStripMenuItem_Click);

            ToolStripMenuItem clearAllFilters = new ToolStripMenuItem();
            clearAllFilters.Image = Resources.ClearFilterThin;
            clearAllFilters.Name = "clearAllFiltersToolStripMenuItem";
            clearAllFilters.Size = new System.Drawing.Size(156, 22);
            clearAllFilters.Text = "Clear All Filters";
            clearAllFilters.Click +=
                new System.EventHandler(this.clearAllFiltersToolStripMenuItem_Click);

            return new ToolStripItem[] { toolStripSeparator, 
                                         clearFilters,
                                         clearAllFilters };
        }

        /// <summary>
        /// Handles the event when people click the button to clear all filters.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void btnClearFilters_Click(object sender, EventArgs e)
        {
            // Resets all three tabs, not just the visible one, through the "All" overload.
            ClearFilters();
        }

        /// <summary>
        /// Handles the event when people click the OK button.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The modal loop ends only after this click handler returns, so the caller of
            // ShowDialog finds the settings already written to profiles when it gets
            // DialogResult.OK.
            SaveFilters();
        }

        /// <summary>
        /// Clears all filters.
        /// </summary>
        public void ClearFilters()
        {
            // Does the same as the Clear All Filters menu item.
            this.ClearFilters("All");
        }

        /// <summary>
        /// Clears filters for the specified tab.
        /// </summary>
        /// <param name="tabName">Name of the tab to clear all filters for.</param>
        public void ClearFilters(string tabName)
        {
            // "All" resets every tab. Any other string that matches no tab name leaves every
            // filter unchanged.
            if (tabName == "tabGeneral" ||
                tabName == "All")
            {
                // The reset values match neither the designer defaults nor the loaded settings.
                // For example, Blu-ray Combo and Media Type Custom start unchecked in the designer
                // but become Checked here.
                chkOwned.CheckState = CheckState.Checked;
                chkOrdered.CheckState = CheckState.Checked;
                chkWishlist.CheckState = CheckState.Checked;
                chkCustom.CheckState = CheckState.Checked;

                chkDVD.CheckState = CheckState.Checked;
                chkHDDVD.CheckState = CheckState.Checked;
                chkHDDVDCombo.CheckState = CheckState.Checked;
                chkBluRay.CheckState = CheckState.Checked;
                chkBluRayCombo.CheckState = CheckState.Checked;
                chkMediaTypeCustom.CheckState = CheckState.Checked;

                // The box-set type boxes and the collection-number box are three-state, and
                // Indeterminate means that criterion does not filter. Collection, format and media
                // boxes reset to Checked, which includes every kind.
                chkProfilesStandard.CheckState = CheckState.Indeterminate;
                chkProfilesBoxsets.CheckState = CheckState.Indeterminate;
                chkProfilesChildren.CheckState = CheckState.Indeterminate;

                // Only the Or button is set here. RadioButton auto-check within the group box
                // clears the And button, so the setter's two-button pattern is not needed.
                rdoOrBoxsets.Checked = true;

                // This box sits outside grpBoxSets but is on the General tab, so it is reset with
                // that tab.
                chkCollectionNumbers.CheckState = CheckState.Indeterminate;
            }

            // The three checks are independent ifs, so "All" passes each in turn. The comparisons
            // are exact and case-sensitive, so "tabtags" or "ALL" match nothing.
            if (tabName == "tabTags" ||
                tabName == "All")
            {
                // Every tag node goes to Indeterminate, so no tag includes or excludes a profile
                // after a reset.
                treeTags.SetIndeterminate(treeTags.Nodes, true);
                // The reset defaults differ between tabs: tags go back to And, while box sets and
                // genres go back to Or.
                rdoAnd.Checked = true;
            }

            if (tabName == "tabGenre" ||
                tabName == "All")
            {
                treeGenres.SetIndeterminate(treeGenres.Nodes, true);
                // As with the box-set pair, setting only Or relies on auto-check to clear
                // rdoAndGenre, because both buttons are on tabGenre.
                rdoOrGenre.Checked = true;
            }
        }

        /// <summary>
        /// Clears filters for the specified tab when right clicked.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void clearFiltersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The tab Name is passed through and matched against "tabGeneral", "tabTags" or
            // "tabGenre" in ClearFilters. Renaming a tab page in the designer makes this menu item
            // do nothing on that tab.
            ClearFilters(gradientTabControl1.SelectedTab.Name);
        }

        /// <summary>
        /// Clears all filters when right-clicked.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void clearAllFiltersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Like the clear button handler, this clears every tab whichever tab is selected.
            ClearFilters();
        }

        /// <summary>
        /// Saves the filter settings.
        /// </summary>
        public void SaveFilters()
        {
            // Writes each setting the constructor read, group by group in the same order. A
            // setting added to one side needs a matching line on the other, or it will either
            // never be saved or never be shown.
            profiles.FilterOwned = chkOwned.CheckState;
            profiles.FilterOrdered = chkOrdered.CheckState;
            profiles.FilterWishlist = chkWishlist.CheckState;
            profiles.FilterCustom = chkCustom.CheckState;

            profiles.FilterOrCheckedBoxsets = FilterOrCheckedBoxsets;
            // The tag lists come from the trees' current node states through the properties above,
            // not from the values that were loaded.
            profiles.FilterCheckedTags = FilterCheckedTags;
            profiles.FilterUncheckedTags = FilterUncheckedTags;
            profiles.FilterOrChecked = FilterOrChecked;

            profiles.FilterDVD = chkDVD.CheckState;
            profiles.FilterHDDVD = chkHDDVD.CheckState;
            profiles.FilterHDDVDCombo = chkHDDVDCombo.CheckState;
            profiles.FilterBluRay = chkBluRay.CheckState;
            profiles.FilterBluRayCombo = chkBluRayCombo.CheckState;
            profiles.FilterMediaTypeCustom = chkMediaTypeCustom.CheckState;

            profiles.FilterProfilesStandard = chkProfilesStandard.CheckState;
            profiles.FilterProfilesBoxsets = chkProfilesBoxsets.CheckState;
            profiles.FilterProfilesChildren = chkProfilesChildren.CheckState;
            profiles.FilterCollectionNumbers = chkCollectionNumbers.CheckState;

            profiles.FilterCheckedTagsGenres = FilterCheckedTagsGenres;
            profiles.FilterUncheckedTagsGenres = FilterUncheckedTagsGenres;
            profiles.FilterOrCheckedGenres = FilterOrCheckedGenres;
        }

        /// <summary>
        /// Lays out the controls nicely.
        /// </summary>
        private void LayoutControls()
        {
            // The tab control spans the full client width and stops where the bottom-docked button
            // panel begins. With the designer's 279x392 client area and 50-high panel, the panel's
            // Top is 342, which gives a 279x342 tab control.
            gradientTabControl1.Size = new Size(
                this.DisplayRectangle.Width,
                gradientPanel1.Top);
            // Both top groups get half the tab width, less 12 pixels of gaps. For example, a
            // 261-wide tab gives each group (261-12)/2 = 124 pixels, and Media Type starts 6
            // pixels to the right of Collection Type.
            grpCollectionType.Size = new Size(
                (gradientTabControl1.SelectedTab.Width - 12) / 2,
                grpCollectionType.Height);
            grpMediaType.Location = new Point(
                grpCollectionType.Right + 6,
                grpCollectionType.Top);
            // Media Type takes Collection Type's width. With 124-wide groups and Collection Type
            // at x=3, Media Type spans 133 to 257.
            grpMediaType.Size = new Size(grpCollectionType.Width, 
                grpMediaType.Height);
            // Only Box Sets' width changes. Its location and height are kept, and it spans the
            // selected tab less 6 pixels.
            grpBoxSets.Size = new Size(gradientTabControl1.SelectedTab.Width - 6, 
                grpBoxSets.Height);

            treeTags.Location = new Point(0, 0);
            // Each tree fills its tab down to 6 pixels above its And button, and the And buttons
            // stay anchored to the bottom of the tab.
            treeTags.Size = new Size(gradientTabControl1.SelectedTab.Width,
                rdoAnd.Top - 6);
            // Both trees are resized on every call using SelectedTab's width, even when their own
            // tab is not the selected one.
            treeGenres.Location = new Point(0, 0);
            treeGenres.Size = new Size(gradientTabControl1.SelectedTab.Width,
                rdoAndGenre.Top - 6);
        }

        /// <summary>
        /// Layout the controls after the tab selection changed.
        /// </summary>
        /// <param name="e">TabPageChangedEventArgs</param>
        void gradientTabControl1_TabPageSelectionChanged(TabPageChangedEventArgs e)
        {
            // Reruns layout because each width in LayoutControls is taken from SelectedTab, which
            // has just changed.
            LayoutControls();
        }

        /// <summary>
        /// Layout the controls after the form was resized.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void Filter_Resize(object sender, EventArgs e)
        {
            // Recomputes sizes from the new DisplayRectangle. Anchoring resizes grpBoxSets first,
            // and LayoutControls then sets its width explicitly.
            LayoutControls();
        }

        /// <summary>
        /// Disposes the designer container, which was handed to contextMenuStrip1 and toolTip1 when
        /// they were created. The child controls are disposed through the base Form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is null only when InitializeComponent did not get as far as creating
            // it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Filter));
            this.gradientTabControl1 = new GradientTabControl();
            this.tabGeneral = new GradientTabPage();
            this.chkCollectionNumbers = new System.Windows.Forms.CheckBox();
            this.grpCollectionType = new System.Windows.Forms.GroupBox();
            this.chkCustom = new System.Windows.Forms.CheckBox();
            this.chkWishlist = new System.Windows.Forms.CheckBox();
            this.chkOrdered = new System.Windows.Forms.CheckBox();
            this.chkOwned = new System.Windows.Forms.CheckBox();
            this.grpBoxSets = new System.Windows.Forms.GroupBox();
            this.rdoOrBoxsets = new System.Windows.Forms.RadioButton();
            this.rdoAndBoxsets = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.chkProfilesStandard = new System.Windows.Forms.CheckBox();
            this.chkProfilesChildren = new System.Windows.Forms.CheckBox();
            this.chkProfilesBoxsets = new System.Windows.Forms.CheckBox();
            this.grpMediaType = new System.Windows.Forms.GroupBox();
            this.chkMediaTypeCustom = new System.Windows.Forms.CheckBox();
            this.chkBluRayCombo = new System.Windows.Forms.CheckBox();
            this.chkHDDVDCombo = new System.Windows.Forms.CheckBox();
            this.chkBluRay = new System.Windows.Forms.CheckBox();
            this.chkHDDVD = new System.Windows.Forms.CheckBox();
            this.chkDVD = new System.Windows.Forms.CheckBox();
            this.tabTags = new GradientTabPage();
            this.rdoOr = new System.Windows.Forms.RadioButton();
            this.rdoAnd = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.treeTags = new TreeViewTriState();
            this.tabGenre = new GradientTabPage();
            this.treeGenres = new TreeViewTriState();
            this.rdoOrGenre = new System.Windows.Forms.RadioButton();
            this.rdoAndGenre = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.gradientPanel1 = new GradientPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearFiltersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllFiltersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gradientTabControl1.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.grpCollectionType.SuspendLayout();
            this.grpBoxSets.SuspendLayout();
            this.grpMediaType.SuspendLayout();
            this.tabTags.SuspendLayout();
            this.tabGenre.SuspendLayout();
            this.gradientPanel1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientTabControl1
            // 
            this.gradientTabControl1.Alignment = System.Windows.Forms.TabAlignment.Top;
            this.gradientTabControl1.BackgroundGradientBottom = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(235)))), ((int)(((byte)(254)))));
            this.gradientTabControl1.BackgroundGradientTop = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(226)))));
            this.gradientTabControl1.Location = new System.Drawing.Point(0, 0);
            this.gradientTabControl1.Name = "gradientTabControl1";
            this.gradientTabControl1.SelectedIndex = 0;
            this.gradientTabControl1.SelectedTab = this.tabGeneral;
            this.gradientTabControl1.Size = new System.Drawing.Size(267, 336);
            this.gradientTabControl1.TabGradientBottom = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(245)))), ((int)(((byte)(254)))));
            this.gradientTabControl1.TabGradientTop = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gradientTabControl1.TabHoverGradientBottom = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(155)))));
            this.gradientTabControl1.TabHoverGradientTop = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(214)))));
            this.gradientTabControl1.TabIndex = 19;
            this.gradientTabControl1.TabPages.AddRange(new GradientTabPage[] {
            this.tabGeneral,
            this.tabTags,
            this.tabGenre});
            // 
            // tabGeneral
            // 
            this.tabGeneral.BackColor = System.Drawing.Color.AliceBlue;
            this.tabGeneral.Controls.Add(this.chkCollectionNumbers);
            this.tabGeneral.Controls.Add(this.grpCollectionType);
            this.tabGeneral.Controls.Add(this.grpBoxSets);
            this.tabGeneral.Controls.Add(this.grpMediaType);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(261, 307);
            this.tabGeneral.Text = "General";
            // 
            // chkCollectionNumbers
            // 
            this.chkCollectionNumbers.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkCollectionNumbers.AutoSize = true;
            this.chkCollectionNumbers.Location = new System.Drawing.Point(9, 287);
            this.chkCollectionNumbers.Name = "chkCollectionNumbers";
            this.chkCollectionNumbers.Size = new System.Drawing.Size(176, 17);
            this.chkCollectionNumbers.TabIndex = 11;
            this.chkCollectionNumbers.Text = "Profiles with Collection Numbers";
            this.toolTip1.SetToolTip(this.chkCollectionNumbers, "When checked, this will only display results for\r\nprofiles with collection number" +
                    "s.\r\n\r\nWhen unchecked, this will only display results for\r\nprofiles without collecti" +
                    "on numbers.");
            this.chkCollectionNumbers.ThreeState = true;
            this.chkCollectionNumbers.UseVisualStyleBackColor = true;
            // 
            // grpCollectionType
            // 
            this.grpCollectionType.Controls.Add(this.chkCustom);
            this.grpCollectionType.Controls.Add(this.chkWishlist);
            this.grpCollectionType.Controls.Add(this.chkOrdered);
            this.grpCollectionType.Controls.Add(this.chkOwned);
            this.grpCollectionType.Location = new System.Drawing.Point(3, 8);
            this.grpCollectionType.Name = "grpCollectionType";
            this.grpCollectionType.Size = new System.Drawing.Size(98, 159);
            this.grpCollectionType.TabIndex = 0;
            this.grpCollectionType.TabStop = false;
            this.grpCollectionType.Text = "Collection Type";
            // 
            // chkCustom
            // 
            this.chkCustom.AutoSize = true;
            this.chkCustom.Checked = true;
            this.chkCustom.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCustom.Location = new System.Drawing.Point(6, 90);
            this.chkCustom.Name = "chkCustom";
            this.chkCustom.Size = new System.Drawing.Size(61, 17);
            this.chkCustom.TabIndex = 3;
            this.chkCustom.Text = "Custom";
            this.chkCustom.UseVisualStyleBackColor = true;
            // 
            // chkWishlist
            // 
            this.chkWishlist.AutoSize = true;
            this.chkWishlist.Checked = true;
            this.chkWishlist.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkWishlist.Location = new System.Drawing.Point(6, 67);
            this.chkWishlist.Name = "chkWishlist";
            this.chkWishlist.Size = new System.Drawing.Size(62, 17);
            this.chkWishlist.TabIndex = 2;
            this.chkWishlist.Text = "Wishlist";
            this.toolTip1.SetToolTip(this.chkWishlist, "When checked, profiles from your Wishlist tab will be\r\ninclueded in the results.\r" +
                    "\n");
            this.chkWishlist.UseVisualStyleBackColor = true;
            // 
            // chkOrdered
            // 
            this.chkOrdered.AutoSize = true;
            this.chkOrdered.Checked = true;
            this.chkOrdered.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOrdered.Location = new System.Drawing.Point(6, 44);
            this.chkOrdered.Name = "chkOrdered";
            this.chkOrdered.Size = new System.Drawing.Size(64, 17);
            this.chkOrdered.TabIndex = 1;
            this.chkOrdered.Text = "Ordered";
            this.toolTip1.SetToolTip(this.chkOrdered, "When checked, profiles from your Ordered tab will be\r\ninclueded in the results.\r" +
                    "\n");
            this.chkOrdered.UseVisualStyleBackColor = true;
            // 
            // chkOwned
            // 
            this.chkOwned.AutoSize = true;
            this.chkOwned.Checked = true;
            this.chkOwned.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOwned.Location = new System.Drawing.Point(6, 21);
            this.chkOwned.Name = "chkOwned";
            this.chkOwned.Size = new System.Drawing.Size(60, 17);
            this.chkOwned.TabIndex = 0;
            this.chkOwned.Text = "Owned";
            this.toolTip1.SetToolTip(this.chkOwned, "When checked, profiles from your Owned tab will be\r\ninclueded in the results.");
            this.chkOwned.UseVisualStyleBackColor = true;
            // 
            // grpBoxSets
            // 
            this.grpBoxSets.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpBoxSets.Controls.Add(this.rdoOrBoxsets);
            this.grpBoxSets.Controls.Add(this.rdoAndBoxsets);
            this.grpBoxSets.Controls.Add(this.label1);
            this.grpBoxSets.Controls.Add(this.chkProfilesStandard);
            this.grpBoxSets.Controls.Add(this.chkProfilesChildren);
            this.grpBoxSets.Controls.Add(this.chkProfilesBoxsets);
            this.grpBoxSets.Location = new System.Drawing.Point(3, 173);
            this.grpBoxSets.Name = "grpBoxSets";
            this.grpBoxSets.Size = new System.Drawing.Size(230, 108);
            this.grpBoxSets.TabIndex = 10;
            this.grpBoxSets.TabStop = false;
            this.grpBoxSets.Text = "Box Sets";
            // 
            // rdoOrBoxsets
            // 
            this.rdoOrBoxsets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rdoOrBoxsets.AutoSize = true;
            this.rdoOrBoxsets.BackColor = System.Drawing.Color.Transparent;
            this.rdoOrBoxsets.Location = new System.Drawing.Point(113, 90);
            this.rdoOrBoxsets.Name = "rdoOrBoxsets";
            this.rdoOrBoxsets.Size = new System.Drawing.Size(36, 17);
            this.rdoOrBoxsets.TabIndex = 22;
            this.rdoOrBoxsets.TabStop = true;
            this.rdoOrBoxsets.Text = "Or";
            this.rdoOrBoxsets.UseVisualStyleBackColor = false;
            // 
            // rdoAndBoxsets
            // 
            this.rdoAndBoxsets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rdoAndBoxsets.AutoSize = true;
            this.rdoAndBoxsets.BackColor = System.Drawing.Color.Transparent;
            this.rdoAndBoxsets.Location = new System.Drawing.Point(63, 90);
            this.rdoAndBoxsets.Name = "rdoAndBoxsets";
            this.rdoAndBoxsets.Size = new System.Drawing.Size(44, 17);
            this.rdoAndBoxsets.TabIndex = 21;
            this.rdoAndBoxsets.TabStop = true;
            this.rdoAndBoxsets.Text = "And";
            this.rdoAndBoxsets.UseVisualStyleBackColor = false;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(3, 92);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 20;
            this.label1.Text = "Selection:";
            // 
            // chkProfilesStandard
            // 
            this.chkProfilesStandard.AutoSize = true;
            this.chkProfilesStandard.Checked = true;
            this.chkProfilesStandard.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProfilesStandard.Location = new System.Drawing.Point(6, 19);
            this.chkProfilesStandard.Name = "chkProfilesStandard";
            this.chkProfilesStandard.Size = new System.Drawing.Size(106, 17);
            this.chkProfilesStandard.TabIndex = 11;
            this.chkProfilesStandard.Text = "Standard Profiles";
            this.toolTip1.SetToolTip(this.chkProfilesStandard, "Include or exclude profiles that aren\'t boxsets or\r\nchild profiles of a boxset.");
            this.chkProfilesStandard.ThreeState = true;
            this.chkProfilesStandard.UseVisualStyleBackColor = true;
            // 
            // chkProfilesChildren
            // 
            this.chkProfilesChildren.AutoSize = true;
            this.chkProfilesChildren.Checked = true;
            this.chkProfilesChildren.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProfilesChildren.Location = new System.Drawing.Point(6, 65);
            this.chkProfilesChildren.Name = "chkProfilesChildren";
            this.chkProfilesChildren.Size = new System.Drawing.Size(85, 17);
            this.chkProfilesChildren.TabIndex = 13;
            this.chkProfilesChildren.Text = "Child profiles";
            this.toolTip1.SetToolTip(this.chkProfilesChildren, "Include or exclude profiles that are assigned to a\r\nboxset profile.");
            this.chkProfilesChildren.ThreeState = true;
            this.chkProfilesChildren.UseVisualStyleBackColor = true;
            // 
            // chkProfilesBoxsets
            // 
            this.chkProfilesBoxsets.AutoSize = true;
            this.chkProfilesBoxsets.Checked = true;
            this.chkProfilesBoxsets.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProfilesBoxsets.Location = new System.Drawing.Point(6, 42);
            this.chkProfilesBoxsets.Name = "chkProfilesBoxsets";
            this.chkProfilesBoxsets.Size = new System.Drawing.Size(97, 17);
            this.chkProfilesBoxsets.TabIndex = 12;
            this.chkProfilesBoxsets.Text = "Box set profiles";
            this.toolTip1.SetToolTip(this.chkProfilesBoxsets, "Include or exclude profiles that are boxsets.");
            this.chkProfilesBoxsets.ThreeState = true;
            this.chkProfilesBoxsets.UseVisualStyleBackColor = true;
            // 
            // grpMediaType
            // 
            this.grpMediaType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.grpMediaType.Controls.Add(this.chkMediaTypeCustom);
            this.grpMediaType.Controls.Add(this.chkBluRayCombo);
            this.grpMediaType.Controls.Add(this.chkHDDVDCombo);
            this.grpMediaType.Controls.Add(this.chkBluRay);
            this.grpMediaType.Controls.Add(this.chkHDDVD);
            this.grpMediaType.Controls.Add(this.chkDVD);
            this.grpMediaType.Location = new System.Drawing.Point(110, 8);
            this.grpMediaType.Name = "grpMediaType";
            this.grpMediaType.Size = new System.Drawing.Size(122, 159);
            this.grpMediaType.TabIndex = 5;
            this.grpMediaType.TabStop = false;
            this.grpMediaType.Text = "Media Type";
            // 
            // chkMediaTypeCustom
            // 
            this.chkMediaTypeCustom.AutoSize = true;
            this.chkMediaTypeCustom.Location = new System.Drawing.Point(7, 136);
            this.chkMediaTypeCustom.Name = "chkMediaTypeCustom";
            this.chkMediaTypeCustom.Size = new System.Drawing.Size(61, 17);
            this.chkMediaTypeCustom.TabIndex = 11;
            this.chkMediaTypeCustom.Text = "Custom";
            this.chkMediaTypeCustom.UseVisualStyleBackColor = true;
            // 
            // chkBluRayCombo
            // 
            this.chkBluRayCombo.AutoSize = true;
            this.chkBluRayCombo.Location = new System.Drawing.Point(7, 67);
            this.chkBluRayCombo.Name = "chkBluRayCombo";
            this.chkBluRayCombo.Size = new System.Drawing.Size(94, 17);
            this.chkBluRayCombo.TabIndex = 10;
            this.chkBluRayCombo.Text = "Blu-ray Combo";
            this.chkBluRayCombo.UseVisualStyleBackColor = true;
            // 
            // chkHDDVDCombo
            // 
            this.chkHDDVDCombo.AutoSize = true;
            this.chkHDDVDCombo.Checked = true;
            this.chkHDDVDCombo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHDDVDCombo.Location = new System.Drawing.Point(7, 113);
            this.chkHDDVDCombo.Name = "chkHDDVDCombo";
            this.chkHDDVDCombo.Size = new System.Drawing.Size(104, 17);
            this.chkHDDVDCombo.TabIndex = 9;
            this.chkHDDVDCombo.Text = "HD DVD Combo";
            this.toolTip1.SetToolTip(this.chkHDDVDCombo, "Include or exclude HD DVD combos.");
            this.chkHDDVDCombo.UseVisualStyleBackColor = true;
            // 
            // chkBluRay
            // 
            this.chkBluRay.AutoSize = true;
            this.chkBluRay.Checked = true;
            this.chkBluRay.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBluRay.Location = new System.Drawing.Point(7, 44);
            this.chkBluRay.Name = "chkBluRay";
            this.chkBluRay.Size = new System.Drawing.Size(58, 17);
            this.chkBluRay.TabIndex = 7;
            this.chkBluRay.Text = "Blu-ray";
            this.toolTip1.SetToolTip(this.chkBluRay, "Include or exclude Blu-rays.");
            this.chkBluRay.UseVisualStyleBackColor = true;
            // 
            // chkHDDVD
            // 
            this.chkHDDVD.AutoSize = true;
            this.chkHDDVD.Checked = true;
            this.chkHDDVD.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHDDVD.Location = new System.Drawing.Point(7, 90);
            this.chkHDDVD.Name = "chkHDDVD";
            this.chkHDDVD.Size = new System.Drawing.Size(68, 17);
            this.chkHDDVD.TabIndex = 8;
            this.chkHDDVD.Text = "HD DVD";
            this.toolTip1.SetToolTip(this.chkHDDVD, "Include or exclude HD DVDs.");
            this.chkHDDVD.UseVisualStyleBackColor = true;
            // 
            // chkDVD
            // 
            this.chkDVD.AutoSize = true;
            this.chkDVD.Checked = true;
            this.chkDVD.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDVD.Location = new System.Drawing.Point(7, 21);
            this.chkDVD.Name = "chkDVD";
            this.chkDVD.Size = new System.Drawing.Size(49, 17);
            this.chkDVD.TabIndex = 6;
            this.chkDVD.Text = "DVD";
            this.toolTip1.SetToolTip(this.chkDVD, "Include or exclude DVDs.");
            this.chkDVD.UseVisualStyleBackColor = true;
            // 
            // tabTags
            // 
            this.tabTags.BackColor = System.Drawing.Color.AliceBlue;
            this.tabTags.Controls.Add(this.rdoOr);
            this.tabTags.Controls.Add(this.rdoAnd);
            this.tabTags.Controls.Add(this.label2);
            this.tabTags.Controls.Add(this.treeTags);
            this.tabTags.Name = "tabTags";
            this.tabTags.Size = new System.Drawing.Size(235, 265);
            this.tabTags.Text = "Tags";
            // 
            // rdoOr
            // 
            this.rdoOr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rdoOr.AutoSize = true;
            this.rdoOr.BackColor = System.Drawing.Color.Transparent;
            this.rdoOr.Location = new System.Drawing.Point(113, 245);
            this.rdoOr.Name = "rdoOr";
            this.rdoOr.Size = new System.Drawing.Size(36, 17);
            this.rdoOr.TabIndex = 19;
            this.rdoOr.TabStop = true;
            this.rdoOr.Text = "Or";
            this.rdoOr.UseVisualStyleBackColor = false;
            // 
            // rdoAnd
            // 
            this.rdoAnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rdoAnd.AutoSize = true;
            this.rdoAnd.BackColor = System.Drawing.Color.Transparent;
            this.rdoAnd.Location = new System.Drawing.Point(63, 245);
            this.rdoAnd.Name = "rdoAnd";
            this.rdoAnd.Size = new System.Drawing.Size(44, 17);
            this.rdoAnd.TabIndex = 18;
            this.rdoAnd.TabStop = true;
            this.rdoAnd.Text = "And";
            this.rdoAnd.UseVisualStyleBackColor = false;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(3, 247);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 13);
            this.label2.TabIndex = 17;
            this.label2.Text = "Selection:";
            // 
            // treeTags
            // 
            this.treeTags.CheckedTags = ((System.Collections.Generic.List<string>)(resources.GetObject("treeTags.CheckedTags")));
            this.treeTags.ImageIndex = 0;
            this.treeTags.Indent = 19;
            this.treeTags.Location = new System.Drawing.Point(0, 0);
            this.treeTags.Name = "treeTags";
            this.treeTags.SelectedImageIndex = 0;
            this.treeTags.Size = new System.Drawing.Size(216, 200);
            this.treeTags.TabIndex = 13;
            this.treeTags.Tags = null;
            this.treeTags.UncheckedTags = ((System.Collections.Generic.List<string>)(resources.GetObject("treeTags.UncheckedTags")));
            // 
            // tabGenre
            // 
            this.tabGenre.BackColor = System.Drawing.Color.AliceBlue;
            this.tabGenre.Controls.Add(this.treeGenres);
            this.tabGenre.Controls.Add(this.rdoOrGenre);
            this.tabGenre.Controls.Add(this.rdoAndGenre);
            this.tabGenre.Controls.Add(this.label3);
            this.tabGenre.Name = "tabGenre";
            this.tabGenre.Size = new System.Drawing.Size(235, 245);
            this.tabGenre.Text = "Genre";
            // 
            // treeGenres
            // 
            this.treeGenres.CheckedTags = ((System.Collections.Generic.List<string>)(resources.GetObject("treeGenres.CheckedTags")));
            this.treeGenres.ImageIndex = 0;
            this.treeGenres.Location = new System.Drawing.Point(5, 4);
            this.treeGenres.Name = "treeGenres";
            this.treeGenres.SelectedImageIndex = 0;
            this.treeGenres.Size = new System.Drawing.Size(121, 97);
            this.treeGenres.TabIndex = 0;
            this.treeGenres.Tags = null;
            this.treeGenres.UncheckedTags = ((System.Collections.Generic.List<string>)(resources.GetObject("treeGenres.UncheckedTags")));
            // 
            // rdoOrGenre
            // 
            this.rdoOrGenre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rdoOrGenre.AutoSize = true;
            this.rdoOrGenre.BackColor = System.Drawing.Color.Transparent;
            this.rdoOrGenre.Location = new System.Drawing.Point(113, 225);
            this.rdoOrGenre.Name = "rdoOrGenre";
            this.rdoOrGenre.Size = new System.Drawing.Size(36, 17);
            this.rdoOrGenre.TabIndex = 3;
            this.rdoOrGenre.TabStop = true;
            this.rdoOrGenre.Text = "Or";
            this.rdoOrGenre.UseVisualStyleBackColor = false;
            // 
            // rdoAndGenre
            // 
            this.rdoAndGenre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rdoAndGenre.AutoSize = true;
            this.rdoAndGenre.BackColor = System.Drawing.Color.Transparent;
            this.rdoAndGenre.Location = new System.Drawing.Point(63, 225);
            this.rdoAndGenre.Name = "rdoAndGenre";
            this.rdoAndGenre.Size = new System.Drawing.Size(44, 17);
            this.rdoAndGenre.TabIndex = 2;
            this.rdoAndGenre.TabStop = true;
            this.rdoAndGenre.Text = "And";
            this.rdoAndGenre.UseVisualStyleBackColor = false;
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(3, 227);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Selection:";
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.gradientPanel1.ColorBottom = System.Drawing.Color.Wheat;
            this.gradientPanel1.ColorTop = System.Drawing.Color.Black;
            this.gradientPanel1.Controls.Add(this.btnCancel);
            this.gradientPanel1.Controls.Add(this.btnOK);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 342);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(279, 50);
            this.gradientPanel1.TabIndex = 13;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(192, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(111, 15);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.clearFiltersToolStripMenuItem,
            this.clearAllFiltersToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(157, 48);
            // 
            // clearFiltersToolStripMenuItem
            // 
            this.clearFiltersToolStripMenuItem.Image = global::Cyretix.DatabaseQuery.Properties.Resources.ClearFilterThin;
            this.clearFiltersToolStripMenuItem.Name = "clearFiltersToolStripMenuItem";
            this.clearFiltersToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.clearFiltersToolStripMenuItem.Text = "Clear Filters";
            this.clearFiltersToolStripMenuItem.Click += new System.EventHandler(this.clearFiltersToolStripMenuItem_Click);
            // 
            // clearAllFiltersToolStripMenuItem
            // 
            this.clearAllFiltersToolStripMenuItem.Image = global::Cyretix.DatabaseQuery.Properties.Resources.ClearFilterThin;
            this.clearAllFiltersToolStripMenuItem.Name = "clearAllFiltersToolStripMenuItem";
            this.clearAllFiltersToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.clearAllFiltersToolStripMenuItem.Text = "Clear All Filters";
            this.clearAllFiltersToolStripMenuItem.Click += new System.EventHandler(this.clearAllFiltersToolStripMenuItem_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 30000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // Filter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(279, 392);
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.gradientTabControl1);
            this.Controls.Add(this.gradientPanel1);
            this.Name = "Filter";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filter";
            this.Resize += new System.EventHandler(this.Filter_Resize);
            this.gradientTabControl1.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.grpCollectionType.ResumeLayout(false);
            this.grpCollectionType.PerformLayout();
            this.grpBoxSets.ResumeLayout(false);
            this.grpBoxSets.PerformLayout();
            this.grpMediaType.ResumeLayout(false);
            this.grpMediaType.PerformLayout();
            this.tabTags.ResumeLayout(false);
            this.tabTags.PerformLayout();
            this.tabGenre.ResumeLayout(false);
            this.tabGenre.PerformLayout();
            this.gradientPanel1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private GradientPanel gradientPanel1;
        private System.Windows.Forms.CheckBox chkBluRay;
        private System.Windows.Forms.CheckBox chkHDDVD;
        private System.Windows.Forms.CheckBox chkDVD;
        /// <summary>
        /// Tri-state tree whose CheckedTags and UncheckedTags lists back FilterCheckedTags and
        /// FilterUncheckedTags. Its nodes come from profiles.AllTags.
        /// </summary>
        private TreeViewTriState treeTags;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grpMediaType;
        private System.Windows.Forms.GroupBox grpCollectionType;
        private System.Windows.Forms.GroupBox grpBoxSets;
        private System.Windows.Forms.CheckBox chkProfilesChildren;
        private System.Windows.Forms.CheckBox chkProfilesBoxsets;
        /// <summary>
        /// Its SelectedTab supplies every width used in LayoutControls, and its
        /// TabPageSelectionChanged event is wired only at the end of the constructor.
        /// </summary>
        private GradientTabControl gradientTabControl1;
        private GradientTabPage tabTags;
        private GradientTabPage tabGeneral;
        private GradientTabPage tabGenre;
        /// <summary>
        /// This button and rdoAnd share tabTags as container, so auto-check keeps exactly one of
        /// them selected.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoOr;
        private System.Windows.Forms.RadioButton rdoAnd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rdoOrGenre;
        private System.Windows.Forms.RadioButton rdoAndGenre;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkHDDVDCombo;
        /// <summary>
        /// Tri-state tree filled from the Genres collection. Its lists back the genre filter
        /// properties.
        /// </summary>
        private TreeViewTriState treeGenres;
        private System.Windows.Forms.CheckBox chkProfilesStandard;
        /// <summary>
        /// The form's own right-click menu. The trees get separate copies of its two items from
        /// GetExtraContextMenuItems.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem clearFiltersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem clearAllFiltersToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// The box-set Or/And pair lives in grpBoxSets, so it is a radio group separate from the
        /// tag and genre pairs.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoOrBoxsets;
        private System.Windows.Forms.RadioButton rdoAndBoxsets;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkWishlist;
        private System.Windows.Forms.CheckBox chkOrdered;
        private System.Windows.Forms.CheckBox chkOwned;
        /// <summary>
        /// ThreeState box placed on tabGeneral outside the group boxes and anchored to the tab's
        /// bottom-left corner.
        /// </summary>
        private System.Windows.Forms.CheckBox chkCollectionNumbers;
        private System.Windows.Forms.CheckBox chkCustom;
        private System.Windows.Forms.CheckBox chkMediaTypeCustom;
        private System.Windows.Forms.CheckBox chkBluRayCombo;
    }
}

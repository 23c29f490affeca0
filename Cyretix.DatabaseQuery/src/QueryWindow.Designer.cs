using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cyretix.DVDProfilerControls;

namespace Cyretix.DatabaseQuery
{
    partial class QueryWindow
    {
        private IContainer components;
        private GroupBox groupBox3;
        private Label lblFunction;
        private ProgressBar progressBar1;
        private GradientTabControl tabControl1;
        private GradientTabPage gradientTabPage1;
        private GradientTabPage gradientTabPage2;
        private GradientTabPage gradientTabPage3;
        private GradientTabPage gradientTabPage4;
        private GradientTabPage gradientTabPage5;
        private GradientTabPage gradientTabPage6;
        private GradientTabPage gradientTabPage7;
        private GradientTabPage gradientTabPage8;
        private GradientTabPage gradientTabPage9;
        private GradientTabPage gradientTabPage10;
        private GradientTabPage gradientTabPage11;
        private GradientTabPage gradientTabPage12;
        private GradientTabPage gradientTabPage13;
        private Button btnBegin;
        private Button btnCancel;
        private FontDialog fontDialog1;
        private ToolStripButton tsbPrevious;
        private ToolStripButton tsbNext;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbFilter;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbFont;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton tsbOptions;
        private ToolTip toolTip1;
        private ToolStripButton tsbRefreshData;
        private ToolStripEx queryToolStrip;
        private ToolStripButton tsbClearAllFilters;
        private Label lblPurchasePriceTotal;
        private Label lblPurchasePrice;
        private Label lblSRPTotal;
        private Label lblSRP;
        private Label lblDVDCountTotal;
        private Label lblDVDCount;
        private Label lblTitleTotalPurchasePrice;
        private Label lblTitleTotalSRP;
        private Label lblTitleNumberOfDVDs;
        private Label lblHeaderEntireCollection;
        private Label lblHeaderCurrentlyFiltered;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem changeFiltersToolStripMenuItem;
        private ToolStripMenuItem clearAllFiltersToolStripMenuItem;
        private ToolStripMenuItem refreshDataToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem changeFontToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private Label lblChildTotal;
        private Label lblChild;
        private Label lblBoxsetTotal;
        private Label lblBoxset;
        private Label lblStandardTotal;
        private Label lblStandard;
        private Label lblProfilesTotal;
        private Label lblProfiles;
        private Label lblTitleChildProfiles;
        private Label lblTitleBoxsetProfiles;
        private Label lblTitleStandardProfiles;
        private Label lblTitleProfiles;
        private Label lblPercentTotal;
        private Label lblPercent;
        private Label lblTitlePercentSaved;
        private Label lblHeaderRecentWatched;
        private Label lblHeaderRecentPurchases;
        private Label lblRecentPurchasesDates;
        private Label lblRecentWatchedDates;
        private Label lblRecentPurchasesTitles;
        private Label lblRecentWatchedTitles;
        private CheckBox chkLoadCastCrew;
        private ToolStripButton tsbReloadAllData;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem reloadAllDataToolStripMenuItem;
        private Label lblTitleCurrency;
        private Label lblTitleRuntime;
        private Label lblRuntimeTotalFormatted2;
        private Label lblRuntimeFormatted2;
        private Label lblRuntimeTotalFormatted1;
        private Label lblRuntimeFormatted1;
        private Label lblRuntimeTotal;
        private Label lblRuntime;
        private ToolStripButton tsbCopy;
        private ToolStripSeparator toolStripSeparator6;
        private ComboBox cboCurrencies;
        private ComboBox cboWatched;
        private Label lblOrphanedTotal;
        private Label lblTitleOrphanedProfiles;

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryWindow));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblFunction = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.changeFiltersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearAllFiltersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reloadAllDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.changeFontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnBegin = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.fontDialog1 = new System.Windows.Forms.FontDialog();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.queryToolStrip = new ToolStripEx();
            this.tsbPrevious = new System.Windows.Forms.ToolStripButton();
            this.tsbNext = new System.Windows.Forms.ToolStripButton();
            this.tsbCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbFilter = new System.Windows.Forms.ToolStripButton();
            this.tsbClearAllFilters = new System.Windows.Forms.ToolStripButton();
            this.tsbRefreshData = new System.Windows.Forms.ToolStripButton();
            this.tsbReloadAllData = new System.Windows.Forms.ToolStripButton();
            this.tsbFont = new System.Windows.Forms.ToolStripButton();
            this.tsbOptions = new System.Windows.Forms.ToolStripButton();
            this.lblRecentWatchedTitles = new System.Windows.Forms.Label();
            this.lblRecentPurchasesTitles = new System.Windows.Forms.Label();
            this.lblRecentWatchedDates = new System.Windows.Forms.Label();
            this.lblRecentPurchasesDates = new System.Windows.Forms.Label();
            this.lblHeaderRecentWatched = new System.Windows.Forms.Label();
            this.lblHeaderRecentPurchases = new System.Windows.Forms.Label();
            this.lblPercentTotal = new System.Windows.Forms.Label();
            this.lblPercent = new System.Windows.Forms.Label();
            this.lblTitlePercentSaved = new System.Windows.Forms.Label();
            this.lblChildTotal = new System.Windows.Forms.Label();
            this.lblChild = new System.Windows.Forms.Label();
            this.lblBoxsetTotal = new System.Windows.Forms.Label();
            this.lblBoxset = new System.Windows.Forms.Label();
            this.lblStandardTotal = new System.Windows.Forms.Label();
            this.lblStandard = new System.Windows.Forms.Label();
            this.lblProfilesTotal = new System.Windows.Forms.Label();
            this.lblProfiles = new System.Windows.Forms.Label();
            this.lblTitleChildProfiles = new System.Windows.Forms.Label();
            this.lblTitleBoxsetProfiles = new System.Windows.Forms.Label();
            this.lblTitleStandardProfiles = new System.Windows.Forms.Label();
            this.lblTitleProfiles = new System.Windows.Forms.Label();
            this.lblPurchasePriceTotal = new System.Windows.Forms.Label();
            this.lblPurchasePrice = new System.Windows.Forms.Label();
            this.lblSRPTotal = new System.Windows.Forms.Label();
            this.lblSRP = new System.Windows.Forms.Label();
            this.lblDVDCountTotal = new System.Windows.Forms.Label();
            this.lblDVDCount = new System.Windows.Forms.Label();
            this.lblTitleTotalPurchasePrice = new System.Windows.Forms.Label();
            this.lblTitleTotalSRP = new System.Windows.Forms.Label();
            this.lblTitleNumberOfDVDs = new System.Windows.Forms.Label();
            this.lblHeaderEntireCollection = new System.Windows.Forms.Label();
            this.lblHeaderCurrentlyFiltered = new System.Windows.Forms.Label();
            this.tabControl1 = new Cyretix.DVDProfilerControls.GradientTabControl();
            this.gradientTabPage1 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.cboWatched = new System.Windows.Forms.ComboBox();
            this.cboCurrencies = new System.Windows.Forms.ComboBox();
            this.lblRuntimeTotalFormatted2 = new System.Windows.Forms.Label();
            this.lblRuntimeFormatted2 = new System.Windows.Forms.Label();
            this.lblRuntimeTotalFormatted1 = new System.Windows.Forms.Label();
            this.lblRuntimeFormatted1 = new System.Windows.Forms.Label();
            this.lblRuntimeTotal = new System.Windows.Forms.Label();
            this.lblRuntime = new System.Windows.Forms.Label();
            this.lblTitleRuntime = new System.Windows.Forms.Label();
            this.lblTitleCurrency = new System.Windows.Forms.Label();
            this.gradientTabPage2 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.gradientTabPage3 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.gradientTabPage4 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.gradientTabPage5 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.gradientTabPage6 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.gradientTabPage7 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.gradientTabPage8 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.gradientTabPage9 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.gradientTabPage10 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.gradientTabPage11 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.gradientTabPage12 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.gradientTabPage13 = new Cyretix.DVDProfilerControls.GradientTabPage();
            this.chkLoadCastCrew = new System.Windows.Forms.CheckBox();
            this.lblTitleOrphanedProfiles = new System.Windows.Forms.Label();
            this.lblOrphanedTotal = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.queryToolStrip.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.gradientTabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.AutoSize = true;
            this.groupBox3.Controls.Add(this.lblFunction);
            this.groupBox3.Controls.Add(this.progressBar1);
            this.groupBox3.Location = new System.Drawing.Point(12, 32);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(505, 75);
            this.groupBox3.TabIndex = 20;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Progress";
            // 
            // lblFunction
            // 
            this.lblFunction.AutoSize = true;
            this.lblFunction.Location = new System.Drawing.Point(6, 46);
            this.lblFunction.Name = "lblFunction";
            this.lblFunction.Size = new System.Drawing.Size(38, 13);
            this.lblFunction.TabIndex = 1;
            this.lblFunction.Text = "Ready";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(7, 20);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(492, 23);
            this.progressBar1.TabIndex = 0;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.changeFiltersToolStripMenuItem,
            this.clearAllFiltersToolStripMenuItem,
            this.toolStripSeparator4,
            this.refreshDataToolStripMenuItem,
            this.reloadAllDataToolStripMenuItem,
            this.toolStripSeparator5,
            this.changeFontToolStripMenuItem,
            this.optionsToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(167, 148);
            // 
            // changeFiltersToolStripMenuItem
            // 
            this.changeFiltersToolStripMenuItem.Image = global::Cyretix.DatabaseQuery.Properties.Resources.Filter2HS;
            this.changeFiltersToolStripMenuItem.Name = "changeFiltersToolStripMenuItem";
            this.changeFiltersToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.changeFiltersToolStripMenuItem.Text = "Change Filters...";
            this.changeFiltersToolStripMenuItem.Click += new System.EventHandler(this.changeFiltersToolStripMenuItem_Click);
            // 
            // clearAllFiltersToolStripMenuItem
            // 
            this.clearAllFiltersToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("clearAllFiltersToolStripMenuItem.Image")));
            this.clearAllFiltersToolStripMenuItem.Name = "clearAllFiltersToolStripMenuItem";
            this.clearAllFiltersToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.clearAllFiltersToolStripMenuItem.Text = "Clear All Filters";
            this.clearAllFiltersToolStripMenuItem.Click += new System.EventHandler(this.clearFiltersToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(163, 6);
            // 
            // refreshDataToolStripMenuItem
            // 
            this.refreshDataToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("refreshDataToolStripMenuItem.Image")));
            this.refreshDataToolStripMenuItem.Name = "refreshDataToolStripMenuItem";
            this.refreshDataToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.refreshDataToolStripMenuItem.Text = "Refresh Data";
            this.refreshDataToolStripMenuItem.Click += new System.EventHandler(this.refreshDataToolStripMenuItem_Click);
            // 
            // reloadAllDataToolStripMenuItem
            // 
            this.reloadAllDataToolStripMenuItem.Image = global::Cyretix.DatabaseQuery.Properties.Resources.RepeatHS;
            this.reloadAllDataToolStripMenuItem.Name = "reloadAllDataToolStripMenuItem";
            this.reloadAllDataToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.reloadAllDataToolStripMenuItem.Text = "Reload All Data";
            this.reloadAllDataToolStripMenuItem.Click += new System.EventHandler(this.reloadAllDataToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(163, 6);
            // 
            // changeFontToolStripMenuItem
            // 
            this.changeFontToolStripMenuItem.Image = global::Cyretix.DatabaseQuery.Properties.Resources.FontHS;
            this.changeFontToolStripMenuItem.Name = "changeFontToolStripMenuItem";
            this.changeFontToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.changeFontToolStripMenuItem.Text = "Change Font";
            this.changeFontToolStripMenuItem.Click += new System.EventHandler(this.changeFontToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Image = global::Cyretix.DatabaseQuery.Properties.Resources.OptionsHS;
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.optionsToolStripMenuItem.Text = "Options...";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // btnBegin
            // 
            this.btnBegin.AutoSize = true;
            this.btnBegin.Location = new System.Drawing.Point(233, 111);
            this.btnBegin.Name = "btnBegin";
            this.btnBegin.Size = new System.Drawing.Size(75, 23);
            this.btnBegin.TabIndex = 22;
            this.btnBegin.Text = "Begin";
            this.btnBegin.UseVisualStyleBackColor = true;
            this.btnBegin.Click += new System.EventHandler(this.btnBegin_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.Enabled = false;
            this.btnCancel.Location = new System.Drawing.Point(314, 111);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // toolTip1
            // 
            this.toolTip1.Active = false;
            this.toolTip1.ShowAlways = true;
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // queryToolStrip
            // 
            this.queryToolStrip.ClickThrough = true;
            this.queryToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.queryToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPrevious,
            this.tsbNext,
            this.toolStripSeparator1,
            this.tsbCopy,
            this.toolStripSeparator6,
            this.tsbFilter,
            this.tsbClearAllFilters,
            this.toolStripSeparator2,
            this.tsbRefreshData,
            this.tsbReloadAllData,
            this.toolStripSeparator3,
            this.tsbFont,
            this.tsbOptions});
            this.queryToolStrip.Location = new System.Drawing.Point(0, 0);
            this.queryToolStrip.Name = "queryToolStrip";
            this.queryToolStrip.ShowItemToolTips = false;
            this.queryToolStrip.Size = new System.Drawing.Size(529, 25);
            this.queryToolStrip.TabIndex = 25;
            this.queryToolStrip.Text = "toolStrip1";
            this.toolTip1.SetToolTip(this.queryToolStrip, "x");
            this.queryToolStrip.Visible = false;
            // 
            // tsbPrevious
            // 
            this.tsbPrevious.AutoToolTip = false;
            this.tsbPrevious.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbPrevious.Enabled = false;
            this.tsbPrevious.Image = global::Cyretix.DatabaseQuery.Properties.Resources.GoToPreviousHS;
            this.tsbPrevious.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPrevious.Name = "tsbPrevious";
            this.tsbPrevious.Size = new System.Drawing.Size(23, 22);
            this.tsbPrevious.Text = "Previous Query";
            this.tsbPrevious.MouseLeave += new System.EventHandler(this.tsbButton_MouseLeave);
            this.tsbPrevious.MouseEnter += new System.EventHandler(this.tsbButton_MouseEnter);
            this.tsbPrevious.Click += new System.EventHandler(this.tsbPrevious_Click);
            // 
            // tsbNext
            // 
            this.tsbNext.AutoToolTip = false;
            this.tsbNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbNext.Enabled = false;
            this.tsbNext.Image = global::Cyretix.DatabaseQuery.Properties.Resources.GoToNextHS;
            this.tsbNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNext.Name = "tsbNext";
            this.tsbNext.Size = new System.Drawing.Size(23, 22);
            this.tsbNext.Text = "Next Query";
            this.tsbNext.MouseLeave += new System.EventHandler(this.tsbButton_MouseLeave);
            this.tsbNext.MouseEnter += new System.EventHandler(this.tsbButton_MouseEnter);
            this.tsbNext.Click += new System.EventHandler(this.tsbNext_Click);
            // 
            // tsbCopy
            // 
            this.tsbCopy.AutoToolTip = false;
            this.tsbCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCopy.Image = global::Cyretix.DatabaseQuery.Properties.Resources.CopyHS;
            this.tsbCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCopy.Name = "tsbCopy";
            this.tsbCopy.Size = new System.Drawing.Size(23, 22);
            this.tsbCopy.Text = "Copy";
            this.tsbCopy.MouseLeave += new System.EventHandler(this.tsbButton_MouseLeave);
            this.tsbCopy.MouseEnter += new System.EventHandler(this.tsbButton_MouseEnter);
            this.tsbCopy.Click += new System.EventHandler(this.tsbCopy_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbFilter
            // 
            this.tsbFilter.AutoToolTip = false;
            this.tsbFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFilter.Image = global::Cyretix.DatabaseQuery.Properties.Resources.Filter2HS;
            this.tsbFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFilter.Name = "tsbFilter";
            this.tsbFilter.Size = new System.Drawing.Size(23, 22);
            this.tsbFilter.Text = "Change Filter";
            this.tsbFilter.MouseLeave += new System.EventHandler(this.tsbButton_MouseLeave);
            this.tsbFilter.MouseEnter += new System.EventHandler(this.tsbButton_MouseEnter);
            this.tsbFilter.Click += new System.EventHandler(this.tsbFilter_Click);
            // 
            // tsbClearAllFilters
            // 
            this.tsbClearAllFilters.AutoToolTip = false;
            this.tsbClearAllFilters.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbClearAllFilters.Image = ((System.Drawing.Image)(resources.GetObject("tsbClearAllFilters.Image")));
            this.tsbClearAllFilters.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbClearAllFilters.Name = "tsbClearAllFilters";
            this.tsbClearAllFilters.Size = new System.Drawing.Size(23, 22);
            this.tsbClearAllFilters.Text = "Clear All Filters";
            this.tsbClearAllFilters.MouseLeave += new System.EventHandler(this.tsbButton_MouseLeave);
            this.tsbClearAllFilters.MouseEnter += new System.EventHandler(this.tsbButton_MouseEnter);
            this.tsbClearAllFilters.Click += new System.EventHandler(this.tsbClearAllFilters_Click);
            // 
            // tsbRefreshData
            // 
            this.tsbRefreshData.AutoToolTip = false;
            this.tsbRefreshData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbRefreshData.Image = ((System.Drawing.Image)(resources.GetObject("tsbRefreshData.Image")));
            this.tsbRefreshData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRefreshData.Name = "tsbRefreshData";
            this.tsbRefreshData.Size = new System.Drawing.Size(23, 22);
            this.tsbRefreshData.Text = "Refresh Data";
            this.tsbRefreshData.MouseLeave += new System.EventHandler(this.tsbButton_MouseLeave);
            this.tsbRefreshData.MouseEnter += new System.EventHandler(this.tsbButton_MouseEnter);
            this.tsbRefreshData.Click += new System.EventHandler(this.tsbRefreshData_Click);
            // 
            // tsbReloadAllData
            // 
            this.tsbReloadAllData.AutoToolTip = false;
            this.tsbReloadAllData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbReloadAllData.Image = global::Cyretix.DatabaseQuery.Properties.Resources.RepeatHS;
            this.tsbReloadAllData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbReloadAllData.Name = "tsbReloadAllData";
            this.tsbReloadAllData.Size = new System.Drawing.Size(23, 22);
            this.tsbReloadAllData.Text = "Reload All Data";
            this.tsbReloadAllData.MouseLeave += new System.EventHandler(this.tsbButton_MouseLeave);
            this.tsbReloadAllData.MouseEnter += new System.EventHandler(this.tsbButton_MouseEnter);
            this.tsbReloadAllData.Click += new System.EventHandler(this.tsbReloadAllData_Click);
            // 
            // tsbFont
            // 
            this.tsbFont.AutoToolTip = false;
            this.tsbFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbFont.Image = global::Cyretix.DatabaseQuery.Properties.Resources.FontHS;
            this.tsbFont.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFont.Name = "tsbFont";
            this.tsbFont.Size = new System.Drawing.Size(23, 22);
            this.tsbFont.Text = "Change Font";
            this.tsbFont.MouseLeave += new System.EventHandler(this.tsbButton_MouseLeave);
            this.tsbFont.MouseEnter += new System.EventHandler(this.tsbButton_MouseEnter);
            this.tsbFont.Click += new System.EventHandler(this.tsbFont_Click);
            // 
            // tsbOptions
            // 
            this.tsbOptions.AutoToolTip = false;
            this.tsbOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOptions.Image = global::Cyretix.DatabaseQuery.Properties.Resources.OptionsHS;
            this.tsbOptions.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOptions.Name = "tsbOptions";
            this.tsbOptions.Size = new System.Drawing.Size(23, 22);
            this.tsbOptions.Text = "Options";
            this.tsbOptions.MouseLeave += new System.EventHandler(this.tsbButton_MouseLeave);
            this.tsbOptions.MouseEnter += new System.EventHandler(this.tsbButton_MouseEnter);
            this.tsbOptions.Click += new System.EventHandler(this.tsbOptions_Click);
            // 
            // lblRecentWatchedTitles
            // 
            this.lblRecentWatchedTitles.AutoSize = true;
            this.lblRecentWatchedTitles.Location = new System.Drawing.Point(238, 350);
            this.lblRecentWatchedTitles.Name = "lblRecentWatchedTitles";
            this.lblRecentWatchedTitles.Size = new System.Drawing.Size(35, 13);
            this.lblRecentWatchedTitles.TabIndex = 50;
            this.lblRecentWatchedTitles.Text = "label1";
            this.lblRecentWatchedTitles.UseMnemonic = false;
            // 
            // lblRecentPurchasesTitles
            // 
            this.lblRecentPurchasesTitles.AutoSize = true;
            this.lblRecentPurchasesTitles.Location = new System.Drawing.Point(45, 350);
            this.lblRecentPurchasesTitles.Name = "lblRecentPurchasesTitles";
            this.lblRecentPurchasesTitles.Size = new System.Drawing.Size(35, 13);
            this.lblRecentPurchasesTitles.TabIndex = 49;
            this.lblRecentPurchasesTitles.Text = "label1";
            this.lblRecentPurchasesTitles.UseMnemonic = false;
            // 
            // lblRecentWatchedDates
            // 
            this.lblRecentWatchedDates.AutoSize = true;
            this.lblRecentWatchedDates.Location = new System.Drawing.Point(192, 350);
            this.lblRecentWatchedDates.Name = "lblRecentWatchedDates";
            this.lblRecentWatchedDates.Size = new System.Drawing.Size(35, 13);
            this.lblRecentWatchedDates.TabIndex = 48;
            this.lblRecentWatchedDates.Text = "label1";
            this.lblRecentWatchedDates.UseMnemonic = false;
            // 
            // lblRecentPurchasesDates
            // 
            this.lblRecentPurchasesDates.AutoSize = true;
            this.lblRecentPurchasesDates.Location = new System.Drawing.Point(4, 350);
            this.lblRecentPurchasesDates.Name = "lblRecentPurchasesDates";
            this.lblRecentPurchasesDates.Size = new System.Drawing.Size(35, 13);
            this.lblRecentPurchasesDates.TabIndex = 47;
            this.lblRecentPurchasesDates.Text = "label1";
            this.lblRecentPurchasesDates.UseMnemonic = false;
            // 
            // lblHeaderRecentWatched
            // 
            this.lblHeaderRecentWatched.AutoSize = true;
            this.lblHeaderRecentWatched.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderRecentWatched.Location = new System.Drawing.Point(192, 327);
            this.lblHeaderRecentWatched.Name = "lblHeaderRecentWatched";
            this.lblHeaderRecentWatched.Size = new System.Drawing.Size(134, 13);
            this.lblHeaderRecentWatched.TabIndex = 44;
            this.lblHeaderRecentWatched.Text = "Most Recent Watched";
            // 
            // lblHeaderRecentPurchases
            // 
            this.lblHeaderRecentPurchases.AutoSize = true;
            this.lblHeaderRecentPurchases.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderRecentPurchases.Location = new System.Drawing.Point(4, 327);
            this.lblHeaderRecentPurchases.Name = "lblHeaderRecentPurchases";
            this.lblHeaderRecentPurchases.Size = new System.Drawing.Size(142, 13);
            this.lblHeaderRecentPurchases.TabIndex = 43;
            this.lblHeaderRecentPurchases.Text = "Most Recent Purchases";
            // 
            // lblPercentTotal
            // 
            this.lblPercentTotal.AutoSize = true;
            this.lblPercentTotal.Location = new System.Drawing.Point(236, 290);
            this.lblPercentTotal.Name = "lblPercentTotal";
            this.lblPercentTotal.Size = new System.Drawing.Size(41, 13);
            this.lblPercentTotal.TabIndex = 37;
            this.lblPercentTotal.Text = "label12";
            // 
            // lblPercent
            // 
            this.lblPercent.AutoSize = true;
            this.lblPercent.Location = new System.Drawing.Point(131, 290);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(41, 13);
            this.lblPercent.TabIndex = 36;
            this.lblPercent.Text = "label11";
            // 
            // lblTitlePercentSaved
            // 
            this.lblTitlePercentSaved.AutoSize = true;
            this.lblTitlePercentSaved.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitlePercentSaved.Location = new System.Drawing.Point(4, 290);
            this.lblTitlePercentSaved.Name = "lblTitlePercentSaved";
            this.lblTitlePercentSaved.Size = new System.Drawing.Size(91, 13);
            this.lblTitlePercentSaved.TabIndex = 35;
            this.lblTitlePercentSaved.Text = "Percent Saved";
            // 
            // lblChildTotal
            // 
            this.lblChildTotal.AutoSize = true;
            this.lblChildTotal.Location = new System.Drawing.Point(236, 89);
            this.lblChildTotal.Name = "lblChildTotal";
            this.lblChildTotal.Size = new System.Drawing.Size(41, 13);
            this.lblChildTotal.TabIndex = 34;
            this.lblChildTotal.Text = "label17";
            // 
            // lblChild
            // 
            this.lblChild.AutoSize = true;
            this.lblChild.Location = new System.Drawing.Point(131, 89);
            this.lblChild.Name = "lblChild";
            this.lblChild.Size = new System.Drawing.Size(41, 13);
            this.lblChild.TabIndex = 33;
            this.lblChild.Text = "label16";
            // 
            // lblBoxsetTotal
            // 
            this.lblBoxsetTotal.AutoSize = true;
            this.lblBoxsetTotal.Location = new System.Drawing.Point(236, 72);
            this.lblBoxsetTotal.Name = "lblBoxsetTotal";
            this.lblBoxsetTotal.Size = new System.Drawing.Size(41, 13);
            this.lblBoxsetTotal.TabIndex = 32;
            this.lblBoxsetTotal.Text = "label15";
            // 
            // lblBoxset
            // 
            this.lblBoxset.AutoSize = true;
            this.lblBoxset.Location = new System.Drawing.Point(131, 72);
            this.lblBoxset.Name = "lblBoxset";
            this.lblBoxset.Size = new System.Drawing.Size(41, 13);
            this.lblBoxset.TabIndex = 31;
            this.lblBoxset.Text = "label14";
            // 
            // lblStandardTotal
            // 
            this.lblStandardTotal.AutoSize = true;
            this.lblStandardTotal.Location = new System.Drawing.Point(236, 55);
            this.lblStandardTotal.Name = "lblStandardTotal";
            this.lblStandardTotal.Size = new System.Drawing.Size(41, 13);
            this.lblStandardTotal.TabIndex = 30;
            this.lblStandardTotal.Text = "label13";
            // 
            // lblStandard
            // 
            this.lblStandard.AutoSize = true;
            this.lblStandard.Location = new System.Drawing.Point(131, 55);
            this.lblStandard.Name = "lblStandard";
            this.lblStandard.Size = new System.Drawing.Size(41, 13);
            this.lblStandard.TabIndex = 29;
            this.lblStandard.Text = "label12";
            // 
            // lblProfilesTotal
            // 
            this.lblProfilesTotal.AutoSize = true;
            this.lblProfilesTotal.Location = new System.Drawing.Point(236, 38);
            this.lblProfilesTotal.Name = "lblProfilesTotal";
            this.lblProfilesTotal.Size = new System.Drawing.Size(41, 13);
            this.lblProfilesTotal.TabIndex = 28;
            this.lblProfilesTotal.Text = "label11";
            // 
            // lblProfiles
            // 
            this.lblProfiles.AutoSize = true;
            this.lblProfiles.Location = new System.Drawing.Point(131, 38);
            this.lblProfiles.Name = "lblProfiles";
            this.lblProfiles.Size = new System.Drawing.Size(35, 13);
            this.lblProfiles.TabIndex = 27;
            this.lblProfiles.Text = "label6";
            // 
            // lblTitleChildProfiles
            // 
            this.lblTitleChildProfiles.AutoSize = true;
            this.lblTitleChildProfiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleChildProfiles.Location = new System.Drawing.Point(4, 89);
            this.lblTitleChildProfiles.Name = "lblTitleChildProfiles";
            this.lblTitleChildProfiles.Size = new System.Drawing.Size(81, 13);
            this.lblTitleChildProfiles.TabIndex = 26;
            this.lblTitleChildProfiles.Text = "Child Profiles";
            // 
            // lblTitleBoxsetProfiles
            // 
            this.lblTitleBoxsetProfiles.AutoSize = true;
            this.lblTitleBoxsetProfiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleBoxsetProfiles.Location = new System.Drawing.Point(4, 72);
            this.lblTitleBoxsetProfiles.Name = "lblTitleBoxsetProfiles";
            this.lblTitleBoxsetProfiles.Size = new System.Drawing.Size(91, 13);
            this.lblTitleBoxsetProfiles.TabIndex = 25;
            this.lblTitleBoxsetProfiles.Text = "Boxset Profiles";
            // 
            // lblTitleStandardProfiles
            // 
            this.lblTitleStandardProfiles.AutoSize = true;
            this.lblTitleStandardProfiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleStandardProfiles.Location = new System.Drawing.Point(4, 55);
            this.lblTitleStandardProfiles.Name = "lblTitleStandardProfiles";
            this.lblTitleStandardProfiles.Size = new System.Drawing.Size(104, 13);
            this.lblTitleStandardProfiles.TabIndex = 24;
            this.lblTitleStandardProfiles.Text = "Standard Profiles";
            // 
            // lblTitleProfiles
            // 
            this.lblTitleProfiles.AutoSize = true;
            this.lblTitleProfiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleProfiles.Location = new System.Drawing.Point(4, 38);
            this.lblTitleProfiles.Name = "lblTitleProfiles";
            this.lblTitleProfiles.Size = new System.Drawing.Size(49, 13);
            this.lblTitleProfiles.TabIndex = 23;
            this.lblTitleProfiles.Text = "Profiles";
            // 
            // lblPurchasePriceTotal
            // 
            this.lblPurchasePriceTotal.AutoSize = true;
            this.lblPurchasePriceTotal.Location = new System.Drawing.Point(236, 273);
            this.lblPurchasePriceTotal.Name = "lblPurchasePriceTotal";
            this.lblPurchasePriceTotal.Size = new System.Drawing.Size(41, 13);
            this.lblPurchasePriceTotal.TabIndex = 21;
            this.lblPurchasePriceTotal.Text = "label11";
            // 
            // lblPurchasePrice
            // 
            this.lblPurchasePrice.AutoSize = true;
            this.lblPurchasePrice.Location = new System.Drawing.Point(131, 273);
            this.lblPurchasePrice.Name = "lblPurchasePrice";
            this.lblPurchasePrice.Size = new System.Drawing.Size(41, 13);
            this.lblPurchasePrice.TabIndex = 20;
            this.lblPurchasePrice.Text = "label10";
            // 
            // lblSRPTotal
            // 
            this.lblSRPTotal.AutoSize = true;
            this.lblSRPTotal.Location = new System.Drawing.Point(236, 256);
            this.lblSRPTotal.Name = "lblSRPTotal";
            this.lblSRPTotal.Size = new System.Drawing.Size(35, 13);
            this.lblSRPTotal.TabIndex = 19;
            this.lblSRPTotal.Text = "label9";
            // 
            // lblSRP
            // 
            this.lblSRP.AutoSize = true;
            this.lblSRP.Location = new System.Drawing.Point(131, 256);
            this.lblSRP.Name = "lblSRP";
            this.lblSRP.Size = new System.Drawing.Size(35, 13);
            this.lblSRP.TabIndex = 18;
            this.lblSRP.Text = "label8";
            // 
            // lblDVDCountTotal
            // 
            this.lblDVDCountTotal.AutoSize = true;
            this.lblDVDCountTotal.Location = new System.Drawing.Point(236, 21);
            this.lblDVDCountTotal.Name = "lblDVDCountTotal";
            this.lblDVDCountTotal.Size = new System.Drawing.Size(35, 13);
            this.lblDVDCountTotal.TabIndex = 17;
            this.lblDVDCountTotal.Text = "label7";
            // 
            // lblDVDCount
            // 
            this.lblDVDCount.AutoSize = true;
            this.lblDVDCount.Location = new System.Drawing.Point(131, 21);
            this.lblDVDCount.Name = "lblDVDCount";
            this.lblDVDCount.Size = new System.Drawing.Size(35, 13);
            this.lblDVDCount.TabIndex = 16;
            this.lblDVDCount.Text = "label6";
            // 
            // lblTitleTotalPurchasePrice
            // 
            this.lblTitleTotalPurchasePrice.AutoSize = true;
            this.lblTitleTotalPurchasePrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleTotalPurchasePrice.Location = new System.Drawing.Point(4, 273);
            this.lblTitleTotalPurchasePrice.Name = "lblTitleTotalPurchasePrice";
            this.lblTitleTotalPurchasePrice.Size = new System.Drawing.Size(126, 13);
            this.lblTitleTotalPurchasePrice.TabIndex = 15;
            this.lblTitleTotalPurchasePrice.Text = "Total Purchase Price";
            // 
            // lblTitleTotalSRP
            // 
            this.lblTitleTotalSRP.AutoSize = true;
            this.lblTitleTotalSRP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleTotalSRP.Location = new System.Drawing.Point(4, 256);
            this.lblTitleTotalSRP.Name = "lblTitleTotalSRP";
            this.lblTitleTotalSRP.Size = new System.Drawing.Size(65, 13);
            this.lblTitleTotalSRP.TabIndex = 14;
            this.lblTitleTotalSRP.Text = "Total SRP";
            // 
            // lblTitleNumberOfDVDs
            // 
            this.lblTitleNumberOfDVDs.AutoSize = true;
            this.lblTitleNumberOfDVDs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleNumberOfDVDs.Location = new System.Drawing.Point(4, 21);
            this.lblTitleNumberOfDVDs.Name = "lblTitleNumberOfDVDs";
            this.lblTitleNumberOfDVDs.Size = new System.Drawing.Size(100, 13);
            this.lblTitleNumberOfDVDs.TabIndex = 13;
            this.lblTitleNumberOfDVDs.Text = "Number of Discs";
            // 
            // lblHeaderEntireCollection
            // 
            this.lblHeaderEntireCollection.AutoSize = true;
            this.lblHeaderEntireCollection.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderEntireCollection.Location = new System.Drawing.Point(236, 4);
            this.lblHeaderEntireCollection.Name = "lblHeaderEntireCollection";
            this.lblHeaderEntireCollection.Size = new System.Drawing.Size(100, 13);
            this.lblHeaderEntireCollection.TabIndex = 12;
            this.lblHeaderEntireCollection.Text = "Entire Collection";
            // 
            // lblHeaderCurrentlyFiltered
            // 
            this.lblHeaderCurrentlyFiltered.AutoSize = true;
            this.lblHeaderCurrentlyFiltered.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeaderCurrentlyFiltered.Location = new System.Drawing.Point(131, 4);
            this.lblHeaderCurrentlyFiltered.Name = "lblHeaderCurrentlyFiltered";
            this.lblHeaderCurrentlyFiltered.Size = new System.Drawing.Size(103, 13);
            this.lblHeaderCurrentlyFiltered.TabIndex = 11;
            this.lblHeaderCurrentlyFiltered.Text = "Currently Filtered";
            // 
            // tabControl1
            // 
            this.tabControl1.BackgroundGradientBottom = System.Drawing.Color.FromArgb(((int)(((byte)(219)))), ((int)(((byte)(235)))), ((int)(((byte)(254)))));
            this.tabControl1.BackgroundGradientTop = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(226)))));
            this.tabControl1.Location = new System.Drawing.Point(12, 149);
            this.tabControl1.Name = "gradientTabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedTab = this.gradientTabPage1;
            this.tabControl1.Size = new System.Drawing.Size(494, 386);
            this.tabControl1.TabGradientBottom = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(245)))), ((int)(((byte)(254)))));
            this.tabControl1.TabGradientTop = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tabControl1.TabHoverGradientBottom = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(155)))));
            this.tabControl1.TabHoverGradientTop = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(246)))), ((int)(((byte)(214)))));
            this.tabControl1.TabIndex = 21;
            this.tabControl1.TabPages.AddRange(new Cyretix.DVDProfilerControls.GradientTabPage[] {
            this.gradientTabPage1,
            this.gradientTabPage2,
            this.gradientTabPage3,
            this.gradientTabPage4,
            this.gradientTabPage5,
            this.gradientTabPage6,
            this.gradientTabPage7,
            this.gradientTabPage8,
            this.gradientTabPage9,
            this.gradientTabPage10,
            this.gradientTabPage11,
            this.gradientTabPage12,
            this.gradientTabPage13});
            this.tabControl1.Visible = false;
            // 
            // gradientTabPage1
            // 
            this.gradientTabPage1.AutoScroll = true;
            this.gradientTabPage1.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage1.ContextMenuStrip = this.contextMenuStrip1;
            this.gradientTabPage1.Controls.Add(this.lblOrphanedTotal);
            this.gradientTabPage1.Controls.Add(this.lblTitleOrphanedProfiles);
            this.gradientTabPage1.Controls.Add(this.cboWatched);
            this.gradientTabPage1.Controls.Add(this.cboCurrencies);
            this.gradientTabPage1.Controls.Add(this.lblRuntimeTotalFormatted2);
            this.gradientTabPage1.Controls.Add(this.lblRuntimeFormatted2);
            this.gradientTabPage1.Controls.Add(this.lblRuntimeTotalFormatted1);
            this.gradientTabPage1.Controls.Add(this.lblRuntimeFormatted1);
            this.gradientTabPage1.Controls.Add(this.lblRuntimeTotal);
            this.gradientTabPage1.Controls.Add(this.lblRuntime);
            this.gradientTabPage1.Controls.Add(this.lblTitleRuntime);
            this.gradientTabPage1.Controls.Add(this.lblTitleCurrency);
            this.gradientTabPage1.Controls.Add(this.lblRecentWatchedTitles);
            this.gradientTabPage1.Controls.Add(this.lblRecentPurchasesTitles);
            this.gradientTabPage1.Controls.Add(this.lblRecentWatchedDates);
            this.gradientTabPage1.Controls.Add(this.lblRecentPurchasesDates);
            this.gradientTabPage1.Controls.Add(this.lblHeaderRecentWatched);
            this.gradientTabPage1.Controls.Add(this.lblHeaderRecentPurchases);
            this.gradientTabPage1.Controls.Add(this.lblPercentTotal);
            this.gradientTabPage1.Controls.Add(this.lblPercent);
            this.gradientTabPage1.Controls.Add(this.lblTitlePercentSaved);
            this.gradientTabPage1.Controls.Add(this.lblChildTotal);
            this.gradientTabPage1.Controls.Add(this.lblChild);
            this.gradientTabPage1.Controls.Add(this.lblBoxsetTotal);
            this.gradientTabPage1.Controls.Add(this.lblBoxset);
            this.gradientTabPage1.Controls.Add(this.lblStandardTotal);
            this.gradientTabPage1.Controls.Add(this.lblStandard);
            this.gradientTabPage1.Controls.Add(this.lblProfilesTotal);
            this.gradientTabPage1.Controls.Add(this.lblProfiles);
            this.gradientTabPage1.Controls.Add(this.lblTitleChildProfiles);
            this.gradientTabPage1.Controls.Add(this.lblTitleBoxsetProfiles);
            this.gradientTabPage1.Controls.Add(this.lblTitleStandardProfiles);
            this.gradientTabPage1.Controls.Add(this.lblTitleProfiles);
            this.gradientTabPage1.Controls.Add(this.lblPurchasePriceTotal);
            this.gradientTabPage1.Controls.Add(this.lblPurchasePrice);
            this.gradientTabPage1.Controls.Add(this.lblSRPTotal);
            this.gradientTabPage1.Controls.Add(this.lblSRP);
            this.gradientTabPage1.Controls.Add(this.lblDVDCountTotal);
            this.gradientTabPage1.Controls.Add(this.lblDVDCount);
            this.gradientTabPage1.Controls.Add(this.lblTitleTotalPurchasePrice);
            this.gradientTabPage1.Controls.Add(this.lblTitleTotalSRP);
            this.gradientTabPage1.Controls.Add(this.lblTitleNumberOfDVDs);
            this.gradientTabPage1.Controls.Add(this.lblHeaderEntireCollection);
            this.gradientTabPage1.Controls.Add(this.lblHeaderCurrentlyFiltered);
            this.gradientTabPage1.Name = "gradientTabPage1";
            this.gradientTabPage1.Size = new System.Drawing.Size(379, 380);
            this.gradientTabPage1.Text = "Summary";
            // 
            // cboWatched
            // 
            this.cboWatched.FormattingEnabled = true;
            this.cboWatched.Items.AddRange(new object[] {
            "All",
            "Unwatched",
            "Watched"});
            this.cboWatched.Location = new System.Drawing.Point(102, 144);
            this.cboWatched.Name = "cboWatched";
            this.cboWatched.Size = new System.Drawing.Size(144, 21);
            this.cboWatched.TabIndex = 61;
            this.cboWatched.SelectedIndexChanged += new System.EventHandler(this.cboWatched_SelectedIndexChanged);
            // 
            // cboCurrencies
            // 
            this.cboCurrencies.FormattingEnabled = true;
            this.cboCurrencies.Location = new System.Drawing.Point(102, 237);
            this.cboCurrencies.Name = "cboCurrencies";
            this.cboCurrencies.Size = new System.Drawing.Size(144, 21);
            this.cboCurrencies.TabIndex = 60;
            this.cboCurrencies.SelectedIndexChanged += new System.EventHandler(this.cboCurrencies_SelectedIndexChanged);
            // 
            // lblRuntimeTotalFormatted2
            // 
            this.lblRuntimeTotalFormatted2.AutoSize = true;
            this.lblRuntimeTotalFormatted2.Location = new System.Drawing.Point(236, 198);
            this.lblRuntimeTotalFormatted2.Name = "lblRuntimeTotalFormatted2";
            this.lblRuntimeTotalFormatted2.Size = new System.Drawing.Size(35, 13);
            this.lblRuntimeTotalFormatted2.TabIndex = 59;
            this.lblRuntimeTotalFormatted2.Text = "label2";
            // 
            // lblRuntimeFormatted2
            // 
            this.lblRuntimeFormatted2.AutoSize = true;
            this.lblRuntimeFormatted2.Location = new System.Drawing.Point(131, 198);
            this.lblRuntimeFormatted2.Name = "lblRuntimeFormatted2";
            this.lblRuntimeFormatted2.Size = new System.Drawing.Size(35, 13);
            this.lblRuntimeFormatted2.TabIndex = 58;
            this.lblRuntimeFormatted2.Text = "label1";
            // 
            // lblRuntimeTotalFormatted1
            // 
            this.lblRuntimeTotalFormatted1.AutoSize = true;
            this.lblRuntimeTotalFormatted1.Location = new System.Drawing.Point(236, 181);
            this.lblRuntimeTotalFormatted1.Name = "lblRuntimeTotalFormatted1";
            this.lblRuntimeTotalFormatted1.Size = new System.Drawing.Size(35, 13);
            this.lblRuntimeTotalFormatted1.TabIndex = 57;
            this.lblRuntimeTotalFormatted1.Text = "label2";
            // 
            // lblRuntimeFormatted1
            // 
            this.lblRuntimeFormatted1.AutoSize = true;
            this.lblRuntimeFormatted1.Location = new System.Drawing.Point(131, 181);
            this.lblRuntimeFormatted1.Name = "lblRuntimeFormatted1";
            this.lblRuntimeFormatted1.Size = new System.Drawing.Size(35, 13);
            this.lblRuntimeFormatted1.TabIndex = 56;
            this.lblRuntimeFormatted1.Text = "label1";
            // 
            // lblRuntimeTotal
            // 
            this.lblRuntimeTotal.AutoSize = true;
            this.lblRuntimeTotal.Location = new System.Drawing.Point(236, 164);
            this.lblRuntimeTotal.Name = "lblRuntimeTotal";
            this.lblRuntimeTotal.Size = new System.Drawing.Size(35, 13);
            this.lblRuntimeTotal.TabIndex = 55;
            this.lblRuntimeTotal.Text = "label2";
            // 
            // lblRuntime
            // 
            this.lblRuntime.AutoSize = true;
            this.lblRuntime.Location = new System.Drawing.Point(131, 164);
            this.lblRuntime.Name = "lblRuntime";
            this.lblRuntime.Size = new System.Drawing.Size(35, 13);
            this.lblRuntime.TabIndex = 54;
            this.lblRuntime.Text = "label1";
            // 
            // lblTitleRuntime
            // 
            this.lblTitleRuntime.AutoSize = true;
            this.lblTitleRuntime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleRuntime.Location = new System.Drawing.Point(4, 147);
            this.lblTitleRuntime.Name = "lblTitleRuntime";
            this.lblTitleRuntime.Size = new System.Drawing.Size(61, 13);
            this.lblTitleRuntime.TabIndex = 53;
            this.lblTitleRuntime.Text = "Run Time";
            // 
            // lblTitleCurrency
            // 
            this.lblTitleCurrency.AutoSize = true;
            this.lblTitleCurrency.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleCurrency.Location = new System.Drawing.Point(4, 240);
            this.lblTitleCurrency.Name = "lblTitleCurrency";
            this.lblTitleCurrency.Size = new System.Drawing.Size(92, 13);
            this.lblTitleCurrency.TabIndex = 51;
            this.lblTitleCurrency.Text = "List prices for: ";
            // 
            // gradientTabPage2
            // 
            this.gradientTabPage2.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage2.Name = "gradientTabPage2";
            this.gradientTabPage2.Size = new System.Drawing.Size(379, 380);
            this.gradientTabPage2.Text = "General Information";
            // 
            // gradientTabPage3
            // 
            this.gradientTabPage3.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage3.Name = "gradientTabPage3";
            this.gradientTabPage3.Size = new System.Drawing.Size(379, 380);
            this.gradientTabPage3.Text = "Features";
            // 
            // gradientTabPage4
            // 
            this.gradientTabPage4.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage4.Name = "gradientTabPage4";
            this.gradientTabPage4.Size = new System.Drawing.Size(379, 380);
            this.gradientTabPage4.Text = "Audio & Subtitles";
            // 
            // gradientTabPage5
            // 
            this.gradientTabPage5.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage5.Name = "gradientTabPage5";
            this.gradientTabPage5.Size = new System.Drawing.Size(379, 380);
            this.gradientTabPage5.Text = "Cast";
            // 
            // gradientTabPage6
            // 
            this.gradientTabPage6.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage6.Name = "gradientTabPage6";
            this.gradientTabPage6.Size = new System.Drawing.Size(379, 380);
            this.gradientTabPage6.Text = "Crew";
            // 
            // gradientTabPage7
            // 
            this.gradientTabPage7.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage7.Name = "gradientTabPage7";
            this.gradientTabPage7.Size = new System.Drawing.Size(379, 380);
            this.gradientTabPage7.Text = "Overview";
            // 
            // gradientTabPage8
            // 
            this.gradientTabPage8.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage8.Name = "gradientTabPage8";
            this.gradientTabPage8.Size = new System.Drawing.Size(379, 380);
            this.gradientTabPage8.Text = "Easter Eggs";
            // 
            // gradientTabPage9
            // 
            this.gradientTabPage9.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage9.Name = "gradientTabPage9";
            this.gradientTabPage9.Size = new System.Drawing.Size(379, 380);
            this.gradientTabPage9.Text = "Discs";
            // 
            // gradientTabPage10
            // 
            this.gradientTabPage10.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage10.Name = "gradientTabPage10";
            this.gradientTabPage10.Size = new System.Drawing.Size(379, 380);
            this.gradientTabPage10.Text = "Box Set Contents";
            // 
            // gradientTabPage11
            // 
            this.gradientTabPage11.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage11.Name = "gradientTabPage11";
            this.gradientTabPage11.Size = new System.Drawing.Size(379, 380);
            this.gradientTabPage11.Text = "Cover Scans";
            // 
            // gradientTabPage12
            // 
            this.gradientTabPage12.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage12.Name = "gradientTabPage12";
            this.gradientTabPage12.Size = new System.Drawing.Size(379, 380);
            this.gradientTabPage12.Text = "Personal Information";
            // 
            // gradientTabPage13
            // 
            this.gradientTabPage13.BackColor = System.Drawing.Color.AliceBlue;
            this.gradientTabPage13.Name = "gradientTabPage13";
            this.gradientTabPage13.Size = new System.Drawing.Size(379, 380);
            this.gradientTabPage13.Text = "Other";
            // 
            // chkLoadCastCrew
            // 
            this.chkLoadCastCrew.AutoSize = true;
            this.chkLoadCastCrew.Location = new System.Drawing.Point(12, 115);
            this.chkLoadCastCrew.Name = "chkLoadCastCrew";
            this.chkLoadCastCrew.Size = new System.Drawing.Size(215, 17);
            this.chkLoadCastCrew.TabIndex = 26;
            this.chkLoadCastCrew.Text = "Load cast/crew data (takes a lot longer)";
            this.chkLoadCastCrew.UseVisualStyleBackColor = true;
            // 
            // lblTitleOrphanedProfiles
            // 
            this.lblTitleOrphanedProfiles.AutoSize = true;
            this.lblTitleOrphanedProfiles.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitleOrphanedProfiles.Location = new System.Drawing.Point(4, 106);
            this.lblTitleOrphanedProfiles.Name = "lblTitleOrphanedProfiles";
            this.lblTitleOrphanedProfiles.Size = new System.Drawing.Size(108, 13);
            this.lblTitleOrphanedProfiles.TabIndex = 62;
            this.lblTitleOrphanedProfiles.Text = "Orphaned Profiles";
            // 
            // lblOrphanedTotal
            // 
            this.lblOrphanedTotal.AutoSize = true;
            this.lblOrphanedTotal.Location = new System.Drawing.Point(238, 106);
            this.lblOrphanedTotal.Name = "lblOrphanedTotal";
            this.lblOrphanedTotal.Size = new System.Drawing.Size(35, 13);
            this.lblOrphanedTotal.TabIndex = 64;
            this.lblOrphanedTotal.Text = "label1";
            // 
            // QueryWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(529, 536);
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.chkLoadCastCrew);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnBegin);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.queryToolStrip);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "QueryWindow";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = ";";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.QueryWindow_FormClosing);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.queryToolStrip.ResumeLayout(false);
            this.queryToolStrip.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.gradientTabPage1.ResumeLayout(false);
            this.gradientTabPage1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

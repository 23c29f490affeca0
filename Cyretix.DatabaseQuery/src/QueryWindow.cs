/*
 * Hosts the plugin's query window, which starts as a loading screen with a progress bar, a
 * cast/crew checkbox and Begin and Cancel buttons, and after a successful load turns into a
 * toolbar and a tab control with a Summary page and one QueryControl on each other page. Begin
 * starts a BackgroundWorker that builds the Profiles collection off the UI thread. Its completion
 * handler stores the result, and CollectionLoaded then builds the pages, restores the saved
 * filters and computes the summary. Filter, option, font and currency changes feed back into
 * ComputeSummaryData or into the current QueryControl's RunQuery. Filter and view settings come
 * from Settings.Default after a load, and SaveProperties writes them back when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Cyretix.DatabaseQuery.Properties;
using Cyretix.DVDProfilerControls;
using Valsafen.DVDProfilerPlugin;

namespace Cyretix.DatabaseQuery
{
    [ComVisible(false)]
    public sealed partial class QueryWindow : DVDProfilerForm
    {
        /// <summary>
        /// Handed to every QueryControl when DesignTabPages creates it. It must therefore be set
        /// before the first load completes for those controls to receive it.
        /// </summary>
        private IDVDProfilerPluginHostWindow _hostWindow = null;
        /// <summary>
        /// Set by CollectionLoaded and cleared by ReloadAllData. Tab selection and the Options
        /// button recompute the summary only while it is true.
        /// </summary>
        private bool _profilesLoaded = false;
        /// <summary>
        /// Null until the background load completes, and null again after ReloadAllData. StopLoad
        /// acts only while it is null, that is, while no collection has been loaded.
        /// </summary>
        private Profiles _profiles = null;
        /// <summary>
        /// False until the first DesignTabPages call creates the QueryControls. It stays true after
        /// ReloadAllData, so later loads reuse the existing controls and only hand them the new
        /// collection.
        /// </summary>
        private bool _tabPagesloaded = false;
        /// <summary>
        /// Currency code that the money totals are summed for. -1 means none has been chosen yet,
        /// and LoadCurrencies replaces it with the collection's main currency on the first load.
        /// </summary>
        private int _currentCurrency = -1;
        /// <summary>
        /// Its handlers are attached once, by InitializeBackgroundWorker1 in the constructor, so
        /// this one worker serves every load, including those after ReloadAllData.
        /// </summary>
        private BackgroundWorker backgroundWorker1 = new BackgroundWorker();

        public IDVDProfilerPluginHostWindow HostWindow
        {
            get { return _hostWindow; }
            set { _hostWindow = value; }
        }

        public bool ProfilesLoaded
        {
            get { return _profilesLoaded; }
        }

        public Profiles Profiles
        {
            get { return _profiles; }
            set { _profiles = value; }
        }

        /// <summary>
        ///   Create and initialize a new query window
        /// </summary>
        /// <param name="dvdProfilerAPI"> An DVDProfiler API reference </param>
        public QueryWindow(IDVDProfilerAPI dvdProfilerAPI)
            : base(dvdProfilerAPI)
        {
            // InitializeComponent must run first because every layout line below reads the sizes
            // of the controls it creates.
            InitializeComponent();
            // UserPaint, AllPaintingInWmPaint and OptimizedDoubleBuffer together make the form
            // paint into an off-screen buffer. ResizeRedraw repaints the whole client area on
            // every resize.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            //
            // layout
            //
            groupBox3.Location = new Point(3, 3);
            // The group box spans the client width less 3 pixels on each side, so a 529-pixel-wide
            // client gives a 523-pixel box.
            groupBox3.Size = new Size(ClientSize.Width - 6, groupBox3.Height);
            progressBar1.Location = new Point(groupBox3.DisplayRectangle.Left + 3, groupBox3.DisplayRectangle.Top + 3);
            // The outer width minus the border difference equals the display rectangle width. The
            // bar therefore fills the inner area less 6 pixels, with 3 on each side given the
            // offset above.
            progressBar1.Size = new Size(groupBox3.Width - (groupBox3.Width - groupBox3.DisplayRectangle.Width) - 6, progressBar1.Height);
            // The checkbox and then the two buttons each sit 3 pixels below the control above, so
            // moving the group box moves all of them.
            chkLoadCastCrew.Location = new Point(5, groupBox3.Bottom + 3);
            // Restores the choice that btnBegin_Click last saved.
            chkLoadCastCrew.Checked = Settings.Default.LoadCastCrew;
            btnBegin.Location = new Point(3, chkLoadCastCrew.Bottom + 3);
            btnCancel.Location = new Point(btnBegin.Right + 3, chkLoadCastCrew.Bottom + 3);
            tabControl1.Location = new Point(0, queryToolStrip.Height); //changed 12/10/2009 to move rest of controls up when control box is hidden
            // The tab control sits directly under the toolbar and fills the rest of the client
            // area. The same two lines recur in CollectionLoaded, OnFontChanged and
            // ResizeControls.
            tabControl1.Size = new Size(ClientSize.Width, ClientSize.Height - queryToolStrip.Height);
            // Anchoring all four sides keeps the tab control filling the form when the form
            // resizes, alongside the explicit sizing in ResizeControls.
            tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            //
            // background worker
            //
            backgroundWorker1.WorkerReportsProgress = true;
            // Progress reporting feeds ChangeProgressBar, and cancellation support is what allows
            // StopLoad to request a stop.
            backgroundWorker1.WorkerSupportsCancellation = true;
            // The handlers are attached here, once. Attaching them a second time would run each
            // handler twice per event.
            InitializeBackgroundWorker1();
            try
            {
                // Assigning Font raises OnFontChanged, which restyles the title and header labels
                // and lays out the summary before any data exists.
                Font = Cyretix.DatabaseQuery.Properties.Settings.Default.Font;
            }
            catch (NullReferenceException)
            {
                // do nothing, but keep the form designer's font
            }
            // The handler is subscribed before SelectedIndex is set so that it is in place. It
            // does nothing yet because _profilesLoaded is still false.
            tabControl1.TabPageSelectionChanged += GradientTabControl1TabPageSelectionChanged;
            tabControl1.SelectedIndex = 0;
        }

        private void btnBegin_Click(object sender, EventArgs e)
        {
            // The wait cursor stays until CollectionLoaded or StopLoad restores it, or until the
            // else branch below runs when no data is available.
            Cursor = Cursors.WaitCursor;
            // Reads data through the API into DVDProfilerData. If LocalityData is null afterwards,
            // the load does not start and nothing else on the screen changes.
            DVDProfilerData.ReadData(DVDProfilerAPI);
            if (DVDProfilerData.LocalityData != null)
            {
                // With a range of 0 to 100, the percentages that the worker reports map directly
                // onto the bar.
                progressBar1.Minimum = 0;
                progressBar1.Maximum = 100;
                // Only Cancel is active during the load, so HandleEnter and HandleTab act on
                // Cancel while the worker runs.
                btnBegin.Enabled = false;
                btnCancel.Enabled = true;
                lblFunction.Text = "Reading Data...";
                ResizeControls();
                // Saved before the worker starts because BackgroundWorker1DoWork and
                // DesignTabPages read LoadCastCrew from Settings, not from the checkbox.
                Cyretix.DatabaseQuery.Properties.Settings.Default.LoadCastCrew = chkLoadCastCrew.Checked;
                Cyretix.DatabaseQuery.Properties.Settings.Default.Save();
                // The worker must not already be busy; the Begin button is disabled here and only
                // re-enabled once the worker has finished, or by ReloadAllData.
                backgroundWorker1.RunWorkerAsync();
            }
            else
            {
                // No data to load, so the wait cursor is undone and the loading screen stays as it
                // was.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        ///   Triggered when the user clicks on the Cancel button
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // the result of the operation is handled in the RunWorkerCompleted handler
            StopLoad();
        }

        /// <summary>
        /// Delegate type used with Invoke to pass a progress value to ChangeProgressBar.
        /// </summary>
        private delegate void ChangeProgressBarHandler(int percentage);

        /// <summary>
        /// Sets the bar value directly. A value outside the bar's 0 to 100 range makes
        /// ProgressBar.Value throw.
        /// </summary>
        private void ChangeProgressBar(int percentage)
        {
            progressBar1.Value = percentage;
        }

        /// <summary>
        /// Delegate type used with Invoke to run CollectionLoaded.
        /// </summary>
        private delegate void CollectionLoadedHandler();

        /// <summary>
        /// Runs on the UI thread once per successful load. It turns the loaded collection into the
        /// visible query interface and hides the loading screen only at the very end.
        /// </summary>
        private void CollectionLoaded()
        {
            // From this point on, selecting the Summary tab or pressing OK in Options recomputes
            // the summary.
            _profilesLoaded = true;
            tabControl1.Location = new Point(0, queryToolStrip.Height); //changed 12/10/2009 to move rest of controls up when control box is hidden
            tabControl1.Size = new Size(ClientSize.Width, ClientSize.Height - queryToolStrip.Height);
            // Each of the three blocks finds a field by tab and name and swaps it for a
            // specialised field class. When the name is not found, the field list is left
            // unchanged.
            Field eField = QueryControl.FieldValues.FindFieldByName(Tabs.GeneralInformation, "Media Type");
            if (eField != null)
            {
                QueryControl.FieldValues.Remove(eField);
                QueryControl.FieldValues.Add(new EnumerableField_MediaType());
            }
            eField = QueryControl.FieldValues.FindFieldByName(Tabs.GeneralInformation, "Genres");
            if (eField != null)
            {
                QueryControl.FieldValues.Remove(eField);
                QueryControl.FieldValues.Add(new ListField_Genres());
            }
            eField = QueryControl.FieldValues.FindFieldByName(Tabs.Other, "Collection Type");
            if (eField != null)
            {
                QueryControl.FieldValues.Remove(eField);
                QueryControl.FieldValues.Add(new EnumerableField_CollectionType());
            }
            // The lookup finds nothing on the first load because DesignTabPages has not created
            // the query controls yet.
            const int nCollectionIndex = (int)Tabs.Other;
            // The control name is built from the tab index, the same scheme DesignTabPages uses
            // when it names the controls.
            Control[] controls = tabControl1.TabPages[nCollectionIndex].Controls.Find("QueryControl" + nCollectionIndex, false);
            if (controls.Length > 0)
            {
                ((QueryControl)controls[0]).ClearCollectionType();
            }
            // Colors are set before DesignTabPages runs. On the first load no QueryControls exist
            // yet, so SetupColors styles only the tab control and the toolbar.
            SetupColors();
            // Creates or reuses the QueryControls and hands each one the new collection.
            DesignTabPages();
            // Needs _profiles, which BackgroundWorker1RunWorkerCompleted stored just before
            // invoking this method.
            SetupProfileFilters();
            ResizeControls();
            // ComputeSummaryData places the recent-list labels relative to positions set here, so
            // the layout must come first.
            LayoutSummary();
            // ComputeSummaryData calls SelectedItem.Equals, so a selection must exist before it
            // runs. Setting the selection also raises SelectedIndexChanged, which already computes
            // the summary once.
            cboWatched.SelectedItem = "All";
            // Setting the currency selection raises cboCurrencies_SelectedIndexChanged, which sets
            // _currentCurrency and recomputes. The totals can therefore be computed more than once
            // during this method.
            LoadCurrencies();
            // Final computation, with both combo boxes set.
            ComputeSummaryData();
            Cursor = Cursors.Default;
            // Hiding groupBox3 switches ResizeControls from its loading-screen branch to its
            // tab-control branch.
            groupBox3.Visible = false;
            chkLoadCastCrew.Visible = false;
            btnBegin.Visible = false;
            btnCancel.Visible = false;
            // The toolbar and tabs appear only here, after every page has been populated.
            queryToolStrip.Visible = true;
            tabControl1.Visible = true;
        }

        /// <summary>
        /// Stops a running background load
        /// </summary>
        public void StopLoad()
        {
            // Restores the cursor set by btnBegin_Click, whether or not a load was running.
            Cursor = Cursors.Default;
            // Acts only before a collection is loaded. Once _profiles is set there is no load to
            // cancel, and the screen is left alone.
            if (_profiles == null)
            {
                // CancelAsync only requests a stop. The worker then finishes through
                // RunWorkerCompleted with Cancelled set, which re-enables Begin and resets the
                // bar.
                backgroundWorker1.CancelAsync();
                btnCancel.Enabled = false;
                // Begin is re-enabled here only if the worker has already stopped. Otherwise the
                // completion handler re-enables it later.
                btnBegin.Enabled = !backgroundWorker1.IsBusy;
                lblFunction.Text = "Ready";
            }
        }

        /// <summary>
        /// Wires up DoWork, completion and progress. Called once, from the constructor.
        /// </summary>
        private void InitializeBackgroundWorker1()
        {
            backgroundWorker1.DoWork += BackgroundWorker1DoWork;
            backgroundWorker1.RunWorkerCompleted += BackgroundWorker1RunWorkerCompleted;
            backgroundWorker1.ProgressChanged += BackgroundWorker1ProgressChanged;
        }

        /// <summary>
        ///   This event handler is where the actual, potentially time-consuming, work is done.
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        private void BackgroundWorker1DoWork(object sender, DoWorkEventArgs e)
        {
            // Do not access the form's BackgroundWorker reference directly.
            // Instead, use the reference provided by the sender parameter.
            BackgroundWorker bw = sender as BackgroundWorker;
            // The value is -1 when cast/crew loading is on and the fixed value below otherwise.
            // GetProfiles receives it as its second argument.
            int nDataRetrieved;
            if (Cyretix.DatabaseQuery.Properties.Settings.Default.LoadCastCrew)
                nDataRetrieved = -1;
            else
                nDataRetrieved = 32764;
            // GetProfiles is handed the worker and the event arguments. Its return value becomes
            // e.Result for BackgroundWorker1RunWorkerCompleted.
            e.Result = Profiles.GetProfiles(DVDProfilerAPI, nDataRetrieved, bw, e);
        }

        /// <summary>
        /// Raised after DoWork ends. Exactly one of the three branches runs for each load.
        /// </summary>
        private void BackgroundWorker1RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown in DoWork arrives here as e.Error. Only its message is shown,
            // and the loading screen stays up with Begin enabled.
            if (e.Error != null)
            {
                btnBegin.Enabled = true;
                MessageBox.Show(e.Error.Message);
            }
            else if (e.Cancelled)
            {
                // Resets the bar to 0 so the next attempt starts from empty.
                Invoke(new ChangeProgressBarHandler(ChangeProgressBar), 0);
                btnBegin.Enabled = true;
                MessageBox.Show("Database Query Canceled", "Process Canceled", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else // no error, no cancel, do the work
            {
                // The result is cast back to Profiles and must be stored before CollectionLoaded,
                // which reads _profiles throughout.
                _profiles = (Profiles)e.Result;
                Invoke(new CollectionLoadedHandler(CollectionLoaded));
            }
        }

        /// <summary>
        /// Forwards each reported percentage to the progress bar.
        /// </summary>
        private void BackgroundWorker1ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Invoke(new ChangeProgressBarHandler(ChangeProgressBar), e.ProgressPercentage);
        }

        /// <summary>
        /// Applies the filter settings saved by SaveProperties to the freshly loaded collection.
        /// CollectionLoaded calls it after _profiles is set.
        /// </summary>
        private void SetupProfileFilters()
        {
            // this sets the profiles filters up (in non-UI elements) based on the last load (or empty if none)
            // essentially, re-inflating the filter settings that may have been cleared in the UI thread
            _profiles.FilterOwned = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterOwned;
            _profiles.FilterOrdered = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterOrdered;
            _profiles.FilterWishlist = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterWishlist;
            _profiles.FilterCustom = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterCustom;
            _profiles.FilterOrCheckedBoxsets = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterOrCheckedBoxsets;
            StringCollection checkedTags = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterCheckedTags;
            StringCollection unCheckedTags = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterUncheckedTags;
            _profiles.FilterOrChecked = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterOrChecked;

            // The media-type filters are three-state. A saved Indeterminate value is turned into
            // Checked, so only Checked or Unchecked reaches the collection.
            _profiles.FilterDVD = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterDVD == CheckState.Indeterminate ? CheckState.Checked : Cyretix.DatabaseQuery.Properties.Settings.Default.FilterDVD;
            _profiles.FilterHDDVD = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterHDDVD == CheckState.Indeterminate ? CheckState.Checked : Cyretix.DatabaseQuery.Properties.Settings.Default.FilterHDDVD;
            _profiles.FilterHDDVDCombo = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterHDDVDCombo == CheckState.Indeterminate ? CheckState.Checked : Cyretix.DatabaseQuery.Properties.Settings.Default.FilterHDDVDCombo;
            _profiles.FilterBluRay = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterBluRay == CheckState.Indeterminate ? CheckState.Checked : Cyretix.DatabaseQuery.Properties.Settings.Default.FilterBluRay;
            _profiles.FilterBluRayCombo = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterBluRayCombo == CheckState.Indeterminate ? CheckState.Checked : Cyretix.DatabaseQuery.Properties.Settings.Default.FilterBluRayCombo;
            _profiles.FilterMediaTypeCustom = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterMediaTypeCustom == CheckState.Indeterminate ? CheckState.Checked : Cyretix.DatabaseQuery.Properties.Settings.Default.FilterMediaTypeCustom;

            _profiles.FilterProfilesStandard = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterProfilesStandard;
            _profiles.FilterProfilesBoxsets = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterProfilesBoxsets;
            _profiles.FilterProfilesChildren = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterProfilesChildren;
            _profiles.FilterCollectionNumbers = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterCollectionNumbers;
            StringCollection checkedTagsGenres = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterCheckedTagsGenres;
            StringCollection unCheckedTagsGenres = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterUncheckedTagsGenres;
            _profiles.FilterOrCheckedGenres = Cyretix.DatabaseQuery.Properties.Settings.Default.FilterOrCheckedGenres;

            // A saved tag list may be null if it was never saved. Otherwise each saved tag is
            // added to the collection's own matching list.
            if (checkedTags != null)
                foreach (string tag in checkedTags)
                    _profiles.FilterCheckedTags.Add(tag);
            if (unCheckedTags != null)
                foreach (string tag in unCheckedTags)
                    _profiles.FilterUncheckedTags.Add(tag);
            if (checkedTagsGenres != null)
                foreach (string tag in checkedTagsGenres)
                    _profiles.FilterCheckedTagsGenres.Add(tag);
            if (unCheckedTagsGenres != null)
                foreach (string tag in unCheckedTagsGenres)
                    _profiles.FilterUncheckedTagsGenres.Add(tag);
        }

        /// <summary>
        ///   Setup the colors
        /// </summary>
        public void SetupColors()
        {
            // Each interface color is read from the host as an int and then converted. The
            // background gradient, the tab gradient and the page back color all take the host's
            // colors.
            tabControl1.BackgroundGradientTop = ConvertToColor(DVDProfilerAPI.GetInterfaceColor((int)InterfaceColor.GradientTop));
            tabControl1.BackgroundGradientBottom = ConvertToColor(DVDProfilerAPI.GetInterfaceColor((int)InterfaceColor.GradientBottom));
            tabControl1.TabGradientTop = ConvertToColor(DVDProfilerAPI.GetInterfaceColor((int)InterfaceColor.TabTop));
            tabControl1.TabGradientBottom = ConvertToColor(DVDProfilerAPI.GetInterfaceColor((int)InterfaceColor.TabBottom));
            tabControl1.SetTabPageBackColors(ConvertToColor(DVDProfilerAPI.GetInterfaceColor((int)InterfaceColor.CustomSecondaryBackground)));
            int GradientBottom = DVDProfilerAPI.GetInterfaceColor((int)InterfaceColor.GradientBottom);
            int GradientTop = DVDProfilerAPI.GetInterfaceColor((int)InterfaceColor.GradientTop);
            // Averages each channel of the two gradient ends. Shift binds tighter than &, so each
            // term is 0xFF & (color >> n), which extracts red, green and blue. For example, red
            // values 200 and 100 give 150, which is then shifted back into place.
            int GradientMid = ((((0xFF & GradientBottom >> 16) + (0xFF & GradientTop >> 16)) / 2) << 16) + //red
                              ((((0xFF & GradientBottom >> 8) + (0xFF & GradientTop >> 8)) / 2) << 8) + // green
                              (((0xFF & GradientBottom) + (0xFF & GradientTop)) / 2); //blue
            Color cGradientBegin = ConvertToColor(GradientBottom);
            Color cGradientMid = ConvertToColor(GradientMid);
            Color cGradientEnd = ConvertToColor(GradientTop);

            // The toolbar renderer receives the bottom, middle and top colors in that order.
            MyProfessionalColorTable colorTable = new MyProfessionalColorTable(cGradientBegin, cGradientMid, cGradientEnd);
            queryToolStrip.Renderer = new ToolStripProfessionalRenderer(colorTable);
            // Tab enum values double as page indices. The Summary page has no QueryControl, so the
            // Find there returns nothing and the page is skipped.
            foreach (int i in Enum.GetValues(typeof(Tabs)))
            {
                Control[] controls = tabControl1.TabPages[i].Controls.Find("QueryControl" + i, false);
                if (controls.Length > 0)
                    ((QueryControl)controls[0]).SetupColors();
            }
        }

        /// <summary>
        /// Widens a combo box to fit its longest item text, measured with the combo's own font.
        /// </summary>
        private void SetWidth(ComboBox cb)
        {
            int maxWidth = 0;
            using (Graphics g = CreateGraphics())
            {
                SizeF textSize;
                foreach (string text in cb.Items)
                {
                    textSize = g.MeasureString(text, cb.Font);
                    // Widths are truncated to whole pixels, so items 52.7 and 88.3 wide leave
                    // maxWidth at 88.
                    if (maxWidth < (int)textSize.Width)
                        maxWidth = (int)textSize.Width;
                }
            }
            // The drop-down only grows here and never shrinks.
            if (maxWidth > cb.DropDownWidth)
                cb.DropDownWidth = maxWidth;
            // Adds 20 pixels beside the text. With maxWidth 88, a 100-pixel box widens to 108,
            // while a 144-pixel box keeps its width.
            if (maxWidth + 20 > cb.Width)
                cb.Width = maxWidth + 20;
        }

        /// <summary>
        ///   This routine evenly distributes the summary data
        /// </summary>
        private void LayoutSummary()
        {
            // Scrolling back to the top first makes the Locations set below absolute within the
            // page, not offset by the current scroll.
            tabControl1.TabPages[0].AutoScrollPosition = new Point(0, 0);
            // The Total Purchase Price title's preferred width fixes where the value columns
            // start. Its height is also used as the blank gap between sections.
            Size sizeTitle = lblTitleTotalPurchasePrice.GetPreferredSize(new Size(int.MaxValue, int.MaxValue));
            // Two value columns follow the title column with 30-pixel gaps. A 126-pixel title puts
            // the filtered column at 3 + 126 + 30 = 159.
            lblHeaderCurrentlyFiltered.Location = new Point(3 + sizeTitle.Width + 30, 3);
            lblHeaderEntireCollection.Location = new Point(lblHeaderCurrentlyFiltered.Right + 30, 3);
            // Every value label below reuses these two left edges, so moving a header moves its
            // whole column.
            int filteredLeft = lblHeaderCurrentlyFiltered.Left;
            int totalLeft = lblHeaderEntireCollection.Left;
            // Each row is placed at the Bottom of the row above, so the rows stay packed at any
            // font height.
            lblTitleNumberOfDVDs.Location = new Point(3, sizeTitle.Height);
            lblDVDCount.Location = new Point(filteredLeft, lblTitleNumberOfDVDs.Top);
            lblDVDCountTotal.Location = new Point(totalLeft, lblTitleNumberOfDVDs.Top);
            lblTitleProfiles.Location = new Point(3, lblTitleNumberOfDVDs.Bottom);
            lblProfiles.Location = new Point(filteredLeft, lblTitleProfiles.Top);
            lblProfilesTotal.Location = new Point(totalLeft, lblTitleProfiles.Top);
            lblTitleStandardProfiles.Location = new Point(3, lblTitleProfiles.Bottom);
            lblStandard.Location = new Point(filteredLeft, lblTitleStandardProfiles.Top);
            lblStandardTotal.Location = new Point(totalLeft, lblTitleStandardProfiles.Top);
            lblTitleBoxsetProfiles.Location = new Point(3, lblTitleStandardProfiles.Bottom);
            lblBoxset.Location = new Point(filteredLeft, lblTitleBoxsetProfiles.Top);
            lblBoxsetTotal.Location = new Point(totalLeft, lblTitleBoxsetProfiles.Top);
            lblTitleChildProfiles.Location = new Point(3, lblTitleBoxsetProfiles.Bottom);
            lblChild.Location = new Point(filteredLeft, lblTitleChildProfiles.Top);
            lblChildTotal.Location = new Point(totalLeft, lblTitleChildProfiles.Top);
            lblTitleOrphanedProfiles.Location = new Point(3, lblTitleChildProfiles.Bottom);
            // Orphaned profiles have only a whole-collection value, with no filtered count on this
            // row.
            lblOrphanedTotal.Location = new Point(totalLeft, lblTitleOrphanedProfiles.Top);
            // Adding sizeTitle.Height leaves a blank row before the run time section. The same gap
            // comes before the currency section and the recent lists.
            lblTitleRuntime.Location = new Point(3, lblTitleOrphanedProfiles.Bottom + sizeTitle.Height);
            SetWidth(cboWatched);
            // Centers the combo vertically on its title. A 21-pixel combo beside a 13-pixel label
            // is moved up (21 - 13) / 2 = 4 pixels.
            cboWatched.Location = new Point(lblTitleRuntime.Right + 3, lblTitleRuntime.Top - (cboWatched.Height - lblTitleRuntime.Height) / 2);
            // The run time values start under the combo, not under the title, because the combo is
            // the taller of the two.
            lblRuntime.Location = new Point(filteredLeft, cboWatched.Bottom);
            lblRuntimeTotal.Location = new Point(totalLeft, cboWatched.Bottom);
            lblRuntimeFormatted1.Location = new Point(filteredLeft, lblRuntimeTotal.Bottom);
            lblRuntimeTotalFormatted1.Location = new Point(totalLeft, lblRuntimeTotal.Bottom);
            lblRuntimeFormatted2.Location = new Point(filteredLeft, lblRuntimeFormatted1.Bottom);
            lblRuntimeTotalFormatted2.Location = new Point(totalLeft, lblRuntimeFormatted1.Bottom);
            lblTitleCurrency.Location = new Point(3, lblRuntimeFormatted2.Bottom + sizeTitle.Height);
            SetWidth(cboCurrencies);
            cboCurrencies.Location = new Point(lblTitleCurrency.Right + 3, lblTitleCurrency.Top - (cboCurrencies.Height - lblTitleCurrency.Height) / 2);
            lblTitleTotalSRP.Location = new Point(3, cboCurrencies.Bottom);
            lblSRP.Location = new Point(filteredLeft, lblTitleTotalSRP.Top);
            lblSRPTotal.Location = new Point(totalLeft, lblTitleTotalSRP.Top);
            lblTitleTotalPurchasePrice.Location = new Point(3, lblTitleTotalSRP.Bottom);
            lblPurchasePrice.Location = new Point(filteredLeft, lblTitleTotalPurchasePrice.Top);
            lblPurchasePriceTotal.Location = new Point(totalLeft, lblTitleTotalPurchasePrice.Top);
            lblTitlePercentSaved.Location = new Point(3, lblTitleTotalPurchasePrice.Bottom);
            lblPercent.Location = new Point(filteredLeft, lblTitlePercentSaved.Top);
            lblPercentTotal.Location = new Point(totalLeft, lblTitlePercentSaved.Top);
            lblHeaderRecentPurchases.Location = new Point(3, lblTitlePercentSaved.Bottom + sizeTitle.Height);
            lblRecentPurchasesDates.Location = new Point(3, lblHeaderRecentPurchases.Bottom);
            // Titles follow their dates directly, and the recent-watched block starts 20 pixels to
            // the right. ComputeSummaryData repeats these placements after filling in the text,
            // because the auto-sized widths change.
            lblRecentPurchasesTitles.Location = new Point(lblRecentPurchasesDates.Right, lblRecentPurchasesDates.Top);
            lblHeaderRecentWatched.Location = new Point(lblRecentPurchasesTitles.Right + 20, lblHeaderRecentPurchases.Top);
            lblRecentWatchedDates.Location = new Point(lblHeaderRecentWatched.Left, lblRecentPurchasesTitles.Top);
            lblRecentWatchedTitles.Location = new Point(lblRecentWatchedDates.Right, lblRecentWatchedDates.Top);
        }

        /// <summary>
        ///   Initialize each of the Query tab pages to the default state They are activated by opening a database
        /// </summary>
        private void DesignTabPages()
        {
            Control[] controls;
            // Walks every Tabs value, using it both as the page index and as the suffix of the
            // control name.
            foreach (int nEnumValue in Enum.GetValues(typeof (DatabaseQuery.Tabs)))
            {
                // Turns the int back into the enum by parsing its decimal text.
                Tabs tab = (Tabs)Enum.Parse(typeof(Tabs), nEnumValue.ToString());
                // The Summary page is built from the designer's labels and never gets a
                // QueryControl.
                if(tab == Tabs.Summary)
                    continue;

                QueryControl qcQuery = null;
                if (!_tabPagesloaded)
                {
                    // Runs on the first call only. It creates one QueryControl per page, docks it
                    // to fill the page and restores the saved column view.
                    qcQuery = new QueryControl(DVDProfilerAPI,
                                               (Tabs)Enum.Parse(typeof (Tabs), nEnumValue.ToString()),
                                               HostWindow,
                                               this);
                    // This name is the lookup key for every Find call in this class.
                    qcQuery.Name = "QueryControl" + nEnumValue;
                    // History changes drive the enabled state of the Previous and Next toolbar
                    // buttons.
                    qcQuery.QueryHistory.QueryHistoryChanged += QueryHistory_QueryHistoryChanged;
                    tabControl1.TabPages[nEnumValue].Controls.Add(qcQuery);
                    qcQuery.Dock = DockStyle.Fill;
                    qcQuery.ViewColumns = Cyretix.DatabaseQuery.Properties.Settings.Default.ViewColumns;
                }
                else
                {
                    // Later calls search recursively for the control created earlier. If none is
                    // found, the page is skipped.
                    controls = tabControl1.TabPages[nEnumValue].Controls.Find("QueryControl" + nEnumValue, true);
                    if (controls.Length > 0)
                        qcQuery = (QueryControl)controls[0];
                }
                if (qcQuery != null)
                {
                    // On every call, each control, new or reused, receives the current collection.
                    qcQuery.Profiles = _profiles;
                    if (tab == Tabs.Cast || tab == Tabs.Crew)
                    {
                        // Cast and Crew queries are enabled only when the last load included
                        // cast/crew data.
                        qcQuery.EnableRun(Cyretix.DatabaseQuery.Properties.Settings.Default.LoadCastCrew);
                    }
                }
            }
            // Creation is marked done even if some page got no control, so a second set is never
            // created.
            _tabPagesloaded = true;
        }

        /// <summary>
        /// Finds the QueryControl on the selected page by its index-based name. Returns null on the
        /// Summary page or when no control was created.
        /// </summary>
        public QueryControl GetCurrentQueryControl()
        {
            int tabIndex = tabControl1.SelectedIndex;
            Control[] controls = tabControl1.TabPages[tabIndex].Controls.Find("QueryControl" + tabIndex, true);
            if (controls.Length > 0)
                return (QueryControl)controls[0];
            else
                return null;
        }

        public bool SummaryTabSelected()
        {
            // Matches on the tab caption set in the designer.
            // GradientTabControl1TabPageSelectionChanged compares the same text.
            return tabControl1.SelectedTab.Text.Equals("Summary");
        }

        /// <summary>
        ///   Assigns a tab or button as the active control
        /// </summary>
        public void SetTabFocus()
        {
            // The control is focused first and then the selected page, which is the state
            // HandleArrows checks with SelectedTab.Focused.
            tabControl1.Focus();
            tabControl1.SelectedTab.Focus();
        }

        /// <summary>
        ///   Handle the tab action.
        /// </summary>
        /// <remarks>
        ///   The tab key will select different tabs (the page changed events will basically take care of itself) It will also change the focus between the progress bar, the tab, and the cancel button allowing control buttons, and cancellation without using the mouse.
        /// </remarks>
        public void HandleTab(bool forward)
        {
            // The tab control is visible only between CollectionLoaded and ReloadAllData.
            // Otherwise the loading screen is showing.
            if (tabControl1.Visible)
            {
                // if a tab page is already loaded
                QueryControl queryControl = GetCurrentQueryControl();
                if (queryControl != null)
                    queryControl.HandleTab(tabControl1.SelectedTab.Focused, forward);
            }
            else
            {
                // the cancel button it will always have focus before the cancel button beccomes the active control (because it's always enabled)
                if (btnCancel.Enabled)
                    btnCancel.Focus();
                else
                    btnBegin.Focus();
            }
        }

        /// <summary>
        ///   Handle the enter key.
        /// </summary>
        /// <remarks>
        ///   If the tab pages are displayed, allow execution of the query
        /// </remarks>
        public void HandleEnter()
        {
            // Enter runs the current query tab's action and does nothing on the Summary page,
            // where no control exists.
            if (tabControl1.Visible)
            {
                QueryControl queryControl = GetCurrentQueryControl();
                if (queryControl != null)
                    queryControl.HandleEnter();
            }
            else
            {
                // On the loading screen, Enter presses Cancel while a load is running and Begin
                // otherwise. The click handlers are called directly with null arguments, which
                // they do not read.
                if (btnCancel.Enabled)
                    btnCancel_Click(null, null);
                else
                    btnBegin_Click(null, null);
            }
        }

        /// <summary>
        ///   Handle the alt-right and alt-left arrows.
        /// </summary>
        /// <remarks>
        ///   There is no other way to action these sort of noncontrol UI actions, so it's handled in the open child query tab
        /// </remarks>
        /// <param name="keyCode">Keys.Left or Keys.Right</param>
        public void HandleAltArrows(Keys keyCode)
        {
            // Alt+Left runs the previous query in the history and Alt+Right runs the next one.
            // Other keys, and the Summary page, do nothing.
            QueryControl queryControl = GetCurrentQueryControl();

            if (queryControl != null)
                if (keyCode == Keys.Left)
                    queryControl.RunPreviousQuery();
                else if (keyCode == Keys.Right)
                    queryControl.RunNextQuery();
        }

        public void HandleArrows(Keys keyCode, bool overGrid)
        {
            // Arrows move between tabs only when the pointer is not over a grid and the page
            // itself has focus. Arrows over a grid go to the query control instead.
            if (tabControl1.Visible && !overGrid)
            {
                if (tabControl1.SelectedTab.Focused)
                {
                    // Tabs along the top or bottom use Left and Right, while side tabs use Up and
                    // Down. Each step is bounds-checked, so at the first or last tab the key does
                    // nothing.
                    if (tabControl1.Alignment == TabAlignment.Top ||
                        tabControl1.Alignment == TabAlignment.Bottom)
                    {
                        if (keyCode == Keys.Left)
                        {
                            if (tabControl1.SelectedIndex > 0)
                                tabControl1.SelectedIndex--;
                        }
                        else if (keyCode == Keys.Right)
                        {
                            if (tabControl1.SelectedIndex < tabControl1.TabPages.Count - 1)
                                tabControl1.SelectedIndex++;
                        }
                    }
                    else
                    {
                        if (keyCode == Keys.Up)
                        {
                            if (tabControl1.SelectedIndex > 0)
                                tabControl1.SelectedIndex--;
                        }
                        else if (keyCode == Keys.Down)
                        {
                            if (tabControl1.SelectedIndex < tabControl1.TabPages.Count - 1)
                                tabControl1.SelectedIndex++;
                        }
                    }
                    // Focus returns to the newly selected page, so the next arrow key is handled
                    // by this branch again.
                    tabControl1.SelectedTab.Focus();
                    return;
                }
            }
            else if (overGrid)
            {
                QueryControl queryControl = GetCurrentQueryControl();
                queryControl.HandleArrows(keyCode);
            }
        }

        internal void ChangeFont()
        {
            // The dialog opens with the current font preselected.
            fontDialog1.Font = Font;
            if (fontDialog1.ShowDialog() == DialogResult.OK)
            {
                // Size is captured and then restored because with AutoScaleMode.Font, assigning
                // Font rescales the form. This way the window keeps its size and only its contents
                // change.
                Size size = Size;
                Font = fontDialog1.Font;
                Size = size;
                LayoutSummary();
            }
        }

        internal void ReloadAllData()
        {
            // Nothing changes unless the user confirms with OK.
            if (System.Windows.Forms.MessageBox.Show("This will reload ALL the data for the plugin. If you've only added / removed profiles, use the Refresh Data button instead. This should only be used after something like restoring your database from a backup or opening a different database." +
                                                     Environment.NewLine + Environment.NewLine + "Are you sure you want to continue?", "Are you sure?", System.Windows.Forms.MessageBoxButtons.OKCancel,
                                                     System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.OK)
            {
                // Clears the shared DVDProfilerData, which the next Begin reads again.
                DVDProfilerData.ResetData();
                _profilesLoaded = false;
                // The old collection is cleared and dropped. This also re-arms StopLoad, which
                // acts only while _profiles is null.
                _profiles.Clear();
                _profiles = null;
                // Returns the screen to the state the constructor leaves it in: Begin enabled,
                // Cancel disabled, bar at 0, toolbar and tabs hidden.
                groupBox3.Visible = true;
                chkLoadCastCrew.Visible = true;
                btnBegin.Visible = true;
                btnBegin.Enabled = true;
                btnCancel.Visible = true;
                btnCancel.Enabled = false;
                progressBar1.Value = 0;
                lblFunction.Text = "Ready";
                queryToolStrip.Visible = false;
                tabControl1.Visible = false;
                // Selecting the Summary tab here does not recompute it, because _profilesLoaded is
                // already false.
                tabControl1.SelectedIndex = 0;
                // The existing QueryControls are cleared but kept, and DesignTabPages reuses them
                // on the next load.
                foreach (int i in System.Enum.GetValues(typeof(Tabs)))
                {
                    Control[] controls = tabControl1.TabPages[i].Controls.Find("QueryControl" + i, false);
                    if (controls.Length > 0)
                        ((QueryControl)controls[0]).Clear();
                }
            }
        }

        /// <summary>
        /// Fills the currency list with display names for each currency code found in the
        /// collection.
        /// </summary>
        private void LoadCurrencies()
        {
            Currencies currencies = new Currencies();
            cboCurrencies.Items.Clear();
            foreach (int nCurrencyEnumValue in _profiles.AllCurrencies)
                cboCurrencies.Items.Add(currencies.GetValue(nCurrencyEnumValue));
            // Only the first load picks the collection's main currency. Later loads keep the
            // user's choice.
            if (_currentCurrency == -1)
                _currentCurrency = _profiles.MainCurrency;
            // Selecting an item raises cboCurrencies_SelectedIndexChanged, which maps the name
            // back to a code and recomputes.
            cboCurrencies.SelectedItem = currencies.GetValue(_currentCurrency);
        }

        /// <summary>
        /// Recomputes every Summary value in one pass over the collection. Whole-collection totals
        /// cover every profile, and filtered totals cover the profiles SkipProfile keeps. The
        /// results are then formatted into the labels.
        /// </summary>
        public void ComputeSummaryData()
        {
            Cursor = Cursors.WaitCursor;
            int nTotalDiscCount = 0;
            int nTotalDiscCountAllProfiles = 0;
            int nTotalRunningTime = 0;
            int nTotalRunningTimeAllProfiles = 0;
            int nTotalOrphanedProfiles = 0;
            double dTotalSRP = 0;
            double dTotalSalePrice = 0;
            double dTotalSRPAllProfiles = 0;
            double dTotalSalePriceAllProfiles = 0;
            // default to 0 first, so no null value problems
            int nFilteredProfiles = 0;
            int nFilteredStandardProfiles = 0;
            int nFilteredBoxsetProfiles = 0;
            int nFilteredChildProfiles = 0;

            int nTotalProfiles = 0;
            int nTotalStandardProfiles = 0;
            int nTotalBoxsetProfiles = 0;
            int nTotalChildProfiles = 0;

            // Each recent list keeps the ten newest distinct dates.
            const int Top = 10;
            TopX tsLastWatched = new TopX(Top);
            TopX tsPurchaseDate = new TopX(Top);

            // sum the disc counts, running times and prices for the entire collection and for the filtered profiles
            foreach (Profile p in _profiles)
            {
                nTotalDiscCountAllProfiles += p.DiscCount;
                nTotalProfiles++;
                // A standard profile has no box set contents and no parent. Boxset and child are
                // counted independently, so a profile with both contents and a parent counts in
                // both.
                if ((p.BoxsetContents.Count == 0) && string.IsNullOrEmpty(p.ParentProfile))
                    nTotalStandardProfiles++;
                if (p.BoxsetContents.Count > 0)
                    nTotalBoxsetProfiles++;
                if (!string.IsNullOrEmpty(p.ParentProfile))
                    nTotalChildProfiles++;
                // Profiles with CollectionType 0 count as orphaned, and only in the
                // whole-collection total.
                if (p.CollectionType == 0)
                    nTotalOrphanedProfiles++;
                // Run time follows the Watched combo. All adds every profile, Unwatched adds those
                // never watched, and Watched adds those watched at least once.
                if (cboWatched.SelectedItem.Equals("All"))
                    nTotalRunningTimeAllProfiles += p.RunningTime;
                else if (cboWatched.SelectedItem.Equals("Unwatched"))
                    if (p.DiscEvents.TimesWatched() == 0)
                        nTotalRunningTimeAllProfiles += p.RunningTime;
                if (cboWatched.SelectedItem.Equals("Watched"))
                    if (p.DiscEvents.TimesWatched() > 0)
                        nTotalRunningTimeAllProfiles += p.RunningTime;
                // Only profiles whose SRP currency is the selected one add to the money totals.
                // Profiles in other currencies add nothing, so each currency is summed separately.
                if (p.SRPCurrency == _currentCurrency)
                {
                    // Stored values are divided by 10000, so a stored 199900 adds 19.99.
                    dTotalSRPAllProfiles += p.SRPValue/10000.0;
                    // Wishlist purchase prices are left out unless TreatWishlistAsOwned is set.
                    // Their SRP is counted either way.
                    if (Cyretix.DatabaseQuery.Properties.Settings.Default.TreatWishlistAsOwned ||
                        (p.CollectionTypeDescription != "Wishlist"))
                        dTotalSalePriceAllProfiles += p.PurchasePriceValue/10000.0;
                }
                // The filtered block repeats the same counts for the profiles the current filters
                // keep.
                if (!_profiles.SkipProfile(p))
                {

                    nFilteredProfiles++;
                    nTotalDiscCount += p.DiscCount;
                    if ((p.BoxsetContents.Count == 0) && string.IsNullOrEmpty(p.ParentProfile))
                        nFilteredStandardProfiles++;
                    if (p.BoxsetContents.Count > 0)
                        nFilteredBoxsetProfiles++;
                    if (!string.IsNullOrEmpty(p.ParentProfile))
                        nFilteredChildProfiles++;
                    if (cboWatched.SelectedItem.Equals("All"))
                        nTotalRunningTime += p.RunningTime;
                    else if (cboWatched.SelectedItem.Equals("Unwatched"))
                        if (p.DiscEvents.TimesWatched() == 0)
                            nTotalRunningTime += p.RunningTime;
                    if (cboWatched.SelectedItem.Equals("Watched"))
                        if (p.DiscEvents.TimesWatched() > 0)
                            nTotalRunningTime += p.RunningTime;
                    if (p.SRPCurrency == _currentCurrency)
                    {
                        dTotalSRP += p.SRPValue/10000.0;
                        if (Cyretix.DatabaseQuery.Properties.Settings.Default.TreatWishlistAsOwned ||
                            (p.CollectionTypeDescription != "Wishlist"))
                            dTotalSalePrice += p.PurchasePriceValue/10000.0;
                    }
                    // With UseOriginalTitleOnSummary set, the original title is used when it is
                    // present, and Title is the fallback when it is empty.
                    string title = string.Empty;
                    if (Cyretix.DatabaseQuery.Properties.Settings.Default.UseOriginalTitleOnSummary)
                        title = p.OriginalTitle;
                    if (!Cyretix.DatabaseQuery.Properties.Settings.Default.UseOriginalTitleOnSummary || string.IsNullOrEmpty(title))
                        title = p.Title;
                    if (Cyretix.DatabaseQuery.Properties.Settings.Default.TreatWishlistAsOwned)
                    {
                        // With TreatWishlistAsOwned every filtered profile goes into both lists.
                        tsPurchaseDate.Add(p.PurchaseDate, title);
                        tsLastWatched.Add(p.DiscEvents.LastWatchedDate(), title);
                    }
                    else
                    {
                        /*
                         * whew! that was a complex boolean condition, so let's break it out!
                         * We know that Treat wishlist is false.
                         */

                        bool bWishlist = (p.CollectionTypeDescription == "Wishlist");
                        bool bOrdered = (p.CollectionTypeDescription == "Ordered");
                        // Here Wishlist profiles stay out of recent purchases, and both Wishlist
                        // and Ordered profiles stay out of recent watched.
                        if (!bWishlist)
                            tsPurchaseDate.Add(p.PurchaseDate, title); // ie. not wishlist add this
                        if (!bOrdered && !bWishlist)
                            tsLastWatched.Add(p.DiscEvents.LastWatchedDate(), title); // ie. owned, add this
                    }
                }
            }

            lblDVDCount.Text = nTotalDiscCount.ToString();
            lblDVDCountTotal.Text = nTotalDiscCountAllProfiles.ToString();
            lblProfiles.Text = nFilteredProfiles.ToString();
            lblProfilesTotal.Text = nTotalProfiles.ToString();
            lblStandard.Text = nFilteredStandardProfiles.ToString();
            lblStandardTotal.Text = nTotalStandardProfiles.ToString();
            lblBoxset.Text = nFilteredBoxsetProfiles.ToString();
            lblBoxsetTotal.Text = nTotalBoxsetProfiles.ToString();
            lblChild.Text = nFilteredChildProfiles.ToString();
            lblChildTotal.Text = nTotalChildProfiles.ToString();
            lblOrphanedTotal.Text = nTotalOrphanedProfiles.ToString();
            // The orphaned title turns red when any orphaned profile exists and goes back to black
            // otherwise.
            if (nTotalOrphanedProfiles > 0)
                lblTitleOrphanedProfiles.ForeColor = Color.Red;
            else
                lblTitleOrphanedProfiles.ForeColor = Color.Black;
            // Minute totals are formatted with thousands separators.
            lblRuntime.Text = string.Format("{0:0,0} minutes or", nTotalRunningTime);
            lblRuntimeTotal.Text = string.Format("{0:0,0} minutes or", nTotalRunningTimeAllProfiles);
            // Splits minutes into 365-day years, days, hours and minutes. For example, 600000
            // minutes gives 1 year, 51 days, 16 hours and 0 minutes.
            int nFiltYears = nTotalRunningTime / (365 * 24 * 60);
            int nFiltDays = (nTotalRunningTime - (nFiltYears * 365 * 24 * 60)) / (24 * 60);
            int nFiltHours = (nTotalRunningTime - (nFiltYears * 365 * 24 * 60) - (nFiltDays * 24 * 60)) / (60);
            int nFiltMins = nTotalRunningTime - (nFiltYears * 365 * 24 * 60) - (nFiltDays * 24 * 60) - (nFiltHours * 60);
            int nTotalYears = nTotalRunningTimeAllProfiles / (365 * 24 * 60);
            int nTotalDays = (nTotalRunningTimeAllProfiles - (nTotalYears * 365 * 24 * 60)) / (24 * 60);
            int nTotalHours = (nTotalRunningTimeAllProfiles - (nTotalYears * 365 * 24 * 60) - (nTotalDays * 24 * 60)) / (60);
            int nTotalMins = nTotalRunningTimeAllProfiles - (nTotalYears * 365 * 24 * 60) - (nTotalDays * 24 * 60) - (nTotalHours * 60);
            // A unit word is singular only for exactly 1, so 1 gives "year" and 0 or 2 give
            // "years".
            string dayFiltYears = (nFiltYears == 1) ? " year, " : " years, ";
            string dayFiltDays = (nFiltDays == 1) ? " day" : " days";
            string dayFiltHours = (nFiltHours == 1) ? " hour, " : " hours, ";
            string dayFiltMins = (nFiltMins == 1) ? " minute" : " minutes";
            string dayTotalYears = (nTotalYears == 1) ? " year, " : " years, ";
            string dayTotalDays = (nTotalDays == 1) ? " day" : " days";
            string dayTotalHours = (nTotalHours == 1) ? " hour, " : " hours, ";
            string dayTotalMins = (nTotalMins == 1) ? " minute" : " minutes";
            // Years are omitted when zero, but days always show. 2000 minutes therefore reads "1
            // day" on the first line and "9 hours, 20 minutes" on the second.
            lblRuntimeFormatted1.Text = (nFiltYears == 0 ? string.Empty : nFiltYears + dayFiltYears) + nFiltDays + dayFiltDays;
            lblRuntimeFormatted2.Text = nFiltHours + dayFiltHours + nFiltMins + dayFiltMins;
            lblRuntimeTotalFormatted1.Text = (nTotalYears == 0 ? string.Empty : nTotalYears + dayTotalYears) + nTotalDays + dayTotalDays;
            lblRuntimeTotalFormatted2.Text = nTotalHours + dayTotalHours + nTotalMins + dayTotalMins;
            // HideMoney masks the four money labels but not the percentages below, which come from
            // the same totals.
            if (Cyretix.DatabaseQuery.Properties.Settings.Default.HideMoney)
            {
                lblSRP.Text = "---";
                lblSRPTotal.Text = "---";
                lblPurchasePrice.Text = "---";
                lblPurchasePriceTotal.Text = "---";
            }
            else
            {
                lblSRP.Text = Profile.FormatMoney(_currentCurrency, dTotalSRP);
                lblSRPTotal.Text = Profile.FormatMoney(_currentCurrency, dTotalSRPAllProfiles);
                lblPurchasePrice.Text = Profile.FormatMoney(_currentCurrency, dTotalSalePrice);
                lblPurchasePriceTotal.Text = Profile.FormatMoney(_currentCurrency, dTotalSalePriceAllProfiles);
            }
            // The saved share is 1 minus purchase divided by SRP, so an SRP of 100 with purchases
            // of 75 shows 25.0%. A zero SRP shows 0% instead of dividing.
            lblPercent.Text = dTotalSRP == 0 ? "0%" : string.Format("{0:0.0%}", 1.0 - (dTotalSalePrice/dTotalSRP));
            lblPercentTotal.Text = dTotalSRPAllProfiles == 0
                                       ? "0%"
                                       : string.Format("{0:0.0%}",
                                                       1.0 - (dTotalSalePriceAllProfiles*1.0/dTotalSRPAllProfiles));
            // Dates and titles go into two labels side by side. Each date is written once, then
            // padded with one blank line for each further title so the rows align: a date with two
            // titles writes the date and one empty line beside the two titles.
            StringBuilder sbDates = new StringBuilder();
            StringBuilder sbTitles = new StringBuilder();
            foreach (TopXData top in tsPurchaseDate.Values)
            {
                for (int i = 0; i < top.Titles.Count; i++)
                {
                    if (i == 0)
                        sbDates.Append(top.Date.ToShortDateString() + Environment.NewLine);
                    else
                        sbDates.Append(Environment.NewLine);
                    sbTitles.Append(top.Titles[i] + Environment.NewLine);
                }
            }
            lblRecentPurchasesDates.Text = sbDates.ToString();
            lblRecentPurchasesTitles.Text = sbTitles.ToString();
            // The titles label is moved again because the auto-sized dates label has just changed
            // width.
            lblRecentPurchasesTitles.Location = new Point(lblRecentPurchasesDates.Right, lblRecentPurchasesDates.Top);
            sbDates = new StringBuilder();
            sbTitles = new StringBuilder();
            foreach (TopXData top in tsLastWatched.Values)
            {
                for (int i = 0; i < top.Titles.Count; i++)
                {
                    if (i == 0)
                        sbDates.Append(top.Date.ToShortDateString() + Environment.NewLine);
                    else
                        sbDates.Append(Environment.NewLine);
                    sbTitles.Append(top.Titles[i] + Environment.NewLine);
                }
            }
            lblRecentWatchedDates.Text = sbDates.ToString();
            lblRecentWatchedTitles.Text = sbTitles.ToString();
            // With no recent purchases, the watched block is placed after the purchases header
            // instead of after the purchase titles.
            if (tsPurchaseDate.Values.Count > 0)
                lblHeaderRecentWatched.Location = new Point(lblRecentPurchasesTitles.Right + 20, lblHeaderRecentPurchases.Top);
            else
                lblHeaderRecentWatched.Location = new Point(lblHeaderRecentPurchases.Right + 20, lblHeaderRecentPurchases.Top);
            // The watched dates and titles follow the header's new left edge.
            lblRecentWatchedDates.Location = new Point(lblHeaderRecentWatched.Left, lblRecentPurchasesTitles.Top);
            lblRecentWatchedTitles.Location = new Point(lblRecentWatchedDates.Right, lblRecentWatchedDates.Top);
            Cursor = Cursors.Default;
        }

        /// <summary>
        ///   Save some values from the current query window
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        private void QueryWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the form saves the window, font and filter settings.
            SaveProperties();
        }

        /// <summary>
        ///   Save the settings when the form closes.
        /// </summary>
        public void SaveProperties()
        {
            // New collections are filled and assigned, so the settings hold copies of the tags
            // rather than the collection's own lists.
            StringCollection checkedTags = new StringCollection();
            StringCollection unCheckedTags = new StringCollection();
            StringCollection checkedTagsGenres = new StringCollection();
            StringCollection unCheckedTagsGenres = new StringCollection();
            // Window position, size and font are saved even when no data was ever loaded.
            Cyretix.DatabaseQuery.Properties.Settings.Default.WindowPosition = Location;
            Cyretix.DatabaseQuery.Properties.Settings.Default.WindowSize = Size;
            Cyretix.DatabaseQuery.Properties.Settings.Default.Font = Font;
            // Filters are saved only when a collection exists. Otherwise the previously saved
            // filters stay as they were.
            if (_profiles != null)
            {
                foreach (string tag in _profiles.FilterCheckedTags)
                    checkedTags.Add(tag);
                foreach (string tag in _profiles.FilterUncheckedTags)
                    unCheckedTags.Add(tag);
                foreach (string tag in _profiles.FilterCheckedTagsGenres)
                    checkedTagsGenres.Add(tag);
                foreach (string tag in _profiles.FilterUncheckedTagsGenres)
                    unCheckedTagsGenres.Add(tag);
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterOwned = _profiles.FilterOwned;
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterOrdered = _profiles.FilterOrdered;
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterWishlist = _profiles.FilterWishlist;
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterCustom = _profiles.FilterCustom;
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterOrCheckedBoxsets = _profiles.FilterOrCheckedBoxsets;
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterCheckedTags = checkedTags;
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterUncheckedTags = unCheckedTags;
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterOrChecked = _profiles.FilterOrChecked;

                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterDVD = _profiles.FilterDVD;
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterHDDVD = _profiles.FilterHDDVD;
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterHDDVDCombo = _profiles.FilterHDDVDCombo;
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterBluRay = _profiles.FilterBluRay;
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterBluRayCombo = _profiles.FilterBluRayCombo;
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterMediaTypeCustom = _profiles.FilterMediaTypeCustom;

                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterProfilesStandard = _profiles.FilterProfilesStandard;
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterProfilesBoxsets = _profiles.FilterProfilesBoxsets;
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterProfilesChildren = _profiles.FilterProfilesChildren;
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterCollectionNumbers = _profiles.FilterCollectionNumbers;
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterCheckedTagsGenres = checkedTagsGenres;
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterUncheckedTagsGenres = unCheckedTagsGenres;
                Cyretix.DatabaseQuery.Properties.Settings.Default.FilterOrCheckedGenres = _profiles.FilterOrCheckedGenres;
            }
            // The column layout comes from the current query tab only. On the Summary tab, the
            // saved ViewColumns stays unchanged.
            QueryControl queryControl = GetCurrentQueryControl();
            if (queryControl != null)
                Cyretix.DatabaseQuery.Properties.Settings.Default.ViewColumns = GetCurrentQueryControl().ViewColumns;
            // One Save call writes everything assigned above.
            Cyretix.DatabaseQuery.Properties.Settings.Default.Save();
        }

        #region Font/Size handling

        /// <summary>
        /// Every font change, whether from the constructor, ChangeFont or elsewhere, restyles the
        /// title and header labels from the new family and lays both screens out again.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            tabControl1.Location = new Point(0, queryToolStrip.Height); //changed 12/10/2009 to move rest of controls up when control box is hidden
            tabControl1.Size = new Size(ClientSize.Width, ClientSize.Height - queryToolStrip.Height);
            // Bold is added only when the family supports it, otherwise the titles stay regular.
            FontFamily ff = new FontFamily(Font.Name);
            FontStyle style = FontStyle.Regular;
            if (ff.IsStyleAvailable(FontStyle.Bold))
                style |= FontStyle.Bold;
            lblTitleNumberOfDVDs.Font = new Font(Font.Name, Font.Size, style);
            lblTitleProfiles.Font = new Font(Font.Name, Font.Size, style);
            lblTitleStandardProfiles.Font = new Font(Font.Name, Font.Size, style);
            lblTitleBoxsetProfiles.Font = new Font(Font.Name, Font.Size, style);
            lblTitleChildProfiles.Font = new Font(Font.Name, Font.Size, style);
            lblTitleRuntime.Font = new Font(Font.Name, Font.Size, style);
            lblTitleCurrency.Font = new Font(Font.Name, Font.Size, style);
            lblTitleTotalSRP.Font = new Font(Font.Name, Font.Size, style);
            lblTitleTotalPurchasePrice.Font = new Font(Font.Name, Font.Size, style);
            lblTitlePercentSaved.Font = new Font(Font.Name, Font.Size, style);
            // style keeps Bold and adds Underline, so the headers become bold and underlined while
            // the titles above stay bold only.
            if (ff.IsStyleAvailable(FontStyle.Underline))
                style |= FontStyle.Underline;
            lblHeaderCurrentlyFiltered.Font = new Font(Font.Name, Font.Size, style);
            lblHeaderEntireCollection.Font = new Font(Font.Name, Font.Size, style);
            lblHeaderRecentPurchases.Font = new Font(Font.Name, Font.Size, style);
            lblHeaderRecentWatched.Font = new Font(Font.Name, Font.Size, style);
            // Layout runs after the label fonts change because positions depend on the labels'
            // auto-sized bounds.
            LayoutSummary();
            ResizeControls();
        }

        /// <summary>
        /// Every resize re-runs the layout for whichever screen is showing.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ResizeControls();
        }

        /// <summary>
        ///   Resize the controls on the form based on a font or resize change
        /// </summary>
        private void ResizeControls()
        {
            // groupBox3 is visible only on the loading screen. CollectionLoaded hides it and
            // ReloadAllData shows it again.
            if (groupBox3.Visible) // intial construction mode
            {
                groupBox3.Location = new Point(3, 3);
                groupBox3.Size = new Size(ClientSize.Width - 6, groupBox3.Height);
                progressBar1.Location = new Point(groupBox3.DisplayRectangle.Left + 3, groupBox3.DisplayRectangle.Top + 3);
                progressBar1.Size = new Size(groupBox3.Width - (groupBox3.Width - groupBox3.DisplayRectangle.Width) - 6,
                                             progressBar1.Height);
                // The buttons take the form font before they are positioned, so their auto-sized
                // widths are up to date.
                btnBegin.Font = Font;
                btnCancel.Font = Font;
                chkLoadCastCrew.Location = new Point(5, groupBox3.Bottom + 3);
                btnBegin.Location = new Point(3, chkLoadCastCrew.Bottom + 3);
                btnCancel.Location = new Point(btnBegin.Right + 3, chkLoadCastCrew.Bottom + 3);
            }
            else
            {
                tabControl1.Font = Font;
                tabControl1.Location = new Point(0, queryToolStrip.Height); //changed 12/10/2009 to move rest of controls up when control box is hidden
                tabControl1.Size = new Size(ClientSize.Width, ClientSize.Height - queryToolStrip.Height);
                // Only the QueryControl on the selected page is laid out here.
                QueryControl queryControl = GetCurrentQueryControl();
                if (queryControl != null)
                    queryControl.LayoutControls();
            }
        }

        #region Query bar tools handling

        /// <summary>
        /// Previous and Next on the toolbar do nothing on the Summary page, where no QueryControl
        /// exists.
        /// </summary>
        private void tsbPrevious_Click(object sender, EventArgs e)
        {
            QueryControl queryControl = GetCurrentQueryControl();
            if (queryControl != null)
                queryControl.RunPreviousQuery();
        }

        private void tsbNext_Click(object sender, EventArgs e)
        {
            QueryControl queryControl = GetCurrentQueryControl();
            if (queryControl != null)
                queryControl.RunNextQuery();
        }

        private void tsbFilter_Click(object sender, EventArgs e)
        {
            // Passing by ref lets the dialog replace the collection this form holds.
            using (Filter filter = new Filter(DVDProfilerAPI, ref _profiles, Font))
            {
                if (filter.ShowDialog() == DialogResult.OK)
                {
                    // After OK, the Summary is recounted or the current query tab runs again,
                    // depending on which page is showing.
                    if (SummaryTabSelected())
                        ComputeSummaryData();
                    else
                    {
                        QueryControl queryControl = GetCurrentQueryControl();
                        if (queryControl != null)
                            queryControl.RunQuery(false, false);
                    }
                }
            }
        }

        private void tsbClearAllFilters_Click(object sender, EventArgs e)
        {
            // Clears and saves the filters without showing the dialog, then refreshes the visible
            // page the same way Change Filter does.
            using (Filter filter = new Filter(DVDProfilerAPI, ref _profiles, Font))
            {
                filter.ClearFilters();
                filter.SaveFilters();
                if (SummaryTabSelected())
                    ComputeSummaryData();
                else
                {
                    QueryControl queryControl = GetCurrentQueryControl();
                    if (queryControl != null)
                        queryControl.RunQuery(false, false);
                }
            }
        }

        private void tsbRefreshData_Click(object sender, EventArgs e)
        {
            // RefreshData also receives _profiles by ref, so it can replace the collection this
            // form holds.
            using (RefreshData refreshData = new RefreshData(DVDProfilerAPI, ref _profiles, Font))
            {
                if (refreshData.ShowDialog() == DialogResult.OK)
                {
                    // As after the Filter: the Summary counts again, a query tab runs again.
                    if (SummaryTabSelected())
                        ComputeSummaryData();
                    else
                    {
                        QueryControl queryControl = GetCurrentQueryControl();
                        if (queryControl != null)
                            queryControl.RunQuery(false, false);
                    }
                }
            }
        }

        private void tsbFont_Click(object sender, EventArgs e)
        {
            ChangeFont();
        }

        private void tsbOptions_Click(object sender, EventArgs e)
        {
            // Options is given only the API and the font, no profile collection.
            using (Options options = new Options(DVDProfilerAPI, Font))
            {
                if (options.ShowDialog() == DialogResult.OK)
                {
                    // The Summary shows settings too (Hide money, Treat wishlist as owned, Use
                    // original title), so it is counted again when it is the page shown.
                    if (SummaryTabSelected() && _profilesLoaded)
                        ComputeSummaryData();
                    // The current query tab always takes the new popup delay and runs again,
                    // whether or not the summary was recounted.
                    QueryControl queryControl = GetCurrentQueryControl();
                    if (queryControl != null)
                    {
                        queryControl.PopupDelay = Cyretix.DatabaseQuery.Properties.Settings.Default.PopupDelay;
                        queryControl.RunQuery(false, false);
                    }
                }
            }
        }

        private void tsbReloadAllData_Click(object sender, EventArgs e)
        {
            ReloadAllData();
        }

        private void tsbCopy_Click(object sender, EventArgs e)
        {
            QueryControl queryControl = GetCurrentQueryControl();
            if (queryControl != null)
                queryControl.CopyData();
        }

        /// <summary>
        /// Any QueryControl's history change sets both buttons, so they show the state of whichever
        /// control changed last.
        /// </summary>
        private void QueryHistory_QueryHistoryChanged(QueryHistoryChangedEventArgs e)
        {
            tsbPrevious.Enabled = e.HasPrevious;
            tsbNext.Enabled = e.HasNext;
        }

        /// <summary>
        /// The strip shares one ToolTip among all its buttons. On each popup, its text becomes the
        /// caption of the button whose bounds contain the mouse, in strip coordinates. Outside
        /// every button, the previous text stays.
        /// </summary>
        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
            Point mousePosition = e.AssociatedControl.PointToClient(Cursor.Position);
            Rectangle rect = tsbPrevious.Bounds;
            if (rect.Contains(mousePosition))
                toolTip1.SetToolTip(queryToolStrip, "Previous Query");
            else
            {
                rect = tsbNext.Bounds;
                if (rect.Contains(mousePosition))
                    toolTip1.SetToolTip(queryToolStrip, "Next Query");
                else
                {
                    rect = tsbFilter.Bounds;
                    if (rect.Contains(mousePosition))
                        toolTip1.SetToolTip(queryToolStrip, "Change Filter");
                    else
                    {
                        rect = tsbClearAllFilters.Bounds;
                        if (rect.Contains(mousePosition))
                            toolTip1.SetToolTip(queryToolStrip, "Clear All Filters");
                        else
                        {
                            rect = tsbRefreshData.Bounds;
                            if (rect.Contains(mousePosition))
                                toolTip1.SetToolTip(queryToolStrip, "Refresh Data");
                            else
                            {
                                rect = tsbReloadAllData.Bounds;
                                if (rect.Contains(mousePosition))
                                    toolTip1.SetToolTip(queryToolStrip, "Reload All Data");
                                else
                                {
                                    rect = tsbFont.Bounds;
                                    if (rect.Contains(mousePosition))
                                        toolTip1.SetToolTip(queryToolStrip, "Change Font");
                                    else
                                    {
                                        rect = tsbOptions.Bounds;
                                        if (rect.Contains(mousePosition))
                                            toolTip1.SetToolTip(queryToolStrip, "Options");
                                        else
                                        {
                                            rect = tsbCopy.Bounds;
                                            if (rect.Contains(mousePosition))
                                                toolTip1.SetToolTip(queryToolStrip, "Copy");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The tooltip is active only while the pointer is over a toolbar button, so empty parts of
        /// the strip show none.
        /// </summary>
        private void tsbButton_MouseEnter(object sender, EventArgs e)
        {
            toolTip1.Active = true;
        }

        private void tsbButton_MouseLeave(object sender, EventArgs e)
        {
            toolTip1.Active = false;
        }

        #endregion

        #endregion

        #region Summary context menu handling

        /// <summary>
        /// Switching to Summary recounts it, so it reflects filter changes made on other tabs.
        /// Before a load this does nothing.
        /// </summary>
        private void GradientTabControl1TabPageSelectionChanged(TabPageChangedEventArgs e)
        {
            if (tabControl1.SelectedTab.Text == "Summary" && _profilesLoaded)
                ComputeSummaryData();
        }

        /// <summary>
        ///   Change filters and recalculate on the summary page
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        private void changeFiltersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // These context-menu handlers recount only the summary, since the menu is attached to
            // the Summary page.
            using (Filter filter = new Filter(DVDProfilerAPI, ref _profiles, Font))
            {
                if (filter.ShowDialog() == DialogResult.OK)
                    ComputeSummaryData();
            }
        }

        /// <summary>
        ///   Clear all filters and recalculate on the summary page
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        private void clearFiltersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clears and saves the filters without a dialog, then recounts.
            using (Filter filter = new Filter(DVDProfilerAPI, ref _profiles, Font))
            {
                filter.ClearFilters();
                filter.SaveFilters();
                ComputeSummaryData();
            }
        }

        /// <summary>
        ///   Refresh data ahd recalculate on the summary page
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        private void refreshDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (RefreshData refreshData = new RefreshData(DVDProfilerAPI, ref _profiles, Font))
            {
                if (refreshData.ShowDialog() == DialogResult.OK)
                    ComputeSummaryData();
            }
        }

        /// <summary>
        ///   Show options and recalculate on the summary page
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A recount follows OK because the summary reads the money, wishlist and title
            // settings.
            using (Options options = new Options(DVDProfilerAPI, Font))
            {
                if (options.ShowDialog() == DialogResult.OK)
                    ComputeSummaryData();
            }
        }

        /// <summary>
        ///   Change the font and recalculate on the summary page
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="e"> </param>
        private void changeFontToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ChangeFont();
        }

        private void reloadAllDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReloadAllData();
        }

        #endregion

        #region Events

        private void cboCurrencies_SelectedIndexChanged(object sender, EventArgs e)
        {
            Currencies currencies = new Currencies();
            // The selected display name is looked up in InternalValues, and its index becomes the
            // currency code. A name not in that list gives -1, which matches no profile and leaves
            // the money totals at zero.
            _currentCurrency = currencies.InternalValues.IndexOf(cboCurrencies.SelectedItem.ToString());
            ComputeSummaryData();
        }

        private void cboWatched_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the run time rows depend on this choice, but the whole summary is recounted.
            ComputeSummaryData();
        }
        #endregion

        #region Top X stuff

        /// <summary>
        /// One entry in a TopX list: a date, with every title added for that exact DateTime.
        /// </summary>
        internal class TopXData
        {
            public DateTime Date { get; set; }
            public List<String> Titles { get; set; }

            /// <summary>
            /// Starts with the first title. Further titles for an equal date are appended by
            /// TopX.Add.
            /// </summary>
            public TopXData(DateTime date, String title)
            {
                Date = date;
                Titles = new List<String>();
                Titles.Add(title);
            }
        }

        /// <summary>
        /// Keeps up to _size distinct dates, ordered newest first, each with all of its titles, so
        /// more than _size titles can appear.
        /// </summary>
        internal class TopX
        {
            private int _size;
            private List<TopXData> _values;

            /// <summary>
            /// Ordered newest first. ComputeSummaryData reads this list directly to build the
            /// recent lists.
            /// </summary>
            public List<TopXData> Values
            {
                get { return _values;  }
            }

            public TopX(int size)
            {
                _size = size;
                // Only the capacity is preallocated here. Add enforces the size limit.
                _values = new List<TopXData>(_size);
            }

            public void Add(DateTime date, String title)
            {
                // Dates with a year below 1996 are dropped, which includes DateTime.MinValue.
                if (date.Year < 1996)
                    return;
                if (_values.Count == 0)
                    _values.Add(new TopXData(date, title));
                else
                {
                    // When the list is full, a date older than the oldest kept entry is ignored.
                    // An equal date still falls through and joins that entry.
                    if ((_values.Count == _size) && (date < _values[_size-1].Date))
                        return;
                    // count is read once, so an entry appended in the last iteration does not
                    // extend the loop.
                    int count = _values.Count;
                    // Walks from newest to oldest. If the list is not yet full and the date is
                    // older than every entry, the last iteration appends it at the end.
                    for (int i = 0; i < count; i++)
                    {
                        // Uses exact DateTime equality, so titles share an entry only when their
                        // times of day also match.
                        if (date == _values[i].Date)
                        {
                            _values[i].Titles.Add(title);
                            return;
                        }
                        // Inserting before the first older entry keeps the order, and a full list
                        // drops its oldest entry first. For example, with size 3 holding days 5, 3
                        // and 1, adding day 4 drops day 1 and inserts day 4 at index 1.
                        if (date > _values[i].Date)
                        {
                            if (_values.Count == _size)
                                _values.RemoveAt(_size-1);
                            _values.Insert(i, new TopXData(date, title));
                            return;
                        }
                        else if (i == _values.Count-1)
                            _values.Add(new TopXData(date, title));
                    }
                }
            }
        }
        #endregion
    }
}

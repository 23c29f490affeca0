/*
 * Provides a WinForms panel in which the user picks a field and one of its predefined queries,
 * fills in parameter inputs built on the fly, runs the query and browses the results in a grid.
 * Field and query definitions come from a static Fields set that every instance shares and filters
 * by TabType. Results live in the results field, and a QueryHistory drives Back and Next. A run
 * flows from btnRun_Click through ReadParameters into RunQuery, which records history, runs the
 * query against the profiles collection and hands off to DisplayResults. Grid rows map back to
 * results through a hidden ResultsIndex column, which sorting, editing, popups, name colouring and
 * link clicks all read. LayoutControls does nothing until the constructor has cleared
 * loadingControl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel.Design;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Reflection;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Text.RegularExpressions;
using System.IO;
using Cyretix.DatabaseQuery.Properties;
using Valsafen.DVDProfilerPlugin;

namespace Cyretix.DatabaseQuery
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class QueryControl : System.Windows.Forms.UserControl
	{	
        /// <summary>
        /// Rows of the hover popup, in display order. Each entry is a field name passed to
        /// Profile.GetField, except "seperator", which draws a rule, and "Parent Profile", which
        /// lists the parent chain. GetToolTip1Size and toolTip1_Draw both walk this list, so an
        /// entry added here appears in both.
        /// </summary>
        private List<string> toolTipFieldsToDisplay = new List<string>();

		private const int GA_PARENT = 1;
		private const int GA_ROOT = 2;
		private const int GA_ROOTOWNER = 3;
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, ExactSpelling = true)]
		public static extern IntPtr GetActiveWindow();
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, ExactSpelling = true)]
		public static extern IntPtr GetAncestor(IntPtr hWnd, int flags);
		[System.Runtime.InteropServices.DllImport("User32.dll")]
		public static extern int SetForegroundWindow(IntPtr hWnd);
		/// <summary>
		/// The profile collection every query runs against. RunQuery and the Filter, FindPerson and
		/// RefreshData dialogs receive it by ref, so they may replace the instance this field
		/// holds.
		/// </summary>
		private Profiles profiles;
		/// <summary>
		/// Profile whose popup is pending or shown. CellMouseEnter sets it before starting
		/// popupTimer, CellMouseLeave clears it, and the size and draw methods return at once while
		/// it is null.
		/// </summary>
		private Profile curToolTipProfile;
		/// <summary>
		/// True from construction until the constructor has wired its handlers and filled the combo
		/// boxes. LayoutControls returns early while it is set.
		/// </summary>
		private bool loadingControl = true;
		/// <summary>
		/// Static, so the field and query definitions are built once and shared by every
		/// QueryControl. Each instance picks out its own entries by TabType.
		/// </summary>
		static private Fields fields = new Fields();
		/// <summary>
		/// Set by HandleEnter when it has acted on Enter in the grid, and cleared by
		/// dataGridView1_KeyDown when it swallows that key.
		/// </summary>
		private bool enterHandled;
		/// <summary>
		/// Output of the most recent run, read by display, sorting, painting, popups and the menu
		/// handlers. It stays null until the first run.
		/// </summary>
		internal QueryResults results;
		/// <summary>
		/// Ordered list of run queries behind Previous and Next. Its QueryHistoryChanged event
		/// toggles those two menu items.
		/// </summary>
		private QueryHistory queryHistory = new QueryHistory(20);
		internal QueryHistory QueryHistory
		{
			get { return queryHistory; }
			set { queryHistory = value; }
		}
		/// <summary>
		/// Host API used for interface colours, profile selection, editing, saving and requerying.
		/// It is also passed to progress runs and to the dialogs.
		/// </summary>
		private IDVDProfilerAPI dvdProfilerAPI;
		private IDVDProfilerPluginHostWindow hostWindow;
		/// <summary>
		/// The owning window. It is called to hand focus to its tab strip and to change the font or
		/// reload all data.
		/// </summary>
		private QueryWindow queryWindow;
		/// <summary>
		/// Rating-system and rating boxes created by LayoutControls for the current query. They are
		/// kept so the locality and rating-system handlers can refill them.
		/// </summary>
		private ComboBox cboRatingSystem;
		private ComboBox cboRatings;
		/// <summary>
		/// Locality last chosen in the locality box. cboRatingSystem_SelectedIndexChanged needs it
		/// later to look up ratings.
		/// </summary>
		private string _curLocality;
		/// <summary>
		/// Saves and restores which View Columns are ticked, as "Name=True" or "Name=False" strings
		/// keyed by menu item Name, for example "titleToolStripMenuItem=True". Feeding the getter's
		/// output back to the setter restores the same ticks, and a name that is not found is
		/// ignored.
		/// </summary>
		public StringCollection ViewColumns
		{
			get
			{
                StringCollection sc = new StringCollection();
				// The cast in the foreach holds because the drop-down contains only
				// ToolStripMenuItem entries, as set up in InitializeComponent. A separator added
				// to that drop-down would make this loop throw.
				foreach (ToolStripMenuItem menuItem in viewColumnsToolStripMenuItem.DropDownItems)
				{
					sc.Add(menuItem.Name + "=" + menuItem.Checked.ToString());
				}
				return sc;
			}
			set
			{
				// A null or empty collection leaves every tick as it is, so the designer defaults
				// stay in place.
				if (value != null && value.Count > 0)
				{
					string[] splitVals;
					ToolStripItem[] menuItem;
					foreach (string s in value)
					{
						// Entries are "MenuName=True/False", as produced by the getter. A name
						// that is not found gives an empty array, not null, so the check also
						// tests the length.
						splitVals = s.Split('=');
						// Find with false searches only the direct drop-down items. An entry with
						// no "=" leaves splitVals with one element, and reading splitVals[1] then
						// throws.
						menuItem = viewColumnsToolStripMenuItem.DropDownItems.Find(splitVals[0], false);
						if (menuItem != null && menuItem.Length > 0)
						{
                            ((ToolStripMenuItem)menuItem[0]).Checked = bool.Parse(splitVals[1]);
						}
					}
 				}
			}
		}

        /// <summary>
        /// Popup delay in milliseconds, backed by popupTimer's Interval. The constructor and the
        /// options handler both load it from Settings.
        /// </summary>
        public int PopupDelay
        {
            get { return popupTimer.Interval; }
            // A timer interval must be at least 1, so a delay of 0 is stored as 1 ms.
            set { popupTimer.Interval = (value == 0 ? 1 : value); }
        }
        private BackgroundWorker backgroundWorker1 = new BackgroundWorker();
        /// <summary>
        /// One-shot timer for the hover popup. It is started when the mouse enters a title cell,
        /// and stopped either by its own Tick after showing the popup or by CellMouseLeave.
        /// </summary>
        private System.Windows.Forms.Timer popupTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Grid bounds in the coordinates of its parent, grpQueryResults.
        /// </summary>
        public Rectangle GridRect
		{
			get { return dataGridView1.Bounds; }
		}

		/// <summary>
		/// Exposes the result grid itself to the owner.
		/// </summary>
		public DataGridView Grid
		{
			get { return dataGridView1; }
		}

		/// <summary>
		/// Construction order matters. LoadFields fills cboFields before its SelectedIndexChanged
		/// handler is attached, so that first selection raises nothing. The handler chain is then
		/// run once by hand while loadingControl is still true, which fills the query list and
		/// description but skips layout. Only after loadingControl is cleared does LayoutControls
		/// build the parameter controls. Profiles is not set here, so it is still null during that
		/// first layout.
		/// </summary>
		public QueryControl(IDVDProfilerAPI _dvdProfilerAPI, Tabs _tabType, IDVDProfilerPluginHostWindow _hostWindow, QueryWindow _queryWindow)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Set styles to eliminate flickering.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

			dvdProfilerAPI = _dvdProfilerAPI;

			TabType = _tabType;
			hostWindow = _hostWindow;
			queryWindow = _queryWindow;
			lblResults.Text = "";
			// The results label uses the control font two points larger. It is bold when the font
			// family has a bold face and regular otherwise, and QueryControl_FontChanged repeats
			// this choice.
			FontFamily _family = new FontFamily(this.Font.Name);
			if(_family.IsStyleAvailable(FontStyle.Bold))
                lblResults.Font = new Font(this.Font.Name, this.Font.Size + 2, FontStyle.Bold);
			else
				lblResults.Font = new Font(this.Font.Name, this.Font.Size + 2);

			// The two "seperator" entries split the popup into three blocks of rows.
			toolTipFieldsToDisplay.Add("Title");
			toolTipFieldsToDisplay.Add("Original Title");
            toolTipFieldsToDisplay.Add("Sort Title");
            toolTipFieldsToDisplay.Add("Profile ID");
			toolTipFieldsToDisplay.Add("seperator");
			toolTipFieldsToDisplay.Add("Production Year");
			toolTipFieldsToDisplay.Add("DVD Release Date");
			toolTipFieldsToDisplay.Add("Running Time");
            toolTipFieldsToDisplay.Add("Rating");
			toolTipFieldsToDisplay.Add("Media Type");
			toolTipFieldsToDisplay.Add("seperator");
			toolTipFieldsToDisplay.Add("Collection Type");
			toolTipFieldsToDisplay.Add("Collection Number");
			toolTipFieldsToDisplay.Add("Purchase Date");
			toolTipFieldsToDisplay.Add("Parent Profile");

            // RowStateChanged is wired here and CellContentClick in DisplayResults. The other grid
            // events are wired in InitializeComponent.
            dataGridView1.RowStateChanged += new DataGridViewRowStateChangedEventHandler(dataGridView1_RowStateChanged);

			// LoadFields must run before the SelectedIndexChanged handlers are attached below, so
			// its selection of the first field does not fire them.
			LoadFields();
            SetupColors();

            cboFields.SelectedIndexChanged += new System.EventHandler(this.cboFields_SelectedIndexChanged);
            cboPredefinedQueries.SelectedIndexChanged += new System.EventHandler(this.cboPredefinedQueries_SelectedIndexChanged);
            // Null sender and arguments are fine, because the handler reads only the combo boxes.
            cboFields_SelectedIndexChanged(null,null);
            loadingControl = false;
			// First real layout, now that loadingControl is false.
			LayoutControls();
			dataGridView1.Font = this.Font;

			queryHistory.QueryHistoryChanged += new Cyretix.DatabaseQuery.QueryHistoryChangedHandler(queryHistory_QueryHistoryChanged);

            // The stored delay is applied to popupTimer before its Tick handler is attached.
            PopupDelay = Settings.Default.PopupDelay;
            popupTimer.Tick += new EventHandler(popupTimer_Tick);
    	}

        /// <summary>
        /// Applies three host interface colours to the grid: the background, normal rows and
        /// alternating rows. Each int returned by GetInterfaceColor is turned into a Color by
        /// ConvertToColor.
        /// </summary>
        public void SetupColors()
        {
            dataGridView1.BackgroundColor = ConvertToColor(dvdProfilerAPI.GetInterfaceColor(0));
            dataGridView1.RowsDefaultCellStyle.BackColor = ConvertToColor(dvdProfilerAPI.GetInterfaceColor(10));
            dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = ConvertToColor(dvdProfilerAPI.GetInterfaceColor(9));
        }

        /// <summary>
        /// Converts a 0xRRGGBB host colour to a Color. For example 0x336699 gives R=51, G=102,
        /// B=153. Bits above 24 are ignored.
        /// </summary>
        protected Color ConvertToColor(int color)
        {
            int red = (color & 0xFF0000) >> 16;
            int green = (color & 0x00FF00) >> 8;
            int blue = (color & 0x0000FF);
            return Color.FromArgb(red, green, blue);
        }

		/// <summary>
		/// The profile collection used for the user and purchase-place lists, parent lookups and
		/// query runs. It must be set before a query that needs it is laid out or run.
		/// </summary>
		public Profiles Profiles
		{
			get { return profiles; }
			set { profiles = value; }
		}

		/// <summary>
		/// Which tab this control serves. It filters the fields in LoadFields and every
		/// FindFieldByName lookup, and it picks the PersonType choices.
		/// </summary>
		public Tabs TabType { get; set; }

        /// <summary>
        /// Shares the static field definitions with other classes in the assembly.
        /// </summary>
        internal static Fields FieldValues { get { return fields; } }

		/// <summary>
		/// Lays out the query group, rebuilds the parameter controls from scratch, then places the
		/// buttons, results group, label and grid. It runs from the constructor and on every
		/// resize, dock change, font change and query selection. The parameter group is cleared and
		/// refilled with default values each time, so typed but unrun values are lost. Saved values
		/// come back only when the current history entry matches the selected field and query.
		/// </summary>
		public void LayoutControls()
		{
			// During construction the combo boxes fire layout before everything is set. The flag
			// suppresses layout until the constructor clears it.
			if (loadingControl == true)
				return;
			Control lastControl = null;
			// The two labels and two combo boxes flow left to right in one row and wrap only if
			// the group is too narrow. Each call returns the control just placed, which becomes
			// the anchor for the next.
			lastControl = AlignControl(grpQuery, lastControl, label1, false);
			lastControl = AlignControl(grpQuery, lastControl, cboFields, false);
            lastControl = AlignControl(grpQuery, lastControl, label2, false);
			lastControl = AlignControl(grpQuery, lastControl, cboPredefinedQueries, false);
			lblDescription.Font = this.Font;
			lblDescription.Location = new Point(lblDescription.Left, cboPredefinedQueries.Bottom + 3);
			// The width expression reduces to grpQuery.DisplayRectangle.Width - 6. For example,
			// with a client width of 486, grpQuery 480 wide and a display width of 474, the label
			// may be 468 pixels wide and grows in height to fit its text. An empty description
			// takes no space.
			if (lblDescription.Text.Equals(string.Empty))
				lblDescription.Size = new Size(0, 0);
			else
                lblDescription.Size = lblDescription.GetPreferredSize(new Size(this.ClientRectangle.Width - (this.ClientRectangle.Width - grpQuery.Width) - (grpQuery.Width - grpQuery.DisplayRectangle.Width) - 6, int.MaxValue));
			// The query group grows to enclose the description plus a 6-pixel margin, so a long
			// description pushes everything below it down.
			grpQuery.Size = new System.Drawing.Size(this.Size.Width - 6, lblDescription.Bottom + 6);
			lastControl = null;
			// Dynamic controls get tab indexes from 6 upward, in the order they are created.
			int tabIndex = 6;

			// With no field or no query selected, the parameter group is hidden.
			if (cboFields.SelectedItem == null || cboPredefinedQueries.SelectedItem == null)
				grpQueryParameters.Visible = false;
			else
			{
				// Parameter controls are named "Param" plus the parameter's index in the list.
				// DisplayParameters, ReadParameters and findPerson_Click all find them by that
				// name, so the naming must stay in step.
				Field field = fields.FindFieldByName(TabType, cboFields.Text);
                // Both lookups are expected to succeed, since the texts of both combo boxes were
                // loaded from the same definitions.
                PredefinedQuery query = field.FindPredefinedQueryByQueryName(cboPredefinedQueries.Text);
                if (query.QueryParameters == null || query.QueryParameters.Count == 0)
				{
					grpQueryParameters.Visible = false;
					grpQueryParameters.Controls.Clear();
				}
				else
				{
					grpQueryParameters.Visible = true;
					grpQueryParameters.Controls.Clear();
                    foreach (QueryParameter qp in query.QueryParameters)
					{
						// A checkbox shows its prompt as its own text, so no separate label is
						// made for it.
						if (qp.Prompt != string.Empty && qp.InputType != typeof(CheckBox))
						{
							Label label = new Label();
							label.Font = this.Font;
							// For example, a prompt "<fieldName> is" on the field "Title" becomes
							// "Title is".
							label.Text = qp.Prompt.Replace("<fieldName>", field.FieldName);
                            // Labels are named "Label" plus the index, so the Find("Param"+index)
                            // calls elsewhere never pick up a label.
                            label.Name = "Label" + query.QueryParameters.IndexOf(qp).ToString();
							if (label.Text.Equals(string.Empty))
								label.Size = new Size(0, 0);
							else if (lastControl == null)
								label.Size = label.GetPreferredSize(new Size(grpQueryParameters.Width - 6, int.MaxValue));
							else
                                label.Size = label.GetPreferredSize(new Size(lastControl.Right + 3, int.MaxValue));
							lastControl = AlignControl(grpQueryParameters, lastControl, label, qp.LineBreak);
							label.TabIndex = tabIndex++;
						}
						if (qp.InputType == typeof(FieldOperator))
						{
							ComboBox cb = new ComboBox();
							// LoadOperators fills the operator list for this field and selects its
							// first entry, so the box has a value even without a DefaultValue.
							LoadOperators(cb, field.FieldName);
							cb.Name = "Param" + query.QueryParameters.IndexOf(qp).ToString();
							cb.DropDownStyle = ComboBoxStyle.DropDownList;
							cb.Font = this.Font;
							SetWidth(cb);
							// A line break is applied to the input only when there is no prompt.
							// Otherwise the label has already taken the break and the input
							// follows on the same line.
							lastControl = AlignControl(grpQueryParameters, lastControl, cb, qp.LineBreak && String.IsNullOrEmpty(qp.Prompt));
							if (!String.IsNullOrEmpty(qp.DefaultValue))
							{
								// DefaultValue holds an operator symbol, but the box lists Verbose
								// text. The symbol is therefore looked up and its Verbose form is
								// selected.
								FieldOperator fo = field.FindOperatorBySymbol(qp.DefaultValue);
								if (field != null)
									cb.Text = fo.Verbose;
							}
						}
						else if (qp.InputType == typeof(TextBox))
						{
							// DisplayParameters and ReadParameters read this control through a
							// TextBox cast.
							MyTextBox tb = new MyTextBox();
							tb.Text = qp.DefaultValue;
							tb.Name = "Param" + query.QueryParameters.IndexOf(qp).ToString();
							lastControl = AlignControl(grpQueryParameters, lastControl, tb, qp.LineBreak && String.IsNullOrEmpty(qp.Prompt));
						}
						else if (qp.InputType == typeof(CheckBox))
						{
							CheckBox cb = new CheckBox();
							// A checkbox parameter's DefaultValue must read "True" or "False" in
							// any letter case. Anything else, including an empty string, makes
							// bool.Parse throw.
							cb.Checked = bool.Parse(qp.DefaultValue);
							cb.Font = this.Font;
							cb.Text = qp.Prompt;
							cb.AutoSize = true;
							cb.Name = "Param" + query.QueryParameters.IndexOf(qp).ToString();
							lastControl = AlignControl(grpQueryParameters, lastControl, cb, qp.LineBreak);
						}
						else if (qp.InputType == typeof(PersonInput))
						{
							MyTextBox tb = new MyTextBox();
							tb.Text = qp.DefaultValue;
							// Fixed width that leaves room for the find button placed right after
							// it.
							tb.Width = 200;
							tb.Name = "Param" + query.QueryParameters.IndexOf(qp).ToString();
							lastControl = AlignControl(grpQueryParameters, lastControl, tb, qp.LineBreak && String.IsNullOrEmpty(qp.Prompt));
							// The 23×22 find button follows the text box on the same line unless
							// it would overflow. Clicking it opens FindPerson and writes the
							// chosen name into the box.
							Button b = new Button();
							b.Size = new Size(23, 22);
							b.Image = Resources.FindHS;
							// The button's Tag is the parameter index. findPerson_Click builds
							// "Param"+index from it to find the text box to fill.
							b.Tag = query.QueryParameters.IndexOf(qp);  //needed to know what paramter the find person button belongs to
							toolTip2.SetToolTip(b, "Find Person");
							b.Click += new System.EventHandler(findPerson_Click);
							lastControl = AlignControl(grpQueryParameters, lastControl, b, qp.LineBreak && String.IsNullOrEmpty(qp.Prompt));
						}
						else if (qp.InputType == typeof(PersonType))
						{
							ComboBox cb = new ComboBox();
							// The choices depend on the tab: the cast tab offers "Cast" and the
							// other tabs offer "Crew", each together with "Cast and Crew".
							if (TabType == Tabs.Cast)
							{
								cb.Items.Add("Cast");
								cb.Items.Add("Cast and Crew");
							}
							else
							{
								cb.Items.Add("Crew");
								cb.Items.Add("Cast and Crew");
							}
							cb.Name = "Param" + query.QueryParameters.IndexOf(qp).ToString();
							cb.DropDownStyle = ComboBoxStyle.DropDownList;
							cb.Font = this.Font;
							SetWidth(cb);
							lastControl = AlignControl(grpQueryParameters, lastControl, cb, qp.LineBreak && String.IsNullOrEmpty(qp.Prompt));
							if (!String.IsNullOrEmpty(qp.DefaultValue))
							{
								if (field != null)
									cb.Text = qp.DefaultValue;
							}
						}
						else if (qp.InputType == typeof(UserInput))
						{
							ComboBox cb = new ComboBox();
							// Requires profiles to be set. Each user's name is trimmed before it
							// is listed.
							foreach (KeyValuePair<string, Person> kvp in profiles.Users)
							{
								cb.Items.Add(kvp.Value.Name.Trim());
							}
							cb.Name = "Param" + query.QueryParameters.IndexOf(qp).ToString();
							cb.DropDownStyle = ComboBoxStyle.DropDownList;
							cb.Font = this.Font;
							SetWidth(cb);
							lastControl = AlignControl(grpQueryParameters, lastControl, cb, qp.LineBreak && String.IsNullOrEmpty(qp.Prompt));
							if (!String.IsNullOrEmpty(qp.DefaultValue))
							{
								if (field != null)
									cb.Text = qp.DefaultValue;
							}
						}
						else if (qp.InputType == typeof(ComboBox) && qp.FieldValues != null)
						{
							ComboBox cb = new ComboBox();
							foreach (string s in qp.FieldValues)
							{
								cb.Items.Add(s);
							}
							cb.Name = "Param" + query.QueryParameters.IndexOf(qp).ToString();
							cb.DropDownStyle = ComboBoxStyle.DropDownList;
							cb.Font = this.Font;
							SetWidth(cb);
							lastControl = AlignControl(grpQueryParameters, lastControl, cb, qp.LineBreak && String.IsNullOrEmpty(qp.Prompt));
							if (!String.IsNullOrEmpty(qp.DefaultValue) && field != null)
								cb.Text = qp.DefaultValue;
						}
						else if (qp.InputType == typeof(DropDownCombo))
						{
							ComboBox cb = new ComboBox();
							foreach (string s in qp.FieldValues)
							{
								cb.Items.Add(s);
							}
							cb.Name = "Param" + query.QueryParameters.IndexOf(qp).ToString();
							// DropDown style lets the user type a value that is not in the list,
							// and ReadParameters passes it on as typed.
							cb.DropDownStyle = ComboBoxStyle.DropDown;
							cb.Font = this.Font;
							SetWidth(cb);
							lastControl = AlignControl(grpQueryParameters, lastControl, cb, qp.LineBreak && String.IsNullOrEmpty(qp.Prompt));
							if (!String.IsNullOrEmpty(qp.DefaultValue) && field != null)
								cb.Text = qp.DefaultValue;
						}
						else if (qp.InputType == typeof(LocalityChoices))
						{
							ComboBox cb = new ComboBox();
							// "All Localities" sits at index 0. Selecting it makes the
							// rating-system box below reset to its "All" entry.
							cb.Items.Add("All Localities");
							foreach (string s in qp.FieldValues)
							{
								cb.Items.Add(s);
							}
							cb.Name = "Param" + query.QueryParameters.IndexOf(qp).ToString();
							cb.DropDownStyle = ComboBoxStyle.DropDownList;
							cb.Font = this.Font;
							// The handler is attached before the index is set below, so that
							// assignment already runs cboLocalities_SelectedIndexChanged.
							cb.SelectedIndexChanged += new System.EventHandler(this.cboLocalities_SelectedIndexChanged);
							SetWidth(cb);
                            lastControl = AlignControl(grpQueryParameters, lastControl, cb, qp.LineBreak && String.IsNullOrEmpty(qp.Prompt));
							// Selecting "All Localities" here makes the locality handler reset the
							// rating-system box, if one exists, to its single "All" entry.
							cb.SelectedIndex = 0;
						}
						else if (qp.InputType == typeof(RatingSystemChoices))
						{
							ComboBox cb = new ComboBox();
							cb.Items.Add("All Rating Systems");
							cb.Name = "Param" + query.QueryParameters.IndexOf(qp).ToString();
							cb.DropDownStyle = ComboBoxStyle.DropDownList;
							cb.Font = this.Font;
							cb.SelectedIndexChanged += new System.EventHandler(this.cboRatingSystem_SelectedIndexChanged);
							// Disabled until a specific locality is chosen. The locality handler
							// enables it.
							cb.Enabled = false;
							SetWidth(cb);
							lastControl = AlignControl(grpQueryParameters, lastControl, cb, qp.LineBreak && String.IsNullOrEmpty(qp.Prompt));
							// This raises cboRatingSystem_SelectedIndexChanged, which resets the
							// rating box to "All Ratings" if that box already exists.
							cb.SelectedIndex = 0;
							// These references link the locality, rating-system and rating boxes
							// together. The cascade handlers do nothing until the boxes exist, so
							// parameter order decides which box drives which.
							this.cboRatingSystem = cb;
						}
						else if (qp.InputType == typeof(RatingChoices))
						{
							ComboBox cb = new ComboBox();
							cb.Items.Add("All Ratings");
							cb.Name = "Param" + query.QueryParameters.IndexOf(qp).ToString();
							cb.DropDownStyle = ComboBoxStyle.DropDownList;
							cb.Font = this.Font;
							cb.Enabled = false;
							SetWidth(cb);
							lastControl = AlignControl(grpQueryParameters, lastControl, cb, qp.LineBreak && String.IsNullOrEmpty(qp.Prompt));
							cb.SelectedIndex = 0;
							// The rating box gets no handler of its own. Its items come only from
							// the rating-system handler.
							this.cboRatings = cb;
						}
                        else if (qp.InputType == typeof(SideAandB))
                        {
                            ComboBox cb = new ComboBox();
                            cb.Items.Add("Side A");
                            cb.Items.Add("Side B");
                            cb.Items.Add("Side A or B");
                            cb.Name = "Param" + query.QueryParameters.IndexOf(qp).ToString();
                            cb.DropDownStyle = ComboBoxStyle.DropDownList;
                            cb.Font = this.Font;
                            SetWidth(cb);
                            lastControl = AlignControl(grpQueryParameters, lastControl, cb, qp.LineBreak && String.IsNullOrEmpty(qp.Prompt));
                            if (!String.IsNullOrEmpty(qp.DefaultValue))
                            {
                                if (field != null)
                                    cb.Text = qp.DefaultValue;
                            }
                        }
                        else if (qp.InputType == typeof(PurchasePlaceType))
                        {
                            ComboBox cb = new ComboBox();
                            // Lists every purchase place in profiles, in the order the collection
                            // yields them.
                            foreach (string s in profiles.AllPurchasePlaces)
                            {
                                cb.Items.Add(s);
                            }
                            cb.Name = "Param" + query.QueryParameters.IndexOf(qp).ToString();
                            cb.DropDownStyle = ComboBoxStyle.DropDownList;
                            cb.Font = this.Font;
                            SetWidth(cb);
                            lastControl = AlignControl(grpQueryParameters, lastControl, cb, qp.LineBreak && String.IsNullOrEmpty(qp.Prompt));
                            if (!String.IsNullOrEmpty(qp.DefaultValue))
                            {
                                if (field != null)
                                    cb.Text = qp.DefaultValue;
                            }
                        }
                        else if (qp.InputType != typeof(Empty))
                        {
                            // Layout carries on after the message, and the parameter gets no input
                            // control.
                            MessageBox.Show("Unknown parameter input type: " + qp.InputType, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
						// This assumes the branch above has just added a control. For an Empty
						// parameter with no prompt, lastControl is whatever was added before, and
						// is null if nothing was added.
						lastControl.TabIndex = tabIndex++;
					}
					// The parameter group sits 3 pixels below the query group and spans the
					// control's width less 6.
					grpQueryParameters.Location = new Point(3, grpQuery.Location.Y + grpQuery.Size.Height + 3);
					// Its height reaches 6 pixels past the bottom of the last control placed.
					grpQueryParameters.Size = new System.Drawing.Size(this.Size.Width - 6, lastControl.Bottom + 6);
				}
			}
			// The buttons sit at the bottom left in the order Run, Save, Edit Profile, each 3
			// pixels right of the one before.
			btnRun.Location = new Point(3, this.ClientSize.Height - btnRun.Height - 3);
			btnSave.Location = new Point(btnRun.Left + btnRun.Width + 3, this.ClientSize.Height - btnSave.Height - 3);
			btnEditProfile.Location = new Point(btnSave.Left + btnSave.Width + 3, this.ClientSize.Height - btnSave.Height - 3);

			// The results group fills the space between the upper groups and the buttons. For
			// example, with a client height of 418 and a 23-pixel button, btnRun.Top is 392. If
			// grpQuery.Bottom is 80 and there are no parameters, the group starts at 83 and is 392
			// - 80 - 6 = 306 pixels tall.
			if (grpQueryParameters.Controls.Count > 0)
			{
				grpQueryResults.Location = new Point(3, grpQueryParameters.Bottom + 3);
				grpQueryResults.Size = new Size(this.Size.Width - 6, btnRun.Top - grpQueryParameters.Bottom - 6);
			}
			else
			{
				grpQueryResults.Location = new Point(3, grpQuery.Bottom + 3);
				grpQueryResults.Size = new Size(this.Size.Width - 6, btnRun.Top - grpQuery.Bottom - 6);
			}

			if (lblResults.Text.Equals(string.Empty))
			{
				// A one-character text is set briefly so the AutoSize label takes a real line
				// height, then cleared again.
				lblResults.Text = "X";
				int tempHeight = lblResults.Height;
				lblResults.Text = "";
			}
			else
			{
				int tempHeight = lblResults.Height;
			}
			// The label sits inside the results group's display area, inset by 3 pixels.
			lblResults.Location = new Point(grpQueryResults.DisplayRectangle.Left + 3, grpQueryResults.DisplayRectangle.Top + 3);
			// The grid is placed 3 pixels below the label.
			dataGridView1.Location = new Point(6, lblResults.Top + lblResults.Height + 3);
			// As with the description, the width reduces to grpQueryResults.DisplayRectangle.Width
			// - 6. The height is the display height less the label height and 9 pixels of spacing.
			dataGridView1.Size = new Size(this.ClientRectangle.Width - (this.ClientRectangle.Width - grpQueryResults.Width) - (grpQueryResults.Width - grpQueryResults.DisplayRectangle.Width) - 6,
											grpQueryResults.DisplayRectangle.Height - lblResults.Height - 9);

			// When the current history entry matches the selected field and query, its saved
			// values are put back into the freshly rebuilt parameter controls.
			PredefinedQuery currentQuery = queryHistory.GetCurrent();
			if (currentQuery != null && currentQuery.FieldName == cboFields.Text && currentQuery.QueryName == cboPredefinedQueries.Text)
				DisplayParameters(currentQuery);
			this.Refresh();
		}

		/// <summary>
		/// Controls flow left to right and wrap to a new line on request or when they would pass
		/// the group's width. The vertical adjustments line a label's text up with the input next
		/// to it.
		/// </summary>
		private Control AlignControl(GroupBox groupBox, Control lastControl, Control newControl, bool lineBreak)
		{
			// For example, a label placed after a combo box whose Top is 20 gets Top 23, and a
			// combo box placed after a label at Top 23 gets Top 20, so the two line up on a shared
			// row. The same shifts apply to the first control and to wrapped lines, where the base
			// is DisplayRectangle.Top + 3 or lastControl.Bottom + 3.
			int vertAdj;
			if (newControl is Label)
			{
				if (lastControl == null)
					vertAdj = 3;
				else if (lastControl is Label)
					vertAdj = 0;
				else
					vertAdj = 3;
			}
			else if (lastControl == null)
				vertAdj = 0;
			else if (lastControl is Label)
				vertAdj = -3;
			else
				vertAdj = 0;
			// Wrapping example: with lastControl.Right at 300, a new control 200 wide and a
			// display width of 474, 300 + 200 = 500 exceeds 471. The control therefore moves to x
			// = 6, below the previous one.
			if (lastControl == null)
                newControl.Location = new Point(6, groupBox.DisplayRectangle.Top + 3 + vertAdj);
			else if (lineBreak || lastControl.Right + newControl.Width > groupBox.DisplayRectangle.Width - 3)
                newControl.Location = new Point(6, lastControl.Bottom + 3 + vertAdj);
			else
                newControl.Location = new Point(lastControl.Right + 3, lastControl.Top + vertAdj);
			// The control is added to the group here, so callers only create and size controls and
			// never add them themselves.
			groupBox.Controls.Add(newControl);
			return newControl;
		}

		/// <summary>
		/// Returns the collection index of the first visible column, or -1 when none is visible.
		/// The index follows the Columns collection, not the on-screen DisplayIndex order. Because
		/// the hidden ResultsIndex column sits at index 0, the result is at least 1 whenever a data
		/// column is visible.
		/// </summary>
		private int FirstVisibleColumn()
		{
			for (int rowCounter = 0; rowCounter < dataGridView1.Columns.Count; rowCounter++)
			{
				if (dataGridView1.Columns[rowCounter].Visible)
					return rowCounter;
			}
			return -1;
		}

		/// <summary>
		/// Rebuilds the grid from results without running anything, so DisplayFields_Click can call
		/// it after a column toggle. Profile results get the hidden ResultsIndex column, one column
		/// per ticked View Columns item, then the query's own field columns. Other results get
		/// ResultsIndex, hidden QueryParameter columns for link queries, then the field columns.
		/// Each row's cells must be added in the same order as the columns.
		/// </summary>
		internal void DisplayResults()
		{
			DataGridViewColumn firstColumn = null;
			dataGridView1.Columns.Clear();
			dataGridView1.Rows.Clear();
			// The grid stays hidden while it is cleared, and only the non-empty branches below
			// show it again.
			dataGridView1.Visible = false;
			List<int> shownColumns = new List<int>();
			// With no results, or a plain result holding no rows, only the message is shown.
			if (results == null || (!results.HasProfiles && results.FieldValues.Count == 0))
			{
				lblResults.Text = "No data selected.";
			}
			else
			{
                // The handler is removed before any add, so repeated displays never attach it
                // twice. It is attached again only for link results without profiles.
                dataGridView1.CellContentClick -= new DataGridViewCellEventHandler(dataGridView1_CellContentClick);
				if (results.HasProfiles)
				{
					// View Columns applies only to profile results and is disabled on the other
					// path.
					viewColumnsToolStripMenuItem.Enabled = true;
					dataGridView1.Visible = true;
					if (results.Profiles.Count == 0)
					{
						btnSave.Enabled = false;
						btnEditProfile.Enabled = false;
						editProfileToolStripMenuItem.Enabled = false;
						jumpToTitleToolStripMenuItem.Enabled = false;
						// Jump to Parent stays off here even when profiles are found.
						// dataGridView1_CurrentCellChanged turns it on row by row.
						jumpToParentToolStripMenuItem.Enabled = false;
						lblResults.Text = "No matching profiles found.";
					}
					else
					{
						btnSave.Enabled = true;
						btnEditProfile.Enabled = true;
						editProfileToolStripMenuItem.Enabled = true;
						jumpToTitleToolStripMenuItem.Enabled = true;
						if (results.Profiles.Count == 1)
							lblResults.Text = results.Profiles.Count.ToString() + " profile matches that criteria.";
						else
							lblResults.Text = results.Profiles.Count.ToString() + " profiles match that criteria.";
					}
					// The hidden ResultsIndex column always sits at index 0 and holds each row's
					// position in results.Profiles or FieldValues. Every lookup after a sort maps
					// back through it, so it must be added first.
					DataGridViewColumn column = new DataGridViewTextBoxColumn();
					column.HeaderText = "Results Index";
					column.Name = "ResultsIndex";
					column.Visible = false;
					dataGridView1.Columns.Add(column);
					// Each ticked item adds a column headed by its menu Text. The same Text is the
					// field name passed to GetField below, so menu text and field names must
					// agree.
					foreach (ToolStripMenuItem menuItem in viewColumnsToolStripMenuItem.DropDownItems)
					{
						if (menuItem.Checked)
						{
							column = new DataGridViewTextBoxColumn();
							column.HeaderText = menuItem.Text;
							dataGridView1.Columns.Add(column);
							if (firstColumn == null) firstColumn = column;
						}
					}
					if (results.FieldNames != null && results.FieldNames.Count > 0)
					{
						int counter = 0;
						// Example: with Title and Production Year ticked and query fields
						// "Production Year" and "Cast", only a "Cast" column is added.
						// shownColumns becomes [0], so each row skips its first field value.
						foreach (string name in results.FieldNames)
						{
							bool hasDisplayField = false;
							for (int i = 0; i < dataGridView1.Columns.Count; i++)
							{
								if (dataGridView1.Columns[i].HeaderText == name)
								{
									hasDisplayField = true;
									// The column was already added from View Columns, so it is not
									// added again. Its index in the query's field list is
									// remembered so the matching value is skipped in each row
									// below.
									shownColumns.Add(counter);
									break;
								}
							}
							if (!hasDisplayField)
							{
								column = new DataGridViewTextBoxColumn();
								column.HeaderText = name;
								dataGridView1.Columns.Add(column);
								if (firstColumn == null) firstColumn = column;
							}
							counter++;
						}
					}
					// Row counter. It is both the ResultsIndex value written into the row and the
					// index into results.Profiles, FieldValues, LinkParameters and CultureIndex.
					int counter1 = 0;
					// CultureIndex is filled only on the first display, when it starts empty.
					// Later calls, such as after toggling a column, reuse it. It gains one entry
					// per profile, only while a price column is shown, and that entry goes in at
					// the same index as the profile.
					int cultureCount = results.CultureIndex.Count;
					foreach (Profile p in results.Profiles)
					{
						// The ResultsIndex cell is always the row's first cell, matching column 0.
						DataGridViewTextBoxCell viewCell = new DataGridViewTextBoxCell();
						viewCell.Value = counter1;
						DataGridViewRow row = new DataGridViewRow();
						row.Cells.Add(viewCell);
						foreach (System.Windows.Forms.ToolStripMenuItem menuItem in viewColumnsToolStripMenuItem.DropDownItems)
						{
							if (menuItem.Checked)
							{
								DataGridViewTextBoxCell textBoxCell = new DataGridViewTextBoxCell();
								// With ColorCodeTitles on, every View Columns cell in the row is
								// coloured: red when MediaTypeHDDVD is set, otherwise blue when
								// MediaTypeBluRay is set.
								if (Settings.Default.ColorCodeTitles)
								{
									if (p.MediaTypeHDDVD)
										textBoxCell.Style.ForeColor = Color.Red;
									else if (p.MediaTypeBluRay)
										textBoxCell.Style.ForeColor = Color.Blue;
								}
								if (menuItem.Text == "Parent Profile")
								{
									// The column shows the parent's title, or an empty cell when
									// FindProfile returns null.
									Profile parentProfile = profiles.FindProfile(p.ParentProfile);
									if (parentProfile != null)
										textBoxCell.Value = parentProfile.Title;
									else
										textBoxCell.Value = string.Empty;
								}
								else
								{
									textBoxCell.Value = p.GetField(menuItem.Text);
								}
								row.Cells.Add(textBoxCell);
								if (cultureCount == 0)
								{
									// The Count check keeps one entry per profile. With both SRP
									// and Purchase Price ticked, the first column adds the entry.
									// The second then finds Count already one past counter1 and
									// adds nothing.
									if ((menuItem.Text == "SRP" || menuItem.Text == "Purchase Price") && results.CultureIndex.Count == counter1)
									{
										results.CultureIndex.Add(p.SRPCurrency);
									}
								}
							}
						}

						if (results.FieldValues != null && results.FieldValues.Count > 0)
						{
							// FieldValues, LinkParameters and Profiles are read with the same row
							// counter, so the query must supply them in the same order and with
							// equal counts.
							List<string> fieldValueList = results.FieldValues[counter1];
							List<string> linkParameterList = new List<string>();
							// With no link parameters the list stays empty, so no parameter cells
							// are added.
							if (results.LinkParameters.Count > 0)
								linkParameterList = results.LinkParameters[counter1];
							if (results.LinkPredefinedQuery != null)
							{
								for (int i = 0; i < linkParameterList.Count; i++)
								{
									DataGridViewTextBoxCell linkParameter = new DataGridViewTextBoxCell();
									linkParameter.Value = linkParameterList[i];
									row.Cells.Add(linkParameter);

								}
							}
							for (int i = 0; i < fieldValueList.Count; i++)
							{
								// Values already shown through a View Columns column are skipped,
								// so no field appears twice.
								if (!shownColumns.Contains(i))
								{
									// LinkVisibleColumnIndex counts positions in the row's field
									// value list, so an index of 1 turns the second value into a
									// link.
									if (i == results.LinkVisibleColumnIndex && results.LinkPredefinedQuery != null)
									{
										DataGridViewLinkCell cell = new DataGridViewLinkCell();
										cell.Value = fieldValueList[i];
										// Setting the visited colour to the normal link colour
										// stops a clicked link from changing colour.
										cell.VisitedLinkColor = cell.LinkColor;
										row.Cells.Add(cell);
									}
									else
									{
										DataGridViewTextBoxCell tb = new DataGridViewTextBoxCell();
										tb.Value = fieldValueList[i];
										row.Cells.Add(tb);
									}
								}
							}
						}
						dataGridView1.Rows.Add(row);
						counter1++;
					}
					// Profile results are sorted ascending on the first data column whenever such
					// a column exists and at least one profile matched. The first row is then made
					// current.
					if (firstColumn != null && results.Profiles.Count > 0)
					{
						// After the sort the first row is made current.
						dataGridView1.Sort(firstColumn, System.ComponentModel.ListSortDirection.Ascending);
						dataGridView1.CurrentCell = dataGridView1.Rows[0].Cells[firstColumn.DisplayIndex];
					}
					ResizeDataGridView();
				}
				else
				{
					// Plain row results have no profiles, so every profile action is disabled and
					// View Columns has no effect.
					viewColumnsToolStripMenuItem.Enabled = false;
					dataGridView1.Visible = true;
					btnSave.Enabled = false;
					btnEditProfile.Enabled = false;
					editProfileToolStripMenuItem.Enabled = false;
					jumpToTitleToolStripMenuItem.Enabled = false;
					jumpToParentToolStripMenuItem.Enabled = false;
					// For example, 1 row gives "Query Results - 1 row" and 3 rows give "Query
					// Results - 3 rows".
					lblResults.Text = "Query Results - " + results.FieldValues.Count + (results.FieldValues.Count == 1 ? " row" : " rows");
					DataGridViewColumn column = new DataGridViewTextBoxColumn();
					column.HeaderText = "Results Index";
					column.Name = "ResultsIndex";
					column.Visible = false;
					dataGridView1.Columns.Add(column);
					if (results.LinkPredefinedQuery != null)
					{
						// The link click handler is attached only for link results, after its
						// removal near the top of this method.
						dataGridView1.CellContentClick += new DataGridViewCellEventHandler(dataGridView1_CellContentClick);
						// Hidden QueryParameter columns are made from row 0's parameter count.
						// Every row is assumed to carry the same number, because DataGridClickLink
						// reads them back by column.
						for (int i = 0; i < results.LinkParameters[0].Count; i++)
						{
							DataGridViewColumn tbColumn = new DataGridViewTextBoxColumn();
							tbColumn.HeaderText = "Query Parameter " + i.ToString();
							tbColumn.Name = "QueryParameter" + i.ToString();
							tbColumn.Visible = false;
							dataGridView1.Columns.Add(tbColumn);
						}
					}
					// Column order on this path is ResultsIndex, then QueryParameter0 to n-1, then
					// the field columns. dataGridView1_CellPainting adds n + 1 to
					// LinkVisibleColumnIndex on that basis.
					foreach (string name in results.FieldNames)
					{
						column = new DataGridViewTextBoxColumn();
						column.HeaderText = name;
						dataGridView1.Columns.Add(column);
						if (firstColumn == null) firstColumn = column;
					}
                    // Each row's ResultsIndex holds its position in FieldValues, so sorting does
                    // not lose the mapping.
                    for (int rowCounter = 0; rowCounter < results.FieldValues.Count; rowCounter++)
					{
                        DataGridViewTextBoxCell viewCell = new DataGridViewTextBoxCell();
                        viewCell.Value = rowCounter;
                        DataGridViewRow row = new DataGridViewRow();
                        row.Cells.Add(viewCell);
                        List<string> fieldValueList = results.FieldValues[rowCounter];
						List<string> linkParameterList = new List<string>();
						if (results.LinkParameters.Count > 0)
							linkParameterList = results.LinkParameters[rowCounter];
                        if (results.LinkPredefinedQuery != null)
						{
							for (int i = 0; i < linkParameterList.Count; i++)
							{
								DataGridViewTextBoxCell linkParameter = new DataGridViewTextBoxCell();
								linkParameter.Value = linkParameterList[i];
								row.Cells.Add(linkParameter);

							}
						}
						for (int i = 0; i < fieldValueList.Count; i++)
						{
							if (i == results.LinkVisibleColumnIndex && results.LinkPredefinedQuery != null)
							{
								DataGridViewLinkCell cell = new DataGridViewLinkCell();
								cell.Value = fieldValueList[i];
								cell.VisitedLinkColor = cell.LinkColor;
								row.Cells.Add(cell);
							}
							else
							{
								DataGridViewTextBoxCell tb = new DataGridViewTextBoxCell();
								tb.Value = fieldValueList[i];
								row.Cells.Add(tb);
							}
						}
						dataGridView1.Rows.Add(row);
					}
					// Plain results are sorted only when results.Sort is set. Otherwise the rows
					// keep the order the query produced.
					if (firstColumn != null && results.Sort)
					{
						dataGridView1.Sort(firstColumn, System.ComponentModel.ListSortDirection.Ascending);
						dataGridView1.CurrentCell = dataGridView1.Rows[0].Cells[firstColumn.DisplayIndex];
					}
					ResizeDataGridView();
				}
			}
        }

		/// <summary>
		/// Puts a query's saved RunParameters back into the Param controls built by LayoutControls,
		/// matching them by parameter index. A parameter whose control is not found is skipped.
		/// RunParameters must hold one entry per parameter, as ReadParameters produces.
		/// </summary>
		private void DisplayParameters(PredefinedQuery query)
		{
			if (query.QueryParameters != null)
			{
				for (int i = 0; i < query.QueryParameters.Count; i++)
				{
					QueryParameter qp = query.QueryParameters[i];
					Control[] controls = grpQueryParameters.Controls.Find("Param" + i.ToString(), true);
					if (controls.Length > 0)
					{
						// Each input type writes back to the kind of control ReadParameters read
						// from: combo box text, text box text, or a checkbox state parsed from
						// "True" or "False".
						if (qp.InputType == typeof(FieldOperator))
						{
							((ComboBox)controls[0]).Text = query.RunParameters[i];
						}
						else if (qp.InputType == typeof(TextBox))
						{
							((TextBox)controls[0]).Text = query.RunParameters[i];
						}
						else if (qp.InputType == typeof(CheckBox))
						{
							((CheckBox)controls[0]).Checked = bool.Parse(query.RunParameters[i]);
						}
                        else if (qp.InputType == typeof(PersonInput))
						{
							((TextBox)controls[0]).Text = query.RunParameters[i];
						}
						else if (qp.InputType == typeof(PersonType))
						{
							((ComboBox)controls[0]).Text = query.RunParameters[i];
						}
						else if (qp.InputType == typeof(UserInput))
						{
							((ComboBox)controls[0]).Text = query.RunParameters[i];
						}
						else if (qp.InputType == typeof(ComboBox))
						{
							((ComboBox)controls[0]).Text = query.RunParameters[i];
						}
						else if (qp.InputType == typeof(DropDownCombo))
						{
							((ComboBox)controls[0]).Text = query.RunParameters[i];
						}
						else if (qp.InputType == typeof(LocalityChoices))
						{
							((ComboBox)controls[0]).Text = query.RunParameters[i];
						}
						else if (qp.InputType == typeof(RatingSystemChoices))
						{
							((ComboBox)controls[0]).Text = query.RunParameters[i];
						}
						else if (qp.InputType == typeof(RatingChoices))
						{
							((ComboBox)controls[0]).Text = query.RunParameters[i];
						}
						else if (qp.InputType == typeof(SideAandB))
						{
							((ComboBox)controls[0]).Text = query.RunParameters[i];
						}
                        else if (qp.InputType == typeof(PurchasePlaceType))
                        {
                            ((ComboBox)controls[0]).Text = query.RunParameters[i];
                        }
                        else if (qp.InputType != typeof(Empty))
                        {
                            // The message appears once per unknown parameter, and the remaining
                            // parameters are still filled.
                            MessageBox.Show("Unknown InputType in DisplayParameters", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads one string per parameter from the Param controls, in parameter order. On the first
        /// missing or invalid value it shows a message, focuses that control and returns null,
        /// which tells btnRun_Click not to run. Combo types that have no check here accept an empty
        /// selection.
        /// </summary>
        private List<string> ReadParameters(PredefinedQuery query)
        {
            List<string> parameters = new List<string>();
			// Each entry lines up by index with QueryParameters. An Empty parameter adds "" so the
			// positions stay aligned.
			if (query.QueryParameters != null && query.QueryParameters.Count > 0)
			{
                foreach (QueryParameter qp in query.QueryParameters)
				{
					string s = string.Empty;
					if (qp.InputType != typeof(Empty))
					{
						int i = query.QueryParameters.IndexOf(qp);
						// Find returns an array. Taking [0] assumes LayoutControls built a control
						// for every parameter that is not Empty.
						Control control = grpQueryParameters.Controls.Find("Param" + i.ToString(), true)[0];
						if (qp.InputType == typeof(FieldOperator))
						{
							s = ((ComboBox)control).Text;
							if (s.Equals(string.Empty))
							{
								MessageBox.Show("You must choose an operator to run this query", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
								control.Focus();
								return null;
							}
						}
						else if (qp.InputType == typeof(TextBox) || qp.InputType == typeof(PersonInput))
						{
							s = ((TextBox)control).Text;
							// CanBeEmpty lets an empty value through and also lets an unparsable
							// number or date through. The value is then passed on as typed.
							if (s.Equals(string.Empty) && !qp.CanBeEmpty)
							{
								MessageBox.Show("You must enter a value to run this query", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
								control.Focus();
								return null;
							}
                            // Numbers and dates are only checked, not converted, so the text goes
                            // into the list as typed. For example "12a" fails the int check and
                            // "12" passes, while "" passes only when CanBeEmpty is set.
                            if (qp.ValueType == typeof(int))
							{
								int temp;
								if (!(int.TryParse(s, out temp)) && !qp.CanBeEmpty)
								{
									MessageBox.Show(s + " is not a valid number. You must enter a number to run this query", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
									control.Focus();
									return null;
								}
							}
							else if (qp.ValueType == typeof(DateTime))
							{
								DateTime temp;
								// This test means the same as the int and double ones but puts the
								// negation outside. It fails only when the text is not a date and
								// CanBeEmpty is false.
								if (!(DateTime.TryParse(s, out temp) || qp.CanBeEmpty))
								{
									MessageBox.Show(s + " is not a valid date. You must enter a date to run this query", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
									control.Focus();
									return null;
								}
							}
							else if (qp.ValueType == typeof(double))
							{
								double temp;
								if (!(double.TryParse(s, out temp)) && !qp.CanBeEmpty)
								{
									MessageBox.Show(s + " is not a valid number. You must enter a number to run this query", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
									control.Focus();
									return null;
								}
							}
						}
						else if (qp.InputType == typeof(CheckBox))
						{
							// Stored as "True" or "False", the form bool.Parse reads back in
							// DisplayParameters.
							s = ((CheckBox)control).Checked.ToString();
						}
                        else if (qp.InputType == typeof(PersonType))
						{
							s = ((ComboBox)control).Text;
							if (s.Equals(string.Empty))
							{
								MessageBox.Show("You must choose All, Cast or Crew to run this query", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
								control.Focus();
								return null;
							}
						}
						else if (qp.InputType == typeof(UserInput))
						{
							s = ((ComboBox)control).Text;
							if (s.Equals(string.Empty))
							{
								MessageBox.Show("You must choose a user to run this query", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
								control.Focus();
								return null;
							}
						}
						else if (qp.InputType == typeof(ComboBox))
						{
							s = ((ComboBox)control).Text;
						}
						else if (qp.InputType == typeof(DropDownCombo))
						{
							s = ((ComboBox)control).Text;
						}
						else if (qp.InputType == typeof(LocalityChoices))
						{
							s = ((ComboBox)control).Text;
						}
						else if (qp.InputType == typeof(RatingSystemChoices))
						{
							s = ((ComboBox)control).Text;
						}
						else if (qp.InputType == typeof(RatingChoices))
						{
							s = ((ComboBox)control).Text;
						}
						else if (qp.InputType == typeof(SideAandB))
						{
							s = ((ComboBox)control).Text;
						}
                        else if (qp.InputType == typeof(PurchasePlaceType))
                        {
                            s = ((ComboBox)control).Text;
                        }
                        else if (qp.InputType != typeof(Empty))
                        {
                            MessageBox.Show("Unknown parameter type in ReadParameters", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return null;
                        }
					}
					// Empty parameters add "" here, which keeps the indexes aligned with
					// QueryParameters.
					parameters.Add(s);
				}
			}
            return parameters;
		}

        /// <summary>
        /// This re-runs the current history entry. It does nothing when history is empty.
        /// </summary>
        public void RunQuery(bool addHistory, bool displayQueryData)
        {
			PredefinedQuery query = queryHistory.GetCurrent();
			if (query != null)
				RunQuery(query, addHistory, displayQueryData);
        }

        /// <summary>
        /// Clears the grid, optionally records the query in history, and optionally shows its
        /// field, query name and parameters in the selectors. It then runs the query and displays
        /// the results. Each of these three phases has its own try block, so a failure in one is
        /// reported and the next phase still runs.
        /// </summary>
        internal void RunQuery(PredefinedQuery query, bool addHistory, bool displayQueryData)
        {
            this.Cursor = Cursors.WaitCursor;
            lblResults.Text = "";
            dataGridView1.Columns.Clear();
            dataGridView1.Rows.Clear();
            dataGridView1.Visible = false;
            // The results group is repainted at once, so the cleared area shows while the query
            // runs.
            grpQueryResults.Refresh();
            // The query variable is replaced by the copy, so the entry stored in history is the
            // object run and displayed below. Because history is updated first, a LayoutControls
            // triggered by the selector changes below already finds this query as the current
            // entry.
            if (addHistory)
                queryHistory.Add(query = query.Copy());
            try
            {
                if (displayQueryData)
                {
                    // Setting these texts selects the matching entries. That can raise the
                    // SelectedIndexChanged handlers and rebuild the parameter controls before
                    // DisplayParameters fills them.
                    cboFields.Text = query.FieldName;
                    cboPredefinedQueries.Text = query.QueryName;
                    DisplayParameters(query);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error displaying parameters: " + ex.Message + Environment.NewLine +
                                Environment.NewLine + ex.StackTrace,
                                "Error displaying parameters", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
                // If the query throws, results keeps its earlier value and DisplayResults shows
                // the old data again.
                try
                {
                    // ShowProgress chooses between two ways of running the same query. Both
                    // receive profiles by ref.
                    if (query.ShowProgress)
                        results = query.RunQueryShowProgress(dvdProfilerAPI, ref profiles, query, this.Font);
                    else
                        results = query.RunQuery(ref profiles, query);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error running query: " + ex.Message + Environment.NewLine +
                                    Environment.NewLine + ex.StackTrace,
                                    "Error running query", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
			try
			{
				DisplayResults();
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error displaying results: " + ex.Message + Environment.NewLine +
								Environment.NewLine + ex.StackTrace,
								"Error displaying results", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
            // Focus goes to the grid, so HandleEnter and HandleArrows act on the results.
            dataGridView1.Focus();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Steps history back and re-runs that entry with its parameters shown, without adding a
        /// new entry. Nothing happens at the start of history.
        /// </summary>
        public void RunPreviousQuery()
		{
			if (queryHistory.HasPrevious())
			{
				PredefinedQuery query = queryHistory.GetPrevious();
				RunQuery(query, false, true);
			}
		}

		/// <summary>
		/// Steps history forward in the same way. Nothing happens at the end of history.
		/// </summary>
		public void RunNextQuery()
		{
			if (queryHistory.HasNext())
			{
				PredefinedQuery query = queryHistory.GetNext();
                RunQuery(query, false, true);
			}
		}

		/// <summary>
		/// Opens the host's edit dialog for one profile. When the dialog returns true, it saves the
		/// profile, reloads it into profiles, re-runs the current query and puts the current cell
		/// back on the edited profile's row. The profile is selected in the host before the dialog
		/// opens.
		/// </summary>
		private void EditProfile(string profileID)
		{
			dvdProfilerAPI.SelectDVDByProfileID(profileID);
			IDVDInfo dvdInfo;
			dvdProfilerAPI.DVDByProfileID(out dvdInfo, profileID, -1, -1);
			// Nothing is saved or re-run when DisplayDVDEdit returns false.
			if (dvdProfilerAPI.DisplayDVDEdit(dvdInfo, true, true))
			{
				dvdProfilerAPI.SaveDVDToCollection(dvdInfo);
				profiles.ReloadProfile(dvdProfilerAPI, profileID);
				// The query is re-run without adding history, so editing does not create a Back
				// step.
				RunQuery(false, false);
				for (int i = 0; i < dataGridView1.Rows.Count; i++)
				{
					// Column 0 is ResultsIndex. After the re-run the edited profile's row is found
					// by ID, because its position may have changed when the query ran again.
					if (results.Profiles[int.Parse(dataGridView1.Rows[i].Cells[0].Value.ToString())].ProfileID == profileID)
					{
						dataGridView1.CurrentCell = dataGridView1.Rows[i].Cells[FirstVisibleColumn()];
						break;
					}
				}
				// The host is requeried and the title re-selected after the reload, so the main
				// window shows the saved edit.
				dvdProfilerAPI.RequeryDatabase();
				dvdProfilerAPI.SelectDVDByProfileID(profileID);
			}
		}

		/// <summary>
		/// Moves keyboard focus for Tab handling. With moveToFirstControl set, forward goes to
		/// cboFields, and backward goes to the last enabled bottom button, trying Edit Profile,
		/// then Save, then Run. Otherwise focus moves to the next or previous control that is a tab
		/// stop, enabled and visible.
		/// </summary>
		public void HandleTab(bool moveToFirstControl, bool forward)
		{
			this.Focus();
			if (moveToFirstControl == true)
			{
				if (forward == true)
				{
					this.cboFields.Focus();
				}
				else
				{
					if (this.btnEditProfile.Enabled)
						this.btnEditProfile.Focus();
					else if (this.btnSave.Enabled)
						this.btnSave.Focus();
					else
						this.btnRun.Focus();
				}
			}
			else
			{
				Control activeControl = this.ActiveControl;
				// This skips controls that cannot take focus. Running past the last control hands
				// focus back to the window's tab strip through SetTabFocus.
				do
				{
					activeControl = this.GetNextControl(activeControl, forward);
				} while (activeControl != null && (!activeControl.TabStop || !activeControl.Enabled || !activeControl.Visible));
				if (activeControl == null)
				{
					queryWindow.SetTabFocus();
				}
				else
				{
					activeControl.Focus();
				}
			}
		}

		/// <summary>
		/// Handles Enter for the control. A focused button is clicked. In the grid, a row with a
		/// link follows the link, and otherwise Edit Profile opens for the current row when that
		/// button is enabled.
		/// </summary>
		public void HandleEnter()
		{
			if (this.ActiveControl is Button)
			{
				Button button = (Button)this.ActiveControl;
				Type type = typeof(Button);
				object[] param = { EventArgs.Empty };
				// OnClick is protected, so reflection is used to fire the button's Click handlers
				// the same way a mouse click would.
				MethodInfo mi = type.GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
				mi.Invoke(button, param);
			}
			else if (this.ActiveControl is DataGridView)
			{
				// Any link cell in the current row makes Enter follow the link instead of opening
				// the profile editor.
				foreach (DataGridViewCell cell in dataGridView1.CurrentRow.Cells)
				{
					if (cell is DataGridViewLinkCell)
					{
						DataGridClickLink();
						// enterHandled tells the grid's KeyDown to swallow this Enter, so the grid
						// does not also move to the next row.
						this.enterHandled = true;
						break;
					}
				}
				if (this.enterHandled == false && this.btnEditProfile.Enabled == true)
				{
					// The current cell's row is mapped to its profile through the ResultsIndex
					// cell, so a sorted grid still opens the right profile.
					Profile profile = results.Profiles[int.Parse(dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells["ResultsIndex"].Value.ToString())];
                    EditProfile(profile.ProfileID);
					this.enterHandled = true;
				}
			}
		}

		/// <summary>
		/// Moves the current cell one row up or down in the same column, and does nothing at the
		/// first or last row.
		/// </summary>
		public void HandleArrows(Keys keyCode)
		{
			if (keyCode == System.Windows.Forms.Keys.Up)
			{
				if (dataGridView1.CurrentRow.Index > 0)
				{
					dataGridView1.CurrentCell = dataGridView1.Rows[dataGridView1.CurrentRow.Index - 1].Cells[dataGridView1.CurrentCellAddress.X];
				}
			}
			else if (keyCode == System.Windows.Forms.Keys.Down)
			{
				if (dataGridView1.CurrentRow.Index < dataGridView1.Rows.Count - 1)
				{
					dataGridView1.CurrentCell = dataGridView1.Rows[dataGridView1.CurrentRow.Index + 1].Cells[dataGridView1.CurrentCellAddress.X];
				}
			}
		}

		/// <summary>
		/// Affects only Run Query. Save and Edit Profile keep their own state.
		/// </summary>
		public void EnableRun(bool enable)
		{
			if (enable == true)
				this.btnRun.Enabled = true;
			else
				this.btnRun.Enabled = false;
		}

		/// <summary>
		/// Copies the grid's selected cells to the clipboard, with header text included.
		/// </summary>
		public void CopyData()
		{
			dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			Clipboard.SetDataObject(dataGridView1.GetClipboardContent());
		}

		/// <summary>
		/// Resets the panel: profile actions off, grid emptied and hidden, first field and first
		/// query selected. Both combo boxes must hold items.
		/// </summary>
		public void Clear()
		{
			btnSave.Enabled = false;
			btnEditProfile.Enabled = false;
			editProfileToolStripMenuItem.Enabled = false;
			jumpToTitleToolStripMenuItem.Enabled = false;
			jumpToParentToolStripMenuItem.Enabled = false;
			lblResults.Text = "";
			dataGridView1.Rows.Clear();
			dataGridView1.Columns.Clear();
			dataGridView1.Visible = false;
			// If index 0 was already selected, this assignment raises no event and the query list
			// is not reloaded.
			cboFields.SelectedIndex = 0;
			cboPredefinedQueries.SelectedIndex = 0;
		}

		/// <summary>
		/// The index is moved away and back so SelectedIndexChanged fires even if 0 was already
		/// selected, forcing the query list to reload. Two fields must exist for this to work.
		/// </summary>
		public void ClearCollectionType()
		{
            cboFields.SelectedIndex = 1;
			cboFields.SelectedIndex = 0;
		}

		/// <summary>
		/// Fills cboFields with the names of the fields whose TabType matches this control, sorted
		/// by ArrayList.Sort's default comparer. It then widens the box to fit and selects the
		/// first entry.
		/// </summary>
		private void LoadFields()
		{
			ArrayList al = new ArrayList();
			foreach (Field f in fields)
			{
				if (f.TabType == TabType)
				{
					al.Add(f.FieldName);
				}
			}
			al.Sort();
			cboFields.Items.Clear();
            cboFields.Items.AddRange(al.ToArray());
			if (cboFields.Items.Count > 0)
			{
				SetWidth(cboFields);
				cboFields.SelectedIndex = 0;
			}
        }

		/// <summary>
		/// Lists the field's queries in the order the field defines them, unsorted. With no
		/// queries, the description is cleared instead of selecting anything.
		/// </summary>
		private void LoadPredefinedQueries(string fieldName)
		{
			ArrayList al = new ArrayList();
            Field field = fields.FindFieldByName(TabType, fieldName);
			foreach (PredefinedQuery query in field.PredefinedQueries)
			{
				al.Add(query.QueryName);
			}
            cboPredefinedQueries.Items.Clear();
			cboPredefinedQueries.Items.AddRange(al.ToArray());
			if (cboPredefinedQueries.Items.Count > 0)
			{
				SetWidth(cboPredefinedQueries);
				cboPredefinedQueries.SelectedIndex = 0;
			}
			else
				lblDescription.Text = "";
		}

		/// <summary>
		/// Replaces the box's items with the Verbose text of each operator for the field, then
		/// selects the first.
		/// </summary>
		private void LoadOperators(ComboBox comboBox, string fieldName)
		{
			comboBox.Items.Clear();
			Field field = fields.FindFieldByName(TabType, fieldName);
			foreach (FieldOperator op in field.Operators)
			{
				comboBox.Items.Add(op.Verbose);
			}
			if (comboBox.Items.Count > 0)
			{
				SetWidth(comboBox);
				comboBox.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Set the proper width of the drop-down list.
		/// </summary>
		/// <param name="cb">The combo box requiring a width change</param>
		private void SetWidth(ComboBox cb)
		{
			int width = 0;
			// Measures every item with the box's font. For example, with a widest item of 150
			// pixels and a grpQuery client width of 470, the 460 cap is not reached. DropDownWidth
			// then becomes 150 and the box 170 wide, each only if it was smaller.
			using (Graphics g = CreateGraphics())
			{
				foreach (string s in cb.Items)
				{
					SizeF size = g.MeasureString(s, cb.Font);
					if (width < size.Width)
						width = (int)size.Width;
				}
			}
            // The drop-down is capped to the query group's width, less 10. The box itself gets 20
            // pixels extra for the arrow button. Widths only ever grow here.
            if (width > grpQuery.ClientSize.Width - 10)
                width = grpQuery.ClientSize.Width - 10;
            if (width > cb.DropDownWidth)
				cb.DropDownWidth = width;
            if (width + 20 > cb.Width)
                cb.Width = width + 20;
		}

		/// <summary>
		/// Resize and DockChanged both redo the whole layout, which rebuilds the parameter
		/// controls.
		/// </summary>
		private void QueryControl_Resize(object sender, System.EventArgs e)
		{
			LayoutControls();
		}

		private void QueryControl_DockChanged(object sender, System.EventArgs e)
		{
			LayoutControls();
		}

		/// <summary>
		/// Passes a new font to the context menu and the results label, then redoes layout and
		/// column sizing so measured widths follow the new font.
		/// </summary>
		private void QueryControl_FontChanged(object sender, System.EventArgs e)
		{
			contextMenuStrip1.Font = this.Font;
			FontFamily _family = new FontFamily(this.Font.Name);
			if (_family.IsStyleAvailable(FontStyle.Bold))
                lblResults.Font = new Font(this.Font.Name, this.Font.Size + 2, FontStyle.Bold);
			else
                lblResults.Font = new Font(this.Font.Name, this.Font.Size + 2);
                
            LayoutControls();
			ResizeDataGridView();
		}

		/// <summary>
		/// Called with false on every cell entry, and with true when a popup is about to start.
		/// </summary>
		private void SetParentFocus(bool setParent)
		{
			// Focus is moved only for profile results with popups on. The root window is brought
			// forward so the popup shows over the host, and focus returns to the grid otherwise.
			if (results.HasProfiles && Settings.Default.ShowPopups)
			{
				if (setParent)
                    ((Form)TopLevelControl).Activate();
				else
					dataGridView1.Focus();
			}
		}
		#region Controls Events
		/// <summary>
		/// Runs when the field changes. It disables the profile actions, empties the grid and
		/// reloads the query list for the new field.
		/// </summary>
		private void cboFields_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnSave.Enabled = false;
			btnEditProfile.Enabled = false;
			editProfileToolStripMenuItem.Enabled = false;
			jumpToTitleToolStripMenuItem.Enabled = false;
			jumpToParentToolStripMenuItem.Enabled = false;
			lblResults.Text = "";
			dataGridView1.Rows.Clear();
			dataGridView1.Columns.Clear();
			dataGridView1.Visible = false;
			if (cboFields.Items.Count > 0)
			{
				// The handler is detached while the list reloads, so the intermediate selection
				// does not lay out a stale query. It is then called once by hand.
				cboPredefinedQueries.SelectedIndexChanged -= new System.EventHandler(this.cboPredefinedQueries_SelectedIndexChanged);
				LoadPredefinedQueries(cboFields.Text);
				cboPredefinedQueries.SelectedIndexChanged += new System.EventHandler(this.cboPredefinedQueries_SelectedIndexChanged);
				// LoadPredefinedQueries already selected index 0 while the handler was detached,
				// so setting it again raises nothing. The explicit call below makes the
				// description and layout follow the new list.
				cboPredefinedQueries.SelectedIndex = 0;
				cboPredefinedQueries_SelectedIndexChanged(null, null);
			}
			else
				lblDescription.Text = string.Empty;

		}

		/// <summary>
		/// Shows the selected query's description and redoes layout, which builds the parameter
		/// controls for that query. The grid and profile actions are cleared first, so results from
		/// another query are not left on screen.
		/// </summary>
		private void cboPredefinedQueries_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			btnSave.Enabled = false;
			btnEditProfile.Enabled = false;
			editProfileToolStripMenuItem.Enabled = false;
			jumpToTitleToolStripMenuItem.Enabled = false;
			jumpToParentToolStripMenuItem.Enabled = false;
			lblResults.Text = "";
			dataGridView1.Rows.Clear();
			dataGridView1.Columns.Clear();
			dataGridView1.Visible = false;
			if (cboPredefinedQueries.Items.Count > 0)
			{
				Field field = fields.FindFieldByName(TabType, cboFields.Text);
				PredefinedQuery query = field.FindPredefinedQueryByQueryName(cboPredefinedQueries.Text);
				lblDescription.Text = query.Description;
			}
			else
				lblDescription.Text = string.Empty;
			this.LayoutControls();
		}

        /// <summary>
        /// First link of the locality, rating-system and rating cascade. It does nothing until a
        /// rating-system box exists.
        /// </summary>
        private void cboLocalities_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cboRatingSystem != null)
            {
                // SelectedItem is read as text. The items are "All Localities" followed by the
                // locality names.
                _curLocality = ((ComboBox)sender).SelectedItem.ToString();
                if (_curLocality.Equals("All Localities"))
                {
                    cboRatingSystem.Items.Clear();
                    cboRatingSystem.Items.Add("All Rating Systems");
                    cboRatingSystem.SelectedIndex = 0;
                    cboRatingSystem.Enabled = false;
                }
                else
                {
                    // With one rating system it is selected directly, with no "All" entry. With
                    // several, "All Rating Systems" is offered first.
                    List<string> ratingSystems = DVDProfilerData.LocalityData.GetRatingSystems(_curLocality);
                    if (ratingSystems.Count == 1)
                    {
                        cboRatingSystem.Items.Clear();
                        foreach (string rs in ratingSystems)
                        {
                            cboRatingSystem.Items.Add(rs);
                        }
                        // After Items.Clear the index is -1, so setting it to 0 always raises
                        // SelectedIndexChanged and refills the rating box. For example, a locality
                        // with one rating system selects that system at once, and its ratings
                        // appear in the box below.
                        cboRatingSystem.SelectedIndex = 0;
                        cboRatingSystem.Enabled = true;   
                    }
                    else
                    {
                        cboRatingSystem.Items.Clear();
                        cboRatingSystem.Items.Add("All Rating Systems");
                        foreach (string rs in ratingSystems)
                        {
                            cboRatingSystem.Items.Add(rs);
                        }
                        cboRatingSystem.SelectedIndex = 0;
                        cboRatingSystem.Enabled = true;   
                    }
                }
            }
        }

        /// <summary>
        /// Second link of the cascade. It fills the rating box with "All Ratings" plus the ratings
        /// for the chosen locality and system, or resets the box when "All Rating Systems" is
        /// chosen.
        /// </summary>
        private void cboRatingSystem_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cboRatings != null)
            {
                string _curRatingSystem = ((ComboBox)sender).SelectedItem.ToString();
                if (_curRatingSystem.Equals("All Rating Systems"))
                {
                    cboRatings.Items.Clear();
                    cboRatings.Items.Add("All Ratings");
                    cboRatings.SelectedIndex = 0;
                    cboRatings.Enabled = false;
                }
                else
                {
                    // _curLocality is set by the locality handler, so the rating lookup relies on
                    // the locality box having been chosen first.
                    List<string> ratings = DVDProfilerData.LocalityData.GetRatings(_curLocality, _curRatingSystem);
                    // Clearing first keeps ratings from a previously chosen system out of the
                    // list.
                    cboRatings.Items.Clear();
                    cboRatings.Items.Add("All Ratings");
                    foreach (string rating in ratings)
                    {
                        cboRatings.Items.Add(rating);
                    }
                    cboRatings.SelectedIndex = 0;
                    cboRatings.Enabled = true;   
                }
            }
        }

		/// <summary>
		/// Reads the current inputs into the selected query's RunParameters and runs it with
		/// history recorded. The query object comes from the shared static definitions, so
		/// RunParameters is set on that shared object before RunQuery stores a copy.
		/// </summary>
		private void btnRun_Click(object sender, System.EventArgs e)
		{
			if (cboFields.SelectedItem == null || cboFields.Text.Equals(string.Empty))
			{
				MessageBox.Show("No Field was selected", "Query Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			Field field = fields.FindFieldByName(TabType, cboFields.Text);
            PredefinedQuery query = field.FindPredefinedQueryByQueryName(cboPredefinedQueries.Text);
            List<string> parameters = ReadParameters(query);
			if (parameters == null)
				return;
            query.RunParameters = parameters;
			RunQuery(query, true, false);
		}

		/// <summary>
		/// Writes the current profile results to a file the user chooses.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// The dialog opens in a folder below the user's documents folder.
			saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\DVD Profiler\Flags";
			// On OK, File.CreateText creates the chosen file or overwrites an existing one.
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				string fileName = saveFileDialog1.FileName;
				// The flag list is one profile ID per line, in the order the query returned them,
				// not the grid's sorted order.
				StreamWriter sw = File.CreateText(fileName);
				foreach (Profile p in results.Profiles)
				{
					sw.WriteLine(p.ProfileID);
				}
				sw.Close();
			}
		}

		/// <summary>
		/// Opens FindPerson. On OK with a non-empty choice, it writes the name into the text box
		/// whose index the clicked button carries in its Tag.
		/// </summary>
		private void findPerson_Click(object sender, System.EventArgs e)
		{
			using (FindPerson findPerson = new FindPerson(dvdProfilerAPI, ref profiles, this.Font))
			{
				if (findPerson.ShowDialog() == DialogResult.OK && findPerson.SelectedPerson != string.Empty)
				{
					int index = int.Parse(((Button)sender).Tag.ToString());
					Control[] controlArray = grpQueryParameters.Controls.Find("Param" + index.ToString(), true);
					if (controlArray != null && controlArray.Length > 0)
					{
						((TextBox)controlArray[0]).Text = findPerson.SelectedPerson;
					}
				}
			}
		}

		/// <summary>
		/// Edits the profile for the current cell's row, found through ResultsIndex.
		/// </summary>
		private void btnEditProfile_Click(object sender, System.EventArgs e)
		{
			Profile profile = results.Profiles[int.Parse(dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells["ResultsIndex"].Value.ToString())];
			EditProfile(profile.ProfileID);
		}

        /// <summary>
        /// Attached only while link results are shown. Clicks on the header row are ignored, and
        /// only a link cell runs the link.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;
            if (dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewLinkCell)
            {
                DataGridClickLink();
            }
        }

        private void dataGridView1_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
        {
            foreach (DataGridViewCell cell in e.Row.Cells)
            {
                if (cell is DataGridViewLinkCell)
                {
                    // A link cell's colour is flipped between white and blue on each selection
                    // change, so links stay visible on the selection background.
                    if (e.StateChanged == DataGridViewElementStates.Selected)
                    {
                        DataGridViewLinkCell linkCell = (DataGridViewLinkCell)cell;
                        Color color = Color.White;
                        if (linkCell.LinkColor == Color.White)
                            color = Color.Blue;
                        linkCell.LinkColor = color;
                        linkCell.VisitedLinkColor = color;
                    }
                    // Only the first link cell in a row is checked. DisplayResults creates at most
                    // one per row, at LinkVisibleColumnIndex.
                    break;
                }
            }
        }

        /// <summary>
        /// Starts the popup timer when the mouse enters a Title or Original Title cell of a profile
        /// row and popups are enabled in Settings.
        /// </summary>
        private void dataGridView1_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Puts focus back on the grid on every cell entry when popups are on. SetParentFocus
            // does nothing otherwise.
            SetParentFocus(false);
            if (Settings.Default.ShowPopups)
            {
                // Popups start only over the Title or Original Title column, found by header text
                // each time because the user can reorder or hide columns.
                int titleIndex = -1;
                int origTitleIndex = -1;
                for (int i = 0; i < dataGridView1.Columns.Count; i++)
                {
                    if (dataGridView1.Columns[i].HeaderText == "Title")
                        titleIndex = i;
                    if (dataGridView1.Columns[i].HeaderText == "Original Title")
                        origTitleIndex = i;
                }
                // The popup timer is started only for data rows. Hovering over a header (row -1)
                // starts nothing.
                if (e.RowIndex != -1)
                {
                    if (e.ColumnIndex == titleIndex || e.ColumnIndex == origTitleIndex)
                    {
                        if (results.HasProfiles)
                        {
                            SetParentFocus(true);
                            // The hovered row's profile is stored for GetToolTip1Size and
                            // toolTip1_Draw, which run when the timer fires.
                            curToolTipProfile = results.Profiles[int.Parse(dataGridView1.Rows[e.RowIndex].Cells["ResultsIndex"].Value.ToString())];
                            popupTimer.Start();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Leaving any cell cancels a pending popup and hides one already shown.
        /// </summary>
        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            curToolTipProfile = null;
            popupTimer.Stop();
            toolTip1.Hide(this.dataGridView1);
        }

        /// <summary>
        /// On a right-click in a profile row, selects that row unless it is already part of the
        /// selection. It then sets the context menu's profile items for the selection.
        /// </summary>
        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex != -1 && e.Button == MouseButtons.Right && results.HasProfiles)
            {
                // A right-click keeps an existing multi-row selection. Profile menu items are
                // enabled only when exactly one row is selected.
                if (!dataGridView1.Rows[e.RowIndex].Selected)
					dataGridView1.CurrentCell = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex];
				if (dataGridView1.SelectedRows.Count == 1)
                {
                    if (results.Profiles.Count == 0)
                    {
                        editProfileToolStripMenuItem.Enabled = false;
                        jumpToTitleToolStripMenuItem.Enabled = false;
                        jumpToParentToolStripMenuItem.Enabled = false;
                     }
                    else
                    {
                        editProfileToolStripMenuItem.Enabled = true;
                        jumpToTitleToolStripMenuItem.Enabled = true;
                        // Reuses the current-cell handler to decide Jump to Parent for this row.
                        dataGridView1_CurrentCellChanged(null, null);
                    }
                }
                else
                {
                    editProfileToolStripMenuItem.Enabled = false;
                    jumpToTitleToolStripMenuItem.Enabled = false;
                    jumpToParentToolStripMenuItem.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Compares two cells for the grid's sort. Both values are first normalised, then compared
        /// by the first parser that accepts both.
        /// </summary>
        private void dataGridView1_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            int intC1;
            int intC2;
            double doubleC1;
            double doubleC2;
            DateTime dateTimeC1;
            DateTime dateTimeC2;
            // Sorting is fully custom: every comparison sets SortResult and Handled, so the grid's
            // own ordering never applies. Quotes are stripped first so quoted and unquoted values
            // compare alike.
            string s1 = e.CellValue1.ToString().Replace("\"", "");
            string s2 = e.CellValue2.ToString().Replace("\"", "");
            CultureInfo cultureInfo1 = null;
            CultureInfo cultureInfo2 = null;
            cultureInfo1 = null;
            cultureInfo2 = null;
            string columnName = e.Column.HeaderText;
            // Money columns are parsed with the culture of each row's own currency. CultureIndex
            // is indexed by the hidden ResultsIndex, not the display row, so it stays right after
            // re-sorting.
            if (columnName.EndsWith("Price") || columnName.EndsWith("SRP") || columnName.Equals("Difference"))
            {
                if (results.CultureIndex.Count > 0)
                {
                    // Each row's currency index is read through its ResultsIndex cell and turned
                    // into a culture with Profile.GetCultureName.
                    int culture1 = results.CultureIndex[int.Parse(dataGridView1.Rows[e.RowIndex1].Cells["ResultsIndex"].Value.ToString())];
                    int culture2 = results.CultureIndex[int.Parse(dataGridView1.Rows[e.RowIndex2].Cells["ResultsIndex"].Value.ToString())];
                    cultureInfo1 = CultureInfo.CreateSpecificCulture(Profile.GetCultureName(culture1));
                    cultureInfo2 = CultureInfo.CreateSpecificCulture(Profile.GetCultureName(culture2));
                }
            }
            else if (columnName.Equals("Running Time"))
            {
                // Running time is turned into minutes before comparing. For example "1:45" becomes
                // 105 and "2:05" becomes 125. A value with no colon throws here, so every cell in
                // this column must hold "h:m".
                string[] vals1 = s1.Split(':');
                string[] vals2 = s2.Split(':');
                int time1 = Convert.ToInt32(vals1[0]) * 60 + Convert.ToInt32(vals1[1]);
                s1 = time1.ToString();
                int time2 = Convert.ToInt32(vals2[0]) * 60 + Convert.ToInt32(vals2[1]);
                s2 = time2.ToString();
            }
			else if (columnName == "Title" && Settings.Default.SortNumerically || columnName != "Title")
			{
				// && binds before ||, so every column other than Title is cut to its leading
				// number, and Title is cut only when SortNumerically is set. For example "1,000
				// Days" becomes "1000" and "2.5 Stars" becomes "2.5", while a value that does not
				// start with a digit is left whole.
				Match match = Regex.Match(s1.Replace(",", ""), @"^(\d+(?:\.\d+)?)\D*");
				if (match.Success)
				{
					s1 = match.Groups[1].ToString();
				}
				match = Regex.Match(s2.Replace(",", ""), @"^(\d+(?:\.\d+)?)\D*");
				if (match.Success)
				{
					s2 = match.Groups[1].ToString();
				}
			}
            // Parsers are tried from strictest to loosest: int, then culture currency, then plain
            // double with '%' removed, then date, then ordinal-free string compare. Both cells
            // must parse the same way for a branch to apply.
            if (int.TryParse(s1, out intC1) && int.TryParse(s2, out intC2))
            {
                e.SortResult = intC1.CompareTo(intC2);
            }
            else if (results.CultureIndex.Count > 0 &&
                double.TryParse(s1, NumberStyles.Currency, cultureInfo1, out doubleC1) && 
                double.TryParse(s2, NumberStyles.Currency, cultureInfo2, out doubleC2))
            {
                // Reached only when CultureIndex has entries. For columns other than money columns
                // both cultures are null, and a null provider makes TryParse use the current
                // culture.
                e.SortResult = doubleC1.CompareTo(doubleC2);
            }
			else if (double.TryParse(Regex.Replace(s1, "%", ""), out doubleC1) && double.TryParse(Regex.Replace(s2, "%", ""), out doubleC2))
			{
				// Percent signs are removed first, so "45%" and "120%" compare as 45 and 120.
				e.SortResult = doubleC1.CompareTo(doubleC2);
			}
			else if (DateTime.TryParse(s1, out dateTimeC1) && DateTime.TryParse(s2, out dateTimeC2))
            {
                e.SortResult = dateTimeC1.CompareTo(dateTimeC2);
            }
            else
            {
                // Text falls back to string.Compare, which uses the current culture.
                e.SortResult = string.Compare(s1, s2);
            }
			// A tie is broken by the first visible column, so equal keys keep a stable, readable
			// order. When the sort column is itself that first column, the tie stays at 0.
			if (e.SortResult == 0)
			{
                // Here the first visible column is taken in collection order, and the default of 0
                // stays when none is visible.
                int firstVisibleColumn = 0;
				for (int i = 0; i < dataGridView1.Columns.Count; i++)
				{
					if (dataGridView1.Columns[i].Visible)
					{
						firstVisibleColumn = i;
						break;
					}
				}
				if (firstVisibleColumn != e.Column.Index)    //If this is not the first column to be sorted before
				{
					// The tie-break compares the two rows' values in that column as plain strings.
					e.SortResult = string.Compare(dataGridView1.Rows[e.RowIndex1].Cells[firstVisibleColumn].Value.ToString(), dataGridView1.Rows[e.RowIndex2].Cells[firstVisibleColumn].Value.ToString());
				}
			}
			e.Handled = true;
        }

        private void dataGridView1_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            ResizeDataGridView();
        }

        /// <summary>
        /// Updates Jump to Parent for the new current row. It is enabled only when that profile has
        /// a ParentProfile.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, System.EventArgs e)
        {
            // Jump to Parent is enabled only for a profile that has a parent ID.
            if (results.HasProfiles && dataGridView1.CurrentRow != null && dataGridView1.CurrentRow.Index != -1)
            {
                Profile profile = results.Profiles[int.Parse(dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells["ResultsIndex"].Value.ToString())];
                if (String.IsNullOrEmpty(profile.ParentProfile))
                    jumpToParentToolStripMenuItem.Enabled = false;
                else
                    jumpToParentToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// Paints name cells in colour when ColorCodeNames is on. Header rows, empty cells and
        /// other columns keep the default painting, as do name cells whose ColoredNames entry has
        /// no part markers.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1 || e.Value == null || !Settings.Default.ColorCodeNames)
                return;
            // Name columns are found by header text for every painted cell, so renamed or
            // reordered columns are followed without extra state.
            List<int> nameColIndices = new List<int>();
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                string headerName = dataGridView1.Columns[i].HeaderText;
                // The pattern is not anchored, so any header that contains "Name" counts as a name
                // column.
                if (Regex.IsMatch(headerName, @"Name(?:\s\d+)*") || headerName == "Cast" || headerName == "Crew")
                    nameColIndices.Add(i);
            }
            if (nameColIndices.Contains(e.ColumnIndex))
            {
                string value = e.Value.ToString();
                // ColoredNames holds one string per name column for each result row. The name
                // column's position among nameColIndices picks the entry, so the order of name
                // columns must match the order the query produced them in.
                string colorString = results.ColoredNames[int.Parse(dataGridView1.Rows[e.RowIndex].Cells["ResultsIndex"].Value.ToString())][nameColIndices.IndexOf(e.ColumnIndex)];
                // Only strings that carry at least one marker are painted by hand. The others fall
                // through to normal painting because Handled stays false.
                if (Regex.IsMatch(colorString, @"\[first\]|\[middle\]|\[last\]|\[birthyear\]"))
                {
                    // From here the cell is painted by hand: background, then the bottom and right
                    // grid lines, plus the left line for the first column. Handled is set at the
                    // end so the grid does not paint over it. The brushes and pen are disposed at
                    // the end of this block.
                    Brush gridBrush = new SolidBrush(dataGridView1.GridColor);
                    Brush backColorBrush = new SolidBrush(e.CellStyle.BackColor);
                    Pen gridLinePen = new Pen(gridBrush);
                    // The current row is painted with the selection colour. Its name parts are
                    // drawn white further down so they stay readable on it.
                    if (e.RowIndex == dataGridView1.CurrentRow.Index)
                    {
                        using (Brush selectColorBrush = new SolidBrush(e.CellStyle.SelectionBackColor))
                        {
                            e.Graphics.FillRectangle(selectColorBrush, e.CellBounds);
                        }
                    }
                    else
                    {
                        e.Graphics.FillRectangle(backColorBrush, e.CellBounds);
                    }

                    if (dataGridView1.Columns[e.ColumnIndex].DisplayIndex == FirstVisibleColumn())
                    {
                        e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Left, e.CellBounds.Bottom - 1);
                    }
                    e.Graphics.DrawLine(gridLinePen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
                    e.Graphics.DrawLine(gridLinePen, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);

                    // Expected pattern is "[first]F[middle]M[last]L" with an optional
                    // "[birthyear]Y". The last-name group stops at '[' so the birth-year marker
                    // never ends up inside it.
                    Match m = Regex.Match(colorString, @"\[first\](.*)\[middle\](.*)\[last\]([^\[]*)(?:\[birthyear\])?(.*)?");
                    // For example, "[first]Ann[middle]B[last]Cole" gives the groups "Ann", "B" and
                    // "Cole", with an empty fourth group.
                    if (m.Success)
                    {
                        // Fixed part colours: dark blue for first names, dark red for middle names
                        // and dark green for last names. The birth year is black.
                        Color firstColor = Color.FromArgb(0, 0, 144);
                        Color middleColor = Color.FromArgb(144, 0, 0);
                        Color lastColor = Color.FromArgb(0, 144, 0);
                        string middleName, firstName, lastName, birthYear;
                        // Continuing the example, LastNameFirst builds "Cole,", " Ann" and " B",
                        // drawn as "Cole, Ann B". Otherwise the parts are "Ann", " B" and " Cole",
                        // drawn as "Ann B Cole". A missing earlier part drops the leading space of
                        // the next one.
                        if (Settings.Default.LastNameFirst)
                        {
                            // With LastNameFirst, the comma and the leading spaces are added only
                            // when an earlier part is present. This keeps "Smith, John" from
                            // gaining a stray separator when a part is empty.
                            lastName = m.Groups[3].Length > 0 ? m.Groups[3] + "," : string.Empty;
                            firstName = m.Groups[1].Length > 0 ? (string.IsNullOrEmpty(lastName) ? "" : " ") + m.Groups[1].ToString() : string.Empty;
                            middleName = m.Groups[2].Length > 0 ? ((string.IsNullOrEmpty(lastName) && string.IsNullOrEmpty(firstName) ? "" : " ") + m.Groups[2]) : string.Empty;
                            birthYear = m.Groups[4].Length > 0 ? " " + m.Groups[4] : string.Empty;
                        }
                        else
                        {
                            firstName = m.Groups[1].Length > 0 ? m.Groups[1].ToString() : string.Empty;
                            middleName = m.Groups[2].Length > 0 ? ((string.IsNullOrEmpty(firstName) ? "" : " ") + m.Groups[2]) : string.Empty;
                            lastName = m.Groups[3].Length > 0 ? ((string.IsNullOrEmpty(firstName) && string.IsNullOrEmpty(middleName) ? "" : " ") + m.Groups[3]) : string.Empty;
                            birthYear = m.Groups[4].Length > 0 ? " " + m.Groups[4] : string.Empty;
                        }
                        // Each part is measured so the next can start at its right edge. Drawing
                        // starts 3 pixels into the cell at its vertical middle.
                        Size sFirstName = DVDProfilerForm.StringSize(e.Graphics, firstName, e.CellStyle.Font);
                        Size sMiddleName = DVDProfilerForm.StringSize(e.Graphics, middleName, e.CellStyle.Font);
                        Size sLastName = DVDProfilerForm.StringSize(e.Graphics, lastName, e.CellStyle.Font);
                        Size sBirthYear = DVDProfilerForm.StringSize(e.Graphics, birthYear, e.CellStyle.Font);

                        int linkOffset = 0;
                        // Link-parameter columns plus the hidden ResultsIndex column sit in front
                        // of the data columns. The visible link column is therefore shifted by the
                        // parameter count plus one.
                        if (results.LinkParameters != null && results.LinkParameters.Count > 0)
                        {
                            linkOffset = results.LinkParameters[0].Count + 1;
                        }
                        Point firstNameLoc;
                        Point middleNameLoc;
                        Point lastNameLoc;
                        Point birthYearLoc = new Point();
                        if (Settings.Default.LastNameFirst)
                        {
                            lastNameLoc = new Point(e.CellBounds.X + 3, e.CellBounds.Y + e.CellBounds.Height / 2);
                            firstNameLoc = new Point(e.CellBounds.X + 3 + sLastName.Width, e.CellBounds.Y + e.CellBounds.Height / 2);
                            middleNameLoc = new Point(e.CellBounds.X + 3 + sLastName.Width + sFirstName.Width, e.CellBounds.Y + e.CellBounds.Height / 2);
                            birthYearLoc = new Point(e.CellBounds.X + 3 + sLastName.Width + sFirstName.Width + sMiddleName.Width, e.CellBounds.Y + e.CellBounds.Height / 2);
                        }
                        else
                        {
                            firstNameLoc = new Point(e.CellBounds.X + 3, e.CellBounds.Y + e.CellBounds.Height / 2);
                            middleNameLoc = new Point(e.CellBounds.X + 3 + sFirstName.Width, e.CellBounds.Y + e.CellBounds.Height / 2);
                            lastNameLoc = new Point(e.CellBounds.X + 3 + sFirstName.Width + sMiddleName.Width, e.CellBounds.Y + e.CellBounds.Height / 2);
                            birthYearLoc = new Point(e.CellBounds.X + 3 + sFirstName.Width + sMiddleName.Width + sLastName.Width, e.CellBounds.Y + e.CellBounds.Height / 2);
                        }

                        bool hasLink = false;
                        // The underline is drawn only in the column that holds the link, found by
                        // adding linkOffset.
                        if (e.ColumnIndex == results.LinkVisibleColumnIndex + linkOffset && results.LinkPredefinedQuery != null)
                        {
                            hasLink = true;
                        }
                        // On the current row every part is drawn white over the selection colour,
                        // underline included.
                        if (e.RowIndex == dataGridView1.CurrentRow.Index)
                        {
                            DrawName(e, firstName, firstNameLoc, Color.White, Color.White, hasLink);
                            DrawName(e, middleName, middleNameLoc, Color.White, Color.White, hasLink);
                            DrawName(e, lastName, lastNameLoc, Color.White, Color.White, hasLink);
                            DrawName(e, birthYear, birthYearLoc, Color.White, Color.White, hasLink);
                        }
                        else
                        {
                            DrawName(e, firstName, firstNameLoc, firstColor, Color.Blue, hasLink);
                            DrawName(e, middleName, middleNameLoc, middleColor, Color.Blue, hasLink);
                            DrawName(e, lastName, lastNameLoc, lastColor, Color.Blue, hasLink);
                            DrawName(e, birthYear, birthYearLoc, Color.Black, Color.Blue, hasLink);
                        }
                    }
                    gridLinePen.Dispose();
                    gridBrush.Dispose();
                    backColorBrush.Dispose();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// When a link applies, an underlined copy is drawn first in underlineColor, then the plain
        /// text in nameColor on top of it, so only the underline shows through in the link colour.
        /// The underline font is used only if the control's font family supports underline.
        /// </summary>
        private void DrawName(DataGridViewCellPaintingEventArgs e, string namePart, Point nameLocation, Color nameColor, Color underlineColor, bool showLink)
        {
            // Empty parts draw nothing, so a missing middle name leaves no gap.
            if (!string.IsNullOrEmpty(namePart))
            {
                if (showLink)
                {
                    // The check uses the control font's family, while the underline font is built
                    // from the cell style's font.
                    FontFamily _family = new FontFamily(this.Font.Name);
                    if (_family.IsStyleAvailable(FontStyle.Underline))
                    {
                        using (Font underlineFont = new Font(e.CellStyle.Font.FontFamily, e.CellStyle.Font.Size, e.CellStyle.Font.Style | FontStyle.Underline))
                        {
                            TextRenderer.DrawText(e.Graphics, namePart, underlineFont, nameLocation, underlineColor, TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
                        }
                    }
                }
                TextRenderer.DrawText(e.Graphics, namePart, e.CellStyle.Font, nameLocation, nameColor, TextFormatFlags.NoPrefix | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            }
        }

        /// <summary>
        /// Double-clicking a profile row opens the profile editor. Double-clicks on the header, or
        /// on plain row results, do nothing.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1 && results.HasProfiles)
            {
                Profile profile = results.Profiles[int.Parse(dataGridView1.Rows[e.RowIndex].Cells["ResultsIndex"].Value.ToString())];
                EditProfile(profile.ProfileID);
            }
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            // This consumes only the single Enter that HandleEnter already acted on, then resets
            // the flag.
            if (e.KeyCode == Keys.Enter && enterHandled == true)
            {
                e.Handled = true;
                enterHandled = false;
            }
            else
            {
                // Any other key goes to this control's OnKeyDown, which raises the control's own
                // KeyDown event.
                base.OnKeyDown(e);
            }
        }
		#endregion

        /// <summary>
        /// Sizes every visible column to its content, gives the last displayed column Fill, then
        /// fits each row's height. It runs after each display, after column reordering and on font
        /// changes.
        /// </summary>
        private void ResizeDataGridView()
        {
            dataGridView1.Font = this.Font;
            DataGridViewColumn lastColumn = null;
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                // The column shown last is set to Fill so the grid has no empty strip on the
                // right. The others are sized to their content once.
                if (dataGridView1.Columns[i].DisplayIndex == dataGridView1.Columns.Count - 1)
                    lastColumn = dataGridView1.Columns[i];
                // Setting None first makes the resize below a one-time fit rather than a lasting
                // mode, so the user can still drag column widths.
                dataGridView1.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                if (dataGridView1.Columns[i].Visible)
                    dataGridView1.AutoResizeColumn(i, DataGridViewAutoSizeColumnMode.AllCells);
            }
            if (lastColumn != null)
                lastColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // Every row's height is fitted to its cells, with the header excluded.
            for (int rowIndex = 0; rowIndex < dataGridView1.Rows.Count; rowIndex++)
            {
                dataGridView1.AutoResizeRow(rowIndex, DataGridViewAutoSizeRowMode.AllCellsExceptHeader);
            }
        }

		#region Context Menu Events
        
		/// <summary>
		/// Toggles the clicked View Columns item by hand and redraws the current results with the
		/// new column set, without re-running the query.
		/// </summary>
		private void DisplayFields_Click(object sender, EventArgs e)
		{
			((System.Windows.Forms.ToolStripMenuItem)sender).Checked = !((System.Windows.Forms.ToolStripMenuItem)sender).Checked;
			DisplayResults();
		}

		/// <summary>
		/// Opens the filter dialog and, on OK, re-runs the current history entry without adding a
		/// new one.
		/// </summary>
		private void changeFiltersToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			using (Filter filter = new Filter(dvdProfilerAPI, ref profiles, this.Font))
			{
				if (filter.ShowDialog() == DialogResult.OK)
					RunQuery(false, false);
			}
		}

		/// <summary>
		/// Clears and saves the filters without showing the dialog, then re-runs the current entry.
		/// </summary>
		private void clearFiltersToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			using (Filter filter = new Filter(dvdProfilerAPI, ref profiles, this.Font))
			{
				filter.ClearFilters();
				filter.SaveFilters();
				RunQuery(false, false);
			}
		}

		private void previousQueryToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			RunPreviousQuery();
		}

		private void nextQueryToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			RunNextQuery();
		}

		private void editProfileToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			Profile profile = results.Profiles[int.Parse(dataGridView1.Rows[dataGridView1.CurrentCell.RowIndex].Cells["ResultsIndex"].Value.ToString())];
			EditProfile(profile.ProfileID);
		}

		/// <summary>
		/// After the options dialog closes with OK, the popup delay is re-read from Settings. The
		/// current query is then re-run, which redraws the grid under the new settings.
		/// </summary>
		private void optionsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			using (Options options = new Options(dvdProfilerAPI, this.Font))
			{
				if (options.ShowDialog() == DialogResult.OK)
				{
                    PopupDelay = Settings.Default.PopupDelay;
                    RunQuery(false, false);
				}
			}
		}

		/// <summary>
		/// Selects the current row's profile in the host.
		/// </summary>
		private void jumpToTitleToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
            if (results.HasProfiles && dataGridView1.CurrentRow != null && dataGridView1.CurrentRow.Index != -1)
            {
                Profile profile = results.Profiles[int.Parse(dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells["ResultsIndex"].Value.ToString())];
                dvdProfilerAPI.SelectDVDByProfileID(profile.ProfileID);
            }
        }

        /// <summary>
        /// Selects the current row's parent in the host by its ParentProfile ID.
        /// </summary>
        private void jumpToParentToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (results.HasProfiles && dataGridView1.CurrentRow != null && dataGridView1.CurrentRow.Index != -1)
            {
                Profile profile = results.Profiles[int.Parse(dataGridView1.Rows[dataGridView1.CurrentRow.Index].Cells["ResultsIndex"].Value.ToString())];
                dvdProfilerAPI.SelectDVDByProfileID(profile.ParentProfile);
            }
        }

		/// <summary>
		/// Opens the refresh dialog, which receives profiles by ref, and re-runs the current entry
		/// on OK.
		/// </summary>
		private void refreshDataToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			using (RefreshData refreshData = new RefreshData(dvdProfilerAPI, ref profiles, this.Font))
			{
				if (refreshData.ShowDialog() == DialogResult.OK)
				{
					RunQuery(false, false);
				}
			}
		}

		/// <summary>
		/// Font changes and full reloads are handed to the owning QueryWindow.
		/// </summary>
		private void changeFontToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			queryWindow.ChangeFont();
		}

		private void reloadAllDataToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			queryWindow.ReloadAllData();
		}

		private void selectAllRowsToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			dataGridView1.SelectAll();
		}

		private void copyDataToClipboardToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			CopyData();
		}
		#endregion

        /// <summary>
        /// Mirrors the history's position onto the Previous and Next menu items.
        /// </summary>
        void queryHistory_QueryHistoryChanged(QueryHistoryChangedEventArgs e)
        {
			if(e.HasPrevious)
				previousQueryToolStripMenuItem.Enabled = true;
			else
				previousQueryToolStripMenuItem.Enabled = false;
			if(e.HasNext)
				nextQueryToolStripMenuItem.Enabled = true;
			else
				nextQueryToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Runs the query behind a link cell. Its parameters are taken from the current row's
        /// hidden QueryParameter columns, in column order.
        /// </summary>
        private void DataGridClickLink()
		{
            bool useAlternate = false;
			dataGridView1.Cursor = Cursors.Default;
            // Run parameters are rebuilt from the current row's hidden QueryParameter columns. A
            // cell holding "<UseAlternate>" switches every later value to the alternate query. The
            // marker itself is never passed on as a parameter.
            results.LinkPredefinedQuery.RunParameters.Clear();
            if (results.LinkAlternatePredefinedQuery != null && results.LinkAlternatePredefinedQuery.RunParameters != null)
            {
                results.LinkAlternatePredefinedQuery.RunParameters.Clear();
            }
            // Example: hidden values "A", "<UseAlternate>" and "B" give the link query ["A"] and
            // the alternate query ["B"], and the alternate query is the one that runs.
            foreach (DataGridViewColumn dgc in dataGridView1.Columns)
            {
                if (!dgc.Visible && dgc.Name.StartsWith("QueryParameter"))
                {
                    string cellValue = dataGridView1.CurrentRow.Cells[dgc.Index].Value.ToString();
                    if (cellValue == "<UseAlternate>")
                    {
                        useAlternate = true;
                        continue;
                    }
                    else if (useAlternate)
                    {
                        // Values after the marker are dropped when the alternate query is missing
                        // or has no parameters.
                        if (results.LinkAlternatePredefinedQuery != null && results.LinkAlternatePredefinedQuery.QueryParameters != null && results.LinkAlternatePredefinedQuery.QueryParameters.Count > 0)
                            results.LinkAlternatePredefinedQuery.RunParameters.Add(cellValue);
                    }
                    else
                    {
                        results.LinkPredefinedQuery.RunParameters.Add(cellValue);
                    }
                }
            }
            PredefinedQuery query;
            if (useAlternate)
                query = results.LinkAlternatePredefinedQuery;
            else
                query = results.LinkPredefinedQuery;
            // The linked query is added to history and its parameters are shown, so Back returns
            // to the query the link was clicked from.
            RunQuery(query, true, true);
 		}

        /// <summary>
        /// One-shot: the popup is shown, the timer is stopped so it does not fire again, and focus
        /// returns to the grid.
        /// </summary>
        void popupTimer_Tick(object sender, EventArgs e)
        {
            ShowTooltip();
            popupTimer.Stop();
			dataGridView1.Focus();
        }

        /// <summary>
        /// Places the owner-drawn popup near the cursor, keeping it inside the working area of the
        /// screen the cursor is on.
        /// </summary>
        private void ShowTooltip()
        {
            System.Drawing.Point pt = Control.MousePosition;
            Size sz = GetToolTip1Size();
            System.Windows.Forms.Screen screen = System.Windows.Forms.Screen.FromPoint(pt);
            // Example: with the cursor at x 1800, a popup 300 wide and a working area whose right
            // edge is 1920, 1800 + 10 + 300 = 2110 passes the edge. The popup therefore starts at
            // 1620 instead.
            Point loc = new Point();
            if (pt.X + 10 + sz.Width > screen.WorkingArea.Right)
                loc.X = screen.WorkingArea.Right - sz.Width;
            else
                loc.X = pt.X + 10;
            // The popup is placed 10 pixels right of the cursor and one row below it. It is pulled
            // back inside the screen's working area if it would run off the edge.
            if (pt.Y + this.dataGridView1.RowTemplate.Height + sz.Height > screen.WorkingArea.Bottom)
                loc.Y = screen.WorkingArea.Bottom - sz.Height;
            else
                loc.Y = pt.Y + this.dataGridView1.RowTemplate.Height;
            // The text is only a placeholder, since the popup is owner-drawn. 1200000 ms keeps it
            // up until CellMouseLeave hides it.
            this.toolTip1.Show("x", this.dataGridView1, this.dataGridView1.PointToClient(loc), 1200000);
        }

        /// <summary>
        /// This measures the same rows that toolTip1_Draw paints: each non-empty field, a 7-pixel
        /// gap per separator, and the parent chain walked up to the root. Both methods must change
        /// together or the popup is clipped.
        /// </summary>
        private Size GetToolTip1Size()
        {
            // Example: two non-empty rows 13 pixels high with one separator between them give 3 +
            // 16 + 7 + 16 = 42 pixels. With a text width of 200 the size is 206 × 42, or image
            // width + 209 wide when a cover is shown.
            if (curToolTipProfile == null)
                return new Size(0, 0);
            int width = 0;
            int height = 3;
            Size size;
            foreach (string fieldName in toolTipFieldsToDisplay)
            {
                if (fieldName == "Parent Profile")
                {
                    int wcCount = 0;
                    Profile prof = profiles.FindProfile(curToolTipProfile.ParentProfile);
                    while (prof != null)
                    {
                        // The five leading spaces indent each parent title, matching the indent
                        // toolTip1_Draw uses.
                        size = DVDProfilerForm.StringSize(this.CreateGraphics(), "     " + prof.Title, this.Font);
                        if (size.Width > width)
                            width = size.Width;
                        height += size.Height + 3;
                        prof = profiles.FindProfile(prof.ParentProfile);
                        wcCount++;
                    }
                    // The heading row is counted only when at least one parent exists.
                    if (wcCount > 0)
                    {
                        size = DVDProfilerForm.StringSize(this.CreateGraphics(), "Parent Profile:", this.Font);
                        if (size.Width > width)
                            width = size.Width;
                        height += size.Height + 3;
                    }
                }
                else if (fieldName != "seperator")
                {
                    // Empty fields add nothing, because toolTip1_Draw skips them.
                    string value = curToolTipProfile.GetField(fieldName);
                    if (!string.IsNullOrEmpty(value))
                    {
                        size = DVDProfilerForm.StringSize(this.CreateGraphics(), fieldName + ": " + value, this.Font);
                        if (size.Width > width)
                            width = size.Width;
                        height += size.Height + 3;
                    }
                }
                else
                {
                    height += 7;
                }
            }
            Image image;
            // The thumbnail is loaded from its path each time the size is computed.
            if (curToolTipProfile.FrontCoverThumbnail != string.Empty)
            {
                image = Image.FromFile(curToolTipProfile.FrontCoverThumbnail);
                // The cover image sets the height only when it is taller than the text. 6 pixels
                // are added for its margin.
                if (image.Size.Height > height)
                    height = image.Size.Height + 6;
                // The width allows 3 pixels left of the image, 3 between image and text, and 3 on
                // the right.
                return new Size(image.Size.Width + width + 9, height);
            }
            else
                return new Size(width + 6, height);
        }

        /// <summary>
        /// The tooltip's size comes from GetToolTip1Size, not from its text.
        /// </summary>
        private void toolTip1_Popup(object sender, PopupEventArgs e)
        {
            e.ToolTipSize = GetToolTip1Size();
        }

        /// <summary>
        /// Paints the popup: a vertical gradient, then the cover thumbnail at (3,3) if there is
        /// one, then the rows of toolTipFieldsToDisplay. The rows form a column to the right of the
        /// image and start at y = 3.
        /// </summary>
        private void toolTip1_Draw(object sender, DrawToolTipEventArgs e)
        {
            if (curToolTipProfile == null)
                return;
            bool setCursor = false;
            using (System.Drawing.Drawing2D.LinearGradientBrush background = new System.Drawing.Drawing2D.LinearGradientBrush(e.Bounds, Color.FromArgb(219, 235, 254), Color.FromArgb(130, 169, 226), System.Drawing.Drawing2D.LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(background, e.Bounds);
            }
            int imageWidth = 0;
            int curPos = 3;
            // imageWidth holds the image width plus 3, so text starts 3 pixels right of the image,
            // or at x = 3 when there is no image.
            if (!String.IsNullOrEmpty(curToolTipProfile.FrontCoverThumbnail))
            {
                Image image = Image.FromFile(curToolTipProfile.FrontCoverThumbnail);
                e.Graphics.DrawImage(image, new Point(3, 3));
                imageWidth = image.Width + 3;
            }
            foreach (string fieldName in toolTipFieldsToDisplay)
            {
                setCursor = false;
                if (fieldName.Equals("seperator"))
                {
                    // The rule runs from the text column to 9 pixels short of the popup's right
                    // edge, 3 pixels below the current position.
                    e.Graphics.DrawLine(Pens.Gray, new Point(imageWidth + 3, curPos + 3), new Point(e.Bounds.Width - 9, curPos + 3));
                }
                else if (fieldName.Equals("Media Type"))
                {
                    // The label is drawn first, then the formats one space's width after it.
                    // MediaTypeBluRay text is blue and MediaTypeHDDVD text is red, each followed
                    // by ", DVD" in black when MediaTypeDVD is also set. Any other case shows
                    // MediaTypeFormatted in black.
                    TextRenderer.DrawText(e.Graphics, "Media Type:", this.Font, new Point(imageWidth + 3, curPos), Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                    Size nameSize = DVDProfilerForm.StringSize(e.Graphics, "Media Type:", this.Font);
                    Size spaceSize = DVDProfilerForm.StringSize(e.Graphics, "x x", this.Font);
                    // The width of one space is found as the width of "x x" minus the width of
                    // "xx".
                    int spaceWidth = spaceSize.Width - DVDProfilerForm.StringSize(e.Graphics, "xx", this.Font).Width;
                    if (curToolTipProfile.MediaTypeBluRay)
                    {
                        TextRenderer.DrawText(e.Graphics, "Blu-ray", this.Font, new Point(imageWidth + 3 + nameSize.Width + spaceWidth, curPos), Color.Blue, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                        if (curToolTipProfile.MediaTypeDVD)
                        {
                            Size blurayWidth = DVDProfilerForm.StringSize(e.Graphics, "Blu-ray", this.Font);
                            TextRenderer.DrawText(e.Graphics, ", DVD", this.Font, new Point(imageWidth + 3 + nameSize.Width + spaceWidth + blurayWidth.Width, curPos), Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                        }
                    }
                    else if (curToolTipProfile.MediaTypeHDDVD)
                    {
                        TextRenderer.DrawText(e.Graphics, "HD DVD", this.Font, new Point(imageWidth + 3 + nameSize.Width + spaceWidth, curPos), Color.Red, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                        if (curToolTipProfile.MediaTypeDVD)
                        {
                            Size blurayWidth = DVDProfilerForm.StringSize(e.Graphics, "HD DVD", this.Font);
                            TextRenderer.DrawText(e.Graphics, ", DVD", this.Font, new Point(imageWidth + 3 + nameSize.Width + spaceWidth + blurayWidth.Width, curPos), Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                        }
                    }
                    else
                    {
                        TextRenderer.DrawText(e.Graphics, curToolTipProfile.MediaTypeFormatted, this.Font, new Point(imageWidth + 3 + nameSize.Width + spaceWidth, curPos), Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                    }
                }
                else if (fieldName.Equals("Parent Profile"))
                {
                    // Parent titles are drawn one per row under a heading, following ParentProfile
                    // links until FindProfile returns null.
                    int initCurPos = curPos;
                    int wcCount = 0;
                    Profile prof = profiles.FindProfile(curToolTipProfile.ParentProfile);
                    // The heading line is reserved first and written last, once the chain length
                    // decides between "Parent Profile:" and "Parent Profiles:". With no parents
                    // the space is given back.
                    curPos += TextRenderer.MeasureText(fieldName, this.Font).Height + 3;
                    while (prof != null)
                    {
                        TextRenderer.DrawText(e.Graphics, "     " + prof.Title, this.Font, new Point(imageWidth + 3, curPos), Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                        // Each row's height comes from measuring the field name, which uses the
                        // same font for every row.
                        curPos += TextRenderer.MeasureText(fieldName, this.Font).Height + 3;
                        prof = profiles.FindProfile(prof.ParentProfile);
                        wcCount++;
                    }
                    if (wcCount == 0)
                    {
                        curPos = initCurPos;
                    }
                    else if (wcCount == 1)
                    {
                        TextRenderer.DrawText(e.Graphics, "Parent Profile:", this.Font, new Point(imageWidth + 3, initCurPos), Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                    }
                    else
                    {
                        TextRenderer.DrawText(e.Graphics, "Parent Profiles:", this.Font, new Point(imageWidth + 3, initCurPos), Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                    }
                }
                else
                {
                    string value = curToolTipProfile.GetField(fieldName);
                    if (!String.IsNullOrEmpty(value))
                    {
                        TextRenderer.DrawText(e.Graphics, fieldName + ": " + value, this.Font, new Point(imageWidth + 3, curPos), Color.Black, TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
                    }
                    else
                    {
                        // An empty field takes no vertical space, matching GetToolTip1Size.
                        setCursor = true;
                    }
                }
                // Separators advance 7 pixels and other drawn rows their text height plus 3. These
                // are the same steps GetToolTip1Size adds up.
                if (!setCursor)
                {
                    if (fieldName.Equals("seperator"))
                        curPos += 7;
                    else
                        curPos += TextRenderer.MeasureText(fieldName, this.Font).Height + 3;
                }
            }
        }

		/// <summary>
		/// Disposes the designer components container, which holds toolTip1, toolTip2 and
		/// contextMenuStrip1, then disposes the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Container for the components created with it in InitializeComponent.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboFields;
		private System.Windows.Forms.GroupBox grpQuery;
		private System.Windows.Forms.GroupBox grpQueryParameters;
		private System.Windows.Forms.Button btnRun;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.ComboBox cboPredefinedQueries;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.Label lblResults;
		/// <summary>
		/// Result grid: read-only, full-row selection, no row headers, and the user may reorder
		/// columns. Its events are wired in InitializeComponent, except RowStateChanged and
		/// CellContentClick.
		/// </summary>
		private System.Windows.Forms.DataGridView dataGridView1;
		/// <summary>
		/// Owner-drawn hover popup. Its Popup and Draw events call GetToolTip1Size and
		/// toolTip1_Draw.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.GroupBox grpQueryResults;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		/// <summary>
		/// Holds one item per optional grid column. Each item's Text doubles as the field name for
		/// Profile.GetField, and its Name is the key the ViewColumns property stores.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem viewColumnsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem titleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem dVDReleaseDateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem productionYearToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mediaTypeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem runningTimeToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem changeFiltersToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem clearAllFiltersToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem previousQueryToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem nextQueryToolStripMenuItem;
		/// <summary>
		/// Shows "Find Person" over the find buttons beside person inputs.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip2;
		private System.Windows.Forms.ToolStripSeparator tssEditProfile;
		private System.Windows.Forms.ToolStripMenuItem editProfileToolStripMenuItem;
		private System.Windows.Forms.Button btnEditProfile;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ratingToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem collectionNumberToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem purchaseDateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem collectionTypeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem parentProfileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sortTitleToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem jumpToTitleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem jumpToParentToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem originalTitleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem refreshDataToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem changeFontToolStripMenuItem;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem reloadAllDataToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyDataToClipboardToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem selectAllRowsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem profileIDToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem sRPToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem purchasePriceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem savedToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem editionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem lastWatchedToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem lastWatchedDatesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem locksToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem lastWatchedByToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem allWatchedByToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tagsToolStripMenuItem;

		/// <summary>
		/// Designer-generated setup that creates the controls, sets their starting layout and wires
		/// most event handlers. Title, Production Year and Media Type start ticked under View
		/// Columns, so a fresh grid shows those three columns. Previous, Next, Edit Profile and
		/// both Jump items start disabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle columnHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle defaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryControl));
			this.label1 = new System.Windows.Forms.Label();
			this.cboFields = new System.Windows.Forms.ComboBox();
			this.grpQuery = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lblDescription = new System.Windows.Forms.Label();
			this.cboPredefinedQueries = new System.Windows.Forms.ComboBox();
			this.grpQueryParameters = new System.Windows.Forms.GroupBox();
			this.btnRun = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.lblResults = new System.Windows.Forms.Label();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.grpQueryResults = new System.Windows.Forms.GroupBox();
			this.viewColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.titleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.originalTitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sortTitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.editionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.productionYearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dVDReleaseDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.runningTimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ratingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mediaTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.parentProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.collectionTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.collectionNumberToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.purchaseDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.profileIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.sRPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.purchasePriceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.savedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lastWatchedByToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lastWatchedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.allWatchedByToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lastWatchedDatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.locksToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.changeFiltersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.clearAllFiltersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.previousQueryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.nextQueryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.selectAllRowsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.copyDataToClipboardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.refreshDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.reloadAllDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tssEditProfile = new System.Windows.Forms.ToolStripSeparator();
			this.editProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.jumpToTitleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.jumpToParentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.changeFontToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolTip2 = new System.Windows.Forms.ToolTip(this.components);
			this.btnEditProfile = new System.Windows.Forms.Button();
			this.tagsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.grpQuery.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.grpQueryResults.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Field:";
			// 
			// cboFields
			// 
			this.cboFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFields.FormattingEnabled = true;
			this.cboFields.Location = new System.Drawing.Point(44, 13);
			this.cboFields.Name = "cboFields";
			this.cboFields.Size = new System.Drawing.Size(159, 21);
			this.cboFields.TabIndex = 1;
			// 
			// grpQuery
			// 
			this.grpQuery.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpQuery.Controls.Add(this.label2);
			this.grpQuery.Controls.Add(this.lblDescription);
			this.grpQuery.Controls.Add(this.cboPredefinedQueries);
			this.grpQuery.Controls.Add(this.label1);
			this.grpQuery.Controls.Add(this.cboFields);
			this.grpQuery.Location = new System.Drawing.Point(6, 3);
			this.grpQuery.Name = "grpQuery";
			this.grpQuery.Size = new System.Drawing.Size(480, 77);
			this.grpQuery.TabIndex = 2;
			this.grpQuery.TabStop = false;
			this.grpQuery.Text = "Query";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(210, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Query:";
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(6, 43);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(70, 13);
			this.lblDescription.TabIndex = 4;
			this.lblDescription.Text = "lblDescription";
			// 
			// cboPredefinedQueries
			// 
			this.cboPredefinedQueries.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPredefinedQueries.FormattingEnabled = true;
			this.cboPredefinedQueries.Location = new System.Drawing.Point(254, 13);
			this.cboPredefinedQueries.Name = "cboPredefinedQueries";
			this.cboPredefinedQueries.Size = new System.Drawing.Size(213, 21);
			this.cboPredefinedQueries.TabIndex = 3;
			// 
			// grpQueryParameters
			// 
			this.grpQueryParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.grpQueryParameters.Location = new System.Drawing.Point(6, 86);
			this.grpQueryParameters.Name = "grpQueryParameters";
			this.grpQueryParameters.Size = new System.Drawing.Size(480, 78);
			this.grpQueryParameters.TabIndex = 5;
			this.grpQueryParameters.TabStop = false;
			this.grpQueryParameters.Text = "Query Parameters";
			// 
			// btnRun
			// 
			this.btnRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnRun.Location = new System.Drawing.Point(4, 392);
			this.btnRun.Name = "btnRun";
			this.btnRun.Size = new System.Drawing.Size(75, 23);
			this.btnRun.TabIndex = 53;
			this.btnRun.Text = "Run Query";
			this.btnRun.UseVisualStyleBackColor = true;
			this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSave.Enabled = false;
			this.btnSave.Location = new System.Drawing.Point(85, 392);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(89, 23);
			this.btnSave.TabIndex = 54;
			this.btnSave.Text = "Save Flag Set";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "lst";
			this.saveFileDialog1.Filter = "Flag Set List (*.lst)|*.lst|All Files (*.*)|*.*";
			this.saveFileDialog1.Title = "Save Flag Set";
			// 
			// lblResults
			// 
			this.lblResults.AutoSize = true;
			this.lblResults.Location = new System.Drawing.Point(6, 16);
			this.lblResults.Name = "lblResults";
			this.lblResults.Size = new System.Drawing.Size(52, 13);
			this.lblResults.TabIndex = 51;
			this.lblResults.Text = "lblResults";
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToOrderColumns = true;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			columnHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			columnHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
			columnHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			columnHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			columnHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			columnHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			columnHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView1.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			defaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			defaultCellStyle.BackColor = System.Drawing.SystemColors.Window;
			defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			defaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
			defaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			defaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			defaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridView1.DefaultCellStyle = defaultCellStyle;
			this.dataGridView1.Location = new System.Drawing.Point(5, 32);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
			rowHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
			rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridView1.RowHeadersDefaultCellStyle = rowHeaderStyle;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.ShowCellToolTips = false;
			this.dataGridView1.Size = new System.Drawing.Size(469, 170);
			this.dataGridView1.TabIndex = 52;
			this.dataGridView1.Visible = false;
			this.dataGridView1.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.dataGridView1_SortCompare);
			this.dataGridView1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseLeave);
			this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
			this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
			this.dataGridView1.ColumnDisplayIndexChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView1_ColumnDisplayIndexChanged);
			this.dataGridView1.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellMouseEnter);
			this.dataGridView1.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dataGridView1_CellPainting);
			this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
			this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
			// 
			// toolTip1
			// 
			this.toolTip1.OwnerDraw = true;
			this.toolTip1.ShowAlways = true;
			this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
			this.toolTip1.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.toolTip1_Draw);
			// 
			// grpQueryResults
			// 
			this.grpQueryResults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.grpQueryResults.Controls.Add(this.lblResults);
			this.grpQueryResults.Controls.Add(this.dataGridView1);
			this.grpQueryResults.Location = new System.Drawing.Point(3, 170);
			this.grpQueryResults.Name = "grpQueryResults";
			this.grpQueryResults.Size = new System.Drawing.Size(480, 222);
			this.grpQueryResults.TabIndex = 50;
			this.grpQueryResults.TabStop = false;
			this.grpQueryResults.Text = "Query Results";
			// 
			// viewColumnsToolStripMenuItem
			// 
			this.viewColumnsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.titleToolStripMenuItem,
			this.originalTitleToolStripMenuItem,
			this.sortTitleToolStripMenuItem,
			this.editionToolStripMenuItem,
			this.productionYearToolStripMenuItem,
			this.dVDReleaseDateToolStripMenuItem,
			this.runningTimeToolStripMenuItem,
			this.ratingToolStripMenuItem,
			this.mediaTypeToolStripMenuItem,
			this.parentProfileToolStripMenuItem,
			this.collectionTypeToolStripMenuItem,
			this.collectionNumberToolStripMenuItem,
			this.purchaseDateToolStripMenuItem,
			this.profileIDToolStripMenuItem,
			this.sRPToolStripMenuItem,
			this.purchasePriceToolStripMenuItem,
			this.savedToolStripMenuItem,
			this.lastWatchedByToolStripMenuItem,
			this.lastWatchedToolStripMenuItem,
			this.allWatchedByToolStripMenuItem,
			this.lastWatchedDatesToolStripMenuItem,
			this.locksToolStripMenuItem,
			this.tagsToolStripMenuItem});
			this.viewColumnsToolStripMenuItem.Name = "viewColumnsToolStripMenuItem";
			this.viewColumnsToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
			this.viewColumnsToolStripMenuItem.Text = "View Columns";
			// 
			// titleToolStripMenuItem
			// 
			this.titleToolStripMenuItem.Checked = true;
			this.titleToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.titleToolStripMenuItem.Name = "titleToolStripMenuItem";
			this.titleToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.titleToolStripMenuItem.Text = "Title";
			this.titleToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// originalTitleToolStripMenuItem
			// 
			this.originalTitleToolStripMenuItem.Name = "originalTitleToolStripMenuItem";
			this.originalTitleToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.originalTitleToolStripMenuItem.Text = "Original Title";
			this.originalTitleToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// sortTitleToolStripMenuItem
			// 
			this.sortTitleToolStripMenuItem.Name = "sortTitleToolStripMenuItem";
			this.sortTitleToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.sortTitleToolStripMenuItem.Text = "Sort Title";
			this.sortTitleToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// editionToolStripMenuItem
			// 
			this.editionToolStripMenuItem.Name = "editionToolStripMenuItem";
			this.editionToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.editionToolStripMenuItem.Text = "Edition";
			this.editionToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// productionYearToolStripMenuItem
			// 
			this.productionYearToolStripMenuItem.Checked = true;
			this.productionYearToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.productionYearToolStripMenuItem.Name = "productionYearToolStripMenuItem";
			this.productionYearToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.productionYearToolStripMenuItem.Text = "Production Year";
			this.productionYearToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// dVDReleaseDateToolStripMenuItem
			// 
			this.dVDReleaseDateToolStripMenuItem.Name = "dVDReleaseDateToolStripMenuItem";
			this.dVDReleaseDateToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.dVDReleaseDateToolStripMenuItem.Text = "DVD Release Date";
			this.dVDReleaseDateToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// runningTimeToolStripMenuItem
			// 
			this.runningTimeToolStripMenuItem.Name = "runningTimeToolStripMenuItem";
			this.runningTimeToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.runningTimeToolStripMenuItem.Text = "Running Time";
			this.runningTimeToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// ratingToolStripMenuItem
			// 
			this.ratingToolStripMenuItem.Name = "ratingToolStripMenuItem";
			this.ratingToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.ratingToolStripMenuItem.Text = "Rating";
			this.ratingToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// mediaTypeToolStripMenuItem
			// 
			this.mediaTypeToolStripMenuItem.Checked = true;
			this.mediaTypeToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mediaTypeToolStripMenuItem.Name = "mediaTypeToolStripMenuItem";
			this.mediaTypeToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.mediaTypeToolStripMenuItem.Text = "Media Type";
			this.mediaTypeToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// parentProfileToolStripMenuItem
			// 
			this.parentProfileToolStripMenuItem.Name = "parentProfileToolStripMenuItem";
			this.parentProfileToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.parentProfileToolStripMenuItem.Text = "Parent Profile";
			this.parentProfileToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// collectionTypeToolStripMenuItem
			// 
			this.collectionTypeToolStripMenuItem.Name = "collectionTypeToolStripMenuItem";
			this.collectionTypeToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.collectionTypeToolStripMenuItem.Text = "Collection Type";
			this.collectionTypeToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// collectionNumberToolStripMenuItem
			// 
			this.collectionNumberToolStripMenuItem.Name = "collectionNumberToolStripMenuItem";
			this.collectionNumberToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.collectionNumberToolStripMenuItem.Text = "Collection Number";
			this.collectionNumberToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// purchaseDateToolStripMenuItem
			// 
			this.purchaseDateToolStripMenuItem.Name = "purchaseDateToolStripMenuItem";
			this.purchaseDateToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.purchaseDateToolStripMenuItem.Text = "Purchase Date";
			this.purchaseDateToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// profileIDToolStripMenuItem
			// 
			this.profileIDToolStripMenuItem.Name = "profileIDToolStripMenuItem";
			this.profileIDToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.profileIDToolStripMenuItem.Text = "Profile ID";
			this.profileIDToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// sRPToolStripMenuItem
			// 
			this.sRPToolStripMenuItem.Name = "sRPToolStripMenuItem";
			this.sRPToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.sRPToolStripMenuItem.Text = "SRP";
			this.sRPToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// purchasePriceToolStripMenuItem
			// 
			this.purchasePriceToolStripMenuItem.Name = "purchasePriceToolStripMenuItem";
			this.purchasePriceToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.purchasePriceToolStripMenuItem.Text = "Purchase Price";
			this.purchasePriceToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// savedToolStripMenuItem
			// 
			this.savedToolStripMenuItem.Name = "savedToolStripMenuItem";
			this.savedToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.savedToolStripMenuItem.Text = "% Saved";
			this.savedToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// lastWatchedByToolStripMenuItem
			// 
			this.lastWatchedByToolStripMenuItem.Name = "lastWatchedByToolStripMenuItem";
			this.lastWatchedByToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.lastWatchedByToolStripMenuItem.Text = "Last Watched By";
			this.lastWatchedByToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// lastWatchedToolStripMenuItem
			// 
			this.lastWatchedToolStripMenuItem.Name = "lastWatchedToolStripMenuItem";
			this.lastWatchedToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.lastWatchedToolStripMenuItem.Text = "Last Watched Date";
			this.lastWatchedToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// allWatchedByToolStripMenuItem
			// 
			this.allWatchedByToolStripMenuItem.Name = "allWatchedByToolStripMenuItem";
			this.allWatchedByToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.allWatchedByToolStripMenuItem.Text = "All Watched By";
			this.allWatchedByToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// lastWatchedDatesToolStripMenuItem
			// 
			this.lastWatchedDatesToolStripMenuItem.Name = "lastWatchedDatesToolStripMenuItem";
			this.lastWatchedDatesToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.lastWatchedDatesToolStripMenuItem.Text = "All Watched Dates";
			this.lastWatchedDatesToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// locksToolStripMenuItem
			// 
			this.locksToolStripMenuItem.Name = "locksToolStripMenuItem";
			this.locksToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.locksToolStripMenuItem.Text = "Locks";
			this.locksToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(163, 6);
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
			this.clearAllFiltersToolStripMenuItem.Image = global::Cyretix.DatabaseQuery.Properties.Resources.ClearFilterThin;
			this.clearAllFiltersToolStripMenuItem.Name = "clearAllFiltersToolStripMenuItem";
			this.clearAllFiltersToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
			this.clearAllFiltersToolStripMenuItem.Text = "Clear All Filters";
			this.clearAllFiltersToolStripMenuItem.Click += new System.EventHandler(this.clearFiltersToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(163, 6);
			// 
			// previousQueryToolStripMenuItem
			// 
			this.previousQueryToolStripMenuItem.Enabled = false;
			this.previousQueryToolStripMenuItem.Image = global::Cyretix.DatabaseQuery.Properties.Resources.GoToPreviousHS;
			this.previousQueryToolStripMenuItem.Name = "previousQueryToolStripMenuItem";
			this.previousQueryToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
			this.previousQueryToolStripMenuItem.Text = "Previous Query";
			this.previousQueryToolStripMenuItem.Click += new System.EventHandler(this.previousQueryToolStripMenuItem_Click);
			// 
			// nextQueryToolStripMenuItem
			// 
			this.nextQueryToolStripMenuItem.Enabled = false;
			this.nextQueryToolStripMenuItem.Image = global::Cyretix.DatabaseQuery.Properties.Resources.GoToNextHS;
			this.nextQueryToolStripMenuItem.Name = "nextQueryToolStripMenuItem";
			this.nextQueryToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
			this.nextQueryToolStripMenuItem.Text = "Next Query";
			this.nextQueryToolStripMenuItem.Click += new System.EventHandler(this.nextQueryToolStripMenuItem_Click);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.viewColumnsToolStripMenuItem,
			this.toolStripSeparator1,
			this.selectAllRowsToolStripMenuItem,
			this.copyDataToClipboardToolStripMenuItem,
			this.toolStripSeparator6,
			this.changeFiltersToolStripMenuItem,
			this.clearAllFiltersToolStripMenuItem,
			this.toolStripSeparator5,
			this.refreshDataToolStripMenuItem,
			this.reloadAllDataToolStripMenuItem,
			this.toolStripSeparator2,
			this.previousQueryToolStripMenuItem,
			this.nextQueryToolStripMenuItem,
			this.tssEditProfile,
			this.editProfileToolStripMenuItem,
			this.toolStripSeparator4,
			this.jumpToTitleToolStripMenuItem,
			this.jumpToParentToolStripMenuItem,
			this.toolStripSeparator3,
			this.changeFontToolStripMenuItem,
			this.optionsToolStripMenuItem});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(167, 376);
			// 
			// selectAllRowsToolStripMenuItem
			// 
			this.selectAllRowsToolStripMenuItem.Name = "selectAllRowsToolStripMenuItem";
			this.selectAllRowsToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
			this.selectAllRowsToolStripMenuItem.Text = "Select All Rows";
			this.selectAllRowsToolStripMenuItem.Click += new System.EventHandler(this.selectAllRowsToolStripMenuItem_Click);
			// 
			// copyDataToClipboardToolStripMenuItem
			// 
			this.copyDataToClipboardToolStripMenuItem.Image = global::Cyretix.DatabaseQuery.Properties.Resources.CopyHS;
			this.copyDataToClipboardToolStripMenuItem.Name = "copyDataToClipboardToolStripMenuItem";
			this.copyDataToClipboardToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
			this.copyDataToClipboardToolStripMenuItem.Text = "Copy";
			this.copyDataToClipboardToolStripMenuItem.Click += new System.EventHandler(this.copyDataToClipboardToolStripMenuItem_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(163, 6);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(163, 6);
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
			// tssEditProfile
			// 
			this.tssEditProfile.Name = "tssEditProfile";
			this.tssEditProfile.Size = new System.Drawing.Size(163, 6);
			// 
			// editProfileToolStripMenuItem
			// 
			this.editProfileToolStripMenuItem.Enabled = false;
			this.editProfileToolStripMenuItem.Name = "editProfileToolStripMenuItem";
			this.editProfileToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
			this.editProfileToolStripMenuItem.Text = "Edit Profile...";
			this.editProfileToolStripMenuItem.Click += new System.EventHandler(this.editProfileToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(163, 6);
			// 
			// jumpToTitleToolStripMenuItem
			// 
			this.jumpToTitleToolStripMenuItem.Enabled = false;
			this.jumpToTitleToolStripMenuItem.Name = "jumpToTitleToolStripMenuItem";
			this.jumpToTitleToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
			this.jumpToTitleToolStripMenuItem.Text = "Jump to Title";
			this.jumpToTitleToolStripMenuItem.Click += new System.EventHandler(this.jumpToTitleToolStripMenuItem_Click);
			// 
			// jumpToParentToolStripMenuItem
			// 
			this.jumpToParentToolStripMenuItem.Enabled = false;
			this.jumpToParentToolStripMenuItem.Name = "jumpToParentToolStripMenuItem";
			this.jumpToParentToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
			this.jumpToParentToolStripMenuItem.Text = "Jump to Parent";
			this.jumpToParentToolStripMenuItem.Click += new System.EventHandler(this.jumpToParentToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(163, 6);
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
			// toolTip2
			// 
			this.toolTip2.ShowAlways = true;
			// 
			// btnEditProfile
			// 
			this.btnEditProfile.Enabled = false;
			this.btnEditProfile.Location = new System.Drawing.Point(180, 392);
			this.btnEditProfile.Name = "btnEditProfile";
			this.btnEditProfile.Size = new System.Drawing.Size(75, 23);
			this.btnEditProfile.TabIndex = 55;
			this.btnEditProfile.Text = "Edit Profile";
			this.btnEditProfile.UseVisualStyleBackColor = true;
			this.btnEditProfile.Click += new System.EventHandler(this.btnEditProfile_Click);
			// 
			// tagsToolStripMenuItem
			// 
			this.tagsToolStripMenuItem.Name = "tagsToolStripMenuItem";
			this.tagsToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
			this.tagsToolStripMenuItem.Text = "Tags";
			this.tagsToolStripMenuItem.Click += new System.EventHandler(this.DisplayFields_Click);
			// 
			// QueryControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ContextMenuStrip = this.contextMenuStrip1;
			this.Controls.Add(this.btnEditProfile);
			this.Controls.Add(this.grpQueryResults);
			this.Controls.Add(this.btnRun);
			this.Controls.Add(this.grpQueryParameters);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.grpQuery);
			this.DoubleBuffered = true;
			this.Name = "QueryControl";
			this.Size = new System.Drawing.Size(486, 418);
			this.DockChanged += new System.EventHandler(this.QueryControl_DockChanged);
			this.FontChanged += new System.EventHandler(this.QueryControl_FontChanged);
			this.Resize += new System.EventHandler(this.QueryControl_Resize);
			this.grpQuery.ResumeLayout(false);
			this.grpQuery.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.grpQueryResults.ResumeLayout(false);
			this.grpQueryResults.PerformLayout();
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}

using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using Cyretix.DVDProfilerControls.Properties;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace Cyretix.DVDProfilerControls
{
	/// <summary>
	/// A TabControl that renders tabs with a gradient
	/// </summary>
	[ToolboxItem(true)]
	[Designer(typeof(GradientTabControlDesigner))]
	[DefaultEvent("TabPageSelectionChanged")]
	[DefaultProperty("TabPages")]
	public class GradientTabControl : ContainerControl, IDisposable
	{
		#region Constants

		private const int DOCK_MARGIN = 3;

		private const int TAB_MARGIN = 6;

		private const BufferedGraphics NO_MANAGED_BACK_BUFFER = null;  

		[DllImport("user32.dll")]
		public static extern IntPtr GetFocus();

		#endregion

		#region Fields

		private GradientTabPageCollection _tabPages = new GradientTabPageCollection();

		private Color _backgroundGradientTop;

		private Color _backgroundGradientBottom;

		private Color _tabGradientTop;

		private Color _tabGradientBottom;

		private Color _tabHoverGradientTop;

		private Color _tabHoverGradientBottom;

		private TabAlignment _alignment;

		private Size maxTabSize = new Size(0, 0);

		private Size maxTextSize = new Size(0, 0);

		private int firstTab;

		internal AllowedButton leftScrollButton = new AllowedButton();

		internal AllowedButton rightScrollButton = new AllowedButton();

		private ToolTip toolTip = new ToolTip();

		private BufferedGraphicsContext GraphicManager;

		private BufferedGraphics ManagedBackBuffer;

		private Timer hoverOnTimer = new Timer();

		private int hoverOnAlpha;

		private Timer hoverOffTimer = new Timer();

		private int hoverOffAlpha;

		private bool hoverOnTimerRunning;

		private bool hoverOffTimerRunning;

		private GradientTabPage curTab;

		private GradientTabPage prevTab;

		private GradientTabPage mouseOverTab;

		private GradientTabPage prevMouseOverTab;

		private TabPageChangedHandler tabPageSelectionChanged;

		#endregion

		#region Constructor

		/// <summary>
		/// Preforms basic setup of a GradientTabControl
		/// </summary>
		public GradientTabControl()
		{
			//Initalize this control's style
			SetStyle(ControlStyles.ContainerControl, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.Selectable, true);

			_tabPages = new GradientTabPageCollection();
			_tabPages.CollectionChanged += new CollectionChangeEventHandler(OnCollectionChanged);

			GraphicManager = BufferedGraphicsManager.Current;
			// The control is still 0 by 0 here; OnResize reallocates the buffer once a real size
			// is known.
			GraphicManager.MaximumBuffer = new Size(Width + 1, Height + 1);
			ManagedBackBuffer = GraphicManager.Allocate(Graphics.FromHwnd(IntPtr.Zero), new Rectangle(0, 0, 1, 1));

			Alignment = TabAlignment.Left;

			hoverOnTimer.Interval = 10;
			hoverOnTimer.Tick += new EventHandler(HoverOnTimer_Tick);

			hoverOffTimer.Interval = 10;
			hoverOffTimer.Tick += new EventHandler(HoverOffTimer_Tick);

			leftScrollButton.FlatStyle = FlatStyle.Flat;
			leftScrollButton.FlatAppearance.BorderSize = 0;
			leftScrollButton.Size = new System.Drawing.Size(16, 16);
			leftScrollButton.Image = Resources.LeftArrow;
			leftScrollButton.Location = new System.Drawing.Point(10, 10);
			leftScrollButton.Click += new EventHandler(leftScrollButton_Click);
			leftScrollButton.MouseDown += new MouseEventHandler(leftScrollButton_MouseDown);
			leftScrollButton.MouseUp += new MouseEventHandler(leftScrollButton_MouseUp);
			leftScrollButton.Visible = false;
			toolTip.SetToolTip(leftScrollButton, "Previous");

			rightScrollButton.FlatStyle = FlatStyle.Flat;
			rightScrollButton.FlatAppearance.BorderSize = 0;
			rightScrollButton.Size = new System.Drawing.Size(16, 16);
			rightScrollButton.Image = Resources.RightArrow;
			rightScrollButton.Location = new System.Drawing.Point(27, 10);
			rightScrollButton.Click += new EventHandler(rightScrollButton_Click);
			rightScrollButton.MouseDown += new MouseEventHandler(rightScrollButton_MouseDown);
			rightScrollButton.MouseUp += new MouseEventHandler(rightScrollButton_MouseUp);
			rightScrollButton.Visible = false;
			toolTip.SetToolTip(rightScrollButton, "Next");

			Controls.Add(leftScrollButton);
			Controls.Add(rightScrollButton);

			this.FontChanged += new EventHandler(GradientTabControl_FontChanged);

			//Initalize the colors to a default value.
			_backgroundGradientTop = ConvertToColor(0x82A9E2);
			_backgroundGradientBottom = ConvertToColor(0xDBEBFE);
			_tabGradientTop = ConvertToColor(0xFFFFFF);
			_tabGradientBottom = ConvertToColor(0xEEF5FE);
			_tabHoverGradientTop = ConvertToColor(0xFFF6D6);
			_tabHoverGradientBottom = ConvertToColor(0xFFD69B);
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			ResumeLayout(false);
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			if (Alignment == TabAlignment.Left || Alignment == TabAlignment.Right)
			{
				// A side layout is as tall as the stacked tabs; for example 5 tabs of height 26
				// give 5 * 26 + 5 * 6 = 160.
				return new Size(500, TabPages.Count * maxTabSize.Height + TabPages.Count * TAB_MARGIN);
			}
			else
			{
				return new Size(500, 320);
			}
		}

		private void GradientTabControl_FontChanged(object sender, EventArgs e)
		{
			// All cached sizes are cleared so that a smaller font can shrink the tabs;
			// CalculateTabSizes only ever grows maxTextSize.
			maxTabSize.Width = maxTabSize.Height = maxTextSize.Width = maxTextSize.Height = 0;
			CalculateTabSizes();
			CalculateTabPositions();
			Invalidate();
		}

		#endregion Constructor


		#region Methods

		/// <summary>
		/// Performs the creation of the Controls collection object
		/// </summary>
		/// <returns>A new instance of the GradientControlCollection, which derives from Control.ControlCollection</returns>
		protected override Control.ControlCollection CreateControlsInstance()
		{
			return new GradientControlCollection(this);
		}

		/// <summary>
		/// Takes a Hex number in the form of 0x00000000 and converts it to Color
		/// </summary>
		/// <param name="color">A Hex number in the form of 0x00000000</param>
		/// <returns>The Hex number converted to Color</returns>
		private Color ConvertToColor(int color)
		{
			int red, green, blue;
			// The int is read as 0xRRGGBB. Any higher byte is ignored and the resulting colour is
			// always opaque.
			blue = color & 0xFF;
			green = (color >> 8) & 0xFF;
			red = (color >> 0x10) & 0xFF;
			return Color.FromArgb(red, green, blue);
		}

		/// <summary>
		/// Finds the TabPage that the point falls in
		/// </summary>
		/// <param name="pt">A System.Drawing.Point</param>
		/// <returns>The TabPage that the Point ponints to</returns>
		internal GradientTabPage FindTab(Point pt)
		{
			// Tabs scrolled out or hidden are skipped, since their TabRect may still hold an old
			// position.
			for (int i = 0; i < TabPages.Count; i++)
			{
				if (TabPages[i].CanDraw)
					if (TabPages[i].TabRect.Contains(pt))
						return TabPages[i];
			}

			return null;
		}

		/// <summary>
		/// Raises the TabPageChanged event.
		/// </summary>
		/// <param name="e">A <see cref="TabPageChangedEventArgs" /> containing event data.</param>
		protected virtual void OnTabPageChanged(TabPageChangedEventArgs e)
		{
			if (tabPageSelectionChanged != null)
				tabPageSelectionChanged(e);
		}

		/// <summary>
		/// Raised when the TabPages collection changes
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">A CollectionChangeEvnetArgs instance containing the event data.</param>
		private void OnCollectionChanged(object sender, CollectionChangeEventArgs e)
		{
			GradientTabPage Page = (GradientTabPage)e.Element;

			if (e.Action == CollectionChangeAction.Add)
			{
				Controls.Add(Page);
				// The first page added becomes selected. Every later page starts hidden so that
				// only the selected page shows.
				if (SelectedTab == null || SelectedTab == Page)
				{
					SelectedTab = Page;
				}
				else
				{
					Page.Visible = false;
				}
				Page.GotFocus += new EventHandler(tabPage_GotFocus);
				Page.LostFocus += new EventHandler(tabPage_LostFocus);
				OnTabPageChanged(new TabPageChangedEventArgs(Page, GradientTabPageChangeTypes.Added));
			}
			else if (e.Action == CollectionChangeAction.Remove)
			{
				Controls.Remove(Page);
				// Removing any page resets the selection to the first remaining page, or to none
				// when the collection is empty.
				if (TabPages.Count > 0)
				{
					SelectedTab = TabPages[0];
				}
				else
				{
					SelectedTab = null;
				}
				Page.GotFocus -= new EventHandler(tabPage_GotFocus);
				Page.LostFocus -= new EventHandler(tabPage_LostFocus);
				OnTabPageChanged(new TabPageChangedEventArgs(Page, GradientTabPageChangeTypes.Removed));
			}
			else
			{
				OnTabPageChanged(new TabPageChangedEventArgs(Page, GradientTabPageChangeTypes.Changed));
			}
			CalculateTabSizes();
			CalculateTabPositions();
			Invalidate();
		}

		private void tabPage_GotFocus(object sender, EventArgs e)
		{
			Invalidate();
		}

		private void tabPage_LostFocus(object sender, EventArgs e)
		{
			Invalidate();
		}

		/// <summary>
		/// Handles the keyboard input for navigating the tabs
		/// when focus is in a tab.
		/// </summary>
		/// <param name="keyData">A System.Windows.Forms.Keys member.</param>
		/// <returns>true if the character was processed by the control; otherwise false.</returns>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Arrow keys switch tabs only while the selected page itself has focus. The cross-axis
			// arrows are swallowed so they do not move focus to another control.
			if (curTab != null && curTab.Focused)
			{
				if (Alignment == TabAlignment.Left || Alignment == TabAlignment.Right)
				{
					if (keyData == Keys.Up)
					{
						if (SelectedIndex > 0)
							SelectedIndex--;
					}
					else if (keyData == Keys.Down)
					{
						if (SelectedIndex < TabPages.Count - 1)
							SelectedIndex++;
					}
					else if(keyData == Keys.Left || keyData == Keys.Right)
					{
						return true;
					}
					else
					{
						return base.ProcessDialogKey(keyData);
					}
				}
				else
				{
					if (keyData == Keys.Left)
					{
						if (SelectedIndex > 0)
							SelectedIndex--;
					}
					else if (keyData == Keys.Right)
					{
						if (SelectedIndex < TabPages.Count - 1)
							SelectedIndex++;
					}
					else if (keyData == Keys.Up || keyData == Keys.Down)
					{
						return true;
					}
					else
					{
						return base.ProcessDialogKey(keyData);
					}
				}
				// Focus is put back on the newly selected page so that further arrow keys keep
				// switching tabs.
				curTab.Focus();
				return true;
			}

			return base.ProcessDialogKey(keyData);
		}
		#endregion

		#region Properties


		/// <summary>
		/// Gets the collection of TabPages for the current GradientTabControl
		/// </summary>
		[Category("Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("The TabPages in the TabControl.")]
		public GradientTabPageCollection TabPages
		{
			get
			{
				return _tabPages;
			}
		}

		/// <summary>
		/// Gets a collection of controls on the tab page
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Control.ControlCollection Controls
		{
			get
			{
				return base.Controls;
			}
		}

		/// <summary>
		/// Gets or sets the index for the currently selected tab.
		/// </summary>
		[DefaultValue(null)]
		[RefreshProperties(RefreshProperties.All)]
		[Browsable(false)]
		public int SelectedIndex
		{
			get
			{
				// The result is -1 when nothing is selected, as IndexOf returns -1 when the item
				// is not found.
				return TabPages.IndexOf(SelectedTab);
			}
			set
			{
				// An index out of range throws from the collection indexer.
				SelectedTab = TabPages[value];
			}
		}

		/// <summary>
		/// Gets or sets the currently selected tab
		/// </summary>
		[DefaultValue(null)]
		[RefreshProperties(RefreshProperties.All)]
		[Browsable(false)]
		public GradientTabPage SelectedTab
		{

			get
			{
				return curTab;
			}

			set
			{
				if (curTab == value)
					return;

				prevTab = curTab;
				if (prevTab != null)
					prevTab.Visible = false;

				// Assigning null while pages exist falls back to the first page, so a selection
				// exists whenever there are pages.
				if (value == null && TabPages.Count > 0)
				{
					curTab = TabPages[0];
				}
				else
				{
					curTab = value;
				}

				if (curTab != null)
				{
					curTab.Visible = true;
				}

				Invalidate();
				OnTabPageChanged(new TabPageChangedEventArgs(curTab, GradientTabPageChangeTypes.SelectionChanged));
			}
			
		}

		[DefaultValue(typeof(Size), "500,320")]
		[Browsable(true)]
		public new Size Size
		{
			get
			{
				return base.Size;
			}
			set
			{
				if (Size == value)
					return;

				base.Size = value;
			}
		}

		/// <summary>
		/// Determines where the tabs are drawn on the control.
		/// </summary>
		[DefaultValue(TabAlignment.Left)]
		[Category("Behavior")]
		[Description("Determines whether the tabs appear on the top, bottom, left, or right side of the control.")]
		public TabAlignment Alignment
		{
			get
			{
				return _alignment;
			}
			set
			{
				_alignment = value;
				CalculateTabSizes();
				CalculateTabPositions();
				Invalidate();
			}
		}

		/// <summary>
		/// The color to be drawn at the top of the background gradient for this control
		/// </summary>
		[Category("Appearance")]
		[Description("The color for the top of the gradient of the control.")]
		public Color BackgroundGradientTop
		{
			get
			{
				return _backgroundGradientTop;
			}
			set
			{
				_backgroundGradientTop = value;
			}
		}

		/// <summary>
		/// The color to be drawn at the bottom of the background gradient for this control
		/// </summary>
		[Category("Appearance")]
		[Description("The color for the bottom of the gradient of the control.")]
		public Color BackgroundGradientBottom
		{
			get
			{
				return _backgroundGradientBottom;
			}
			set
			{
				_backgroundGradientBottom = value;
			}
		}

		/// <summary>
		/// The color to be drawn at the top of the tabs gradient for this control
		/// </summary>
		[Category("Appearance")]
		[Description("The color for the top of the gradient of the tabs.")]
		public Color TabGradientTop
		{
			get
			{
				return _tabGradientTop;
			}
			set
			{
				_tabGradientTop = value;
			}
		}

		/// <summary>
		/// The color to be drawn at the bottom of the tabs gradient for this control
		/// </summary>
		[Category("Appearance")]
		[Description("The color for the bottom of the gradient of the tabs.")]
		public Color TabGradientBottom
		{
			get
			{
				return _tabGradientBottom;
			}
			set
			{
				_tabGradientBottom = value;
			}
		}

		/// <summary>
		/// The color top draw at the top of the gradient of a tab when the mouse is over it
		/// </summary>
		[Category("Appearance")]
		[Description("The color for the top of the gradient of the tab with the mouse over it.")]
		public Color TabHoverGradientTop
		{
			get
			{
				return _tabHoverGradientTop;
			}
			set
			{
				_tabHoverGradientTop = value;
			}
		}

		/// <summary>
		/// The color top draw at the bottom of the gradient of a tab when the mouse is over it
		/// </summary>
		[Category("Appearance")]
		[Description("The color for the bottom of the gradient of the tab with the mouse over it.")]
		public Color TabHoverGradientBottom
		{
			get
			{
				return _tabHoverGradientBottom;
			}
			set
			{
				_tabHoverGradientBottom = value;
			}
		}

		#endregion Properties

		#region Events

		/// <summary>
		/// Occures after the selected Tab Changes
		/// </summary>
		public event TabPageChangedHandler TabPageSelectionChanged
		{
			add
			{
				lock (this)
					tabPageSelectionChanged += value;
			}
			remove
			{
				lock (this)
					tabPageSelectionChanged -= value;
			}
		}

		#endregion Events

		#region Overrides
		protected override void OnClientSizeChanged(EventArgs e)
		{
			base.OnClientSizeChanged(e);
			if (curTab != null)
			{
				// Toggling Visible makes the docked page lay itself out again at the new client
				// size.
				curTab.Visible = false;
				curTab.Visible = true;
			}
		}

		public void SetTabPageBackColors(Color color)
		{
			foreach (GradientTabPage page in TabPages)
			{
				page.BackColor = color;
			}
			Invalidate();
		}
		#endregion Overrides

		#region Event Handlers

		#region Button

		private void rightScrollButton_MouseUp(object sender, MouseEventArgs e)
		{
			rightScrollButton.Image = Resources.RightArrow;
		}

		private void leftScrollButton_MouseUp(object sender, MouseEventArgs e)
		{
			leftScrollButton.Image = Resources.LeftArrow;
		}

		private void rightScrollButton_MouseDown(object sender, MouseEventArgs e)
		{
			rightScrollButton.Image = Resources.RightArrowSelected;
		}

		private void leftScrollButton_MouseDown(object sender, MouseEventArgs e)
		{
			leftScrollButton.Image = Resources.LeftArrowSelected;
		}

		internal void rightScrollButton_Click(object sender, EventArgs e)
		{
			// firstTab can rise only to the last index; CalculateTabPositions then moves it back
			// if the strip would end in empty space.
			if (firstTab < TabPages.Count - 1)
			{
				firstTab++;
			}

			// Scrolling moves tab rectangles, so any pending hover is dropped rather than drawn at
			// a stale position.
			mouseOverTab = null;
			CalculateTabPositions();
			Invalidate();
		}

		internal void leftScrollButton_Click(object sender, EventArgs e)
		{
			if (firstTab > 0)
			{
				firstTab--;
			}

			mouseOverTab = null;
			CalculateTabPositions();
			Invalidate();
		}
		#endregion Button

		#endregion Event Methods

		#region Drawing

		private void CalculateTabSizes()
		{
			// Sizing stops if the first page has no text, so tabs keep their earlier sizes.
			// Untitled later pages are skipped and keep their old TabRect; OnPaint skips a tab not
			// sized yet.
			if (TabPages.Count == 0 || TabPages[0].Text.Equals(string.Empty))
				return;

			// maxTextSize is not reset here, so it only grows; the font handler clears it first so
			// that a smaller font can shrink the tabs.
			maxTabSize.Width = maxTabSize.Height = 0;

			for (int i = 0; i < TabPages.Count; i++)
			{
				if (!TabPages[i].Text.Equals(string.Empty))
				{
					Size TextSize = TextRenderer.MeasureText(TabPages[i].Text, Font, 
						new Size(int.MaxValue, int.MaxValue));
					TabPages[i].TextSize = TextSize;

					if (TextSize.Width > maxTextSize.Width)
						maxTextSize.Width = TextSize.Width;

					if (TextSize.Height > maxTextSize.Height)
						maxTextSize.Height = TextSize.Height;
				}
			}

			maxTabSize.Width = maxTextSize.Width + TAB_MARGIN;
			// The extra 10 pixels give 5 pixels of vertical padding above and below the text.
			maxTabSize.Height = maxTextSize.Height + 10;

			//Account for extra space at the top if the tabs are on the left or rght
			switch (Alignment)
			{
				case TabAlignment.Top:
					DockPadding.Top = DOCK_MARGIN + maxTabSize.Height;
					DockPadding.Bottom = DOCK_MARGIN;
					DockPadding.Left = DOCK_MARGIN;
					DockPadding.Right = DOCK_MARGIN;
					break;
				case TabAlignment.Bottom:
					DockPadding.Top = DOCK_MARGIN;
					DockPadding.Bottom = DOCK_MARGIN + maxTabSize.Height;
					DockPadding.Left = DOCK_MARGIN;
					DockPadding.Right = DOCK_MARGIN;
					break;
				case TabAlignment.Left:
					DockPadding.Top = DOCK_MARGIN;
					DockPadding.Bottom = DOCK_MARGIN;
					DockPadding.Left = DOCK_MARGIN + maxTabSize.Width;
					DockPadding.Right = DOCK_MARGIN;
					break;
				case TabAlignment.Right:
					DockPadding.Top = DOCK_MARGIN;
					DockPadding.Bottom = DOCK_MARGIN;
					DockPadding.Left = DOCK_MARGIN;
					DockPadding.Right = DOCK_MARGIN + maxTabSize.Width;
					break;
			}

			for (int i = 0; i < TabPages.Count; i++)
			{
				if (TabPages[i].Text != string.Empty)
				{
					if (Alignment == TabAlignment.Top || Alignment == TabAlignment.Bottom)
					{
						// Only top and bottom tabs get a width that fits their own text; side tabs
						// share the widest width so they form one even column.
						TabPages[i].TabRect = new Rectangle(0, 0, 
							TabPages[i].TextSize.Width + TAB_MARGIN, maxTabSize.Height);
					}
					else
					{
						TabPages[i].TabRect = new Rectangle(0, 0, maxTabSize.Width, maxTabSize.Height);
					}
				}
			}
		}

		private void CalculateTabPositions()
		{
			if (TabPages.Count == 0)
				return;

			int tabWidthSum = 0;

			// Calculate positions for the Tabs and position the scroll buttons
			// accordingly if not all Tabs fit into the control's window
			if (Alignment == TabAlignment.Top || Alignment == TabAlignment.Bottom)
			{
				int maxTabContainerWidth = Width - TAB_MARGIN;
				int totalTabWidth = 0;

				for (int i = 0; i < TabPages.Count; i++)
				{
					TabPages[i].CanDraw = true;
					totalTabWidth += TabPages[i].TabRect.Width + TAB_MARGIN;
				}

				// Check if all Tabs fit into the control's width
				// (TAB_MARGIN is added for the calculation,
				// so we have to subtract it at this point again)
				if (totalTabWidth - TAB_MARGIN <= maxTabContainerWidth)
				{
					leftScrollButton.Visible = false;
					rightScrollButton.Visible = false;
					firstTab = 0;
				}
				else
				{
					for (int i = 0; i < TabPages.Count; i++)
					{
						if (i < firstTab)
						{
							TabPages[i].CanDraw = false;
						}
						else
						{
							// Hide tab if it isn't fully visible (with scroll buttons when needed)
							if (tabWidthSum + TabPages[i].TabRect.Width + DOCK_MARGIN <
							    maxTabContainerWidth - leftScrollButton.Width - rightScrollButton.Width)
								TabPages[i].CanDraw = true;
							else
								TabPages[i].CanDraw = false;

							tabWidthSum += (TabPages[i].TabRect.Width + TAB_MARGIN);
						}
					}
					
					// Special case:
					// Check if first tab isn't selected and last tab is empty space
					// If this is the case, we have to readapt the first tab so the last tab is filled
					if (firstTab != 0 && TabPages[TabPages.Count - 1].CanDraw == true)
					{
						for (int i = firstTab - 1; i >= 0; i--)
						{
							// Walk backwards from the old first tab and pull earlier tabs into the
							// strip while they still fit, so scrolling right never leaves empty
							// space after the last tab. Stop at the first tab that does not fit.
							if (tabWidthSum + TabPages[i].TabRect.Width + DOCK_MARGIN <
							    maxTabContainerWidth - leftScrollButton.Width - rightScrollButton.Width)
							{
								TabPages[i].CanDraw = true;
								firstTab = i;
								tabWidthSum += (TabPages[i].TabRect.Width + TAB_MARGIN);
							}
							else
								break;
						}
					}
					
					// Set the scrolling button positions
					if (Alignment == TabAlignment.Top)
					{
						leftScrollButton.Location = new Point(Width - DOCK_MARGIN - rightScrollButton.Size.Width
						                          - leftScrollButton.Size.Width,
						            DOCK_MARGIN + (maxTabSize.Height - leftScrollButton.Size.Height) / 2);
						
						rightScrollButton.Location = new Point(Width - DOCK_MARGIN - rightScrollButton.Size.Width,
						            DOCK_MARGIN + (maxTabSize.Height - rightScrollButton.Size.Height) / 2);
					}
					else
					{
						leftScrollButton.Location = new Point(Width - DOCK_MARGIN - rightScrollButton.Size.Width
						                          - leftScrollButton.Size.Width,
						            this.Size.Height - DOCK_MARGIN
						            - (maxTabSize.Height - leftScrollButton.Size.Height) / 2
						            - rightScrollButton.Size.Height);
						
						rightScrollButton.Location = new Point(Width - DOCK_MARGIN - rightScrollButton.Size.Width,
						            this.Size.Height - DOCK_MARGIN
						            - (maxTabSize.Height - rightScrollButton.Size.Height) / 2
						            - rightScrollButton.Size.Height);
					}
					
					leftScrollButton.Visible = true;
					rightScrollButton.Visible = true;

					//Enable or disable the scroll buttons depending on wether we
					//have scrolled out all the way
					if (firstTab == 0)
					{
						leftScrollButton.Enabled = false;
					}
					else
					{
						leftScrollButton.Enabled = true;
					}

					if (TabPages[TabPages.Count - 1].CanDraw)
					{
						rightScrollButton.Enabled = false;
					}
					else
					{
						rightScrollButton.Enabled = true;
					}
				}
				
				tabWidthSum = 0;
			}
			else
			{
				int maxTabContainerHeight = Height - TAB_MARGIN;
				int totalTabHeight = 0;

				for (int i = 0; i < TabPages.Count; i++)
				{
					TabPages[i].CanDraw = true;
					totalTabHeight += (TabPages[i].TabRect.Height + TAB_MARGIN);
				}

				// Check if all Tabs fit into the control's height
				// (TAB_MARGIN is added for the calculation,
				// so we have to subtract it at this point again)
				if (totalTabHeight - TAB_MARGIN <= maxTabContainerHeight)
				{
					leftScrollButton.Visible = false;
					rightScrollButton.Visible = false;
					firstTab = 0;
				}
				else
				{
					for (int i = 0; i < TabPages.Count; i++)
					{
						if (i < firstTab)
						{
							TabPages[i].CanDraw = false;
						}
						else
						{
							// Hide tab if it isn't fully visible (with scroll buttons when needed)
							if (tabWidthSum + TabPages[i].TabRect.Height + DOCK_MARGIN
							    < maxTabContainerHeight - leftScrollButton.Height)
								TabPages[i].CanDraw = true;
							else
								TabPages[i].CanDraw = false;

							tabWidthSum += (TabPages[i].TabRect.Height + TAB_MARGIN);
						}
					}
					
					// Special case:
					// Check if first tab isn't selected and last tab is empty space
					// If this is the case, we have to readapt the first tab so the last tab is filled
					if (firstTab != 0 && TabPages[TabPages.Count - 1].CanDraw == true)
					{
						for (int i = firstTab - 1; i >= 0; i--)
						{
							if (tabWidthSum + TabPages[i].TabRect.Height + DOCK_MARGIN
							    < maxTabContainerHeight
							    - leftScrollButton.Height)
							{
								TabPages[i].CanDraw = true;
								firstTab = i;
								tabWidthSum += (TabPages[i].TabRect.Height + TAB_MARGIN);
							}
							else
								break;
						}
					}
					
					// Set the scrolling button positions
					if (Alignment == TabAlignment.Left)
					{
						leftScrollButton.Location = new Point(DOCK_MARGIN + maxTabSize.Width
							- rightScrollButton.Size.Width - leftScrollButton.Size.Width,
							this.Height - DOCK_MARGIN - leftScrollButton.Size.Height);

						rightScrollButton.Location = new Point(DOCK_MARGIN + maxTabSize.Width
							- rightScrollButton.Size.Width,
							this.Height - DOCK_MARGIN - leftScrollButton.Size.Height);
					}
					else
					{
						leftScrollButton.Location = new Point(this.Width - DOCK_MARGIN - rightScrollButton.Size.Width
							- leftScrollButton.Size.Width,
							this.Height - DOCK_MARGIN - leftScrollButton.Size.Height);

						rightScrollButton.Location = new Point(this.Width -
							DOCK_MARGIN - rightScrollButton.Size.Width,
							this.Height - DOCK_MARGIN - leftScrollButton.Size.Height);
					}
					
					leftScrollButton.Visible = true;
					rightScrollButton.Visible = true;
					
					//Enable or disable the scroll buttons depending on wether we
					//have scrolled out all the way
					if (firstTab == 0)
					{
						leftScrollButton.Enabled = false;
					}
					else
					{
						leftScrollButton.Enabled = true;
					}

					if (TabPages[TabPages.Count - 1].CanDraw)
					{
						rightScrollButton.Enabled = false;
					}
					else
					{
						rightScrollButton.Enabled = true;
					}
				}
				
				tabWidthSum = 0;
			}

			// Positions are assigned only to the contiguous run of drawable tabs starting at
			// firstTab. The loop stops at the first tab that cannot be drawn, and tabs outside the
			// run keep their old TabRect.
			for (int i = firstTab; i < TabPages.Count && TabPages[i].CanDraw; i++)
			{
				if (Alignment == TabAlignment.Top || Alignment == TabAlignment.Bottom)
				{
					if (Alignment == TabAlignment.Top)
					{
						TabPages[i].TabRect = new Rectangle(DOCK_MARGIN + tabWidthSum, DOCK_MARGIN,
						                                    TabPages[i].TabRect.Width, maxTabSize.Height);
					}
					else
					{
						TabPages[i].TabRect = new Rectangle(DOCK_MARGIN + tabWidthSum,
						                                    Height - DOCK_MARGIN - maxTabSize.Height,
						                                    TabPages[i].TabRect.Width, maxTabSize.Height);
					}
					// tabWidthSum was reset to 0 after the fit check, so here it holds the running
					// x offset of the tabs placed so far, each followed by TAB_MARGIN.
					tabWidthSum += (TAB_MARGIN + TabPages[i].TabRect.Width);
				}
				else
				{
					if (Alignment == TabAlignment.Left)
					{
						TabPages[i].CanDraw = true;
						// Side tabs are stacked by their offset from firstTab, so the first
						// visible tab always sits at DOCK_MARGIN. For example, with text height 16
						// the tab height is 26 and the third visible tab starts at 3 + 2 * 32 =
						// 67.
						TabPages[i].TabRect = new Rectangle(DOCK_MARGIN, DOCK_MARGIN + (i - firstTab) * (TAB_MARGIN + maxTabSize.Height),
							maxTabSize.Width, maxTabSize.Height);
					}
					else
					{
						TabPages[i].CanDraw = true;
						TabPages[i].TabRect = new Rectangle(Width - DOCK_MARGIN - maxTabSize.Width, DOCK_MARGIN + (i - firstTab) * (TAB_MARGIN + maxTabSize.Height),
							maxTabSize.Width, maxTabSize.Height);
					}
				}
			}
		}

		/// <summary>
		/// Creates a GraphicsPath that contains the outline for a "XP Style" tab
		/// </summary>
		/// <param name="rect">The Rectangle to base the tab path on</param>
		/// <returns>A GraphicsPath representing the outline of the tab</returns>
		private GraphicsPath GetXPStylePath(Rectangle rect)
		{
			GraphicsPath gfx = new GraphicsPath();
			Point[] points;

			int tabX = rect.X;
			int tabY = rect.Y;
			int tabWidth = rect.Width;
			int tabHeight = rect.Height;

			// The outline is stretched by one pixel toward the page, and for bottom and right it
			// is also shifted 2 pixels away, so the tab's outline meets the page area.
			switch (Alignment)
			{
				case TabAlignment.Top:
					tabHeight += 1;
					break;
				case TabAlignment.Bottom:
					tabY -= 2;
					tabHeight += 1;
					break;
				case TabAlignment.Left:
					tabWidth += 1;
					break;
				case TabAlignment.Right:
					tabX -= 2;
					tabWidth += 1;
					break;
			}

			// The twelve points trace a rectangle with each corner cut by one pixel, giving the
			// small rounded-corner look.
			points = new Point[]
				{
					new Point(tabX + 1, tabY),
					new Point(tabX + tabWidth - 1, tabY),
					new Point(tabX + tabWidth - 1, tabY + 1),
					new Point(tabX + tabWidth, tabY + 1),
					new Point(tabX + tabWidth, tabY + tabHeight - 1),
					new Point(tabX + tabWidth - 1, tabY + tabHeight - 1),
					new Point(tabX + tabWidth - 1, tabY + tabHeight),
					new Point(tabX + 1, tabY + tabHeight),
					new Point(tabX + 1, tabY + tabHeight - 1),
					new Point(tabX, tabY + tabHeight - 1),
					new Point(tabX, tabY + 1),
					new Point(tabX + 1, tabY + 1)
				};

			gfx.AddLines(points);
			return gfx;
		}

		#endregion Drawing

		#region Overrides
		/// <summary>
		/// The whole surface is repainted into the back buffer in OnPaint, so the base background
		/// erase is skipped to avoid flicker.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			//Don't draw if there's nothing in the clip
			Rectangle clipRect = e.ClipRectangle;

			// There is nothing to repaint when the clip is empty, so the work is skipped.
			if (clipRect.IsEmpty)
				return;

			//Setup a nice Smoothing mode for this control's Drawing
			ManagedBackBuffer.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

			//Draw a gradient background for this control
			using (LinearGradientBrush gb =
				new LinearGradientBrush(new Rectangle(new Point(0, 0), Size),
				_backgroundGradientTop, _backgroundGradientBottom, LinearGradientMode.Vertical))
			ManagedBackBuffer.Graphics.FillRectangle(gb, new Rectangle(new Point(0, 0), Size));

			for (int i = firstTab; i < TabPages.Count; i++)
			{
				//Don't draw a tab that shouldn't be shown, nor one not sized yet (an untitled page)
				if (TabPages[i].CanDraw && TabPages[i].TabRect.Width > 0 && TabPages[i].TabRect.Height > 0)
				{
					//Draw our tab
					if (TabPages[i].Equals(curTab))
					{
						//Draw a gradient on the tab
						using (LinearGradientBrush gb =
							new LinearGradientBrush(TabPages[i].TabRect, _tabGradientTop,
							_tabGradientBottom, LinearGradientMode.Vertical))
						{
							ManagedBackBuffer.Graphics.FillRectangle(gb, TabPages[i].TabRect);
						}

						//Draw a outline for the tab
						using (GraphicsPath gfx = GetXPStylePath(TabPages[i].TabRect))
						{
							using (Pen p = new Pen(Color.Black))
							{
								ManagedBackBuffer.Graphics.DrawPath(p, gfx);
							}
						}

						//Draw a focus indicator if this tab has focus
						if (TabPages[i].Focused)
						{
							using (Pen p = new Pen(Color.Gray))
							{
								p.DashStyle = DashStyle.Dash;
								Rectangle r = TabPages[i].TabRect;
								ManagedBackBuffer.Graphics.DrawRectangle(p, r.X + 3, r.Y + 3,
									r.Width - 6, r.Height - 6); 
							}
						}
					}

					//Check for a mouse over tab and draw it's hower effect
					if (mouseOverTab != null && TabPages[i].Equals(mouseOverTab) && mouseOverTab != curTab)
					{
						// hoverOnAlpha rises from 0 to 255 on the timer, so the hover gradient
						// fades in. The selected tab is never overlaid.
						using (LinearGradientBrush gb =
							new LinearGradientBrush(mouseOverTab.TabRect, Color.FromArgb(hoverOnAlpha, _tabHoverGradientTop),
							Color.FromArgb(hoverOnAlpha, _tabHoverGradientBottom), LinearGradientMode.Vertical))
						{
							ManagedBackBuffer.Graphics.FillRectangle(gb, mouseOverTab.TabRect);
						}
						using (GraphicsPath gfx = GetXPStylePath(mouseOverTab.TabRect))
						{
							using (Pen p = new Pen(Color.Black))
							{
								ManagedBackBuffer.Graphics.DrawPath(p, gfx);
							}
						}
					}

					//Check for a mouse off tab and draw it's hower off effect
					if (prevMouseOverTab != null && TabPages[i].Equals(prevMouseOverTab) && prevMouseOverTab != curTab)
					{
						using (LinearGradientBrush gb =
							new LinearGradientBrush(prevMouseOverTab.TabRect, Color.FromArgb(hoverOffAlpha, _tabHoverGradientTop),
							Color.FromArgb(hoverOffAlpha, _tabHoverGradientBottom), LinearGradientMode.Vertical))
						{
							ManagedBackBuffer.Graphics.FillRectangle(gb, prevMouseOverTab.TabRect);
						}
						// At alpha 0 the fade-out is finished, so the outline is no longer drawn
						// and the tab returns to the plain background.
						if (hoverOffAlpha > 0)
						{
							using (GraphicsPath gfx = GetXPStylePath(prevMouseOverTab.TabRect))
							{
								using (Pen p = new Pen(Color.Black))
								{
									ManagedBackBuffer.Graphics.DrawPath(p, gfx);
								}
							}
						}
					}
					
					//Draw the tab text
					int x = 0;

					if (Alignment == TabAlignment.Left || Alignment == TabAlignment.Right)
					{
						Rectangle tabRect = TabPages[i].TabRect;
						// Side tabs all share maxTabSize.Width, so the text column is centred on
						// the widest label plus 2 pixels rather than on each label; every label
						// starts at the same x.
						x = tabRect.X + (maxTabSize.Width - maxTextSize.Width) / 2 + 2;
					}
					else
					{
						Rectangle tabRect = TabPages[i].TabRect;
						// Top and bottom tabs are sized to their own text plus TAB_MARGIN, so
						// (TabRect.Width - TextSize.Width) / 2 is always TAB_MARGIN / 2 = 3 pixels
						// from the tab's left edge.
						x = tabRect.X + (TabPages[i].TabRect.Width - TabPages[i].TextSize.Width) / 2;
					}

					// Vertical centring uses the tallest text, so labels line up on one baseline;
					// with maxTabSize.Height = maxTextSize.Height + 10 the offset is 5.
					int y = TabPages[i].TabRect.Y + (maxTabSize.Height - maxTextSize.Height) / 2;

					TextRenderer.DrawText(ManagedBackBuffer.Graphics, TabPages[i].Text, Font,
						new Point(x, y), Color.Black, TextFormatFlags.NoPrefix);
				}
			}
			// Everything is composed off-screen and then copied in one step to the screen, so the
			// tabs never appear half drawn.
			ManagedBackBuffer.Render(e.Graphics);
		}

		/// <summary>
		/// The back buffer must match the control's size, so it is reallocated on every resize.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			CalculateTabPositions();

			if (ManagedBackBuffer != null)
				ManagedBackBuffer.Dispose();

			// MaximumBuffer is set just above the client size, one pixel larger each way, so the
			// allocation fits.
			GraphicManager.MaximumBuffer = new Size(Width + 1, Height + 1);

			// A zero width or height is bumped to 1, because an empty rectangle cannot back a
			// buffer.
			if (Width == 0)
			{
				if (Height == 0)
				{
					ManagedBackBuffer = GraphicManager.Allocate(Graphics.FromHwnd(IntPtr.Zero), new Rectangle(0, 0, 1, 1));
				}
				else
				{
					ManagedBackBuffer = GraphicManager.Allocate(Graphics.FromHwnd(IntPtr.Zero), new Rectangle(0, 0, 1, Height));
				}
			}
			else if (Height == 0)
			{
				ManagedBackBuffer = GraphicManager.Allocate(Graphics.FromHwnd(IntPtr.Zero), new Rectangle(0, 0, Width, 1));
			}
			else
			{
				ManagedBackBuffer = GraphicManager.Allocate(Graphics.FromHwnd(IntPtr.Zero), new Rectangle(0, 0, Width, Height));
			}


			// Refresh repaints straight away so the new buffer is filled before it is shown.
			Refresh();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;

			GradientTabPage clickedTab = FindTab(e.Location);

			if (clickedTab != null)
			{
				SelectedTab = clickedTab;
				mouseOverTab = null;
				hoverOnTimer.Stop();
				hoverOnTimerRunning = false;
				clickedTab.Focus();
				Invalidate();
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			GradientTabPage moveTab = FindTab(e.Location);

			if (moveTab != null && moveTab != mouseOverTab)
			{
				// If the fade-in was still running on another tab, invalidating lets that tab be
				// redrawn without its half-faded highlight.
				if (hoverOnTimerRunning && mouseOverTab != null)
					Invalidate();

				mouseOverTab = moveTab;
				hoverOnAlpha = 0;
				hoverOnTimerRunning = true;
				hoverOnTimer.Start();
			}
			else if (moveTab == null && mouseOverTab != null)
			{
				if (hoverOffTimerRunning && prevMouseOverTab != null)
					Invalidate();

				prevMouseOverTab = mouseOverTab;
				mouseOverTab = null;
				hoverOnTimer.Stop();
				// The fade-out starts fully opaque, at byte.MaxValue = 255, and steps down to 0.
				hoverOffAlpha = byte.MaxValue;
				hoverOffTimerRunning = true;
				hoverOffTimer.Start();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			if (hoverOffTimerRunning && prevMouseOverTab != null)
				Invalidate();

			prevMouseOverTab = mouseOverTab;
			mouseOverTab = null;
			hoverOnTimer.Stop();
			hoverOffAlpha = byte.MaxValue;
			hoverOffTimerRunning = true;
			hoverOffTimer.Start();
		}

		#endregion

		#region Timer

		private void HoverOnTimer_Tick(object sender, EventArgs e)
		{
			// Each 10 ms tick adds 10, so a full fade takes about 26 ticks. The value is clamped
			// at 255 because Color.FromArgb rejects alpha values above 255.
			hoverOnAlpha += 10;

			if (hoverOnAlpha > 255)
			{
				hoverOnAlpha = 255;
				hoverOnTimerRunning = false;
				hoverOnTimer.Stop();
			}

			if (mouseOverTab != null)
				Invalidate();
		}

		private void HoverOffTimer_Tick(object sender, EventArgs e)
		{
			hoverOffAlpha -= 10;

			// The value is clamped at 0 for the same reason; Color.FromArgb rejects negative
			// alpha.
			if (hoverOffAlpha < 0)
			{
				hoverOffAlpha = 0;
				hoverOffTimerRunning = false;
				hoverOffTimer.Stop();
			}

			if (prevMouseOverTab != null)
				Invalidate();
		}
		#endregion Timer

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Pages are disposed explicitly here, and any already disposed are skipped.
				foreach (GradientTabPage page in TabPages)
				{
					if (page != null && !page.IsDisposed)
						page.Dispose();
				}
				if (ManagedBackBuffer != null)
					ManagedBackBuffer.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Dispose
	}
}

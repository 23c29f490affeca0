/*
 * Provides a tab page for the gradient tab control, plus its designer. The page is a
 * double-buffered, user-painted panel that fills its parent and can host a display control. It
 * raises Changed whenever its Text caption really changes. The designer draws a dashed outline and
 * lets the page sit only inside a GradientTabControl.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;

namespace Cyretix.DVDProfilerControls {

	[ToolboxItem(false)]
	[DefaultEvent("Changed")]
	[DefaultProperty("Text")]
	[Designer(typeof(GradientTabPageDesigner))]
	public class GradientTabPage : Panel {
		private EventHandler _changed;
		private IContainer components;

		/// <summary>
		/// Raised through OnChanged, which the Text setter calls only when the new caption differs
		/// from the stored one.
		/// </summary>
		public event EventHandler Changed
		{
		add { _changed += value; }
		remove { _changed -= value; }
		}

		[Browsable(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new Size Size
		{
		get {
			return base.Size;
		}
		set {
			base.Size = value;
		}
		}

		internal Rectangle TabRect
		{
		get {
			return _tabRect;
		}
		set {
			_tabRect = value;
		}
		}

		private Rectangle _tabRect = Rectangle.Empty;

		[DefaultValue("Name")]
		[Browsable(true)]
		public string Text 
		{
		get {
			return _text;
		}
		set {
			// Equal strings return early, so repeating a caption raises no event. Because _text
			// starts empty, setting an empty caption raises nothing.
			if (_text == value)
				return;

			_text = value;
			OnChanged();
		}
		}

		private string _text = string.Empty;

		[Browsable(false)]
		internal bool CanDraw
		{
		get {
			return _canDraw;
		}
		set {
			_canDraw = value;
		}
		}

		private bool _canDraw = true;

		[Browsable(false)]
		internal Size TextSize
		{
		get {
			return _textSize;
		}
		set {
			_textSize = value;
		}
		}
		private Size _textSize = new Size(0,0);

		public GradientTabPage()
		: this(string.Empty, null) {}

		public GradientTabPage(Control displayControl)
		: this(string.Empty, displayControl) {}

		public GradientTabPage(string caption, Control displayControl)
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.ContainerControl, true);
			SetStyle(ControlStyles.Selectable, true);

			Visible = true;
			Dock = DockStyle.Fill;
			TabIndex = 0;
			TabStop = true;

			CanDraw = true;

			BackColor = Color.AliceBlue;

			// Runs before the display control is added, so the caption is settled before any child
			// exists.
			UpdateText(caption, displayControl);

			if (displayControl != null)
				{
				Controls.Add(displayControl);
				}
		}

		/// <summary>
		/// An empty or null caption with a control takes that control's Text, and any other
		/// non-null caption is used as given. A null caption with no control gives an empty string.
		/// For example, an empty caption with a button labelled Save gives Save.
		/// </summary>
		private void UpdateText(string caption, Control displayControl)
		{
			if (string.IsNullOrEmpty(caption) && displayControl != null)
				{
				Text = displayControl.Text;
				}
			else if (caption != null)
				{
				Text = caption;
				}
			else
				{
				Text = string.Empty;
				}
		}

		protected internal virtual void OnChanged()
		{
			if (_changed != null)
				_changed(this, EventArgs.Empty);
		}

		public override string ToString()
		{
			return Text;
		}

		private int _lowestTabIndex = -1;
		private int _highestTabIndex = -1;

		/// <summary>
		/// Rescans every child on each add and keeps the smallest and largest TabIndex among
		/// tab-stop children; -1 means none has been seen yet. Children at 3 and then 1 give lowest
		/// 1 and highest 3.
		/// </summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			foreach (Control child in Controls)
				if (child.TabStop)
					{
					if (child.TabIndex < _lowestTabIndex || _lowestTabIndex == -1)
						_lowestTabIndex = child.TabIndex;

					if (child.TabIndex > _highestTabIndex)
						_highestTabIndex = child.TabIndex;
					}

			base.OnControlAdded(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				{
				components.Dispose();
				}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}
	}

	// Designer for the GradientTabPage: hides layout properties and paints a dashed border at design time.
	class GradientTabPageDesigner : ParentControlDesigner
	{
		public override void Initialize(System.ComponentModel.IComponent component)
		{
			base.Initialize(component);
			// The as cast leaves panelMain null for any other component, and OnPaintAdornments
			// then draws nothing.
			this.panelMain = (component as GradientTabPage);
		}

		protected override void PreFilterProperties(System.Collections.IDictionary properties)
		{
			base.PreFilterProperties(properties);

			// Clean unwanted properties from the Properties Control at design-time.
			properties.Remove("Anchor");
			properties.Remove("AutoSize");
			properties.Remove("AutoSizeMode");
			properties.Remove("Dock");
			properties.Remove("Enabled");
			properties.Remove("Location");
			properties.Remove("MaximumSize");
			properties.Remove("MinimumSize");
			properties.Remove("TabIndex");
			properties.Remove("TabStop");
			properties.Remove("Visible");
		}

		public override System.Windows.Forms.Design.SelectionRules SelectionRules
		{
			get
			{
				// Do not allow the user to select this tab.
				return SelectionRules.None;
			}
		}

		public override IList SnapLines
		{
			get
			{
				return base.SnapLines;
			}
		}

		public override bool CanBeParentedTo(IDesigner parentDesigner)
		{
			// Make sure this tab can live only inside the GradientTabControl.
			return (parentDesigner.Component is GradientTabControl);
		}

		protected override void OnPaintAdornments(PaintEventArgs pe)
		{
			// Paint a dashed border around our tab.
			if (panelMain != null)
				{
				using (Pen gridPen = new Pen(SystemColors.ControlDark))
					{
					gridPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
					// Width - 1 and Height - 1 keep the outline inside the page, because
					// DrawRectangle covers one pixel more than its size. A 200 by 100 page gets
					// its right edge at x 199 and its bottom edge at y 99.
					pe.Graphics.DrawRectangle(gridPen, 0, 0, panelMain.Width - 1, panelMain.Height - 1);
					}
				}
		}

		private GradientTabPage panelMain;
	}
}

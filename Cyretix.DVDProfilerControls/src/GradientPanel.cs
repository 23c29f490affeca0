/*
 * Panel that fills its whole client area with a vertical gradient from ColorTop at the top to
 * ColorBottom at the bottom, black over wheat by default. The constructor hands all drawing to
 * OnPaint. ConvertToColor is a helper for subclasses that turns a packed integer into an opaque
 * color.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Cyretix.DVDProfilerControls {
    public class GradientPanel : Panel
    {
        private IContainer components;
        private Color _colorTop = Color.Black;
        private Color _colorBottom = Color.Wheat;

        public GradientPanel()
        {
            InitializeComponent();

            // UserPaint with AllPaintingInWmPaint means the base background is never painted, so
            // OnPaint draws everything; ResizeRedraw repaints the whole panel on resize because
            // the gradient spans the full client height.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        /// <summary>
        /// Reads a packed 0xRRGGBB value: bits 16-23 give red, 8-15 green and 0-7 blue, and higher
        /// bits are dropped. The result is opaque, so 0x336699 gives red 51, green 102, blue 153.
        /// </summary>
        protected Color ConvertToColor(int color)
        {
            int iR;
            int iG;
            int iB;
            Color objReturn;

            iR = color >> 16;
            iR = iR & 255;

            iG = color >> 8;
            iG = iG & 255;

            iB = color;
            iB = iB & 255;

            objReturn = Color.FromArgb(iR, iG, iB);

            return objReturn;
        }

        [Category("Appearance"), Description("The color to use for the top portion of the gradient fill of the component.")]
        public Color ColorTop
        {
            get { return _colorTop; }
            set { _colorTop = value; }
        }

        [Category("Appearance"), Description("The color to use for the bottom portion of the gradient fill of the component.")]
        public Color ColorBottom
        {
            get { return _colorBottom; }
            set { _colorBottom = value; }
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // An empty invalid region needs no drawing, so no brush is created.
            if (pe.ClipRectangle.IsEmpty == true)
                return;

            using (Brush gradient = new LinearGradientBrush(ClientRectangle, _colorTop, _colorBottom, LinearGradientMode.Vertical))
            {
                pe.Graphics.FillRectangle(gradient, ClientRectangle);
            }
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
}

/*
 * Base window for plugin forms that paints its background with a color from the host API and
 * measures rendered text. The API constructor chains to the parameterless one, so designer
 * components exist before the color is read, and Dispose later releases them.
 */
using System;
using Valsafen.DVDProfilerPlugin;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Cyretix.DatabaseQuery
{
    [ComVisible(false)]
    public class DVDProfilerForm : Form
    {
        protected IDVDProfilerAPI DVDProfilerAPI;

        private System.ComponentModel.IContainer components;

        public DVDProfilerForm()
        {
            InitializeComponent();
        }

        public DVDProfilerForm(IDVDProfilerAPI dvdProfilerAPI)
			: this()
        {
            DVDProfilerAPI = dvdProfilerAPI;

            int color = DVDProfilerAPI.GetInterfaceColor(0);
            BackColor = ConvertToColor(color);
        }

        public static Size StringSize(Graphics graphics, String text, Font font)
        {
            if (!string.IsNullOrEmpty(text))
            {
                CharacterRange[] ranges = { new CharacterRange(0, text.Length) };

                // A very large layout box keeps typical text from wrapping or clipping during
                // measurement.
                RectangleF layout = new RectangleF(0, 0, 100000, 100000);

                StringFormat format = new StringFormat();
                format.SetMeasurableCharacterRanges(ranges);

                var regions = new Region[1];
                regions = graphics.MeasureCharacterRanges(text, font, layout, format);

                var bounds = regions[0].GetBounds(graphics);

                // Adding 0.5 before truncating rounds each dimension to the nearest integer, e.g.
                // 12.6 becomes 13 and 12.4 becomes 12.
                return new Size((int)(bounds.Width + 0.5), (int)(bounds.Height + 0.5));
            }
            return new Size(0, 0);
        }

		protected Color ConvertToColor(int color)
		{
			// Bits 16–23 give red, 8–15 green and 0–7 blue; the top byte is dropped and the color
			// is opaque, e.g. 0x336699 gives (0x33, 0x66, 0x99).
			return Color.FromArgb(((color >> 0x10) & 0xFF),
								   ((color >> 8) & 0xFF),
									(color & 0xFF));
		}

        protected override void Dispose(bool disposing)
        {
            bool isDisposing = disposing && (components != null);
            if (isDisposing)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "DVDProfilerForm";
        }
        #endregion
    }
}

using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// Provides a <see cref="ToolStrip"/> derived control with enhanced
    /// functionality.
    /// </summary>
    [ ComVisibleAttribute(false) ]
    public class ToolStripEx : ToolStrip
    {
        private ToolTip toolTip = new ToolTip();

        private bool clickThrough = true;
        /// <summary>
        /// Gets or sets whether the ToolStripEx honors item clicks when its
        /// containing form does not have input focus.
        /// </summary>
        /// <remarks>
        /// Default value is <b>true</b>, which means a single click will
        /// both activate the form and fire the click event of the ToolStripItem
        /// under the mouse cursor.
        /// </remarks>
        public bool ClickThrough
        {
            get { return this.clickThrough; }
            set { this.clickThrough = value; }
        }

        /// <summary>
        /// Processes Windows messages.
        /// </summary>
        /// <param name="m">The Windows <see cref="Message"/> to process.</param>
        [ PermissionSet(SecurityAction.LinkDemand, Name="FullTrust") ]
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first so its answer can be checked and changed.
            base.WndProc (ref m);

            // Changing activate-and-eat into activate lets the click that activates the form also
            // reach the item.
            if( this.clickThrough && 
                m.Msg == NativeConstants.WM_MOUSEACTIVATE &&
                m.Result == (IntPtr)NativeConstants.MA_ACTIVATEANDEAT )
                m.Result = (IntPtr) NativeConstants.MA_ACTIVATE;
        }
    }
}

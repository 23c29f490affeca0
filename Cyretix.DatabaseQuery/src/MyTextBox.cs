using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Cyretix.DatabaseQuery
{
	/// <summary>
	/// Derives from the standard textbox and overrides the key press event so that
	/// Enter and Tab don't perform any actions.
	/// </summary>
	[ComVisible(false)]
	public class MyTextBox : TextBox
	{
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			//Intercept enter and tab
			if (e.KeyChar == 13 || e.KeyChar == 9)
			{
				e.Handled = true;
				return;
			}

			base.OnKeyPress(e);
		}
	}
}

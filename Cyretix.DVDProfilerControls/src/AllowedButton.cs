/*
 * Plain Button subclass, hidden from the designer toolbox, adding no behavior.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Cyretix.DVDProfilerControls
{
	[ToolboxItem(false)]
	public class AllowedButton : System.Windows.Forms.Button
	{
		public AllowedButton()
		{
		}
	}
}

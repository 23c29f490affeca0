/*
 * Restricts which child controls a tab control accepts: Add passes GradientTabPage and
 * AllowedButton instances to the base collection and throws ArgumentException for anything else.
 */
using System;
using System.Windows.Forms;

namespace Cyretix.DVDProfilerControls {

	public class GradientControlCollection : Control.ControlCollection {
		private GradientTabControl _owner;

		public GradientControlCollection(Control owner) : 
		base(owner) {
			_owner = (GradientTabControl)owner;
		}

		public override void Add(Control value) {
			if ((value is GradientTabPage) || (value is AllowedButton))
				base.Add(value);
			else
				throw new ArgumentException("Cannot add '" + value.GetType().Name + "' to TabControl. Only TabPages can be directly added to TabControls.");
		}
	}
}

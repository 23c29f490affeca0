/*
 * Defines the kinds of change a gradient tab page can report, an event argument pairing a page
 * with its change kind, and two handler delegate shapes.
 */
using System;
using System.Windows.Forms;

namespace Cyretix.DVDProfilerControls 
{
	public delegate void CollectionChange(int index, Object value);

	public enum GradientTabPageChangeTypes
	{
		Added,
		Removed,
		Changed,
		SelectionChanged
	}

	public delegate void TabPageChangedHandler(TabPageChangedEventArgs e);

	public class TabPageChangedEventArgs : System.EventArgs
	{
		private GradientTabPageChangeTypes   changeType; 
		private GradientTabPage              tabPage;  

		/// <summary>
		/// Both fields are set only here, so the properties expose them read-only.
		/// </summary>
		public TabPageChangedEventArgs(GradientTabPage tab, GradientTabPageChangeTypes type) 
		{
			changeType = type;
			tabPage    = tab;
		}

		#region Public Properties

		public GradientTabPageChangeTypes ChangeType
		{
			get 
			{ 
				return changeType; 
			}
		}
								
		public GradientTabPage TabPage
		{
			get 
			{ 
				return tabPage; 
			}
		}

		#endregion
	}
}

#region Using Directives

using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace Cyretix.DatabaseQuery
{
	/// <summary>
	/// Disc label query field; the custom Contains/Regex query comes from the base class, and this
	/// adds a missing-data query.
	/// </summary>
	class StringField_DiscsLabels : StringField_Discs
	{
		public override string FieldName
		{
			get { return "Disc Labels"; }
		}

		public override Tabs TabType
		{
			get { return Tabs.Discs; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public StringField_DiscsLabels()
			: base()
		{
			// MissingData treats a side B entry as missing only when that disc's side B has a
			// description, disc ID or dual-layer flag, judged by FieldName "Disc Labels".
			PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Missing disc labels", "Find all profiles missing disc labels", null, new RunQueryDelegate(MissingData)));
		}

		/// <summary>
		/// Returns a string array list of all of the disc labels for side A
		/// </summary>
		/// <param name="profile"></param>
		/// <returns></returns>
		protected override List<string> GetValuesSideA(Profile profile)
		{
			return profile.LabelSideA;
		}

		/// <summary>
		/// Returns a string array list of all of the disc labels for side B
		/// </summary>
		/// <param name="profile"></param>
		/// <returns></returns>
		protected override List<string> GetValuesSideB(Profile profile)
		{
			return profile.LabelSideB;
		}
	}
}

#region Using Directives

using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace Cyretix.DatabaseQuery
{
	/// <summary>
	/// Disc ID query field; the custom Contains/Regex query comes from the base class, and this
	/// adds a missing-data query.
	/// </summary>
	class StringField_DiscsIDs : StringField_Discs
	{
		public override string FieldName
		{
			get { return "Disc IDs"; }
		}

		public override Tabs TabType
		{
			get { return Tabs.Discs; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public StringField_DiscsIDs()
			: base()
		{
			// MissingData treats a side B entry as missing only when that disc's side B has a
			// description, label or dual-layer flag, judged by FieldName "Disc IDs".
			PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Missing disc IDs", "Find all profiles missing disc IDs", null, new RunQueryDelegate(MissingData)));
		}

		/// <summary>
		/// Returns a string array list of all of the disc IDs for side A
		/// </summary>
		/// <param name="profile"></param>
		/// <returns></returns>
		protected override List<string> GetValuesSideA(Profile profile)
		{
			return profile.DiscIDSideA;
		}

		/// <summary>
		/// Returns a string array list of all of the disc IDs for side B
		/// </summary>
		/// <param name="profile"></param>
		/// <returns></returns>
		protected override List<string> GetValuesSideB(Profile profile)
		{
			return profile.DiscIDSideB;
		}
	}
}

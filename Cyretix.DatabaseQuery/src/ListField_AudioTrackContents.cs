/*
 * Defines the Audio Track Contents field for the Audio and Subtitles tab, whose per-profile data
 * is a list of integer codes plus a formatted display string. The constructor adds four predefined
 * queries: a custom query, a count breakdown, a missing-data search and a commentary consistency
 * check. The custom query's second parameter is a combo box filled from the audio track content
 * collection's values.
 */
#region Using Directives

using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace Cyretix.DatabaseQuery
{
	/// <summary>
	/// Audio Track Contents list field.
	/// </summary>
	class ListField_AudioTrackContents : ListField
	{
		/// <summary>
		/// Returns the name of the field
		/// </summary>
		public override string FieldName
		{
			get { return "Audio Track Contents"; }
		}

		public override Tabs TabType
		{
			get { return Tabs.AudioAndSubtitles; }
		}

		/// <summary>
		/// Returns a DataCollection that will be used to fill the Values list.
		/// </summary>
		public override IDataCollection DataCollection
		{
			// A new AudioTrackContent is created on every read, so the constructor's call to
			// this.DataCollection.Values gets a freshly built collection rather than a shared one.
			get { return new AudioTrackContent(); }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ListField_AudioTrackContents()
			: base()
		{
			// The operator chooser defaults to "Contains", and the value combo box offers exactly
			// the collection's Values list, so the user can only pick a known audio track content.
			QueryParameter field1Op1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "Contains", typeof(FieldOperator), null, false);
			QueryParameter field1Op2 = new QueryParameter(string.Empty, typeof(ComboBox), string.Empty, typeof(string), this.DataCollection.Values, false);

			List<QueryParameter> customQueryParameters = new List<QueryParameter>();
			customQueryParameters.Add(field1Op1);
			customQueryParameters.Add(field1Op2);

			// FieldName is a constant override, so it already returns the field name while the
			// base constructor has finished and this constructor is still running.
			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", customQueryParameters, new RunQueryDelegate(this.CustomQuery)));

			PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by audio track contents", "Get a count of profiles broken down by audio track contents.", null, new RunQueryDelegate(BreakdownByValue)));
			PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Profiles missing audio track contents", "Find all profiles that don't have any audio track contents.", null, new RunQueryDelegate(MissingData)));
			PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Bad Commentary Data", "Find all profiles where Commentary is checked in the features, but there's no commentary audio track or subtitle listed.  Or vise versa.", null, new RunQueryDelegate(BadCommentaryData)));	
		}

		/// <summary>
		/// Returns the profile's raw integer codes for audio track contents, while
		/// GetValuesFormatted below supplies the matching display text for the same data.
		/// </summary>
		protected override List<int> GetValues(Profile profile)
		{
			return profile.AudioTrackContents;
		}

		protected override string GetValuesFormatted(Profile profile)
		{
			return profile.AudioTrackContentsFormatted;
		}
	}
}

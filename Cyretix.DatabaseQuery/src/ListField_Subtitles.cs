/*
 * Defines a list field that holds each profile's subtitle codes on the Audio and Subtitles tab.
 * Besides a custom query, it registers three parameterless checks: a count per subtitle, profiles
 * with no subtitles, and a commentary consistency check, all run by delegates not defined in this
 * class.
 */
#region Using Directives

using System.Collections.Generic;
using Cyretix.DatabaseQuery;

#endregion

namespace Cyretix.DatabaseQuery
{
	class ListField_Subtitles : ListField
	{
		public override string FieldName
		{
			get
			{
				return "Subtitles";
			}
		}

		public override Tabs TabType
		{
			get
			{
				return Tabs.AudioAndSubtitles;
			}
		}

		public override IDataCollection DataCollection
		{
			get
			{
				return new Subtitles();
			}
		}

		public ListField_Subtitles()
		{
			// The operator picker starts at Contains, which fits a field whose value is a list of
			// codes rather than a single code.
			QueryParameter qp1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "Contains", typeof(FieldOperator), null, false);
			QueryParameter qp2 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), string.Empty, typeof(string), this.DataCollection.Values, false);

			List<QueryParameter> qps = new List<QueryParameter>();
			qps.Add(qp1);
			qps.Add(qp2);

			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", qps, new RunQueryDelegate(CustomQuery)));
			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by subtitle", "Get a count of profiles broken down by subtitle.", null, new RunQueryDelegate(BreakdownByValue)));
			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Profiles missing subtitles", "Find all profiles that don't have any subtitles.", null, new RunQueryDelegate(MissingData)));
			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Bad Commentary Data", "Find all profiles where Commentary is checked in the features, but there's no commentary audio track or subtitle listed.  Or vise versa.", null, new RunQueryDelegate(BadCommentaryData)));
		}

		/// <summary>
		/// GetValues supplies the integer codes and GetValuesFormatted a single string for the
		/// whole list, both read from the profile.
		/// </summary>
		protected override List<int> GetValues(Profile profile)
		{
			return profile.Subtitles;
		}

		protected override string GetValuesFormatted(Profile profile)
		{
			return profile.SubtitlesFormatted;
		}
	}
}

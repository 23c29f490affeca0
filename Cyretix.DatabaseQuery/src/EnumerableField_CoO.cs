#region Using Directives

using System;
using System.Collections.Generic;
using Cyretix.DatabaseQuery;

#endregion

namespace Cyretix.DatabaseQuery
{
	/// <summary>
	/// Query field for a profile's country of origin, offering a custom match, a count per country and a
	/// list of profiles with no country of origin.
	/// </summary>
	class EnumerableField_CoO : EnumerableField
	{
		public override string FieldName
		{
			get
			{
				return "Country of Origin";
			}
		}

		public override Tabs TabType
		{
			get
			{
				return Tabs.GeneralInformation;
			}
		}

		public override IDataCollection DataCollection
		{
			get
			{
				return new CountriesOfOrigin();
			}
		}

		public EnumerableField_CoO()
		{
			// The first parameter picks the comparison operator; the second offers the country
			// names from the data collection as choices.
			QueryParameter qp1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), string.Empty, typeof(FieldOperator), null, false);
			QueryParameter qp2 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), string.Empty, typeof(string), this.DataCollection.Values, false);

			List<QueryParameter> qps = new List<QueryParameter>();
			qps.Add(qp1);
			qps.Add(qp2);

			// Each query is added in this order, so the custom query is listed first.
			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", qps, new RunQueryDelegate(CustomQuery)));
			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by country of origin", "Get a count of profiles broken down by country of origin.", null, new RunQueryDelegate(BreakdownByValue)));
			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Profiles missing country of origin", "Find all profiles that don't have a country of origin.", null, new RunQueryDelegate(MissingData)));
		}

		/// <summary>
		/// The stored integer is what gets compared; GetValueFormatted supplies the text shown in
		/// results.
		/// </summary>
		protected override int GetValue(Profile profile)
		{
			return profile.CountryOfOrigin;
		}

		protected override string GetValueFormatted(Profile profile)
		{
			return profile.CountryOfOriginFormatted;
		}
	}
}

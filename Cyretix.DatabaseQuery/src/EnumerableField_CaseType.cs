/*
 * Defines an enumerable case-type field on the General Information tab. GetValue supplies each
 * profile's numeric code and GetValueFormatted its description. The constructor registers a custom
 * query, a count per value and a missing-value search, all run by delegates inherited from the
 * base.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Cyretix.DatabaseQuery;

#endregion

namespace Cyretix.DatabaseQuery
{
	class EnumerableField_CaseType : EnumerableField
	{
		public override string FieldName
		{
			get
			{
				return "Case Type";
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
				// Returns a new CaseTypes collection on every access; the constructor reads its
				// Values to fill the value dropdown.
				return new CaseTypes();
			}
		}

		public EnumerableField_CaseType()
		{
			// The custom query takes an operator picker followed by a dropdown limited to the
			// collection's values.
			QueryParameter qp1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), string.Empty, typeof(FieldOperator), null, false);
			QueryParameter qp2 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), string.Empty, typeof(string), this.DataCollection.Values, false);

			List<QueryParameter> qps = new List<QueryParameter>();
			qps.Add(qp1);
			qps.Add(qp2);

			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", qps, new RunQueryDelegate(CustomQuery)));
			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by case type", "Get a count of profiles broken down by case type.", null, new RunQueryDelegate(BreakdownByValue)));
			// The count and missing-value queries take no parameters, so null is passed for their
			// lists.
			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Profiles missing case type", "Find all profiles that don't have a case type.", null, new RunQueryDelegate(MissingData)));
		}

		protected override int GetValue(Profile profile)
		{
			return profile.CaseType;
		}

		protected override string GetValueFormatted(Profile profile)
		{
			return profile.CaseTypeDescription;
		}
	}
}

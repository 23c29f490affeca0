/*
 * Defines an enumerable media-type field on the General Information tab with a custom query and a
 * count per value, both run by inherited delegates. Unlike the case-type field, it registers no
 * missing-value search.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Cyretix.DatabaseQuery;

#endregion

namespace Cyretix.DatabaseQuery
{
	class EnumerableField_MediaType : EnumerableField
	{
		public override string FieldName
		{
			get
			{
				return "Media Type";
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
				// A new MediaTypes collection is built on each access; the constructor uses its
				// Values as the dropdown choices.
				return new MediaTypes();
			}
		}

		public EnumerableField_MediaType()
		{
			QueryParameter qp1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), string.Empty, typeof(FieldOperator), null, false);
			QueryParameter qp2 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), string.Empty, typeof(string), this.DataCollection.Values, false);

			List<QueryParameter> qps = new List<QueryParameter>();
			qps.Add(qp1);
			qps.Add(qp2);

			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", qps, new RunQueryDelegate(CustomQuery)));
			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by media type", "Get a count of profiles broken down by media type.", null, new RunQueryDelegate(BreakdownByValue)));
		}

		protected override int GetValue(Profile profile)
		{
			return profile.MediaType;
		}

		/// <summary>
		/// GetValue yields the profile's numeric media code, and this method yields the formatted
		/// text for the same value.
		/// </summary>
		protected override string GetValueFormatted(Profile profile)
		{
			return profile.MediaTypeFormatted;
		}
	}
}

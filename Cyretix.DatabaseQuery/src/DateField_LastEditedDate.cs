/*
 * Defines a date field that reads each profile's last-edited timestamp and shows it under the
 * Other tab. It offers one custom query with six parameters: a label, a comparison, a date, an
 * And/Or joiner, a second comparison and a second date.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using Cyretix.DatabaseQuery;

#endregion

namespace Cyretix.DatabaseQuery
{
	class DateField_LastEditedDate : DateField
	{
		public override string FieldName
		{
			get
			{
				return "Last Edited Date";
			}
		}

		public override Tabs TabType
		{
			get
			{
				return Tabs.Other;
			}
		}

		public DateField_LastEditedDate() : base()
		{
			// Clearing first drops any queries the base constructor registered, so the custom
			// query built below is the only one offered for this field.
			this.PredefinedQueries.Clear();

			List<string> comparisons = new List<string>();
			comparisons.Add("Ignore");
			comparisons.Add("Equals");
			comparisons.Add("Greater than");
			comparisons.Add("Greater than or equal to");
			comparisons.Add("Less than");
			comparisons.Add("Less than or equal to");
			comparisons.Add("Not equal to");

			QueryParameter qp0 = new QueryParameter("Find all profiles where: <fieldName>", typeof(Empty), string.Empty, typeof(Empty), null, false);
			QueryParameter qp1 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), "Equals", typeof(string), comparisons, true);
			QueryParameter qp2 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.TextBox), string.Empty, typeof(DateTime), null, false);
			QueryParameter qp3 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), "And", typeof(string), new List<string> { "And", "Or" }, false);
			// Unlike the first comparison, which defaults to Equals, this one defaults to Ignore,
			// so a one-date query works without filling in the second pair. Only the second date
			// box, qp5, is marked CanBeEmpty.
			QueryParameter qp4 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), "Ignore", typeof(string), comparisons, true);
			QueryParameter qp5 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.TextBox), string.Empty, typeof(DateTime), null, false);
			qp5.CanBeEmpty = true;

			List<QueryParameter> qps = new List<QueryParameter>();
			qps.Add(qp0);
			qps.Add(qp1);
			qps.Add(qp2);
			qps.Add(qp3);
			qps.Add(qp4);
			qps.Add(qp5);

			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", qps, new RunQueryDelegate(CustomQuery)));
		}

		protected override DateTime GetValue(Profile profile)
		{
			return profile.LastEdited;
		}
	}
}

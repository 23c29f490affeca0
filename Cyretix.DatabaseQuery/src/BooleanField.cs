/*
 * Filters profiles on a yes/no field. The constructor registers one custom query whose single
 * parameter picks the True or False operator. CustomQuery walks the filtered profiles, asks the
 * derived class for each value through GetValue and keeps the profiles whose value matches that
 * operator. Each kept profile becomes one row through AddRecord, so results.Profiles and
 * results.FieldValues grow together, index for index.
 */
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery
{
	internal abstract class BooleanField : Field
	{
		#region Constructor
		public BooleanField()
		{
			QueryParameter parameter1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), string.Empty, typeof(FieldOperator));
			List<QueryParameter> parameters = new List<QueryParameter>();
			parameters.Add(parameter1);

			//add custom queries
			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", parameters, new RunQueryDelegate(this.CustomQuery)));

			//add operators
			this.Operators.Add(new FieldOperator("True", "True"));
			this.Operators.Add(new FieldOperator("False", "False"));
		}
		#endregion

		#region Abstract property definitions
		public abstract override string FieldName { get; }
		public abstract override Tabs TabType { get;}
		#endregion

		#region Abstract method definitions
		protected abstract bool GetValue(Profile profile);
		#endregion

		public QueryResults CustomQuery(ref Profiles profiles, PredefinedQuery query)
		{
			// The first run parameter holds the operator description the user chose; it is turned
			// back into the operator whose symbol drives the switch below.
			FieldOperator op = this.FindOperatorByDescription(query.RunParameters[0]);

			//set up resulting record set headings
			List<string> fields = new List<string>();
			fields.Add(this.FieldName);
			QueryResults results = new QueryResults(true, fields, null, null); //booleans cannot have currency output

			//get all the data first so we can sort and order the results
			foreach (Profile profile in profiles.FilteredProfiles()) //iterate list
			{
				bool value1 = GetValue(profile);

				// A symbol other than the two registered here matches no case, so no profile is
				// added.
				switch (op.Symbol)
				{
					case "True":
						if (value1) { this.AddRecord(results, profile, value1); }
						break;
					case "False":
						if (!value1) { this.AddRecord(results, profile, value1); }
						break;
					default:
						break;
				}
			}					

			return results;
		}

		private void AddRecord(QueryResults results, Profile profile, bool value1)
		{
			results.Profiles.Add(profile);

			List<string> record = new List<string>();

			string valueFormatted = profile.GetField(this.FieldName);
			// When the profile cannot format this field it returns the UNKNOWN FIELD text for it,
			// and the raw bool is written instead, as True or False.
			if (valueFormatted == "UNKNOWN FIELD: " + this.FieldName)
			{
				record.Add(value1.ToString());
			}
			else
			{
				record.Add(valueFormatted);
			}

			results.FieldValues.Add(record);
		}
	}
}

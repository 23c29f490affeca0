/*
 * Queries the Exclusions field, a set of yes/no flags per profile whose names come from
 * ExclusionData. The constructor offers a custom query that defaults to the Contains operator, a
 * count per exclusion, and a list of profiles with no exclusions. BreakdownByBooleanValue counts,
 * for each flag index, the profiles with that flag set, and it links each row to the custom query
 * with Contains and the exclusion name. MissingBooleanData serves both as the breakdown's
 * missing-data link and as its own listed query.
 */
using System;
using System.Collections.Generic;
using Cyretix.DatabaseQuery.Properties;

namespace Cyretix.DatabaseQuery
{
	internal class ListField_Exclusions : ListField
	{
		#region Constructor
		public ListField_Exclusions()
		{
			//set up the parameters
			QueryParameter parameter1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "Contains", typeof(FieldOperator));
			QueryParameter parameter2 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), string.Empty, typeof(string), this.DataCollection.Values);

			List<QueryParameter> parameters = new List<QueryParameter>();
			parameters.Add(parameter1);
			parameters.Add(parameter2);

			//add custom queries
			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", parameters, new RunQueryDelegate(this.CustomQuery)));

			//basic queries
			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by exclusions", "Get a count of profiles broken down by exclusions.", null, new RunQueryDelegate(this.BreakdownByBooleanValue)));
			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Profiles missing exclusions", "Find all profiles that don't have any exclusions.", null, new RunQueryDelegate(this.MissingBooleanData)));
		}
		#endregion

		#region Properties
		public override string FieldName
		{
			get { return "Exclusions"; }
		}

		public override Tabs TabType
		{
			get { return Tabs.PersonalInformation; }
		}

		public override IDataCollection DataCollection
		{
			get { return new ExclusionData(); }
		}
		#endregion

		#region Abstract method definitions
		protected override List<int> GetValues(Profile profile)
		{
			return null;
		}

		protected override string GetValuesFormatted(Profile profile)
		{
			return profile.ExclusionsFormatted;
		}
		#endregion

		public QueryResults BreakdownByBooleanValue(ref Profiles profiles, PredefinedQuery query)
		{
			List<string> fields = new List<string>();
			fields.Add(this.FieldName);
			fields.Add("Count");
			fields.Add("Percentage");

			PredefinedQuery drillDownPredefinedQuery = this.FindPredefinedQueryByRunQuery(new RunQueryDelegate(this.CustomQuery));
			PredefinedQuery missingDataPredefinedQuery = this.FindPredefinedQueryByRunQuery(new RunQueryDelegate(this.MissingBooleanData));
			QueryResults results = new QueryResults(false, fields, drillDownPredefinedQuery, missingDataPredefinedQuery);

			int total = 0;
			int[] data = new int[this.DataCollection.Count];

			//get all the data first so we can sort and order the results
			foreach (Profile profile in profiles.FilteredProfiles()) //iterate list
			{
				try
				{
					// Flag positions in profile.Exclusions are used as indexes into the
					// ExclusionData list, so flag ctr is counted under the name at index ctr.
					for (int ctr = 0; ctr < profile.Exclusions.Count; ctr++)
					{
						//if exclusion is true
						if (profile.Exclusions[ctr])
						{
							data[ctr]++;
						}
					}
					// Every profile processed without an exception counts toward total, whether or
					// not any flag is set. A profile with several flags adds to several rows, so
					// the percentages can add up to more than 100%.
					total++;
				}
				#pragma warning disable 0168
				catch (Exception e)
				#pragma warning restore 0168
				{
				}
			}

			//write out the datarows				
			for (int ctr = 0; ctr < data.Length; ctr++)
			{
				// Exclusions that no profile has are left out. Rows follow the collection order,
				// and the percentages are not adjusted to reach 100%.
				if (data[ctr] > 0)
				{
					List<string> record = new List<string>();
					List<string> paramList = new List<string>();
					record.Add(this.DataCollection.GetValue(ctr));
					record.Add(data[ctr].ToString());
					decimal percentage = Math.Round(((decimal)data[ctr] / (decimal)total), 3);
					record.Add(string.Format("{0:0.0%}", percentage));
					// Contains and the exclusion name are passed to the custom query as its
					// operator and its value.
					paramList.Add("Contains");
					paramList.Add(this.DataCollection.GetValue(ctr));
					results.FieldValues.Add(record);
					results.LinkParameters.Add(paramList);
				}
			}

			
			return results;
		}

		public QueryResults MissingBooleanData(ref Profiles profiles, PredefinedQuery query)
		{
			QueryResults results = new QueryResults(true, null, null, null);

			foreach (Profile profile in profiles.FilteredProfiles())
			{
				// Only the HasExclusions flag is checked here; the individual flags are not read.
				if(!profile.HasExclusions)
				{
					results.Profiles.Add(profile);
				}
			}

			return results;
		}
	}
}

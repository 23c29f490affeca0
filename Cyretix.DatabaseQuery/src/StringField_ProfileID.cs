/*
 * Defines the Profile ID field and sorts IDs into three types by first character: "I" counts as
 * Disc ID, "M" as Manual, and anything else as UPC. The constructor replaces the inherited queries
 * with a count breakdown and a listing by type. Each breakdown row links to the listing query with
 * "Equals" and the type name, which are the two values the listing reads as its operator and type.
 */
#region Using Directives

using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace Cyretix.DatabaseQuery
{
	class StringField_ProfileID : StringField
	{
		/// <summary>
		/// Returns the name of the field
		/// </summary>
		public override string FieldName
		{
			get { return "Profile ID"; }
		}

		public override Tabs TabType
		{
			get { return Tabs.Other; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public StringField_ProfileID()
			: base()
		{
			// Clearing drops the queries StringField registered, leaving only the two defined
			// below.
			PredefinedQueries.Clear();
			PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by profile ID type", "Get a count of profiles broken down by profile ID type.", null, new RunQueryDelegate(BreakdownByProfileIDType)));

			//Define run parameters
			QueryParameter field1Op1 = new QueryParameter("Find all profiles where: Profile ID Type", typeof(ComboBox), "Equals", typeof(string), new List<string>(new string[] { "Equals", "Not equal to" }), false);
			// ListByProfileIDType reads RunParameters[0] as the operator and [1] as the type name,
			// matching the order these two combo boxes are added; UPC is the default type.
			QueryParameter field1Param = new QueryParameter(string.Empty, typeof(ComboBox), "UPC", typeof(string), new List<string>(new string[] { "Disc ID",  "Manual", "UPC"}), false);

			List<QueryParameter> run1Parameters = new List<QueryParameter>();
			run1Parameters.Add(field1Op1);
			run1Parameters.Add(field1Param);

			PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "List by profile ID type", "List profiles by profile ID type.", run1Parameters, new RunQueryDelegate(ListByProfileIDType)));
		}

		protected override string GetValue(Profile profile)
		{
			return profile.ProfileID;
		}

		/// <summary>
		/// Run query method.
		/// </summary>
		/// <param name="profiles"></param>
		/// <param name="query"></param>
		public QueryResults BreakdownByProfileIDType(ref Profiles profiles, PredefinedQuery query)
		{
			List<string> headers = new List<string>();
			headers.Add("Profile ID Type");
			headers.Add("Count");
			headers.Add("Percentage");
			QueryResults queryResults = new QueryResults(false, headers, this.FindPredefinedQueryByRunQuery(new RunQueryDelegate(ListByProfileIDType)), null, 0);

			//Count all of the profiles
			int totalProfiles = 0;
			// Indexes 0, 1 and 2 hold the Disc ID, Manual and UPC counts; the enum length only
			// sets the array size and the loop range below.
			int[] profileCounts = new int[Enum.GetValues(typeof(DiscSizes)).Length];	//Array of counts for each profile ID type.

			foreach (Profile profile in profiles.FilteredProfiles())
			{
				string value = this.GetValue(profile);
				try
				{
					// StartsWith is case-sensitive, so an ID starting with lowercase "i" or "m" is
					// counted as UPC.
					if (value.StartsWith("I"))
						profileCounts[0]++;
					else if (value.StartsWith("M"))
						profileCounts[1]++;
					else
						profileCounts[2]++;
					// totalProfiles grows only when classification finished without an exception,
					// so it is the divisor for the percentages below.
					totalProfiles++;
				}
				catch (Exception ex)
				{
					string a = ex.Message;
				}
			}

			decimal totalPercent = 0.0M;	//Used to track TOTAL percentage so that we can end up with 100%
			// Enum values are used as array indexes, and a type with a zero count gets no row and
			// adds nothing to totalPercent.
			foreach (int i in Enum.GetValues(typeof(DiscSizes)))
			{
				if (profileCounts[i] > 0)
				{
					string ps = string.Empty;
					List<string> row = new List<string>();
					List<string> row2 = new List<string>();

					if (i == 0)
						ps = "Disc ID";
					else if (i == 1)
						ps = "Manual";
					else
						ps = "UPC";

					row.Add(ps);
					row.Add(profileCounts[i].ToString());

					//Last?  If so, set it to what it's missing to get to 100.
					if (i == profileCounts.Length - 1)
						row.Add(string.Format("{0:0.0%}", 1.0M - totalPercent));
					else
					{
						//Format as percentage
						decimal percent = Decimal.Round((decimal)profileCounts[i] / (decimal)totalProfiles, 3);
						row.Add(string.Format("{0:0.0%}", percent));
						totalPercent += percent;
					}

					// row2 becomes the run parameters of the linked listing query: operator
					// "Equals" and this row's type name.
					row2.Add("Equals");
					row2.Add(ps);

					queryResults.FieldValues.Add(row);
					queryResults.LinkParameters.Add(row2);
				}
			}

			return queryResults;
		}

		public QueryResults ListByProfileIDType(ref Profiles profiles, PredefinedQuery query)
		{
			//Get parameters
			string modifier = query.RunParameters[0];
			string type = query.RunParameters[1];

			List<string> headers = new List<string>();
			headers.Add("Profile ID");
			QueryResults queryResults = new QueryResults(true, headers, null, null, 0);

			foreach (Profile profile in profiles.FilteredProfiles())
			{
				string value = this.GetValue(profile);
				// Uses the same first-character rule as the breakdown. With "Not equal to" and
				// type "UPC", every profile whose ID starts with "I" or "M" is listed.
				if (value.StartsWith("I"))
				{
					if (((modifier == "Equals" && type == "Disc ID") ||
						(modifier == "Not equal to" && type != "Disc ID")))
					{
						List<string> row = new List<string>();
						row.Add(value);

						queryResults.FieldValues.Add(row);
						queryResults.Profiles.Add(profile);
					}
				}
				else if (value.StartsWith("M"))
				{
					if (((modifier == "Equals" && type == "Manual") ||
						(modifier == "Not equal to" && type != "Manual")))
					{
						List<string> row = new List<string>();
						row.Add(value);

						queryResults.FieldValues.Add(row);
						queryResults.Profiles.Add(profile);
					}
				}
				else
				{
					if (((modifier == "Equals" && type == "UPC") ||
						(modifier == "Not equal to" && type != "UPC")))
					{
						List<string> row = new List<string>();
						row.Add(value);

						queryResults.FieldValues.Add(row);
						queryResults.Profiles.Add(profile);
					}
				}
			}

			return queryResults;
		}
	}
}

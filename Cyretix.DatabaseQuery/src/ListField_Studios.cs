/*
 * Defines the studios query field on the General Information tab, where a profile holds up to
 * three studio slots. The constructor registers four predefined queries: a custom search and a
 * count breakdown, each with a first-studio-only checkbox, the slot-by-slot search FindIndividual,
 * and a missing-data search. GetValues turns the filled slots into positions in
 * Profiles.AllStudios, and GetValuesFormatted joins their names for display. FindIndividual tests
 * each slot against its own operator and value, then combines the three outcomes with two And/Or
 * choices and a grouping choice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
	/// <summary>
	/// Handle Studio searches.
	/// </summary>
	internal class ListField_Studios : ListField
	{
		public override string FieldName
		{
			get { return "Studios"; }
		}

		public override Tabs TabType
		{
			get { return Tabs.GeneralInformation; }
		}

		/// <summary>
		/// Each read builds a new Studios instance, so the constructor, which reads Values four
		/// times, creates four of them.
		/// </summary>
		public override IDataCollection DataCollection
		{
			get
			{
				return new Studios();
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public ListField_Studios()
		{
			QueryParameter oper = new QueryParameter(
				"Find all profiles where: <fieldName>", 
				typeof(FieldOperator), 
				"Contains", 
				typeof(FieldOperator), 
				null, 
				false
			);
			QueryParameter studio = new QueryParameter(
				String.Empty, 
				typeof(DropDownCombo), 
				String.Empty, 
				typeof(string), 
				this.DataCollection.Values, 
				false
			); // Search for any value examined
			// The checkbox default is the string "false" with value type bool; the breakdown query
			// below is given its own separate checkbox instance rather than sharing this one.
			QueryParameter firstOnly = new QueryParameter( "Look at first studio only", typeof(CheckBox), "false", typeof(bool), null, false ); // Have to specify since we want a checkbox
			List<QueryParameter> parameters = new List<QueryParameter>();
			parameters.Add(oper);
			parameters.Add(studio);
			parameters.Add(firstOnly);

			PredefinedQueries.Add(
				new PredefinedQuery(FieldName,
					"<custom query>",
					"Enter your own query down below",
					parameters,
					StudioSearch
				)
			);


			// Create the breakdown instance
			QueryParameter firstOnly2 = new QueryParameter( "Look at first studio only", typeof(CheckBox), "false", typeof(bool), null, false ); // Have to specify since we want a checkbox
			List<QueryParameter> parameters2 = new List<QueryParameter>();
			parameters2.Add(firstOnly2);

			PredefinedQueries.Add(
				new PredefinedQuery(FieldName,
					"Count profiles by studio",
					"Get a count of profiles broken down by studio.",
					parameters2,
					BreakdownByValue
				)
			);

			// Create the individual searching
			QueryParameter label1 = new QueryParameter( "Find all profiles where:", typeof(Empty), String.Empty, typeof(Empty), null, true);
			// Ignore is the default, so a slot the user leaves untouched passes every profile in
			// FindIndividual.
			QueryParameter op1 = new QueryParameter("Studio 1", typeof(ComboBox), "Ignore", typeof(string), new List<string>{"Ignore", "Contains", "Equals", "Not equal to"}, true);
			QueryParameter val1 = new QueryParameter(
				String.Empty,
				typeof(DropDownCombo),
				"None",
				typeof(string),
				this.DataCollection.Values,
				false
			);
			QueryParameter and1 = new QueryParameter("", typeof(ComboBox), "And", typeof(string), new List<string> { "And", "Or" }, false);
			QueryParameter op2 = new QueryParameter("Studio 2", typeof(ComboBox), "Ignore", typeof(string), new List<string> { "Ignore", "Contains", "Equals", "Not equal to" }, true);
			QueryParameter val2 = new QueryParameter(
				String.Empty,
				typeof(DropDownCombo),
				"None",
				typeof(string),
				this.DataCollection.Values,
				false
			);
			QueryParameter and2 = new QueryParameter("", typeof(ComboBox), "And", typeof(string), new List<string> { "And", "Or" }, false);
			QueryParameter op3 = new QueryParameter("Studio 3", typeof(ComboBox), "Ignore", typeof(string), new List<string> { "Ignore", "Contains", "Equals", "Not equal to" }, true);
			QueryParameter val3 = new QueryParameter(
				String.Empty,
				typeof(DropDownCombo),
				"None",
				typeof(string),
				this.DataCollection.Values,
				false
			);
			// The grouping only changes the result when the two connectors differ; FindIndividual
			// compares against the exact text "(a * b) * c", and any other value gives the
			// right-hand grouping.
			QueryParameter and3 = new QueryParameter("Order of evaluation", typeof(ComboBox), "(a * b) * c", typeof(string), new List<string> { "(a * b) * c", "a * (b * c)" }, true);
			// FindIndividual reads RunParameters at positions matching this order: 0 the label, 1
			// to 3 slot one's operator, value and connector, 4 to 6 slot two's, 7 and 8 slot
			// three's operator and value, 9 the grouping. Inserting a parameter shifts every later
			// index.
			List<QueryParameter> parameters3 = new List<QueryParameter>();
			parameters3.Add(label1);
			parameters3.Add(op1);
			parameters3.Add(val1);
			parameters3.Add(and1);
			parameters3.Add(op2);
			parameters3.Add(val2);
			parameters3.Add(and2);
			parameters3.Add(op3);
			parameters3.Add(val3);
			parameters3.Add(and3);

			PredefinedQueries.Add(
				new PredefinedQuery(FieldName,
					"Individual studio",
					"Find profiles based on the individual studio fields.",
					parameters3,
					FindIndividual
				)
			);

			// Handle missing data
			PredefinedQueries.Add(new PredefinedQuery(FieldName,
					"Profiles missing studios",
					"Find all profiles that don't have any studios assigned.",
					null, MissingData)
			);
		}

		/// <summary>
		/// Returns all studios available.
		/// </summary>
		/// <param name="profile">Profile</param>
		/// <returns>List of all studios available</returns>
		protected override List<int> GetValues(Profile profile)
		{
			// Empty slots are skipped, so the list holds zero to three entries in slot order, each
			// the slot's position in Profiles.AllStudios; a studio named in two slots appears
			// twice.
			List<int> returnvalue = new List<int>();
			if (!String.IsNullOrEmpty(profile.Studio1))
				returnvalue.Add(Profiles.AllStudios.IndexOf(profile.Studio1));
			if (!String.IsNullOrEmpty(profile.Studio2))
				returnvalue.Add(Profiles.AllStudios.IndexOf(profile.Studio2));
			if (!String.IsNullOrEmpty(profile.Studio3))
				returnvalue.Add(Profiles.AllStudios.IndexOf(profile.Studio3));
			return returnvalue;
		}

		/// <summary>
		/// Returns all studios available.
		/// </summary>
		/// <param name="profile">Profile</param>
		/// <returns>List of all studios available</returns>
		protected override string GetValuesFormatted(Profile profile)
		{
			// Filled slots are appended in order, with slots two and three each preceded by ", ";
			// a profile with no studios yields an empty string.
			string returnvalue = string.Empty;
			if (!String.IsNullOrEmpty(profile.Studio1))
				returnvalue += profile.Studio1; 
			if (!String.IsNullOrEmpty(profile.Studio2))
				returnvalue += ", " + profile.Studio2; 
			if (!String.IsNullOrEmpty(profile.Studio3))
				returnvalue += ", " + profile.Studio3; 
			return returnvalue;
		}

		/// <summary>
		/// Returns a search with the specific parameters. Each studio may be searched for (equals, not equals, contains, or ignore) and combined together with And, Or.
		/// </summary>
		/// <param name="profiles">All profiles</param>
		/// <param name="query">The requested query instance.</param>
		/// <returns>QueryResults containing your results.</returns>
		public QueryResults FindIndividual(ref Profiles profiles, PredefinedQuery query)
		{
			// Read the variables
			string oper1 = query.RunParameters[1];
			// Together with oper1 above, indices 1 to 9 are read; index 0, the label row, is not
			// used.
			string val1 = query.RunParameters[2];
			string and1 = query.RunParameters[3];
			string oper2 = query.RunParameters[4];
			string val2 = query.RunParameters[5];
			string and2 = query.RunParameters[6];
			string oper3 = query.RunParameters[7];
			string val3 = query.RunParameters[8];
			string order = query.RunParameters[9];

			// Define output format
			List<string> resultsheader = new List<string>();
			resultsheader.Add("Studio 1");
			resultsheader.Add("Studio 2");
			resultsheader.Add("Studio 3");
			QueryResults results = new QueryResults(
				true,
				resultsheader, 
				null,
				null,
				0
			);

			foreach (Profile profile in profiles.FilteredProfiles())
			{
				// Evaluate the three operators
				bool result1 = false, result2 = false, result3 = false;
				// Each slot yields a pass flag: Ignore passes outright; otherwise an empty slot
				// fails whatever the operator, Not equal to included; a filled slot is tested by
				// case-sensitive equality, inequality or substring match, and an unrecognised
				// operator passes.
				if (oper1 == "Ignore")
					result1 = true; // Auto-pass this
				else if (!String.IsNullOrEmpty(profile.Studio1))
				{
					if (oper1 == "Equals")
					{
						if (profile.Studio1 == val1)
							result1 = true;
					}
					else if (oper1 == "Not equal to")
					{
						if (profile.Studio1 != val1)
							result1 = true;
					}
					else if (oper1 == "Contains")
					{
						if (profile.Studio1.Contains(val1))
							result1 = true;
					}
					else
						result1 = true;
				}
				if (oper2 == "Ignore")
					result2 = true; // Auto-pass this
				else if (!String.IsNullOrEmpty(profile.Studio2))
				{
					if (oper2 == "Equals")
					{
						if (profile.Studio2 == val2)
							result2 = true;
					}
					else if (oper2 == "Not equal to")
					{
						if (profile.Studio2 != val2)
							result2 = true;
					}
					else if (oper2 == "Contains")
					{
						if (profile.Studio2.Contains(val2))
							result2 = true;
					}
					else
						result2 = true;
				}
				if (oper3 == "Ignore")
					result3 = true; // Auto-pass this
				else if (!String.IsNullOrEmpty(profile.Studio3))
				{
					if (oper3 == "Equals")
					{
						if (profile.Studio3 == val3)
							result3 = true;
					}
					else if (oper3 == "Not equal to")
					{
						if (profile.Studio3 != val3)
							result3 = true;
					}
					else if (oper3 == "Contains")
					{
						if (profile.Studio3.Contains(val3))
							result3 = true;
					}
					else
						result3 = true;
				}

				// Determine if combined value is true
				bool overall;
				// C# binds && tighter than ||, which the unparenthesised lines rely on. Example
				// with And then Or, result1 false, result2 false, result3 true: (a * b) * c gives
				// (false && false) || true, which is true, while a * (b * c) gives false && (false
				// || true), which is false.
				if (and1 == "And")
				{
					if (and2 == "And")
					{
						overall = result1 && result2 && result3;
					}
					else
					{
						if (order == "(a * b) * c")
							overall = result1 && result2 || result3;
						else
							overall = result1 && (result2 || result3);
					}
				}
				else
				{
					if (and2 == "And")
					{
						if (order == "(a * b) * c")
							overall = (result1 || result2) && result3;
						else
							overall = result1 || result2 && result3;
					}
					else
					{
						overall = result1 || result2 || result3;
					}
				}

				// Matching profiles keep all three slot values as columns in header order,
				// whatever each slot holds, empty ones included.
				if (overall == true)
				{
					List<string> resultsitem = new List<string>();

					resultsitem.Add(profile.Studio1);
					resultsitem.Add(profile.Studio2);
					resultsitem.Add(profile.Studio3);

					results.FieldValues.Add(resultsitem);
					results.Profiles.Add(profile);
				}
			} // for

			return results;
		}

	}
}

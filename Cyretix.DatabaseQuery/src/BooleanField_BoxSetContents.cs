/*
 * Builds the "Box Set Contents" query field: the constructor registers predefined queries, each
 * bound to one of the query methods below. Each method scans the filtered profiles and fills a
 * QueryResults with display rows and matching profiles. BreakdownByDepth counts profiles per
 * nesting depth and links every row to ListByDepth with "Equals" and that depth, so choosing a row
 * lists those profiles. ListByDepth takes a comparison word and a number from the two parameters
 * defined in the constructor. The running-time and production-year checks call IsBoxSet first, so
 * the child lookups that follow always resolve.
 */
using System;
using System.Collections.Generic;
using Cyretix.DVDProfilerControls;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
	class BooleanField_BoxSetContents : BooleanField
	{
		#region Properties

		public override string FieldName
		{
			get { return "Box Set Contents"; }
		}
		
		public override Tabs TabType
		{
			get { return Tabs.BoxSetContents; }
		}

		#endregion
		#region Constructors

		public BooleanField_BoxSetContents() : base()
		{
			// The base constructor has already run, so clearing here drops whatever it added and
			// leaves only the queries registered below for this field.
			PredefinedQueries.Clear();
			PredefinedQueries.Add(new PredefinedQuery(
				FieldName,
				"Count profiles by profile depth",
				"Get a count of profiles broken down by how deep they're nested within boxsets.",
				null,
				new RunQueryDelegate(BreakdownByDepth)));

			// These strings must match the case labels in ListByDepth exactly; a comparison that
			// matches no label makes ListByDepth skip every profile.
			List<string> compareEnums = new List<string>()
			{
				"Equals",
				"Greater than",
				"Greater than or equal to",
				"Less than",
				"Less than or equal to",
				"Not equal to"
			};

			// ListByDepth receives these two parameters in order: RunParameters[0] is the
			// comparison text, defaulting to "Equals", and RunParameters[1] is the depth typed
			// into the text box.
			QueryParameter boxType = new QueryParameter("Find all profiles where: <fieldName>", typeof(ComboBox), "Equals", typeof(string), compareEnums, false);
			QueryParameter number = new QueryParameter(String.Empty, typeof(TextBox), String.Empty, typeof(int), null, false);

			List<QueryParameter> parameters = new List<QueryParameter>();
			parameters.Add(boxType);
			parameters.Add(number);

			PredefinedQueries.Add(new PredefinedQuery(
				FieldName,
				"Profiles by depth",
				"List all profiles that match the depth criteria.",
				parameters,
				new RunQueryDelegate(ListByDepth)));

			PredefinedQueries.Add(new PredefinedQuery(
				FieldName,
				"Missing parent profiles",
				"Get all profiles that are part of a boxset, but the parent profile is missing.",
				null,
				new RunQueryDelegate(MissingParentProfiles)));

			PredefinedQueries.Add(new PredefinedQuery(
				FieldName,
				"Missing child profiles",
				"Get all profiles that have box set contents listed, but the child profiles aren't in your collection.",
				null,
				new RunQueryDelegate(MissingChildProfiles)));

			PredefinedQueries.Add(new PredefinedQuery(
				FieldName,
				"Misplaced child profiles",
				"Find any boxsets whose children profiles belong to a different collection type (owned, ordered, wishlist).",
				null,
				new RunQueryDelegate(MisplacedChildren)));

			QueryParameter ignoreManual = new QueryParameter("Ignore children of manual profiles", typeof(CheckBox), "true", typeof(bool), null, false);
			List<QueryParameter> ignoreManualList = new List<QueryParameter>();
			ignoreManualList.Add(ignoreManual);

			PredefinedQueries.Add(new PredefinedQuery(
				FieldName,
				"Box sets with bad running times",
				"Find all box sets where the running time doesn't match the sum of the running times of the children.",
				null,
				new RunQueryDelegate(BadBoxsetRunningTime)));

			PredefinedQueries.Add(new PredefinedQuery(
				FieldName,
				"Box sets with bad production year",
				"Find all box sets where the production year doesn't match the production year of the earliest feature release in the set.",
				null,
				new RunQueryDelegate(BadBoxsetProductionYear)));
		}

		#endregion
		#region Protected and private methods

		/// <summary>
		/// Reads the same flag that MissingChildProfiles filters on.
		/// </summary>
		protected override bool GetValue(Profile profile)
		{
			return profile.MissingChildContents;
		}

		public QueryResults BreakdownByDepth(ref Profiles profiles, PredefinedQuery query)
		{
			List<string> columnList = new List<string>();
			columnList.Add(FieldName);
			columnList.Add("Count");
			columnList.Add("Percentage");

			// The linked query is ListByDepth; each row's LinkParameters below supply its two run
			// parameters.
			PredefinedQuery parentQuery = FindPredefinedQueryByRunQuery(new RunQueryDelegate(ListByDepth));
			QueryResults results = new QueryResults(false, columnList, parentQuery, null, 0);
			int totalProfiles = 0;

			// Sized DeepestLevel + 1 so a depth from 0 to DeepestLevel indexes directly. A depth
			// outside that range throws inside the try, and the profile is left out of both its
			// slot and totalProfiles.
			int[] countList = new int[profiles.DeepestLevel + 1];
			int depth;

			foreach (Profile profile in profiles.FilteredProfiles())
			{
				depth = profile.NestedDepth;
				try
				{
					countList[depth]++;
					totalProfiles++;
				}
				catch (Exception ex)
				{
					string e = ex.Message;
				}
			}
			decimal roundedSum = Convert.ToDecimal(0.0m);

			for (int i = 0; i < countList.Length; i++)
			{
				if (countList[i] > 0)
				{
					List<string> row = new List<string>();
					List<string> linkedQueryParams = new List<string>();

					row.Add(i.ToString());
					row.Add(countList[i].ToString());
					// The last slot gets the remainder 1 - roundedSum, clamped at zero, so the
					// shown percentages add to 100% despite rounding. For depths 0, 0, 1 with
					// DeepestLevel 1, depth 0 shows 0.667 (66.7%) and depth 1 gets 0.333 (33.3%).
					if (i == countList.Length - 1)
					{
						row.Add(String.Format("{0:0.0%}", ((Convert.ToDecimal(1.0m) - roundedSum) < (Convert.ToDecimal(0.0m)) ? Convert.ToDecimal(0.0m) : (Convert.ToDecimal(1.0m) - roundedSum))));
					}
					else
					{
						// Rounding to three places matches the one-decimal percent format. Only
						// slots with a count above zero reach this line, so totalProfiles is at
						// least one and the division cannot be by zero.
						decimal percent = Math.Round((decimal) countList[i] / (decimal) totalProfiles, 3);
						row.Add(String.Format("{0:0.0%}", percent));
						roundedSum += percent;
					}
					linkedQueryParams.Add("Equals");
					linkedQueryParams.Add(i.ToString());

					results.FieldValues.Add(row);
					results.LinkParameters.Add(linkedQueryParams);
				}
			}

			return results;
		}

		public QueryResults ListByDepth(ref Profiles profiles, PredefinedQuery query)
		{
			string compare = query.RunParameters[0];
			// Int32.Parse throws here if the depth text is empty or not a whole number.
			int number = Int32.Parse(query.RunParameters[1]);

			List<string> columnList = new List<string>();
			columnList.Add("Depth");
			QueryResults results = new QueryResults(true, columnList, null, null, 0);

			int depth;
			foreach (Profile profile in profiles.FilteredProfiles())
			{
				depth = profile.NestedDepth;
				// Each case skips non-matching profiles with continue. For example, "Greater than"
				// with 1 keeps depth 2 and drops depths 0 and 1. An unrecognised comparison
				// matches no case, so the results stay empty.
				switch (compare)
				{
					case "Equals":
						if (depth != number) continue;
						AddValue(profile, results);
						break;
					case "Greater than":
						if (depth <= number) continue;
						AddValue(profile, results);
						break;
					case "Greater than or equal to":
						if (depth < number) continue;
						AddValue(profile, results);
						break;
					case "Less than":
						if (depth >= number) continue;
						AddValue(profile, results);
						break;
					case "Less than or equal to":
						if (depth > number) continue;
						AddValue(profile, results);
						break;
					case "Not equal to":
						if (depth == number) continue;
						AddValue(profile, results);
						break;
				}
			}

			return results;
		}

		/// <summary>
		/// Keeps FieldValues and Profiles in step, with one depth row per added profile.
		/// </summary>
		private void AddValue(Profile profile, QueryResults results)
		{
			List<string> lineOut = new List<string>();
			lineOut.Add(profile.NestedDepth.ToString());
			results.FieldValues.Add(lineOut);
			results.Profiles.Add(profile);
		}

		public QueryResults MissingParentProfiles(ref Profiles profiles, PredefinedQuery query)
		{
			QueryResults results = new QueryResults(true, null, null, null, 0);

			foreach (Profile profile in profiles.FilteredProfiles())
			{
				if (!String.IsNullOrEmpty(profile.ParentProfile))
				{
					// The anonymous method captures the current profile and compares IDs. Find
					// searches the profiles collection by ProfileID, and a null result means no
					// profile carries the parent ID.
					Predicate<Profile> predicate = delegate(Profile p) { return p.ProfileID == profile.ParentProfile; };
					Profile matchedProfile = profiles.Find(predicate);

					if (matchedProfile == null)
					{
						results.Profiles.Add(profile);
					}
				}
			}

			return results;
		}

		public QueryResults MissingChildProfiles(ref Profiles profiles, PredefinedQuery query)
		{
			QueryResults results = new QueryResults(true, null, null, null, 0);

			foreach (Profile profile in profiles.FilteredProfiles())
			{
				if (profile.MissingChildContents)
				{
					results.Profiles.Add(profile);
				}
			}

			return results;
		}

		public QueryResults MisplacedChildren(ref Profiles profiles, PredefinedQuery query)
		{
			List<string> headerList = new List<string>();
			headerList.Add("Misplaced profile title");
			QueryResults results = new QueryResults(true, headerList, null, null, 0);

			foreach (Profile profile in profiles.FilteredProfiles())
			{
				// A child ID that FindProfile cannot resolve is skipped. The parent is added once
				// per misplaced child, so a set with two misplaced children appears twice, once
				// beside each row.
				if (profile.BoxsetContents.Count > 0)
				{
					foreach (string content in profile.BoxsetContents)
					{
						Profile contentProfile = profiles.FindProfile(content);
						if ((contentProfile != null) && (contentProfile.CollectionType != profile.CollectionType))
						{
							List<string> displayRow = new List<string>();
							displayRow.Add(contentProfile.Title + " (" + contentProfile.CollectionTypeDescription + ") belongs to " + profile.Title + " (" + profile.CollectionTypeDescription + ")");
							results.FieldValues.Add(displayRow);
							results.Profiles.Add(profile);
						}
					}
				}
			}
			return results;
		}

		/// <summary>
		/// Returns true only when the contents list is non-empty and every listed ID resolves
		/// through FindProfile; a single unresolved child makes it false.
		/// </summary>
		public bool IsBoxSet(Profile profile, ref Profiles profiles)
		{
			if (profile.BoxsetContents.Count == 0)
			{
				return false;
			}

			foreach (string child in profile.BoxsetContents)
			{
				Profile childProfile = profiles.FindProfile(child);
				if (childProfile == null)
				{
					return false;
				}
			}

			return true;
		}

		public QueryResults BadBoxsetRunningTime(ref Profiles profiles, PredefinedQuery query)
		{
			List<string> headerList = new List<string>();
			headerList.Add("Box Set Running Times");
			QueryResults results = new QueryResults(true, headerList, null, null, 0);

			foreach (Profile profile in profiles.FilteredProfiles())
			{
				if (IsBoxSet(profile, ref profiles))
				{
					// Sums the children's minutes. For children of 90 and 95, the total is 185, so
					// a parent of 180 is reported as "Parent: 180min; Children: 185min". Because
					// IsBoxSet passed, FindProfile returns a profile for each ID.
					int childRunningTimes = 0;
					foreach (string id in profile.BoxsetContents)
					{
						Profile child = profiles.FindProfile(id);
						childRunningTimes += child.RunningTime;
					}
					if (childRunningTimes != profile.RunningTime)
					{
						List<string> valueRow = new List<string>();
						valueRow.Add("Parent: " + profile.RunningTime + "min; Children: " + childRunningTimes + "min");
						results.FieldValues.Add(valueRow);
						results.Profiles.Add(profile);
					}
				}
			}
			return results;
		}

		public QueryResults BadBoxsetProductionYear(ref Profiles profiles, PredefinedQuery query)
		{
			List<string> headerList = new List<string>();
			headerList.Add("Box Set Production Year");
			QueryResults results = new QueryResults(true, headerList, null, null, 0);

			foreach (Profile profile in profiles.FilteredProfiles())
			{
				if (IsBoxSet(profile, ref profiles))
				{
					// Starting at Int32.MaxValue lets the first child's year always replace it.
					// IsBoxSet guarantees at least one child, so the value never stays at
					// MaxValue. For children from 1999 and 2001, earliestChild becomes 1999.
					int earliestChild = Int32.MaxValue;

					foreach (string id in profile.BoxsetContents)
					{
						Profile child = profiles.FindProfile(id);
						if (child.ProductionYear < earliestChild)
						{
							earliestChild = child.ProductionYear;
						}
					}
					if (earliestChild != profile.ProductionYear)
					{
						List<string> valueRow = new List<string>();
						valueRow.Add("Parent: " + profile.ProductionYear + "; Earliest child: " + earliestChild);
						results.FieldValues.Add(valueRow);
						results.Profiles.Add(profile);
					}
				}
			}
			return results;
		}

		#endregion
	}
}

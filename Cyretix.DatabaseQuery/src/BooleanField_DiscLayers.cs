using System;
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery
{
	/// <summary>
	/// Handle searches to see if a disc has two layers on side A or side B.
	/// </summary>
	internal class BooleanField_DiscLayers : BooleanField
	{
		public override string FieldName
		{
			get { return "Dual Layered"; }
		}

		public override Tabs TabType
		{
			get { return Tabs.Discs; }
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public BooleanField_DiscLayers()
		{
			// Any queries the base class registered are dropped first, so only the three disc-size
			// queries below are offered for this field.
			PredefinedQueries.Clear();
			PredefinedQueries.Add(
				new PredefinedQuery(
					FieldName,
					"Count profiles by disc size",
					"Get a count of profiles broken down by disc size (for Disc 1).",
					null,
					BreakdownByDiscSize
				)
			);
			PredefinedQueries.Add(
				new PredefinedQuery(
					FieldName,
					"Count discs by disc size",
					"Get a count of discs broken down by disc size.",
					null,
					BreakdownByDiscSizePerDisc
				)
			);

			// The first two run parameters feed ListByDiscSize: index 0 is the operator, index 1
			// the disc size text.
			QueryParameter param1 = new QueryParameter(
				"Find all profiles where: Disc Size", 
				typeof(System.Windows.Forms.ComboBox), 
				"Equals", 
				typeof(string), 
				new List<string> { "Equals", "Not equal to" }, 
				false
			);
			// These choices must match, letter for letter, the strings the breakdown switches test
			// and emit, because breakdown rows link back here with those strings.
			QueryParameter param2 = new QueryParameter(
				String.Empty,
				typeof(System.Windows.Forms.ComboBox),
				"DVD-5",
				typeof(string),
				new List<string> { "Unknown", "DVD-5", "DVD-9", "DVD-10", "DVD-14", "DVD-18", "HD DVD 15", "HD DVD 30", "Blu-ray 25", "Blu-ray 50" },
				false
			);
			List<QueryParameter> parameters = new List<QueryParameter>();
			parameters.Add(param1);
			parameters.Add(param2);

			PredefinedQueries.Add(
				new PredefinedQuery(FieldName,
					"List by profile disc size",
					"List profiles by profile disc size (for Disc 1).",
					parameters,
					ListByDiscSize
				)
			);
		}

		/// <summary>
		/// This is not used in this class. It is only required by the base class.
		/// </summary>
		/// <param name="profile"></param>
		/// <returns></returns>
		protected override bool GetValue(Profile profile)
		{
			// Always false, so any base-class query that goes through this value would see no
			// profile as dual layered.
			return false;
		}

		/// <summary>
		/// Return a list of bool corresponding to if a disc is DL on its side A.
		/// </summary>
		/// <param name="profile"></param>
		/// <returns></returns>
		protected List<bool> GetValuesSideA(Profile profile)
		{
			return profile.DualLayeredSideA;
		}

		/// <summary>
		/// Return a list of bool corresponding to if a disc is DL on its side B.
		/// </summary>
		/// <param name="profile"></param>
		/// <returns></returns>
		protected List<bool> GetValuesSideB(Profile profile)
		{
			return profile.DualLayeredSideB;
		}

		/// <summary>
		/// Returns a breakdown of how many times each disc size appears among your profiles.
		/// </summary>
		/// <param name="profiles">All profiles</param>
		/// <param name="query">The requested query instance.</param>
		/// <returns>QueryResults containing your results.</returns>
		public QueryResults BreakdownByDiscSize(ref Profiles profiles, PredefinedQuery query)
		{
			// Each row carries size name, count and percentage; the link target is ListByDiscSize,
			// so clicking a row lists profiles of that size.
			List<string> resultsheaders = new List<string>();
			resultsheaders.Add("Disc Size");
			resultsheaders.Add("Count");
			resultsheaders.Add("Percentage");
			QueryResults results = new QueryResults(
				false,
				resultsheaders, 
				FindPredefinedQueryByRunQuery(ListByDiscSize),
				null,
				0
			);

			// Translate the results into our breakdown
			int totalCount = 0;
			// One counter per DiscSizes member, indexed by the member's integer value, so the enum
			// values must run from 0 with no gaps.
			int[] matches = new int[ Enum.GetValues(typeof(DiscSizes)).Length ];
			foreach (Profile profile in profiles.FilteredProfiles())
			{
				// Only the profile's DiscSize is read here, so a profile with several discs counts
				// once.
				string val = profile.DiscSize;
				switch( val )
				{
					case "DVD-5":
						matches[(int)DiscSizes.DVD5]++;
						break;

					case "DVD-9":
						matches[(int)DiscSizes.DVD9]++;
						break;

					case "DVD-10":
						matches[(int)DiscSizes.DVD10]++;
						break;

					case "DVD-14":
						matches[(int)DiscSizes.DVD14]++;
						break;

					case "DVD-18":
						matches[(int)DiscSizes.DVD18]++;
						break;

					case "HD DVD 15":
						matches[(int)DiscSizes.HDDVD15]++;
						break;

					case "HD DVD 30":
						matches[(int)DiscSizes.HDDVD30]++;
						break;

					case "Blu-ray 25":
						matches[(int)DiscSizes.BluRay25]++;
						break;

					case "Blu-ray 50":
						matches[(int)DiscSizes.BluRay50]++;
						break;

					// Any text that matches no known size, including an empty one, is counted as
					// Unknown.
					default:
						matches[(int)DiscSizes.Unknown]++;
						break; 
				}

				totalCount++;
			}

			// Present it
			decimal sum = 0.0m;
			// Only sizes with at least one match get a row, in enum order.
			foreach (int value in Enum.GetValues( typeof(DiscSizes) ))
			{
				if (matches[value] > 0)
				{
					// Get name of disc size
					string user = String.Empty;
					List<string> values = new List<string>();
					List<string> linkParams = new List<string>();

					switch ((DiscSizes)value)
					{
						case DiscSizes.BluRay25:
							user = "Blu-ray 25";
							break;
						case DiscSizes.BluRay50:
							user = "Blu-ray 50";
							break;
						case DiscSizes.DVD10:
							user = "DVD-10";
							break;
						case DiscSizes.DVD14:
							user = "DVD-14";
							break;
						case DiscSizes.DVD18:
							user = "DVD-18";
							break;
						case DiscSizes.DVD5:
							user = "DVD-5";
							break;
						case DiscSizes.DVD9:
							user = "DVD-9";
							break;
						case DiscSizes.HDDVD15:
							user = "HD DVD 15";
							break;
						case DiscSizes.HDDVD30:
							user = "HD DVD 30";
							break;
						case DiscSizes.Unknown:
						default:
							user = "Unknown";
							break;
					} // switch

					values.Add(user);
					values.Add( matches[value].ToString() );
					// We don't read the last one, since we want to force it to hit 100% anyway.
					// This avoids rounding issues.
					if (value != matches.Length - 1)
					{
						// Example: 1 of 3 profiles gives 0.3333, rounded to 0.333 and shown as
						// 33.3%.
						decimal parsed = (decimal)matches[value] / (decimal)totalCount;
						decimal rounded = Math.Round(parsed, 3);
						values.Add(String.Format("{0:0.0%}", rounded));
						sum += rounded;
					}
					else
					{
						values.Add(String.Format("{0:0.0%}", 1.0m - sum));
					}
					// Link parameters match the two ListByDiscSize parameters in order: operator,
					// then size.
					linkParams.Add("Equals");
					linkParams.Add(user);
					results.FieldValues.Add(values);
					results.LinkParameters.Add(linkParams);
				}
			} // for

			return results;
		}

		/// <summary>
		/// Returns a breakdown of how many times each disc size appears among your profiles per DISC.
		/// </summary>
		/// <param name="profiles">All profiles</param>
		/// <param name="query">The requested query instance.</param>
		/// <returns>QueryResults containing your results.</returns>
		public QueryResults BreakdownByDiscSizePerDisc(ref Profiles profiles, PredefinedQuery query)
		{
			// Same layout as the per-profile breakdown, but with no link target, so rows do not
			// open a listing.
			List<string> resultsheaders = new List<string>();
			resultsheaders.Add("Disc Size");
			resultsheaders.Add("Count");
			resultsheaders.Add("Percentage");
			QueryResults results = new QueryResults( 
				false,
				resultsheaders, 
				null,
				null,
				0
			);

			// Translate the results into our breakdown
			int totalCount = 0;
			int[] matches = new int[Enum.GetValues(typeof(DiscSizes)).Length];
			foreach (Profile profile in profiles.FilteredProfiles())
			{
				// totalCount grows once per disc, so percentages are shares of all discs, not of
				// profiles; a profile with DiscCount 0 adds nothing.
				for( int i=0; i<profile.DiscCount; ++i, totalCount++ )
				{
					string val = profile.DiscSizeByDisc( i );
					switch (val)
					{
						case "DVD-5":
							matches[(int)DiscSizes.DVD5]++;
							break;

						case "DVD-9":
							matches[(int)DiscSizes.DVD9]++;
							break;

						case "DVD-10":
							matches[(int)DiscSizes.DVD10]++;
							break;

						case "DVD-14":
							matches[(int)DiscSizes.DVD14]++;
							break;

						case "DVD-18":
							matches[(int)DiscSizes.DVD18]++;
							break;

						case "HD DVD 15":
							matches[(int)DiscSizes.HDDVD15]++;
							break;

						case "HD DVD 30":
							matches[(int)DiscSizes.HDDVD30]++;
							break;

						case "Blu-ray 25":
							matches[(int)DiscSizes.BluRay25]++;
							break;

						case "Blu-ray 50":
							matches[(int)DiscSizes.BluRay50]++;
							break;

						default:
							matches[(int)DiscSizes.Unknown]++;
							break;
					}

				} // for each disc
			} // for each profile

			// Present it
			decimal sum = 0.0m;
			foreach (int value in Enum.GetValues(typeof(DiscSizes)))
			{
				if (matches[value] > 0)
				{
					// Get name of disc size
					string user = String.Empty;
					List<string> values = new List<string>();
					List<string> linkParams = new List<string>();

					switch ((DiscSizes)value)
					{
						case DiscSizes.BluRay25:
							user = "Blu-ray 25";
							break;
						case DiscSizes.BluRay50:
							user = "Blu-ray 50";
							break;
						case DiscSizes.DVD10:
							user = "DVD-10";
							break;
						case DiscSizes.DVD14:
							user = "DVD-14";
							break;
						case DiscSizes.DVD18:
							user = "DVD-18";
							break;
						case DiscSizes.DVD5:
							user = "DVD-5";
							break;
						case DiscSizes.DVD9:
							user = "DVD-9";
							break;
						case DiscSizes.HDDVD15:
							user = "HD DVD 15";
							break;
						case DiscSizes.HDDVD30:
							user = "HD DVD 30";
							break;
						case DiscSizes.Unknown:
						default:
							user = "Unknown";
							break;
					} // switch

					values.Add(user);
					values.Add(matches[value].ToString());
					// We don't read the last one, since we want to force it to hit 100% anyway.
					// This avoids rounding issues.
					if (value != matches.Length - 1)
					{
						// A filtered set with no discs never reaches here, since every counter
						// stays at zero and no row is built.
						decimal parsed = (decimal)matches[value] / (decimal)totalCount;
						decimal rounded = Math.Round(parsed, 3);
						values.Add(String.Format("{0:0.0%}", rounded));
						sum += rounded;
					}
					else
					{
						values.Add(String.Format("{0:0.0%}", 1.0m - sum));
					}
					results.FieldValues.Add(values);
				}
			} // for

			return results;
		}

		/// <summary>
		/// Returns the profiles whose disc size matches the requested value.
		/// </summary>
		/// <param name="profiles">All profiles</param>
		/// <param name="query">The requested query instance.</param>
		/// <returns>QueryResults containing your results.</returns>
		public QueryResults ListByDiscSize(ref Profiles profiles, PredefinedQuery query)
		{
			// Read the variables
			string oper = query.RunParameters[0];
			// Parameter order is fixed by the constructor: 0 is the operator, 1 the size text.
			string val = query.RunParameters[1];

			// Define output format
			List<string> resultsheader = new List<string>();
			resultsheader.Add("Disc Size");
			QueryResults results = new QueryResults(
				true,
				resultsheader, 
				null,
				null,
				0
			);

			// Find the appropriate profiles
			foreach( Profile profile in profiles.FilteredProfiles() )
			{
				string disc = profile.DiscSize;
				// Matching ignores case on both sides; an operator other than the two listed
				// selects no profile.
				if ((oper == "Equals" && disc.ToUpper() == val.ToUpper()) ||
					(oper == "Not equal to" && disc.ToUpper() != val.ToUpper()))
				{
					List<string> resultsitem = new List<string>();

					resultsitem.Add(disc);

					results.FieldValues.Add(resultsitem);
					results.Profiles.Add(profile);
				}
			} // for

			return results;
		}

	}
}

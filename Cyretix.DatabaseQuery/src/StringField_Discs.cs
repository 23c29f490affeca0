/*
 * Abstract base for text fields stored once per disc as separate side A and side B lists, which
 * subclasses supply through GetValuesSideA and GetValuesSideB. The single-value GetValue is
 * stubbed out. The constructor replaces the inherited queries with one custom query (operator,
 * search text, ignore case, side), which CustomQueryDiscs runs by substring or regex over the
 * chosen sides. Each matching profile is added once, with the first matching value. MissingData,
 * which subclasses register, flags profiles with missing side A values, or with a blank side B
 * value on a disc whose other side B fields hold data.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;

#endregion

namespace Cyretix.DatabaseQuery
{
	abstract class StringField_Discs : StringField
	{
		public abstract override string FieldName
		{
			get;
		}

		public abstract override Tabs TabType
		{
			get;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public StringField_Discs()
			: base()
		{
			// Base constructors run first, so clearing here removes everything StringField
			// registered, and subclass constructors add their own queries after this.
			this.PredefinedQueries.Clear();

			QueryParameter field1Op1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "Contains", typeof(FieldOperator), null, false);
			QueryParameter field1Op2 = new QueryParameter(string.Empty, typeof(TextBox), string.Empty, typeof(string), null, false);
			QueryParameter field1Op3 = new QueryParameter("Ignore Case", typeof(CheckBox), "true", typeof(bool), null, false);
			// CustomQueryDiscs compares the side against the literal strings "Side A", "Side B"
			// and "Side A or B"; any other value searches neither side.
			QueryParameter field1Op4 = new QueryParameter("Look at:", typeof(SideAandB), "Side A", typeof(string), null, true);

			List<QueryParameter> customQueryParameters = new List<QueryParameter>();
			customQueryParameters.Add(field1Op1);
			customQueryParameters.Add(field1Op2);
			customQueryParameters.Add(field1Op3);
			customQueryParameters.Add(field1Op4);

			// CustomQueryDiscs reads RunParameters 0 to 3 in the order these parameters were
			// added, so reordering them would shift operator, text, case flag and side.
			this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", customQueryParameters, new RunQueryDelegate(this.CustomQueryDiscs)));
		}

		protected abstract List<string> GetValuesSideA(Profile profile);
		protected abstract List<string> GetValuesSideB(Profile profile);

		/// <summary>
		/// Not used; values are read per disc side instead.
		/// </summary>
		/// <param name="profile"></param>
		/// <returns></returns>
		protected override string GetValue(Profile profile)
		{
			return string.Empty;	//Unused
		}

		#region Custom Queries
		/// <summary>
		/// Custom Dics query (where we can specify which discs side to search)
		/// </summary>
		/// <param name="profiles"></param>
		/// <param name="query"></param>
		/// <returns></returns>
		public QueryResults CustomQueryDiscs(ref Profiles profiles, PredefinedQuery query)
		{
			FieldOperator modifier = this.FindOperatorByDescription(query.RunParameters[0]);	//Determine modifier from our list of operators
			string stringToFind = query.RunParameters[1];
			bool ignoreCase = bool.Parse(query.RunParameters[2]);
			string side = query.RunParameters[3];
			// An invalid pattern returns null instead of a result object, so callers must handle
			// null. Checking here also keeps the later Regex.IsMatch calls from throwing. An
			// operator other than "Contains" or "Regex" gives results with headers but no rows.
			if (modifier.Symbol == "Regex" && !IsValidPattern(stringToFind))
			{
				return null;
			}

			List<string> headers = new List<string>();
			headers.Add(this.FieldName);
			QueryResults queryResults = new QueryResults(true, headers, null, null, 0);

			foreach (Profile profile in profiles.FilteredProfiles())
			{
				// Side B is searched only when side A found nothing, which keeps "Side A or B"
				// from adding a profile twice. Example: side A ["Main", ""] and side B ["Extras"]
				// with Contains "extra" and ignore case gives one row, "Extras".
				bool foundSideA = false;

				//Get the values for the profile to search in
				List<string> sideAValues = this.GetValuesSideA(profile);
				List<string> sideBValues = this.GetValuesSideB(profile);

				//Substring
				if (modifier.Symbol == "Contains")
				{
					if (ignoreCase)
					{
						if (side == "Side A" || side == "Side A or B")
						{
							foreach (string value in sideAValues)
							{
								// Case is ignored by upper-casing both strings; null or empty disc
								// values are skipped, and the loop stops at the first hit on this
								// side.
								if (!string.IsNullOrEmpty(value) && (value.ToUpper().Contains(stringToFind.ToUpper())))
								{
									List<string> row = new List<string>();
									row.Add(value);

									queryResults.FieldValues.Add(row);
									queryResults.Profiles.Add(profile);
									foundSideA = true;
									break;
								}
							}
						}

						if ((side == "Side B" || side == "Side A or B") && !foundSideA)
						{
							foreach (string value in sideBValues)
							{
								if (!string.IsNullOrEmpty(value) && (value.ToUpper().Contains(stringToFind.ToUpper())))
								{
									List<string> row = new List<string>();
									row.Add(value);

									queryResults.FieldValues.Add(row);
									queryResults.Profiles.Add(profile);
									break;
								}
							}
						}
					}
					else
					{
						if (side == "Side A" || side == "Side A or B")
						{
							foreach (string value in sideAValues)
							{
								// Without ignore case, string.Contains does an exact,
								// case-sensitive substring test.
								if (!string.IsNullOrEmpty(value) && (value.Contains(stringToFind)))
								{
									List<string> row = new List<string>();
									row.Add(value);

									queryResults.FieldValues.Add(row);
									queryResults.Profiles.Add(profile);
									foundSideA = true;
									break;
								}
							}
						}

						if ((side == "Side B" || side == "Side A or B") && !foundSideA)
						{
							foreach (string value in sideBValues)
							{
								if (!string.IsNullOrEmpty(value) && (value.Contains(stringToFind)))
								{
									List<string> row = new List<string>();
									row.Add(value);

									queryResults.FieldValues.Add(row);
									queryResults.Profiles.Add(profile);
									break;
								}
							}
						}
					}
				}

				//Regex
				if (modifier.Symbol == "Regex")
				{
					if (ignoreCase)
					{
						if (side == "Side A" || side == "Side A or B")
						{
							foreach (string value in sideAValues)
							{
								// The pattern was checked to parse before the search.
								if (!string.IsNullOrEmpty(value) && (Regex.IsMatch(value, stringToFind, RegexOptions.IgnoreCase)))	//IgnoreCase = true
								{
									List<string> row = new List<string>();
									row.Add(value);

									queryResults.FieldValues.Add(row);
									queryResults.Profiles.Add(profile);
									foundSideA = true;
									break;
								}
							}
						}

						if ((side == "Side B" || side == "Side A or B") && !foundSideA)
						{
							foreach (string value in sideBValues)
							{
								// RegexOptions.IgnoreCase handles case here instead of
								// upper-casing, so the pattern itself is left unchanged.
								if (!string.IsNullOrEmpty(value) && (Regex.IsMatch(value, stringToFind, RegexOptions.IgnoreCase)))	//IgnoreCase = true
								{
									List<string> row = new List<string>();
									row.Add(value);

									queryResults.FieldValues.Add(row);
									queryResults.Profiles.Add(profile);
									break;
								}
							}
						}
					}
					else
					{
						if (side == "Side A" || side == "Side A or B")
						{
							foreach (string value in sideAValues)
							{
								if (!string.IsNullOrEmpty(value) && (Regex.IsMatch(value, stringToFind)))
								{
									List<string> row = new List<string>();
									row.Add(value);

									queryResults.FieldValues.Add(row);
									queryResults.Profiles.Add(profile);
									foundSideA = true;
									break;
								}
							}
						}

						// Nested differently from the other branches, but it has the same effect:
						// side B is searched only if side A did not match.
						if (side == "Side B" || side == "Side A or B")
						{
							if (!foundSideA)
							{
								foreach (string value in sideBValues)
								{
									if (!string.IsNullOrEmpty(value) && (Regex.IsMatch(value, stringToFind)))
									{
										List<string> row = new List<string>();
										row.Add(value);

										queryResults.FieldValues.Add(row);
										queryResults.Profiles.Add(profile);
										break;
									}
								}
							}
						}
					}
				}
			}

			return queryResults;
		}

		/// <summary>
		/// Finds all profiles with missing disc data
		/// </summary>
		/// <param name="profiles"></param>
		/// <param name="query"></param>
		/// <returns></returns>
		public QueryResults MissingData(ref Profiles profiles, PredefinedQuery query)
		{
			// Headers are null, so results carry only the matching profiles and no value rows.
			QueryResults queryResults = new QueryResults(true, null, null, null, 0);

			foreach (Profile profile in profiles.FilteredProfiles())
			{
				bool addProfile = false;

				//Get the values for the profile to search in
				List<string> sideAValues = this.GetValuesSideA(profile);
				List<string> sideBValues = this.GetValuesSideB(profile);

				// An empty side A list or any blank side A entry flags the profile, and the side B
				// checks below are then skipped.
				if (sideAValues.Count == 0)
				{
					queryResults.Profiles.Add(profile);
					addProfile = true;
				}
				else
				{
					foreach (string value in sideAValues)
					{
						if (string.IsNullOrEmpty(value))
						{
							queryResults.Profiles.Add(profile);
							addProfile = true;
							break;
						}
					}
				}

				//Short circut because profile is already set to be added
				if (!addProfile)
				{
					//Check side B collection
					if (sideBValues.Count == 0)
					{
						queryResults.Profiles.Add(profile);
						continue;	//Short circut because profile is already set to be added
					}

					// sideBValues and the profile's other side B lists are indexed by the same i
					// up to DiscCount, so each must have at least DiscCount entries.
					for (int i = 0; i < profile.DiscCount; i++)
					{
						string value = sideBValues[i];
						bool sideBData = false;

						//Check to see if there's no data on either side a or side b
						if (this.FieldName == "Disc Descriptions")
						{
							if (!string.IsNullOrEmpty(profile.DiscIDSideB[i]) || !string.IsNullOrEmpty(profile.LabelSideB[i]) || profile.DualLayeredSideB[i] == true)
								sideBData = true;
						}
						else if (this.FieldName == "Disc IDs")
						{
							if (!string.IsNullOrEmpty(profile.DescriptionSideB[i]) || !string.IsNullOrEmpty(profile.LabelSideB[i]) || profile.DualLayeredSideB[i] == true)
								sideBData = true;
						}
						else if (this.FieldName == "Disc Labels")
						{
							if (!string.IsNullOrEmpty(profile.DescriptionSideB[i]) || !string.IsNullOrEmpty(profile.DiscIDSideB[i]) || profile.DualLayeredSideB[i] == true)
								sideBData = true;
						}

						// Example for Disc IDs: a disc with a blank side B ID but a side B label
						// flags the profile, while a blank side B ID with no other side B data
						// does not.
						if (string.IsNullOrEmpty(value))
						{
							if (sideBData == true)
							{
								queryResults.Profiles.Add(profile);
								break;
							}
						}
					}
				}
			}

			return queryResults;
		}
		#endregion
	}
}

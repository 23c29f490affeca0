/*
 * Defines the Rating field on the general information tab, where each profile's rating is read
 * together with its locality and rating system. The constructor replaces the inherited queries
 * with three: a filter on locality, rating system and rating run by FindRatings, a count broken
 * down by those three run by BreakdownByValue, and a missing-rating list run by the inherited
 * MissingData. BreakdownByValue links each of its rows to FindRatings, passing locality, rating
 * system and rating as the three run parameters FindRatings reads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;

namespace Cyretix.DatabaseQuery
{
	class StringField_Rating : StringField
	{
        public override string FieldName
        {
            get
            {
                return "Rating";
            }
        }

        public override Tabs TabType
        {
            get
            {
                return Tabs.GeneralInformation;
            }
        }

		public StringField_Rating()
        {
            // The base StringField constructor has already run and registered its queries.
            // Clearing them leaves only the three added below.
            PredefinedQueries.Clear();
			
            //********************** CustomQuery *************************
			
			QueryParameter param1 = new QueryParameter("Find all profiles where Locality:", typeof(LocalityChoices), "United States", typeof(string), new LocalitiesData().Values, true);

            // Compared as exact text with each profile's RatingSystemDescription, unless it is the
            // "All Rating Systems" wildcard.
            QueryParameter param2 = new QueryParameter("Rating System:", typeof(RatingSystemChoices), "Film", typeof(string), null, true);

			// Besides a rating's text, FindRatings also accepts "All Ratings" and "Missing" here.
			QueryParameter param3 = new QueryParameter("Rating", typeof(RatingChoices), "PG", typeof(string), null, true);

			List<QueryParameter> parameters = new List<QueryParameter>();
			parameters.Add(param1);
			parameters.Add(param2);
            parameters.Add(param3);

			// FindRatings reads these three values as RunParameters 0 to 2, in this order.
			PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", parameters, new RunQueryDelegate(FindRatings)));

            //******************** BreakdownbyValue **************************
			QueryParameter param4 = new QueryParameter("Find all profiles where Locality:", typeof(LocalityChoices), "United States", typeof(string), new LocalitiesData().Values, true);

            // These are separate instances from param1 and param2, so the custom query and the
            // breakdown each keep their own parameter objects.
            QueryParameter param5 = new QueryParameter("Rating System:", typeof(RatingSystemChoices), "Film", typeof(string), null, true);

			List<QueryParameter> parameters2 = new List<QueryParameter>();
			parameters2.Add(param4);
			parameters2.Add(param5);

			// BreakdownByValue reads locality and rating system as RunParameters 0 and 1.
			PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by rating", "Get a count of profiles broken down by rating.", parameters2, new RunQueryDelegate(BreakdownByValue)));

            //******************* MissingData ***************************
			PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Profiles missing rating", "Find all profiles that don't have a rating.", null, new RunQueryDelegate(MissingData)));
		}

		/// <summary>
		/// Supplies the rating text that the base StringField works with.
		/// </summary>
		protected override string GetValue(Profile profile)
		{
			return profile.RatingDescription;
		}

        /// <summary>
        /// Lists profiles that pass all three filters, each of which is either exact text or its
        /// wildcard. Example: "United States", "Film", "Missing" keeps profiles of that locality
        /// and system whose rating is null or empty, while "All Localities", "All Rating Systems",
        /// "All Ratings" keeps every filtered profile. Rows show rating, locality and rating system
        /// in the order of fieldNames.
        /// </summary>
        public QueryResults FindRatings(ref Profiles profiles, PredefinedQuery query)
        {
            string locality = query.RunParameters[0];
            string ratingSystem = query.RunParameters[1];
            string rating = query.RunParameters[2];

            List<string> fieldNames = new List<string>();
            fieldNames.Add("Rating");
            fieldNames.Add("Locality");
            fieldNames.Add("Rating System");
			
            QueryResults results = new QueryResults(true, fieldNames, null, null, 0);

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                // string.Equals compares ordinally and is case-sensitive, so "pg" does not match
                // "PG".
                if ((locality.Equals("All Localities") || profile.LocalityFormatted.Equals(locality)) &&
                    (ratingSystem.Equals("All Rating Systems") || profile.RatingSystemDescription.Equals(ratingSystem)) && 
                    (rating.Equals("All Ratings") || profile.RatingDescription.Equals(rating) ||
                    ((string.IsNullOrEmpty(profile.RatingDescription) == true) && rating.Equals("Missing"))))
                {
                    List<string> profileValues = new List<string>();
                    profileValues.Add(profile.RatingDescription);
                    profileValues.Add(profile.LocalityFormatted);
                    profileValues.Add(profile.RatingSystemDescription);
					
                    results.FieldValues.Add(profileValues);
                    results.Profiles.Add(profile);
                }
            }

            return results;
        }

        public QueryResults BreakdownByValue(ref Profiles profiles, PredefinedQuery query)
        {
            string locality = query.RunParameters[0];
            string ratingSystem = query.RunParameters[1];

            List<string> fieldNames = new List<string>();
            fieldNames.Add(this.FieldName);
            fieldNames.Add("Locality");
            fieldNames.Add("Rating System");
            fieldNames.Add("Count");
            fieldNames.Add("Percentage");
			
            // Rows link to FindRatings, and there is no alternate query.
            QueryResults results = new QueryResults(false, fieldNames, this.FindPredefinedQueryByRunQuery(new RunQueryDelegate(FindRatings)), null, 0);
			
            results.Sort = false;
			
            int totalRecords = 0;
			
            // Sized from the profiles' maxima. A profile whose Locality, RatingSystem or Rating
            // index is at or beyond them throws on the increment below and is skipped.
            int[,,] counts = new int[profiles.MaxLocalities, profiles.MaxRatingSystems, profiles.MaxRatings];

			
            // Index by Locality, then by Rating System, then by Rating

            int maxLocalities = profiles.MaxLocalities;
            int maxRatingSystems = profiles.MaxRatingSystems;
            int maxRatings = profiles.MaxRatings;
			
            foreach (Profile profile in profiles.FilteredProfiles())
            {
                try
                {
                    if ((profile.LocalityFormatted.Equals(locality) || locality.Equals("All Localities")) &&
                        (profile.RatingSystemDescription.Equals(ratingSystem) || ratingSystem.Equals("All Rating Systems")))
                    {
                        // The cell is incremented before totalRecords, so a profile that throws
                        // here adds to neither.
                        counts[profile.Locality, profile.RatingSystem, profile.Rating]++;
                        totalRecords++;
                    }
                }
                catch (Exception ex)
                {
                    string s = ex.Message;
                }
            }

            if (totalRecords > 0)
            {
                decimal leftover = 0.0M;

                // One key per non-empty cell, in the form "locality~system~i~j~k", so sorting the
                // strings groups rows by locality name and then by system name.
                List<string> items = new List<string>();
                for (int i = 0; i < maxLocalities; i++)
                {
                    for (int j = 0; j < maxRatingSystems; j++)
                    {
                        for (int k = 0; k < maxRatings; k++)
                        {
                            if (counts[i, j, k] > 0)
                            {
                                string locDesc = DVDProfilerData.LocalityData.GetLocality(i);
                                string rateSysDesc = DVDProfilerData.LocalityData.GetRatingSystem(i, j);
                                items.Add(locDesc + "~" + rateSysDesc + "~" + i.ToString() + "~" + j.ToString() + "~" + k.ToString());
                            }
                        }
                    }
                }

                // The indexes sort as text after the names, so within one locality and system a
                // rating index of 10 comes before 2.
                items.Sort();

                int lastIndex = 0;
                // Every key was added with a count above zero, and totalRecords > 0 means at least
                // one key exists. The loop therefore stops at its first step, with lastIndex set
                // to items.Count - 1.
                for (int lastItemIndex = items.Count - 1; lastItemIndex >= 0; lastItemIndex--)
                {
                    String[] arrItems = items[lastItemIndex].Split(new char[] { '~' });
                    int i = int.Parse(arrItems[2]);
                    int j = int.Parse(arrItems[3]);
                    int k = int.Parse(arrItems[4]);
                    if (counts[i, j, k] > 0)
                    {
                        lastIndex = lastItemIndex;
                        break;
                    }
                }

                for (int itemIndex = 0; itemIndex <= lastIndex; itemIndex++)
                {
                    String[] arrItems = items[itemIndex].Split(new char[] { '~' });
                    String locality1 = arrItems[0];
                    String ratingSystem1 = arrItems[1];
                    int localityIndex = int.Parse(arrItems[2]);
                    int ratingSystemIndex = int.Parse(arrItems[3]);
                    int ratingIndex = int.Parse(arrItems[4]);
                    // The rating text is looked up by its three indexes. An empty result is shown
                    // and linked as "Missing", which FindRatings matches against profiles with an
                    // empty RatingDescription.
                    String rating1 = DVDProfilerData.LocalityData.GetRatingByIndex(localityIndex, ratingSystemIndex, ratingIndex);
                    if (string.IsNullOrEmpty(rating1) == true)
                    {
                        rating1 = "Missing";
                    }

                    if (counts[localityIndex, ratingSystemIndex, ratingIndex] > 0)
                    {
                        List<string> rowValues = new List<string>();
                        List<string> paramValues = new List<string>();
                        rowValues.Add(rating1);
                        rowValues.Add(locality1);
                        rowValues.Add(ratingSystem1);
                        rowValues.Add(counts[localityIndex, ratingSystemIndex, ratingIndex].ToString());
                        if (itemIndex == lastIndex)
                        {
                            // The last row takes the remainder so the column totals 100%, floored
                            // at 0 in case the rounded earlier shares add up to more than 1.
                            // Example: counts of 1, 1 and 2 out of 4 give 25.0%, 25.0% and 50.0%.
                            rowValues.Add(String.Format("{0:0.0%}", ((1.0M - leftover) < 0.0M) ? 0.0M : (1.0M - leftover)));
                        }
                        else
                        {
                            decimal percentage = Math.Round(counts[localityIndex, ratingSystemIndex, ratingIndex] / (decimal)totalRecords, 3);
                            rowValues.Add(String.Format("{0:0.0%}", percentage));
                            leftover += percentage;
                        }

                        // Link values go in the order FindRatings reads them: locality, rating
                        // system, rating.
                        paramValues.Add(locality1);
                        paramValues.Add(ratingSystem1);
                        paramValues.Add(rating1);

                        results.FieldValues.Add(rowValues);
                        results.LinkParameters.Add(paramValues);
                    }
                }
            }

            return results;
        }
    }
}

/*
 * Defines the rating-system field on the General Information tab, read from each profile's
 * RatingSystemDescription. It replaces the base queries with three: a search by locality and
 * rating system, a count by locality and rating system, and the missing-value check. The count
 * query links its rows to the search query, storing each row's locality and rating system names as
 * link parameters. Counting goes into a grid indexed by each profile's locality and rating system
 * numbers, and the names come from DVDProfilerData.LocalityData.
 */
using System;
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery {
    internal class StringField_RatingSystem : StringField {
        public override string FieldName {
            get { return "Rating System"; }
        }

        public override Tabs TabType {
            get { return Tabs.GeneralInformation; }
        }

        public StringField_RatingSystem() : base() {
            // Clears whatever the base constructor registered before this field's own queries are
            // added.
            this.PredefinedQueries.Clear();

            // Each query builds its own locality picker from a new LocalitiesData, defaulting to
            // "United States". The rating system picker is given no option list of its own.
            QueryParameter localityPicker = new QueryParameter("Find all profiles where Locality:",
                typeof(LocalityChoices), "United States", typeof(string), new LocalitiesData().Values, true);
            QueryParameter ratingSystemPicker = new QueryParameter("Rating System:",
                typeof(RatingSystemChoices), "Film", typeof(string), null, true);
            List<QueryParameter> findRatingSystemParameters = new List<QueryParameter>();
            findRatingSystemParameters.Add(localityPicker);
            findRatingSystemParameters.Add(ratingSystemPicker);
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>",
                "Enter your own query down below", findRatingSystemParameters,
                new RunQueryDelegate(FindRatingSystems)));

            QueryParameter localityPicker2 = new QueryParameter("Find all profiles where Locality:",
                typeof(LocalityChoices), "United States", typeof(string), new LocalitiesData().Values, true);
            List<QueryParameter> countByRatingSystemParameters = new List<QueryParameter>();
            countByRatingSystemParameters.Add(localityPicker2);
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by rating system",
                "Get a count of profiles broken down by rating system.", countByRatingSystemParameters,
                new RunQueryDelegate(BreakdownByValue)));

            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Profiles missing rating system",
                "Find all profiles that don't have a rating system.", null, new RunQueryDelegate(MissingData)));
        }

        protected override string GetValue(Profile profile) {
            return profile.RatingSystemDescription;
        }

        // ===========================================================================================================

        public QueryResults FindRatingSystems(ref Profiles profiles, PredefinedQuery query) {
            // Run parameters arrive in the order of the parameter list built in the constructor:
            // locality first, then rating system.
            string locality = query.RunParameters[0];
            string ratingSystem = query.RunParameters[1];

            List<string> columnNames = new List<string>();
            columnNames.Add("Rating System");
            columnNames.Add("Locality");
            QueryResults results = new QueryResults(true, columnNames, null, null, 0);

            foreach ( Profile profile in profiles.FilteredProfiles() ) {
                // The strings "All Localities" and "All Rating Systems" match every profile;
                // otherwise matching is exact, case-sensitive string equality. One row is added
                // per matching profile.
                if ( locality.Equals("All Localities") || profile.LocalityFormatted.Equals(locality) ) {
                    if ( ratingSystem.Equals("All Rating Systems") ||
                        profile.RatingSystemDescription.Equals(ratingSystem) ) {
                        List<string> values = new List<string>();
                        values.Add(profile.RatingSystemDescription);
                        values.Add(profile.LocalityFormatted);
                        results.FieldValues.Add(values);
                        results.Profiles.Add(profile);
                    }
                }
            }

            return results;
        }

        public QueryResults BreakdownByValue(ref Profiles profiles, PredefinedQuery query) {
            string locality = query.RunParameters[0];

            List<string> columnNames = new List<string>();
            columnNames.Add(this.FieldName);
            columnNames.Add("Locality");
            columnNames.Add("Count");
            columnNames.Add("Percentage");
            QueryResults results = new QueryResults(false, columnNames,
                this.FindPredefinedQueryByRunQuery(new RunQueryDelegate(FindRatingSystems)), null, 0);
            // Sort is switched off for these results because the rows are already ordered by the
            // key sort below.
            results.Sort = false;

            int count = 0;

            int maxLocalities = profiles.MaxLocalities;
            int maxRatingSystems = profiles.MaxRatingSystems;
            // Counts per pair of locality number and rating system number, sized by
            // profiles.MaxLocalities and profiles.MaxRatingSystems.
            int[,] ratingSystemLocalityCounts = new int[maxLocalities, maxRatingSystems];

            foreach ( Profile profile in profiles.FilteredProfiles() ) {
                // A locality or rating system number outside the grid throws and is caught.
                // Because count is incremented after the grid, that profile is left out of both
                // the grid and the percentage total.
                try {
                    if ( profile.LocalityFormatted.Equals(locality) ||
                        locality.Equals("All Localities") ) {
                        // Rating System
                        ratingSystemLocalityCounts[profile.Locality, profile.RatingSystem]++;

                        count++;
                    }
                }
                catch ( Exception e ) {
                    string x = e.Message;
                }
            }

            decimal remainder = 0.0M;

            List<string> ratingSystemLocalitySorted = new List<string>();
            // Each non-empty cell becomes a key of locality name, rating system name and both grid
            // indices joined by '~', such as "A~B~2~4". The indices ride along so the cell's count
            // can be found again after the keys are sorted by text.
            for ( int i = 0; i < maxLocalities; i++ ) {
                for ( int j = 0; j < maxRatingSystems; j++ ) {
                    if ( ratingSystemLocalityCounts[i, j] > 0 ) {
                        string locality2 = DVDProfilerData.LocalityData.GetLocality(i);
                        string ratingSystem = DVDProfilerData.LocalityData.GetRatingSystem(i, j);
                        ratingSystemLocalitySorted.Add(locality2 + "~" + ratingSystem + "~" + i.ToString() + "~" + j.ToString());
                    }
                }
            }

            // Sorts the keys as strings, so row order follows the key text, which begins with the
            // locality name and then the rating system name.
            ratingSystemLocalitySorted.Sort();

            int maxIndex = -1;
            // Every entry here has a count above zero, so maxIndex ends up as the last entry. If
            // the list is empty it stays -1, and the loop below then adds no rows.
            for ( int i = ratingSystemLocalitySorted.Count - 1; i >= 0; i-- ) {
                string[] parts = ratingSystemLocalitySorted[i].Split(new Char[] { '~' });
                int localityIndex = Int32.Parse(parts[2]);
                int ratingSystemIndex = Int32.Parse(parts[3]);
                if ( ratingSystemLocalityCounts[localityIndex, ratingSystemIndex] > 0 ) {
                    maxIndex = i;
                    break;
                }
            }

            // Rows follow the sorted key order up to maxIndex; each row shows rating system,
            // locality and count.
            for ( int i = 0; i <= maxIndex; i++ ) {
                string[] parts = ratingSystemLocalitySorted[i].Split(new Char[] { '~' });
                string locality2 = parts[0];
                string ratingSystem = parts[1];
                int localityIndex = Int32.Parse(parts[2]);
                int ratingSystemIndex = Int32.Parse(parts[3]);

                if ( ratingSystemLocalityCounts[localityIndex, ratingSystemIndex] > 0 ) {
                    List<string> values = new List<string>();
                    List<string> parameters = new List<string>();
                    values.Add(ratingSystem);
                    values.Add(locality2);
                    values.Add(ratingSystemLocalityCounts[localityIndex, ratingSystemIndex].ToString());
                    // The last row takes 1 minus the sum of the rounded percentages before it,
                    // clamped at zero. Example: three cells of 1 with count 3 give 0.333 (33.3%),
                    // 0.333, then 1 - 0.666 = 0.334 (33.4%).
                    if ( i == maxIndex ) {
                        values.Add(String.Format("{0:0.0%}",
                            ((1.0M - remainder < 0) ? 0.0M : 1.0M - remainder)));
                    }
                    else {
                        decimal percent = Math.Round((decimal)ratingSystemLocalityCounts[localityIndex,
                            ratingSystemIndex] / count, 3);
                        values.Add(String.Format("{0:0.0%}", percent));
                        remainder = remainder + percent;
                    }
                    // Locality name first, then rating system name, which is the order in which
                    // FindRatingSystems, the query linked above, reads its two run parameters.
                    parameters.Add(locality2);
                    parameters.Add(ratingSystem);
                    results.FieldValues.Add(values);
                    results.LinkParameters.Add(parameters);
                }
            }

            return results;
        }
    }
}

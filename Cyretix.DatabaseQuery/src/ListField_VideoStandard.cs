/*
 * Defines the "Video Standard" list field for the General Information tab. The field has no
 * per-profile value of its own and works only through two predefined queries. The constructor
 * replaces any inherited predefined queries with a custom equals/not-equal query and a breakdown
 * count, each bound to a method here through RunQueryDelegate. Both methods read
 * profile.VideoStandardFormatted over the filtered profiles. Each breakdown row carries link
 * parameters in the same operator-then-value shape that the custom query reads from RunParameters,
 * so a row can lead into the custom query for its value.
 */
using System;
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery
{
    internal class ListField_VideoStandard : ListField
    {
        public override string FieldName
        {
            get { return "Video Standard"; }
        }

        public override Tabs TabType
        {
            get { return Tabs.GeneralInformation; }
        }

        public override IDataCollection DataCollection
        {
            // Returns null, so this field supplies no data collection of its own.
            get { return null; }
        }

        public ListField_VideoStandard() : base()
        {
            // ---------------------------------- \\
            // -- Add predefined queries below -- \\

            PredefinedQueries.Clear();  // start with a clean slate

            // This parameter supplies the operator text that CustomQueryNTSCPAL reads as
            // RunParameters[0]. Only the exact text "Equals" is treated as equality there, so "Not
            // equal to" and any other text select the inverse.
            QueryParameter pDoIt = new QueryParameter("Find all profiles where: <fieldName>", typeof(System.Windows.Forms.ComboBox), "Equals", typeof(FieldOperator), new List<string>(new string[] { "Equals", "Not equal to" }));
            // This parameter supplies the value that CustomQueryNTSCPAL reads as RunParameters[1].
            // Its three choices are the same labels that BreakdownByNTSCPAL can put in its rows.
            QueryParameter pPlatform = new QueryParameter(String.Empty, typeof(System.Windows.Forms.ComboBox), String.Empty, typeof(String), new List<string>(new string[] { "NTSC", "PAL", "N/A" }));

            // The operator is added before the value, the same order CustomQueryNTSCPAL reads them
            // in and the order BreakdownByNTSCPAL writes its link parameters in.
            List<QueryParameter> oPlatformParameters = new List<QueryParameter>();
            oPlatformParameters.Add(pDoIt);
            oPlatformParameters.Add(pPlatform);

            PredefinedQueries.Add(new PredefinedQuery(FieldName, "<custom query>",
                "Enter your own query down below",
                oPlatformParameters, new RunQueryDelegate(CustomQueryNTSCPAL)));

            // No parameters are given, so this query runs over the filtered profiles without any
            // user input.
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Count profiles by NTSC/PAL",
                "Get a count of profiles broken down by NTSC or PAL.",
                null, new RunQueryDelegate(BreakdownByNTSCPAL)));
        }

        // --------------------------------------------- 
        // Helper methods

        /// <summary>
        /// Get the current value of this Field from a given Profile
        /// </summary>
        /// <param name="profile"></param>
        /// <returns></returns>
        protected override List<int> GetValues(Profile profile)
        {
            return null;    // List fields do not return List of Int
        }

        /// <summary>
        /// Get the formatted string value of this List Field from a given Profile
        /// </summary>
        /// <param name="profile"></param>
        /// <returns></returns>
        protected override string GetValuesFormatted(Profile profile)
        {
            return string.Empty;  // cannot be used, as this field doesn't have its own profile value
        }

        #region RunQueryDelegate methods

        /// <summary>
        /// Lists profiles whose video standard does or does not equal a given value
        /// </summary>
        /// <param name="profiles"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        public QueryResults CustomQueryNTSCPAL(ref Profiles profiles, PredefinedQuery query)
        {
            string doIt = query.RunParameters[0];
            string videoStandard = query.RunParameters[1];

            List<string> oReturnFields = new List<string>();
            oReturnFields.Add(FieldName);

            QueryResults oQueryResults = new QueryResults(true, oReturnFields);

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                // Both sides are upper-cased, so "pal" selects a profile formatted "PAL". With
                // "Not equal to" and "NTSC", every profile whose value is anything other than
                // NTSC, in any casing, is listed.
                if (doIt == "Equals" && videoStandard.ToUpper() == profile.VideoStandardFormatted.ToUpper())
                {
                    // Each matched profile adds a one-cell row holding its formatted value.
                    // FieldValues and Profiles grow together, so row n belongs to profile n.
                    List<string> row = new List<string>();
                    row.Add(profile.VideoStandardFormatted);
                    oQueryResults.FieldValues.Add(row);
                    oQueryResults.Profiles.Add(profile);
                }
                else if (doIt != "Equals" && videoStandard.ToUpper() != profile.VideoStandardFormatted.ToUpper())
                {
                    List<string> row = new List<string>();
                    row.Add(profile.VideoStandardFormatted);
                    oQueryResults.FieldValues.Add(row);
                    oQueryResults.Profiles.Add(profile);
                }
            }

            return oQueryResults;
        }

        /// <summary>
        /// Count profiles by NTSC/PAL
        /// </summary>
        /// <param name="profiles"></param>
        /// <returns></returns>
        public QueryResults BreakdownByNTSCPAL(ref Profiles profiles, PredefinedQuery query)
        {
            // Define the return fields, results stored, and linkable queries using links in return fields
            List<string> oReturnFields = new List<string>();
            oReturnFields.Add(FieldName);
            oReturnFields.Add("Count");
            oReturnFields.Add("Percentage");

            // The link query is the custom query, found through its delegate. Each row's link
            // parameters below supply the operator and value to run it with.
            PredefinedQuery oLinkQuery = FindPredefinedQueryByRunQuery(new RunQueryDelegate(CustomQueryNTSCPAL));
            QueryResults oQueryResults = new QueryResults(false, oReturnFields, oLinkQuery);

            // Tally up all of the values
            int NA = 0;
            int allProfiles = 0;
            // Index 0 counts NTSC and index 1 counts PAL, matching the names array used when the
            // rows are written.
            int[] NTSCPALCount = new int[2];

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                // Matching here is exact and case-sensitive. Any other formatted value falls into
                // the N/A count.
                if (profile.VideoStandardFormatted == "NTSC")
                    NTSCPALCount[0]++;
                else if (profile.VideoStandardFormatted == "PAL")
                    NTSCPALCount[1]++;
                else
                    NA++;

                allProfiles++;
            }

            // Format the results
            if (NA > 0)
            {
                List<string> oRow = new List<string>();
                List<string> oLinkParameters = new List<string>();
                
                oRow.Add("N/A");
                oRow.Add(NA.ToString());
                // A row exists only when its count is above zero, so allProfiles is at least one
                // and the division is defined. The ratio is rounded to three decimals and shown
                // with one decimal as a percentage: 1 of 3 gives 0.333 and "33.3%".
                decimal NAPercent = Math.Round((decimal)NA / (decimal)allProfiles, 3);
                oRow.Add(String.Format("{0:0.0%}", NAPercent));
                oLinkParameters.Add("Equals");
                oLinkParameters.Add("N/A");

                oQueryResults.FieldValues.Add(oRow);
                oQueryResults.LinkParameters.Add(oLinkParameters);
            }

            string[] names = { "NTSC", "PAL" };

            for (int i = 0; i < NTSCPALCount.Length; i++)
            {
                if (NTSCPALCount[i] > 0)
                {
                    List<string> oRow = new List<string>();
                    List<string> oLinkParameters = new List<string>();
                    
                    oRow.Add(names[i]);
                    oRow.Add(NTSCPALCount[i].ToString());
                    // This uses the same rounding as the N/A row: 2 of 3 profiles gives 0.6666…,
                    // which rounds to 0.667 and is formatted as "66.7%".
                    decimal Percent = Math.Round((decimal)NTSCPALCount[i] / (decimal)allProfiles, 3);
                    oRow.Add(String.Format("{0:0.0%}", Percent));
                    oLinkParameters.Add("Equals");
                    oLinkParameters.Add(names[i]);

                    oQueryResults.FieldValues.Add(oRow);
                    // LinkParameters is added alongside FieldValues so that the two lists stay
                    // aligned row by row.
                    oQueryResults.LinkParameters.Add(oLinkParameters);
                }
            }

            return oQueryResults;
        }
        #endregion
    }
}

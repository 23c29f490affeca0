/*
 * Defines the media-companies field, where each profile holds up to three company slots, and
 * registers four canned queries. GetValues and GetValuesFormatted give the ListField base a
 * profile's companies, as list positions and as joined text. FindIndividual reads the three slots
 * directly. It runs one test per slot and combines the three results using two And/Or joiners and
 * a grouping choice. The parameters and FindIndividual are tied by position: the order in which
 * parameters are added here is the order in which their values arrive in RunParameters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
    class ListField_MediaCompanies : ListField
    {
        public override string FieldName
        {
            get { return "Media Companies"; }
        }

        public override Tabs TabType
        {
            get { return Tabs.GeneralInformation; }
        }

        /// <summary>
        /// Builds a new MediaCompanies on every access. Each parameter below that uses
        /// DataCollection.Values therefore gets its list from a separate instance.
        /// </summary>
        public override IDataCollection DataCollection
        {
            get { return new MediaCompanies(); }
        }

        public ListField_MediaCompanies()
            : base()
        {
            // These three parameters form the custom query: operator, chosen company, and a
            // first-slot-only flag held as "true" or "false".
            QueryParameter parameter1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "Contains", typeof(FieldOperator), null, false);
            QueryParameter parameter2 = new QueryParameter(string.Empty, typeof(DropDownCombo), string.Empty, typeof(string), DataCollection.Values, false);
            QueryParameter parameter3 = new QueryParameter("Look at first media company only", typeof(CheckBox), "false", typeof(bool), null, false);

            List<QueryParameter> parameters1 = new List<QueryParameter>();
            parameters1.Add(parameter1);
            parameters1.Add(parameter2);
            parameters1.Add(parameter3);

            PredefinedQueries.Add(new PredefinedQuery(FieldName, "<custom query>", "Enter your own query down below", parameters1, new RunQueryDelegate(StudioSearch)));

            // A separate object from parameter3, even though its label and default match, so the
            // two queries keep their own values.
            QueryParameter parameter4 = new QueryParameter("Look at first media company only", typeof(CheckBox), "false", typeof(bool), null, false);

            List<QueryParameter> parameters2 = new List<QueryParameter>();
            parameters2.Add(parameter4);

            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Count profiles by media company", "Get a count of profiles broken down by media company.", parameters2, new RunQueryDelegate(BreakdownByValue)));

            // FindIndividual reads RunParameters by position: 0 is this label, 1/2 the first
            // operator and media company, 3 the first joiner, 4/5 the second operator and media
            // company, 6 the second joiner, 7/8 the third operator and media company, 9 the
            // evaluation order. Keep the list order in step with those indexes.
            QueryParameter parameter5 = new QueryParameter("Find all profiles where:", typeof(Empty), string.Empty, typeof(Empty), null, true);
            // The three slots offer identical operator lists. FindIndividual compares against
            // these exact strings.
            QueryParameter parameter6 = new QueryParameter("Media Company 1", typeof(ComboBox), "Ignore", typeof(string), new List<string>() { "Ignore", "Contains", "Equals", "Not equal to" }, true);
            // The default "None" is not consulted while the slot's operator is left at Ignore.
            QueryParameter parameter7 = new QueryParameter(string.Empty, typeof(DropDownCombo), "None", typeof(string), DataCollection.Values, false);
            QueryParameter parameter8 = new QueryParameter(string.Empty, typeof(ComboBox), "And", typeof(string), new List<string>() { "And", "Or" }, false);
            QueryParameter parameter9 = new QueryParameter("Media Company 2", typeof(ComboBox), "Ignore", typeof(string), new List<string>() { "Ignore", "Contains", "Equals", "Not equal to" }, true);
            QueryParameter parameter10 = new QueryParameter(string.Empty, typeof(DropDownCombo), "None", typeof(string), DataCollection.Values, false);
            QueryParameter parameter11 = new QueryParameter(string.Empty, typeof(ComboBox), "And", typeof(string), new List<string>() { "And", "Or" }, false);
            QueryParameter parameter12 = new QueryParameter("Media Company 3", typeof(ComboBox), "Ignore", typeof(string), new List<string>() { "Ignore", "Contains", "Equals", "Not equal to" }, true);
            QueryParameter parameter13 = new QueryParameter(string.Empty, typeof(DropDownCombo), "None", typeof(string), DataCollection.Values, false);
            // Only matters when the two joiners differ; with And/And or Or/Or, FindIndividual does
            // not read it.
            QueryParameter parameter14 = new QueryParameter("Order of evaluation", typeof(ComboBox), "(a * b) * c", typeof(string), new List<string>() { "(a * b) * c", "a * (b * c)" }, true);

            List<QueryParameter> parameters3 = new List<QueryParameter>();
            parameters3.Add(parameter5);
            parameters3.Add(parameter6);
            parameters3.Add(parameter7);
            parameters3.Add(parameter8);
            parameters3.Add(parameter9);
            parameters3.Add(parameter10);
            parameters3.Add(parameter11);
            parameters3.Add(parameter12);
            parameters3.Add(parameter13);
            parameters3.Add(parameter14);

            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Individual media company", "Find profiles based on the individual media company fields.", parameters3, new RunQueryDelegate(FindIndividual)));
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Profiles missing media companies", "Find all profiles that don't have any media companies assigned.", null, new RunQueryDelegate(MissingData)));
        }

        /// <summary>
        /// Returns positions in Profiles.AllMediaCompanies, one per filled slot, so a profile with two
        /// companies yields two entries and an empty profile yields an empty list.
        /// </summary>
        protected override List<int> GetValues(Profile profile)
        {
            List<int> values = new List<int>();

            if (!string.IsNullOrEmpty(profile.MediaCompany1))
                values.Add(Profiles.AllMediaCompanies.IndexOf(profile.MediaCompany1));

            if (!string.IsNullOrEmpty(profile.MediaCompany2))
                values.Add(Profiles.AllMediaCompanies.IndexOf(profile.MediaCompany2));

            if (!string.IsNullOrEmpty(profile.MediaCompany3))
                values.Add(Profiles.AllMediaCompanies.IndexOf(profile.MediaCompany3));

            return values;
        }

        protected override string GetValuesFormatted(Profile profile)
        {
            // Filled slots are joined with ", " in slot order. Example: slots "A", empty, "C" give
            // "A, C".
            string values = string.Empty;

            if (!string.IsNullOrEmpty(profile.MediaCompany1))
                values += profile.MediaCompany1;

            if (!string.IsNullOrEmpty(profile.MediaCompany2))
                values += ", " + profile.MediaCompany2;

            if (!string.IsNullOrEmpty(profile.MediaCompany3))
                values += ", " + profile.MediaCompany3;

            return values;
        }

        /// <summary>
        /// Each slot is tested on its own with its own operator and media company, then the three
        /// results are combined by the two joiners and the chosen grouping.
        /// </summary>
        public QueryResults FindIndividual(ref Profiles profiles, PredefinedQuery query)
        {
            // Index 0 belongs to the label parameter and is skipped.
            string comboOperator1 = query.RunParameters[1];
            string mediaCompany1 = query.RunParameters[2];
            string logic1 = query.RunParameters[3];
            string comboOperator2 = query.RunParameters[4];
            string mediaCompany2 = query.RunParameters[5];
            string logic2 = query.RunParameters[6];
            string comboOperator3 = query.RunParameters[7];
            string mediaCompany3 = query.RunParameters[8];
            string evaluationOrder = query.RunParameters[9];

            List<string> queryColumnNames = new List<string>();
            queryColumnNames.Add("Media Company 1");
            queryColumnNames.Add("Media Company 2");
            queryColumnNames.Add("Media Company 3");

            QueryResults queryResults = new QueryResults(true, queryColumnNames, null, null, 0);

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                // Every sub-match starts false, so a real condition tested against an empty slot
                // stays false.
                bool match = false;
                bool subMatch1 = false;
                bool subMatch2 = false;
                bool subMatch3 = false;

                // An empty slot never matches, unless its operator is "Ignore", which always does.
                if (comboOperator1 == "Ignore" || !string.IsNullOrEmpty(profile.MediaCompany1))
                {
                    // Equals and Not equal to are exact, case-sensitive comparisons with the
                    // chosen company.
                    if (comboOperator1 == "Equals")
                    {
                        if (profile.MediaCompany1 == mediaCompany1)
                        {
                            subMatch1 = true;
                        }
                    }
                    else if (comboOperator1 == "Not equal to")
                    {
                        if (profile.MediaCompany1 != mediaCompany1)
                        {
                            subMatch1 = true;
                        }
                    }
                    else if (comboOperator1 == "Contains")
                    {
                        // string.Contains is a case-sensitive substring test. Reaching this line
                        // guarantees slot 1 is non-empty, so the call has a value to search.
                        if (profile.MediaCompany1.Contains(mediaCompany1))
                        {
                            subMatch1 = true;
                        }
                    }
                    else
                    {
                        // Reached for Ignore and for any operator text not listed above; both
                        // count as a match.
                        subMatch1 = true;
                    }
                }

                // Same test as slot 1, applied to slot 2 with its own operator and company.
                if (comboOperator2 == "Ignore" || !string.IsNullOrEmpty(profile.MediaCompany2))
                {
                    if (comboOperator2 == "Equals")
                    {
                        if (profile.MediaCompany2 == mediaCompany2)
                        {
                            subMatch2 = true;
                        }
                    }
                    else if (comboOperator2 == "Not equal to")
                    {
                        if (profile.MediaCompany2 != mediaCompany2)
                        {
                            subMatch2 = true;
                        }
                    }
                    else if (comboOperator2 == "Contains")
                    {
                        if (profile.MediaCompany2.Contains(mediaCompany2))
                        {
                            subMatch2 = true;
                        }
                    }
                    else
                    {
                        subMatch2 = true;
                    }
                }

                // Same test again for slot 3, with its own operator and company.
                if (comboOperator3 == "Ignore" || !string.IsNullOrEmpty(profile.MediaCompany3))
                {
                    if (comboOperator3 == "Equals")
                    {
                        if (profile.MediaCompany3 == mediaCompany3)
                        {
                            subMatch3 = true;
                        }
                    }
                    else if (comboOperator3 == "Not equal to")
                    {
                        if (profile.MediaCompany3 != mediaCompany3)
                        {
                            subMatch3 = true;
                        }
                    }
                    else if (comboOperator3 == "Contains")
                    {
                        if (profile.MediaCompany3.Contains(mediaCompany3))
                        {
                            subMatch3 = true;
                        }
                    }
                    else
                    {
                        subMatch3 = true;
                    }
                }

                // And/And needs all three results, Or/Or needs any one, and mixed joiners follow
                // the grouping. Example with results false, false, true and joiners And then Or:
                // "(a * b) * c" gives (false and false) or true, which is true. "a * (b * c)"
                // gives false and (false or true), which is false.
                if (logic1 == "And")
                {
                    if (logic2 == "And")
                    {
                        if (subMatch1 && subMatch2 && subMatch3)
                            match = true;
                        else match = false;
                    }
                    else if (evaluationOrder == "(a * b) * c")
                    {
                        // With And then Or grouped left, this is (1 and 2) or 3.
                        if (subMatch1 && subMatch2)
                            match = true;
                        else if (subMatch3)
                            match = true;
                        else match = false;
                    }
                    else
                    {
                        // With And then Or grouped right, this is 1 and (2 or 3).
                        if (subMatch1 && (subMatch2 || subMatch3))
                            match = true;
                        else match = false;
                    }
                }
                else
                {
                    if (logic2 == "And")
                    {
                        if (evaluationOrder == "(a * b) * c")
                        {
                            // With Or then And grouped left, this is (1 or 2) and 3.
                            if ((subMatch1 || subMatch2) && subMatch3)
                                match = true;
                            else match = false;
                        }
                        else
                        {
                            // With Or then And grouped right, this is 1 or (2 and 3).
                            if (subMatch1)
                                match = true;
                            else if (subMatch2 && subMatch3)
                                match = true;
                            else match = false;
                        }
                    }
                    else
                    {
                        // An ignored slot always yields true. So when an ignored slot sits on an
                        // Or side, every profile matches; for example, slot 1 Ignore with Or/Or
                        // returns the whole filtered list.
                        if (subMatch1 || subMatch2 || subMatch3)
                            match = true;
                        else match = false;
                    }
                }

                if (match)
                {
                    // The row holds the raw slots, so empty slots show as they are. The row and
                    // the profile are added together, which keeps FieldValues and Profiles
                    // parallel.
                    List<string> mediaCompanies = new List<string>();
                    mediaCompanies.Add(profile.MediaCompany1);
                    mediaCompanies.Add(profile.MediaCompany2);
                    mediaCompanies.Add(profile.MediaCompany3);
                    queryResults.FieldValues.Add(mediaCompanies);
                    queryResults.Profiles.Add(profile);
                }
            }

            return queryResults;
        }
    }
}

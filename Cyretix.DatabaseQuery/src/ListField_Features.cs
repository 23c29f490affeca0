/*
 * Runs the list-field queries over features, which a profile holds as one boolean flag per feature
 * index rather than as value ids. Custom queries still go through the inherited CustomQuery
 * against FeaturesFormatted text, while counting and missing-data checks use their own methods
 * that read profile.Features and profile.HasFeatures. BadCommentaryData from the base is
 * registered here as well.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
    class ListField_Features : ListField
    {
        public override string FieldName
        {
            get { return "Features"; }
        }

        public override Tabs TabType
        {
            get { return Tabs.Features; }
        }

        public override IDataCollection DataCollection
        {
            // A new Features collection is built on each access. Its Count sizes the tally, and
            // GetValue(i) labels flag index i.
            get { return new Features(); }
        }

        public ListField_Features()
        {
            // Custom Query
            QueryParameter qp1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "Contains", typeof(FieldOperator), null, false);
            // The feature names from the collection are offered as combo box choices for the
            // custom query's value.
            QueryParameter qp2 = new QueryParameter(string.Empty, typeof(ComboBox), string.Empty, typeof(string), DataCollection.Values, false);
            List<QueryParameter> queryParameters = new List<QueryParameter>();
            queryParameters.Add(qp1);
            queryParameters.Add(qp2);
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "<custom query>", "Enter your own query down below", queryParameters, new RunQueryDelegate(CustomQuery)));

            // Count profiles
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Count profiles by features", "Get a count of profiles broken down by features.", null, new RunQueryDelegate(BreakdownByBooleanValue)));

            // Missing data
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Profiles missing features", "Find all profiles that don't have any features.", null, new RunQueryDelegate(MissingBooleanData)));

            // Bad Commentary data
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Bad Commentary Data", "Find all profiles where Commentary is checked in the features, but there's no commentary audio track or subtitle listed.  Or vise versa.", null, new RunQueryDelegate(BadCommentaryData)));
        }


        /// <summary>
        /// Features have no value id list. None of the queries registered for this field call
        /// GetValues.
        /// </summary>
        protected override List<int> GetValues(Profile profile)
        {
            return null;
        }

        protected override string GetValuesFormatted(Profile profile)
        {
            return profile.FeaturesFormatted;
        }

        /// <summary>
        /// Counts how many profiles have each feature set. Flag i of profile.Features is tallied
        /// against feature i of the collection. For example, flags [true, false, true] add one to
        /// features 0 and 2.
        /// </summary>
        public QueryResults BreakdownByBooleanValue(ref Profiles profiles, PredefinedQuery query)
        {
            List<string> fieldheaders = new List<string>();
            fieldheaders.Add(FieldName);
            fieldheaders.Add("Count");
            fieldheaders.Add("Percentage");
            QueryResults queryResults;

            queryResults = new QueryResults(false, 
                fieldheaders,
                FindPredefinedQueryByRunQuery(new RunQueryDelegate(CustomQuery)),
                FindPredefinedQueryByRunQuery(new RunQueryDelegate(MissingBooleanData)),
                0);

            int profileCount = 0;
            // A profile with more flags than the collection has entries throws here. The catch
            // below then leaves it out of profileCount, though counts already added for it stay.
            int[] itemCounts = new int[DataCollection.Count];

            // Loop over all profiles.
            foreach (Profile profile in profiles.FilteredProfiles())
            {
                try
                {
                    for (int i = 0; i < profile.Features.Count; i++)
                    {
                        if (profile.Features[i]) // if profile has a feature
                        {
                            itemCounts[i]++;
                        }
                    }
                    profileCount++;
                }
                catch (Exception ex)
                {
                    string debug = ex.Message;
                }
            }

            for (int i = 0; i < itemCounts.Length; i++)
            {
                if (itemCounts[i] > 0)
                {
                    List<string> fieldValues = new List<string>();
                    List<string> linkParameters = new List<string>();

                    fieldValues.Add(DataCollection.GetValue(i));
                    fieldValues.Add(itemCounts[i].ToString());
                    // The denominator counts every profile processed without an exception,
                    // including profiles with no flags set.
                    decimal percent = Math.Round((decimal)itemCounts[i] / (decimal)profileCount, 3);
                    fieldValues.Add(string.Format("{0:0.0%}", percent));

                    // Only the operator and the feature name are linked. Without a third
                    // parameter, CustomQuery runs with the exact flag false.
                    linkParameters.Add("Contains");
                    linkParameters.Add(DataCollection.GetValue(i));

                    queryResults.FieldValues.Add(fieldValues);
                    queryResults.LinkParameters.Add(linkParameters);
                }
            }
            return queryResults;
        }

        /// <summary>
        /// Lists profiles for which HasFeatures is false. It reads that property rather than the
        /// flags themselves.
        /// </summary>
        public QueryResults MissingBooleanData(ref Profiles profiles, PredefinedQuery query)
        {
            QueryResults queryResults = new QueryResults(true, null, null, null, 0);

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                if (profile.HasFeatures)
                {
                    // skip
                }
                else
                {
                    queryResults.Profiles.Add(profile);
                }
            }
            return queryResults;
        }
    }
}

/*
 * Defines the Count As field on the Personal Information tab, read straight from the profile. The
 * inherited constructor has already registered the custom query. This constructor adds a per-value
 * breakdown and a comparison with Disc Count, which runs through the inherited
 * CompareDiscCountCountAs. BreakdownByCountAs tallies values into an array sized by the
 * collection's largest disc count. It emits count and percentage rows and gives each row link
 * parameters that rerun the custom query for that exact value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
    class IntField_CountAs : IntField
    {
        #region Base class overrides

        public override string FieldName
        {
            get { return "Count As"; }
        }

        public override Tabs TabType
        {
            get { return Tabs.PersonalInformation; }
        }

        #endregion

        public IntField_CountAs() : base()
        {
            // count the profiles by count as value
            PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by count as value", "Get a count of profiles broken down by count as value.", null, new RunQueryDelegate(this.BreakdownByCountAs)));
            
            // possible field operators
            List<string> possibleOperators = new List<string>() { "Equals", "Greater than", "Greater than or equal to", "Less than", "Less than or equal to", "Not equal to" };

            // compare the count as value to the disc count value
            QueryParameter fieldOperator = new QueryParameter("Find all profiles where: <fieldName>", typeof(ComboBox), "Equals", typeof(string), possibleOperators, false);
            // This parameter only shows the "Disc Count" label and takes no input; the operator
            // stays at run parameter 0.
            QueryParameter fieldName = new QueryParameter("Disc Count", typeof(Empty), null, null, null, false);
            List<QueryParameter> customQueryParameters = new List<QueryParameter>();
            customQueryParameters.Add(fieldOperator);
            customQueryParameters.Add(fieldName);
            PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Compare count as and disc count", "Compare the count as value to the disc count value.", customQueryParameters, new RunQueryDelegate(this.CompareDiscCountCountAs)));
        }

        protected override int GetValue(Profile profile)
        {
            return profile.CountAs;
        }

        #region Queries

        /// <summary>
        /// Counts the number of profiles by count as value
        /// </summary>
        /// <param name="profiles"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        public QueryResults BreakdownByCountAs(ref Profiles profiles, PredefinedQuery query)
        {
            List<string> headers = new List<string>();
            headers.Add(this.FieldName);
            headers.Add("Count");
            headers.Add("Percentage");
            // The results carry the custom query found by its delegate; the link parameters built
            // below fill that query's six slots.
            QueryResults results = new QueryResults(false, headers, this.FindPredefinedQueryByRunQuery(new RunQueryDelegate(this.CustomQuery)), null, 0);
            int total = 0;
            // Slots run from 0 to MaxDiscCount. A CountAs value outside that range throws in the
            // try block, and that profile is left out of both its slot and the total.
            int[] occurances = new int[profiles.MaxDiscCount + 1];
            foreach (Profile p in profiles.FilteredProfiles())
            {
                int i = this.GetValue(p);
                try
                {
                    occurances[i]++;
                    total++;
                }
                catch (Exception e)
                {
                    string back = e.Message;
                }
            }
            decimal totalAccountedFor = 0.0M;
            for (int i = 0; i < occurances.Length; i++)
            {
                if (occurances[i] > 0)
                {
                    List<string> fieldValues = new List<string>();
                    List<string> linkParameters = new List<string>();
                    fieldValues.Add(i.ToString());
                    fieldValues.Add(occurances[i].ToString());

                    // the rounded percentages rarely add up exactly, so the last one takes the remainder
                    if (i == occurances.Length - 1)
                    {
                        fieldValues.Add(String.Format("{0:0.0%}", ((1.0M - totalAccountedFor) < 0.0M ? 0.0M : (1.0M - totalAccountedFor))));
                    }
                    else
                    {
                        // Rounding to three decimals matches the one-decimal percent format. total
                        // cannot be zero here, because a slot only has a count when total was
                        // increased.
                        decimal percent = Math.Round((decimal)occurances[i] / (decimal)total, 3);
                        fieldValues.Add(String.Format("{0:0.0%}", percent));
                        totalAccountedFor += percent;
                    }

                    // setup link parameters
                    linkParameters.Add(String.Empty);
                    linkParameters.Add("Equals");
                    linkParameters.Add(i.ToString());
                    linkParameters.Add("And");
                    linkParameters.Add("Ignore");
                    linkParameters.Add(String.Empty);

                    results.FieldValues.Add(fieldValues);
                    results.LinkParameters.Add(linkParameters);
                }
            }

            return results;
        }
        #endregion
    }
}

/*
 * Defines the "Genres" field's queries over profiles. The constructor registers four predefined
 * queries: a custom query, a count by genre, a test on the five individual genre slots and a
 * search for missing genres. Each query gets its own list of UI parameter descriptors and a
 * handler delegate. The run methods read RunParameters by position, so they depend on the order in
 * which the constructor adds parameters. FindIndividual tests each filtered profile's five genre
 * slots and adds matching profiles to a QueryResults table, together with their five genre names.
 */
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery
{
    internal class ListField_Genres : ListField
    {
        /// <summary>
        /// Passed as the first argument of every PredefinedQuery built in the constructor, so all
        /// four queries are registered under "Genres".
        /// </summary>
        public override string FieldName
        {
            get
            {
                return "Genres";
            }
        }

        public override Tabs TabType
        {
            get
            {
                return Tabs.GeneralInformation;
            }
        }

        /// <summary>
        /// Each get builds a new Genres instance. The constructor reads Values six times, so each
        /// combo box gets the Values of a separate instance.
        /// </summary>
        public override IDataCollection DataCollection
        {
            get
            {
                return new Genres();
            }
        }

        /// <summary>
        /// The handlers CustomQuery, BreakdownByValue and MissingData are not defined here. They
        /// are inherited, and only FindIndividual belongs to this class.
        /// </summary>
        public ListField_Genres()
            : base()
        {
            // Parameter order fixes the RunParameters indices: [0] operator, [1] genre, [2] first
            // genre only.
            QueryParameter label1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "Contains", typeof(FieldOperator), null);
            // The choices come from a new Genres collection; DataCollection builds a fresh one on
            // each access.
            QueryParameter value1 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), string.Empty, typeof(string), this.DataCollection.Values);
            // The default "false" is a string that must parse as bool, because its value type is
            // typeof(bool).
            QueryParameter firstOnly = new QueryParameter("Look at first genre only", typeof(System.Windows.Forms.CheckBox), "false", typeof(bool), null);
            List<QueryParameter> queryParameters = new List<QueryParameter>();
            queryParameters.Add(label1);
            queryParameters.Add(value1);
            queryParameters.Add(firstOnly);
            // The custom query is the first entry this constructor adds to PredefinedQueries.
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", queryParameters, new RunQueryDelegate(this.CustomQuery)));

            // The breakdown query needs its own checkbox descriptor rather than reusing firstOnly,
            // because each query holds a separate parameter list.
            QueryParameter firstOnlyBreakdown = new QueryParameter("Look at first genre only", typeof(System.Windows.Forms.CheckBox), "false", typeof(bool), null);
            List<QueryParameter> breakdownParameters = new List<QueryParameter>();
            breakdownParameters.Add(firstOnlyBreakdown);
            // The concatenations produce the caption "Count profiles by genre" and the description
            // "Get a count of profiles broken down by genre."
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by " + "genre", "Get a count of profiles broken down by " + "genre" + ".", breakdownParameters, new RunQueryDelegate(this.BreakdownByValue)));

            // The clause label takes index 0, so FindIndividual reads genre operator/value pairs
            // from index 1 to 10 and the And/Or choice from 11.
            QueryParameter clause1 = new QueryParameter("Find all profiles where:", typeof(Empty), string.Empty, typeof(Empty), null, true);
            // Only "Equals" and "Not equal to" have branches in FindIndividual. "Ignore" falls
            // through to the branch that copies the And/Or choice.
            QueryParameter op1 = new QueryParameter("Genre 1", typeof(System.Windows.Forms.ComboBox), "Ignore", typeof(string), new List<string>() { "Ignore", "Equals", "Not equal to" }, true);
            // "None" is the initial genre choice; an operator of "Ignore" leaves it unused.
            QueryParameter value1Individual = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), "None", typeof(string), this.DataCollection.Values);
            QueryParameter op2 = new QueryParameter("Genre 2", typeof(System.Windows.Forms.ComboBox), "Ignore", typeof(string), new List<string>() { "Ignore", "Equals", "Not equal to" }, true);
            QueryParameter value2Individual = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), "None", typeof(string), this.DataCollection.Values);
            QueryParameter op3 = new QueryParameter("Genre 3", typeof(System.Windows.Forms.ComboBox), "Ignore", typeof(string), new List<string>() { "Ignore", "Equals", "Not equal to" }, true);
            QueryParameter value3Individual = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), "None", typeof(string), this.DataCollection.Values);
            QueryParameter op4 = new QueryParameter("Genre 4", typeof(System.Windows.Forms.ComboBox), "Ignore", typeof(string), new List<string>() { "Ignore", "Equals", "Not equal to" }, true);
            QueryParameter value4Individual = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), "None", typeof(string), this.DataCollection.Values);
            QueryParameter op5 = new QueryParameter("Genre 5", typeof(System.Windows.Forms.ComboBox), "Ignore", typeof(string), new List<string>() { "Ignore", "Equals", "Not equal to" }, true);
            QueryParameter value5Individual = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), "None", typeof(string), this.DataCollection.Values);
            // Defaults to "And". FindIndividual reads this choice from RunParameters[11].
            QueryParameter opLabel = new QueryParameter("Logic type", typeof(System.Windows.Forms.ComboBox), "And", typeof(string), new List<string>() { "And", "Or" }, true);
            // Operators land at odd indices and values at even ones. For slot k the operator is at
            // 2k-1 and the value at 2k, so Genre 3 uses [5] and [6].
            List<QueryParameter> individualParameters = new List<QueryParameter>();
            individualParameters.Add(clause1);
            individualParameters.Add(op1);
            individualParameters.Add(value1Individual);
            individualParameters.Add(op2);
            individualParameters.Add(value2Individual);
            individualParameters.Add(op3);
            individualParameters.Add(value3Individual);
            individualParameters.Add(op4);
            individualParameters.Add(value4Individual);
            individualParameters.Add(op5);
            individualParameters.Add(value5Individual);
            individualParameters.Add(opLabel);
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Individual genre", "Find profiles based on the individual genre fields.", individualParameters, new RunQueryDelegate(this.FindIndividual)));


            // The parameter list is null because the missing-genres query takes no inputs.
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Profiles missing genres", "Find all profiles that don't have any genres assigned.", null, new RunQueryDelegate(this.MissingData)));
        }

        /// <summary>
        /// Genre values as integers, which the base ListField uses to match and break down
        /// profiles.
        /// </summary>
        protected override List<int> GetValues(Profile profile)
        {
            return profile.AllGenreValues;
        }

        /// <summary>
        /// Text counterpart of GetValues, taken from the profile's AllGenres.
        /// </summary>
        protected override string GetValuesFormatted(Profile profile)
        {
            return profile.AllGenres;
        }

        /// <summary>
        /// Each of the five genre slots is tested on its own against its own value. Any operator
        /// other than Equals or Not equal to counts as passing under And and as not matching under
        /// Or, and any logic choice other than "And" is treated as Or. Matching rows show all five
        /// genre slots.
        /// </summary>
        public QueryResults FindIndividual(ref Profiles profiles, PredefinedQuery query)
        {
            // The reads follow the index layout built in the constructor. Adding or removing a
            // slot there shifts every index below, including the logic choice at [11].
            string op1 = query.RunParameters[1];
            string value1 = query.RunParameters[2];
            string op2 = query.RunParameters[3];
            string value2 = query.RunParameters[4];
        string op3 = query.RunParameters[5];
            string value3 = query.RunParameters[6];
            string op4 = query.RunParameters[7];
            string value4 = query.RunParameters[8];
            string op5 = query.RunParameters[9];
            string value5 = query.RunParameters[10];
            string opLabel = query.RunParameters[11];
        
            List<string> fieldNames = new List<string>();
            fieldNames.Add("Genre 1");
            fieldNames.Add("Genre 2");
            fieldNames.Add("Genre 3");
            fieldNames.Add("Genre 4");
            fieldNames.Add("Genre 5");
            // The five headers match the five values each result row adds, in the same order. No
            // link queries are set, and the link column index is 0.
            QueryResults results = new QueryResults(true, fieldNames, null, null, 0);
            // Only the profiles returned by FilteredProfiles are tested.
            foreach (Profile profile in profiles.FilteredProfiles())
            {
                bool op1Check = false;
                bool op2Check = false;
                bool op3Check = false;
                bool op4Check = false;
                bool op5Check = false;
                // Every check starts false, so a slot matches only when its own branch sets it.
                bool opMatch = false;

                // Comparison is an exact, case-sensitive string match on the genre name.
                if (op1 == "Equals")
                {
                    if (profile.Genre1 == value1)
                    {
                        op1Check = true;
                    }
                }
                else if (op1 == "Not equal to")
                {
                    if (profile.Genre1 != value1)
                    {
                        op1Check = true;
                    }
                }
                else
                {
                    // Example: with op1 "Ignore" and the logic choice "Or", op1Check stays false.
                    // Slot 1 then cannot cause a match on its own.
                    op1Check = opLabel == "And";
                }

                if (op2 == "Equals")
                {
                    if (profile.Genre2 == value2)
                    {
                        op2Check = true;
                    }
                }
                else if (op2 == "Not equal to")
                {
                    if (profile.Genre2 != value2)
                    {
                        op2Check = true;
                    }
                }
                else
                {
                    // Same rule as slot 1: a slot without an active operator takes its value from
                    // the logic choice.
                    op2Check = opLabel == "And";
                }
                
                if (op3 == "Equals")
                {
                    if (profile.Genre3 == value3)
                    {
                        op3Check = true;
                    }
                }
                else if (op3 == "Not equal to")
                {
                    if (profile.Genre3 != value3)
                    {
                        op3Check = true;
                    }
                }
                else
                {
                    // Slots 3 to 5 repeat the same pattern, each against its own genre property
                    // and value.
                    op3Check = opLabel == "And";
                }
               
                if (op4 == "Equals")
                {
                    if (profile.Genre4 == value4)
                    {
                        op4Check = true;
                    }
                }
                else if (op4 == "Not equal to")
                {
                    if (profile.Genre4 != value4)
                    {
                        op4Check = true;
                    }
                }
                else
                {
                    op4Check = opLabel == "And";
                }
                if (op5 == "Equals")
                {
                    if (profile.Genre5 == value5)
                    {
                        op5Check = true;
                    }
                }
                else if (op5 == "Not equal to")
                {
                    if (profile.Genre5 != value5)
                    {
                        op5Check = true;
                    }
                }
                else
                {
                    op5Check = opLabel == "And";
                }
                // Ignored slots pass under And and fail under Or, so they do not change the result.
                if (opLabel == "And")
                {
                    // Example: op1 "Equals" with "Drama" and every other operator "Ignore", under
                    // And. Slots 2 to 5 are true, so a profile matches exactly when Genre1 is
                    // "Drama".
                    if (op1Check && op2Check && op3Check && op4Check && op5Check)
                    {
                        opMatch = true;
                    }
                }
                else
                {
                    // Example: op1 "Equals" with "Drama" and op2 "Equals" with "Comedy", under Or.
                    // A profile matches when Genre1 is "Drama" or Genre2 is "Comedy". If every
                    // operator is "Ignore", no profile matches.
                    if (op1Check || op2Check || op3Check || op4Check || op5Check)
                    {
                        opMatch = true;
                    }
                }

                if (opMatch)
                {
                    // The row and the profile are added together, so FieldValues and Profiles keep
                    // the same row index.
                    List<string> queryResultsRecord = new List<string>();
                    queryResultsRecord.Add(profile.Genre1);
                    queryResultsRecord.Add(profile.Genre2);
                    queryResultsRecord.Add(profile.Genre3);
                    queryResultsRecord.Add(profile.Genre4);
                    queryResultsRecord.Add(profile.Genre5);
                    results.FieldValues.Add(queryResultsRecord);
                    results.Profiles.Add(profile);
                }
            }
            // When no profile matches, the row lists stay empty as the QueryResults constructor
            // left them, but the five column headers are still set.
            return results;
        }
    }
}

/*
 * Base class for integer fields. Its constructor registers a six-slot custom query: a label, an
 * operator, a value, And/Or, a second operator and a second value. CustomQuery reads the run
 * parameters by those same positions, tests each filtered profile's GetValue result with
 * CheckValue, and adds matches through AddRecord. Profiles whose value is negative are never
 * matched. CompareDiscCountCountAs is for the Disc Count and Count As fields. It compares those
 * two profile properties, putting the calling field's value first in both the comparison and the
 * output columns. Subclasses supply FieldName, TabType and GetValue.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// Base class for a field that is an interger
    /// </summary>
    abstract class IntField : Field
    {
        #region Abstract and/or virtual members

        /// <summary>
        /// Name of the field
        /// </summary>
        public abstract override string FieldName { get; }

        /// <summary>
        /// The tab that this field belongs to
        /// </summary>
        public abstract override Tabs TabType { get; }

        /// <summary>
        /// Gets the current field's value
        /// </summary>
        /// <param name="profile"></param>
        /// <returns></returns>
        protected abstract int GetValue(Profile profile);

        #endregion

        /// <summary>
        /// FieldName is read here, while the base constructor runs and before any subclass
        /// constructor body; the overrides shown return constant strings, so the value is already
        /// correct.
        /// </summary>
        public IntField()
            : base()
        {
            // Queries

            // possible field operators
            List<string> possibleOperators = new List<string>() { "Ignore", "Equals", "Greater than", "Greater than or equal to", "Less than", "Less than or equal to", "Not equal to" };

            // operators
            QueryParameter fieldName = new QueryParameter("Find all profiles where: <fieldName>", typeof(Empty), String.Empty, typeof(Empty), null, false);
            // The operator lists include "Ignore" so either condition can be switched off; the
            // first defaults to Equals and the second to Ignore, giving a single-condition query
            // by default.
            QueryParameter fieldOperator = new QueryParameter(String.Empty, typeof(ComboBox), "Equals", typeof(string), possibleOperators, true);
            QueryParameter fieldValue = new QueryParameter(String.Empty, typeof(TextBox), String.Empty, typeof(int), null, false);
            QueryParameter and_Or = new QueryParameter(String.Empty, typeof(ComboBox), "And", typeof(string), new List<string>() { "And", "Or" }, false);
            QueryParameter fieldOperator2 = new QueryParameter(String.Empty, typeof(ComboBox), "Ignore", typeof(string), possibleOperators, true);
            QueryParameter fieldValue2 = new QueryParameter(String.Empty, typeof(TextBox), String.Empty, typeof(int), null, false);
            // Only the second value may be blank, which fits its default operator Ignore;
            // CustomQuery never parses that slot when its operator is Ignore.
            fieldValue2.CanBeEmpty = true;

            List<QueryParameter> customQueryParameters = new List<QueryParameter>();
            customQueryParameters.Add(fieldName);
            customQueryParameters.Add(fieldOperator);
            customQueryParameters.Add(fieldValue);
            customQueryParameters.Add(and_Or);
            customQueryParameters.Add(fieldOperator2);
            customQueryParameters.Add(fieldValue2);
            // The order of these six parameters fixes the RunParameters indices 0 to 5 that
            // CustomQuery reads. Breakdown link parameters elsewhere fill the same six slots, so
            // reordering here breaks both.
            PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", customQueryParameters, new RunQueryDelegate(this.CustomQuery)));
        }

        #region Queries

        /// <summary>
        /// Run the custom query
        /// </summary>
        /// <param name="profiles"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        public QueryResults CustomQuery(ref Profiles profiles, PredefinedQuery query)
        {
            // Slot 0 is the label-only parameter and carries no input, so the first operator is at
            // index 1.
            string operatorValue = query.RunParameters[1];
            int value1 = -1;

            if (operatorValue != "Ignore")
            {
                // Int32.Parse throws on empty or non-integer text, and nothing in this method
                // catches it.
                value1 = Int32.Parse(query.RunParameters[2]);
            }
            else
            {
                // int.MinValue is only a placeholder; with Ignore, CheckValue is never called for
                // this condition.
                value1 = int.MinValue;
            }

            string and_or = query.RunParameters[3];
            string operatorValue2 = query.RunParameters[4];
            int value2 = -1;

            if (operatorValue2 != "Ignore")
            {
                value2 = Int32.Parse(query.RunParameters[5]);
            }
            else
            {
                value2 = int.MinValue;
            }

            List<string> headers = new List<string>();
            headers.Add(this.FieldName);
            QueryResults results = new QueryResults(true, headers, null, null, 0);

            foreach (Profile p in profiles.FilteredProfiles())
            {
                bool pass1 = false;
                bool pass2 = false;
                int fieldValue = GetValue(p);

                // Negative values are skipped, so a subclass can return -1 to mean "no value" and
                // keep that profile out of every custom query result.
                if (fieldValue > -1)
                {
                    // Worked case: "Greater than 90 And Ignore" gives pass1 = value > 90 and pass2
                    // = true, so a value of 120 matches. With both conditions ignored, And matches
                    // every non-negative value and Or matches none.
                    pass1 = (operatorValue == "Ignore") ? and_or == "And" : CheckValue(operatorValue, fieldValue, value1);

                    // An ignored condition counts as passed with And and as failed with Or, so
                    // only the other condition decides.
                    if (operatorValue2 == "Ignore")
                    {
                        pass2 = and_or == "And";
                    }
                    else
                    {
                        pass2 = CheckValue(operatorValue2, fieldValue, value2);
                    }

                    // check to see if it passes
                    if ((and_or == "And" && pass1 && pass2) || (and_or == "Or" && (pass1 || pass2)))
                    {
                        this.AddRecord(results, p, fieldValue);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Compares 2 values
        /// </summary>
        /// <param name="op"></param>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        /// <returns></returns>
        private bool CheckValue(string op, int value1, int value2)
        {
            // The operator must match one of these strings exactly; any other text, including
            // "Ignore", falls through to false. For example, ("Less than", 5, 10) returns true and
            // ("less than", 5, 10) returns false.
            if (op == "Equals" && value1 == value2)
            {
                return true;
            }
            if (op == "Greater than" && value1 > value2)
            {
                return true;
            }
            if (op == "Greater than or equal to" && value1 >= value2)
            {
                return true;
            }
            if (op == "Less than" && value1 < value2)
            {
                return true;
            }
            if (op == "Less than or equal to" && value1 <= value2)
            {
                return true;
            }
            if (op == "Not equal to" && value1 != value2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds a record to the results
        /// </summary>
        /// <param name="results"></param>
        /// <param name="profile"></param>
        /// <param name="value1"></param>
        private void AddRecord(QueryResults results, Profile profile, int value1)
        {
            // The profile and its row are appended together, so Profiles and FieldValues stay
            // aligned index for index.
            results.Profiles.Add(profile);
            List<string> fieldValues = new List<string>();
            string val = profile.GetField(this.FieldName);
            // GetField returns this marker text when it has no entry for the field name; in that
            // case the integer value is shown instead.
            if (val == ("UNKNOWN FIELD: " + this.FieldName))
            {
                fieldValues.Add(value1.ToString());
            }
            else
            {
                fieldValues.Add(val);
            }
            results.FieldValues.Add(fieldValues);
        }

        /// <summary>
        /// Compare the count as value with the disc count value
        /// </summary>
        /// <param name="profiles"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        public QueryResults CompareDiscCountCountAs(ref Profiles profiles, PredefinedQuery query)
        {
            // In the comparison query the operator is the first parameter, so it sits at index 0
            // rather than 1.
            string operatorValue = query.RunParameters[0];
            int value1;
            int value2;
            List<string> headers = new List<string>();

            // The calling field's name always comes first, so the columns read as "this field,
            // other field".
            if (this.FieldName == "Disc Count")
            {
                headers.Add("Disc Count");
                headers.Add("Count As");
            }
            else
            {
                headers.Add("Count As");
                headers.Add("Disc Count");
            }

            QueryResults results = new QueryResults(true, headers, null, null, 0);

            foreach (Profile p in profiles.FilteredProfiles())
            {
                // value1 is always the calling field's value. For example, "Greater than" on Count
                // As keeps profiles with CountAs 3 and DiscCount 2.
                if (this.FieldName == "Disc Count")
                {
                    value1 = p.DiscCount;
                    value2 = p.CountAs;
                }
                else
                {
                    value1 = p.CountAs;
                    value2 = p.DiscCount;
                }

                // There is no default branch: an unrecognised operator adds no profiles.
                switch (operatorValue)
                {
                    case "Equals":

                        if (value1 == value2)
                        {
                            this.AddCompareValue(p, results);
                        }
                        break;

                    case "Greater than":

                        if (value1 > value2)
                        {
                            this.AddCompareValue(p, results);
                        }
                        break;

                    case "Greater than or equal to":

                        if (value1 >= value2)
                        {
                            this.AddCompareValue(p, results);
                        }
                        break;

                    case "Less than":

                        if (value1 < value2)
                        {
                            this.AddCompareValue(p, results);
                        }
                        break;

                    case "Less than or equal to":

                        if (value1 <= value2)
                        {
                            this.AddCompareValue(p, results);
                        }
                        break;

                    case "Not equal to":

                        if (value1 != value2)
                        {
                            this.AddCompareValue(p, results);
                        }
                        break;
                }
            }

            return results;
        }

        /// <summary>
        /// Adds a record to the results
        /// </summary>
        /// <param name="profile"></param>
        /// <param name="results"></param>
        private void AddCompareValue(Profile profile, QueryResults results)
        {
            List<string> fieldValues = new List<string>();

            // The columns are ordered the same way as the headers built in
            // CompareDiscCountCountAs, so each value lines up under its header.
            if (this.FieldName == "Disc Count")
            {
                fieldValues.Add(profile.DiscCount.ToString());
                fieldValues.Add(profile.CountAs.ToString());
            }
            else
            {
                fieldValues.Add(profile.CountAs.ToString());
                fieldValues.Add(profile.DiscCount.ToString());
            }

            results.FieldValues.Add(fieldValues);
            results.Profiles.Add(profile);
        }
        #endregion
    }
}

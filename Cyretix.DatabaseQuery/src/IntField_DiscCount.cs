/*
 * Defines the disc-count integer field on the Discs tab, reading each profile's DiscCount. It
 * registers two predefined queries: a breakdown by value, and a comparison against the count-as
 * value that takes a comparison operator. The breakdown tallies filtered profiles into an array
 * indexed by disc count. It then emits one row per non-zero slot with a count and a percentage,
 * and links each row to the field's CustomQuery with that disc count as the value.
 */
using System;
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery {
    internal class IntField_DiscCount : IntField {
        public override string FieldName {
            get { return "Disc Count"; }
        }

        public override Tabs TabType {
            get { return Tabs.Discs; }
        }

        public IntField_DiscCount() : base() {
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by disc count",
                "Get a count of profiles broken down by disc count.", null, new RunQueryDelegate(BreakdownByDiscCount)));

            List<string> options = new List<string>();
            options.Add("Equals");
            options.Add("Greater than");
            options.Add("Greater than or equal to");
            options.Add("Less than");
            options.Add("Less than or equal to");
            options.Add("Not equal to");

            QueryParameter queryOption = new QueryParameter("Find all profiles where: <fieldName>",
                typeof(System.Windows.Forms.ComboBox), "Equals", typeof(string), options);
            // Has null default, value type and options, and uses the Empty marker below as its
            // control type, so it adds only its "Count As" label.
            QueryParameter divider = new QueryParameter("Count As", typeof(Empty), null, null, null);
            List<QueryParameter> compareQueryParameters = new List<QueryParameter>();
            compareQueryParameters.Add(queryOption);
            compareQueryParameters.Add(divider);
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Compare disc count and count as",
                "Compare the disc count value to the count as value.", compareQueryParameters,
                new RunQueryDelegate(CompareDiscCountCountAs)));
        }

        protected override int GetValue(Profile profile) {
            return profile.DiscCount;
        }

        // =======================================================================================================

        public QueryResults BreakdownByDiscCount(ref Profiles profiles, PredefinedQuery query) {
            // Results are linked to the field's CustomQuery predefined query, which is found by
            // its delegate.
            List<string> columnNames = new List<string>();
            columnNames.Add(this.FieldName);
            columnNames.Add("Count");
            columnNames.Add("Percentage");
            QueryResults results = new QueryResults(false, columnNames, this.FindPredefinedQueryByRunQuery(
                new RunQueryDelegate(CustomQuery)), null, 0);

            int totalCount = 0;

            // One slot for each disc count from 0 to MaxDiscCount inclusive.
            int[] counts = new int[profiles.MaxDiscCount + 1];

            foreach (Profile profile in profiles.FilteredProfiles()) {
                int value = this.GetValue(profile);

                // A negative disc count, or one above MaxDiscCount, throws on the index and is
                // caught. That profile is then left out of both its slot and totalCount, so
                // percentages cover counted profiles only.
                try {
                    counts[value]++;
                    totalCount++;
                }
                catch (Exception e) {
                    string x = e.Message;
                }
            }

            decimal remainder = 0.0M;

            for (int i = 0; i < counts.Length; i++) {
                if (counts[i] > 0) {
                    List<string> values = new List<string>();
                    List<string> parameters = new List<string>();
                    values.Add(i.ToString());
                    values.Add(counts[i].ToString());
                    // Only the slot at MaxDiscCount takes the leftover share: 1 minus the rounded
                    // percentages summed so far, clamped at zero. Example with MaxDiscCount 2 and
                    // counts 1 and 2 in slots 1 and 2: round(1/3, 3) = 0.333 shows as 33.3%, then
                    // 1 - 0.333 = 0.667 shows as 66.7%. If that last slot is empty, every row
                    // keeps its own rounded value.
                    if (i == (counts.Length - 1)) {
                        values.Add(String.Format("{0:0.0%}",
                            ((1.0M - remainder < 0) ? 0.0M : 1.0M - remainder)));
                    }
                    else {
                        decimal percent = Math.Round((decimal)counts[i] / totalCount, 3);
                        values.Add(String.Format("{0:0.0%}", percent));
                        remainder = remainder + percent;
                    }
                    // Six link values per row, with "Equals" second and the row's disc count
                    // third. LinkParameters grows in step with FieldValues, so entry n of each
                    // list belongs to the same row.
                    parameters.Add(String.Empty);
                    parameters.Add("Equals");
                    parameters.Add(i.ToString());
                    parameters.Add("And");
                    parameters.Add("Ignore");
                    parameters.Add(String.Empty);
                    results.FieldValues.Add(values);
                    results.LinkParameters.Add(parameters);
                }
            }

            return results;
        }
    }

    /// <summary>
    /// Marker type used above as the control type of a parameter that carries only a label.
    /// </summary>
    internal class Empty {
    }

    internal class DropDownCombo {
    }
}

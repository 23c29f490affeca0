/*
 * Holds the query logic shared by money fields. Subclasses supply the raw amount, its formatted
 * text and its currency index. The constructor registers a custom comparison query, a
 * missing-value query and a child-profile query. Each query walks profiles.FilteredProfiles(),
 * keeps the matches and builds a QueryResults whose Profiles and FieldValues lists grow in step,
 * one entry per match. Behaviour branches on FieldName: only "Purchase Price" adds SRP and % Saved
 * columns, and in CustomQuery and MissingData it skips wishlist profiles unless the
 * TreatWishlistAsOwned setting is on.
 */
using System;
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery
{
    internal abstract class MoneyField : Field
    {
        public abstract override string FieldName
        {
            get;
        }

        public abstract override Tabs TabType
        {
            get;
        }

        protected abstract double GetValue(Profile profile);
        protected abstract string GetValueFormatted(Profile profile);

        protected abstract int GetCurrency(Profile profile);

        /// <summary>
        /// Reads FieldName while the base constructor is still running, so it depends on the
        /// subclass override returning a constant. The subclasses shown return literals.
        /// </summary>
        public MoneyField() :
            base()
        {
            // CheckValue and CustomQuery match against these operator strings by exact text, so
            // any change here must be made there too.
            List<string> stringValues = new List<string>() { "Ignore", "Equals", "Greater than", "Greater than or equal to", "Less than", "Less than or equal to", "Not equal to" };
            QueryParameter label1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(Empty), string.Empty, typeof(Empty), null);
            QueryParameter op1 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), "Equals", typeof(string), stringValues, true);
            QueryParameter value1 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.TextBox), string.Empty, typeof(double), null);
            QueryParameter op2Label = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), "And", typeof(string), new List<string>() { "And", "Or" }, false);
            QueryParameter op2 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), "Ignore", typeof(string), stringValues, true);
            // The second clause defaults to Ignore, so its value box may be left blank.
            QueryParameter value2 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.TextBox), string.Empty, typeof(double), null); value2.CanBeEmpty = true;
            // List order fixes the RunParameters positions that CustomQuery reads: 1 is the first
            // operator, 2 the first value, 3 And/Or, 4 the second operator and 5 the second value.
            List<QueryParameter> queryParameters = new List<QueryParameter>();
            queryParameters.Add(label1);
            queryParameters.Add(op1);
            queryParameters.Add(value1);
            queryParameters.Add(op2Label);
            queryParameters.Add(op2);
            queryParameters.Add(value2);
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", queryParameters, new RunQueryDelegate(this.CustomQuery)));

            // Every field not named "SRP" gets the "purchase price" wording, so a new subclass
            // would inherit that label.
            string missingFieldName = (this.FieldName == "SRP" ? "SRP" : "purchase price");
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Missing " + missingFieldName, "Find all profiles missing " + missingFieldName + ".", null, new RunQueryDelegate(this.MissingData)));

            // The checkbox's text default "true" is read back with bool.Parse as RunParameters[0]
            // in ChildFinancialData.
            QueryParameter ignoreWithChildren = new QueryParameter("Ignore children of manual profiles", typeof(System.Windows.Forms.CheckBox), "true", typeof(bool), null);
            List<QueryParameter> childParameters = new List<QueryParameter>();
            childParameters.Add(ignoreWithChildren);
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Child profiles with " + missingFieldName, "Find all child profiles that have " + missingFieldName + " data.", childParameters, new RunQueryDelegate(this.ChildFinancialData)));
        }

        /// <summary>
        /// Applies up to two numeric clauses joined by And or Or to each filtered profile, and adds
        /// each match through AddRecord.
        /// </summary>
        public QueryResults CustomQuery(ref Profiles profiles, PredefinedQuery query)
        {
            string op1 = query.RunParameters[1];
            // A value is parsed only when its operator isn't Ignore. Text that isn't a number
            // makes double.Parse throw FormatException.
            double value1 = (op1 == "Ignore" ? double.MinValue : double.Parse(query.RunParameters[2]));
            string opLabel = query.RunParameters[3];
            string op2 = query.RunParameters[4];
            // double.MinValue is only a placeholder; an ignored clause is set from the And/Or
            // choice below and never compared.
            double value2 = (op2 == "Ignore" ? double.MinValue : double.Parse(query.RunParameters[5]));

            // Column headers. For Purchase Price they match the three cells AddRecord writes per
            // row.
            List<string> fieldNames = new List<string>();
            fieldNames.Add(this.FieldName);
            if (this.FieldName == "Purchase Price")
            {
                fieldNames.Add("SRP");
                fieldNames.Add("% Saved");
            }
            QueryResults results = new QueryResults(true, fieldNames, null, null, 0);
            foreach (Profile profile in profiles.FilteredProfiles())
            {
                bool isWishlist;
                // Wishlist profiles are skipped only for Purchase Price, and only while
                // TreatWishlistAsOwned is false. SRP queries keep them.
                if (this.FieldName == "Purchase Price" && Properties.Settings.Default.TreatWishlistAsOwned == false && profile.CollectionTypeDescription == "Wishlist")
                {
                    isWishlist = true;
                }
                else
                {
                    isWishlist = false;
                }

                if (isWishlist == false)
                {
                    bool op1Check;
                    bool op2Check;
                    // GetValue already divides the stored amount by 10000, so it is in the same
                    // units as the typed value.
                    double profileValue = this.GetValue(profile);

                    // An ignored condition counts as passed with And and as failed with Or.
                    op1Check = (op1 == "Ignore") ? opLabel == "And" : this.CheckValue(op1, profileValue, value1);
                    if (op2 == "Ignore")
                    {
                        op2Check = opLabel == "And";
                    }
                    else
                    {
                        op2Check = this.CheckValue(op2, profileValue, value2);
                    }

                    // Example: with op1 "Greater than" 10, op2 Ignore and And, op2Check is true,
                    // so a row matches when the amount exceeds 10. With Or the result reduces to
                    // op1Check. If both clauses are Ignore, every profile matches under And and
                    // none under Or.
                    if ((opLabel == "And" && op1Check && op2Check) ||
                       (opLabel == "Or" && (op1Check || op2Check)))
                    {
                        this.AddRecord(results, profile);
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Returns true only when op names one of the six comparisons and that comparison holds for
        /// value1 against value2. Ignore or any other text gives false, which is why callers handle
        /// Ignore before calling.
        /// </summary>
        private bool CheckValue(string op, double value1, double value2)
        {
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
        /// Appends the profile, its cells and its currency index to Profiles, FieldValues and
        /// CultureIndex together, which keeps the three lists aligned by position.
        /// </summary>
        private void AddRecord(QueryResults results, Profile profile)
        {
            results.Profiles.Add(profile);
            List<string> queryResultsRecord = new List<string>();
            queryResultsRecord.Add(this.GetValueFormatted(profile));
            if (this.FieldName == "Purchase Price")
            {
                queryResultsRecord.Add(profile.SRPFormatted);
                // The saving is computed only when SRP is positive and the price does not exceed
                // it, which avoids dividing by zero or showing a negative saving. Otherwise the
                // cell is left blank.
                if (profile.SRPValue > 0 && profile.PurchasePriceValue <= profile.SRPValue)
                {
                    // Example: price 150000 and SRP 200000 give 1 - 15/20 = 0.25, shown as 25.0%.
                    // The two /10000 scalings cancel each other.
                    queryResultsRecord.Add(string.Format("{0:0.0%}", 1.0 - (profile.PurchasePriceValue / 10000.0 / (profile.SRPValue / 10000.0))));
                }
                else
                {
                    queryResultsRecord.Add(string.Empty);
                }
            }
            results.CultureIndex.Add(this.GetCurrency(profile));
            results.FieldValues.Add(queryResultsRecord);
        }

        /// <summary>
        /// Looks through all the profiles and finds where the price is 0 or missing.
        /// </summary>
        public QueryResults MissingData(ref Profiles profiles, PredefinedQuery query)
        {
            List<string> fieldNames = new List<string>();
            fieldNames.Add(this.FieldName);
            QueryResults results = new QueryResults(true, fieldNames, null, null, 0);
            foreach (Profile profile in profiles.FilteredProfiles())
            {
                bool isWishlist;
                if (this.FieldName == "Purchase Price" && Properties.Settings.Default.TreatWishlistAsOwned == false && profile.CollectionTypeDescription == "Wishlist")
                {
                    isWishlist = true;
                }
                else
                {
                    isWishlist = false;
                }

                // An amount of exactly zero from GetValue counts as missing. The wishlist
                // exclusion follows the same rule as in CustomQuery.
                if (isWishlist == false && this.GetValue(profile) == 0)
                {
                    List<string> queryResultsRecord = new List<string>();
                    queryResultsRecord.Add(this.GetValueFormatted(profile));
                    results.FieldValues.Add(queryResultsRecord);
                    results.Profiles.Add(profile);
                }
            }
            return results;
        }

        /// <summary>
        /// Lists child profiles that still carry a positive amount for this field. A child here has
        /// no box set contents of its own and a non-empty ParentProfile.
        /// </summary>
        public QueryResults ChildFinancialData(ref Profiles profiles, PredefinedQuery query)
        {
            bool ignoreWithChildren = bool.Parse(query.RunParameters[0]);

            List<string> fieldNames = new List<string>();
            fieldNames.Add(this.FieldName);
            QueryResults results = new QueryResults(true, fieldNames, null, null, 0);

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                if (profile.BoxsetContents.Count == 0 && string.IsNullOrEmpty(profile.ParentProfile) == false)
                {
                    // When the checkbox is set, children whose ParentProfile starts with "M" are
                    // skipped. When it is clear, every child qualifies.
                    if ((ignoreWithChildren && profile.ParentProfile.StartsWith("M")) == false)
                    {
                        double value;
                        // Reads the raw stored amount instead of GetValue, since the test is only
                        // whether it is above zero. Any field not named Purchase Price uses SRP.
                        if (this.FieldName == "Purchase Price")
                        {
                            value = profile.PurchasePriceValue;
                        }
                        else
                        {
                            value = profile.SRPValue;
                        }

                        if (value > 0)
                        {
                            // The currency index is added in the same pass as the row, so
                            // CultureIndex stays aligned with FieldValues and Profiles.
                            results.CultureIndex.Add(this.GetCurrency(profile));
                            List<string> queryResultsRecord = new List<string>();
                            if (this.FieldName == "Purchase Price")
                            {
                                queryResultsRecord.Add(profile.PurchasePriceFormatted);
                            }
                            else
                            {
                                queryResultsRecord.Add(profile.SRPFormatted);
                            }

                            results.FieldValues.Add(queryResultsRecord);
                            results.Profiles.Add(profile);
                        }
                    }
                }
            }
            return results;
        }
    }
}

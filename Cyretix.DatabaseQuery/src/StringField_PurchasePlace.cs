/*
 * Defines the purchase-place field, with a count grouped by place and a listing of profiles for
 * one place. Both skip wishlist profiles unless the TreatWishlistAsOwned setting is on. Both
 * compare places through GetValue, which turns a null place into an empty string. Each count row
 * links to the listing and passes the place name, which the listing reads from RunParameters[0].
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// Has no members; its type is passed as the control type of the purchase-place parameters
    /// below.
    /// </summary>
    class PurchasePlaceType
    {
    }

    class StringField_PurchasePlace : StringField
    {
        public override string FieldName
        {
            get { return "Purchase Place"; }
        }

        public override Tabs TabType
        {
            get { return Tabs.PersonalInformation; }
        }

        public StringField_PurchasePlace()
            : base()
        {
            // Removes the queries added by the StringField base constructor, so only the three
            // registered below are offered.
            PredefinedQueries.Clear();

            QueryParameter parameter1 = new QueryParameter("Display financial data", typeof(CheckBox), "false", typeof(bool), null, false);

            List<QueryParameter> parameters1 = new List<QueryParameter>();
            parameters1.Add(parameter1);

            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Count profiles by purchase place", "Get a count of profiles based on the purchase place.", parameters1, new RunQueryDelegate(GroupByPurchasePlace)));

            QueryParameter parameter4 = new QueryParameter("Purchase Place: ", typeof(PurchasePlaceType), "", typeof(string), null, false);

            List<QueryParameter> parameters4 = new List<QueryParameter>();
            parameters4.Add(parameter4);

            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Display profiles by purchase place", "Display profiles based on their purchase place.", parameters4, new RunQueryDelegate(ProfilesByPurchasePlace)));

            // Runs the same ProfilesByPurchasePlace as the previous entry; only the default value,
            // "Missing", differs.
            QueryParameter parameter9 = new QueryParameter("Purchase Place: ", typeof(PurchasePlaceType), "Missing", typeof(string), null, false);

            List<QueryParameter> parameters6 = new List<QueryParameter>();
            parameters6.Add(parameter9);

            PredefinedQueries.Add(new PredefinedQuery(FieldName, "No Purchase Place", "Find all profiles (in Owned) that have no purchase place.", parameters6, new RunQueryDelegate(ProfilesByPurchasePlace)));
        }

        protected override string GetValue(Profile profile)
        {
            // A null place becomes an empty string, so profiles without a place still have a value
            // to look up and compare.
            if (profile.PurchasePlace != null)
                return profile.PurchasePlace;

            return string.Empty;
        }

        public QueryResults GroupByPurchasePlace(ref Profiles profiles, PredefinedQuery query)
        {
            bool finances = bool.Parse(query.RunParameters[0]);

            List<string> queryColumnNames = new List<string>();
            queryColumnNames.Add("Purchase Place");
            queryColumnNames.Add("Count");
            queryColumnNames.Add("Percent");
            if (finances)
            {
                queryColumnNames.Add("Total SRP");
                queryColumnNames.Add("Total Purchase Price");
                queryColumnNames.Add("% Saved");
            }

            QueryResults queryResults = new QueryResults(false, queryColumnNames, FindPredefinedQueryByRunQuery(new RunQueryDelegate(ProfilesByPurchasePlace)), null, 0);

            int total = 0;
            // All four arrays are indexed by a place's position in AllPurchasePlaces, one slot per
            // known place.
            int[] profilestotals = new int[profiles.AllPurchasePlaces.Count];
            int[] srpcurrency = new int[profiles.AllPurchasePlaces.Count];
            double[] totalSRP = new double[profiles.AllPurchasePlaces.Count];
            double[] totalPurchasePrice = new double[profiles.AllPurchasePlaces.Count];

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                if (Properties.Settings.Default.TreatWishlistAsOwned || (profile.CollectionTypeDescription != "Wishlist"))
                {
                    string value = GetValue(profile);
                    // Every value GetValue returns, the empty string included, must be present in
                    // AllPurchasePlaces. A value that is not found gives -1, and the array access
                    // below then throws.
                    int index = profiles.AllPurchasePlaces.IndexOf(value);
                    profilestotals[index]++;
                    if (finances)
                    {
                        // Each place keeps the currency of the last profile counted for it, and
                        // that currency formats both money columns of its row.
                        srpcurrency[index] = profile.SRPCurrency;
                        // Stored money values are divided by 10000.0 before they are summed.
                        totalSRP[index] += profile.SRPValue / 10000.0;
                        totalPurchasePrice[index] += profile.PurchasePriceValue / 10000.0;
                    }
                    total++;
                }
            }

            if (total > 0)
            {
                decimal residual = 0.0m;
                // Emits one row per known place, including places with a count of 0.
                for (int index = 0; index < profiles.AllPurchasePlaces.Count; index++)
                {
                    List<string> queryColumnValues = new List<string>();
                    List<string> linkValues = new List<string>();

                    queryColumnValues.Add(profiles.AllPurchasePlaces[index]);
                    queryColumnValues.Add(profilestotals[index].ToString());
                    // The last row takes the remainder so the column adds up to 100%. Example:
                    // counts 2 and 1 give 66.7%, then 1 - 0.667 = 33.3%.
                    if (index == profiles.AllPurchasePlaces.Count - 1)
                    {
                        queryColumnValues.Add(string.Format("{0:0.0%}", (1.0m - residual)));
                    }
                    else
                    {
                        decimal temp = Math.Round(((decimal)profilestotals[index] / (decimal)total), 3);
                        queryColumnValues.Add(string.Format("{0:0.0%}", temp));
                        residual += temp;
                    }
                    if (finances)
                    {
                        queryColumnValues.Add(Profile.FormatMoney(srpcurrency[index], totalSRP[index]));
                        queryColumnValues.Add(Profile.FormatMoney(srpcurrency[index], totalPurchasePrice[index]));
                        // A place with no SRP gets a blank savings cell instead of a division by
                        // zero. Example: SRP 40.00 and purchase price 30.00 give 1 - 30/40 =
                        // 25.0%.
                        if (totalSRP[index] == 0)
                            queryColumnValues.Add("");
                        else
                            queryColumnValues.Add(string.Format("{0:0.0%}", 1 - (totalPurchasePrice[index] / totalSRP[index])));
                        // One currency entry per row, added only when the financial columns are
                        // shown.
                        queryResults.CultureIndex.Add(srpcurrency[index]);
                    }
                    // The place name is the value ProfilesByPurchasePlace reads as
                    // RunParameters[0]; that method does not read the second value.
                    linkValues.Add(profiles.AllPurchasePlaces[index]);
                    linkValues.Add("true");

                    queryResults.FieldValues.Add(queryColumnValues);
                    queryResults.LinkParameters.Add(linkValues);
                }
            }

            return queryResults;
        }

        public QueryResults ProfilesByPurchasePlace(ref Profiles profiles, PredefinedQuery query)
        {
            string value = query.RunParameters[0];

            List<string> queryColumnNames = new List<string>();
            queryColumnNames.Add("Purchase Place");
            QueryResults queryResults = new QueryResults(true, queryColumnNames, null, null, 0);

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                if (Properties.Settings.Default.TreatWishlistAsOwned || (profile.CollectionTypeDescription != "Wishlist"))
                {
                    // An exact, case-sensitive comparison. An empty value selects profiles whose
                    // place is null or empty.
                    if (GetValue(profile) == value)
                    {
                        List<string> fields = new List<string>();
                        // The raw PurchasePlace is shown, so this cell can be null for profiles
                        // without a place.
                        fields.Add(profile.PurchasePlace);
                        queryResults.FieldValues.Add(fields);
                        queryResults.Profiles.Add(profile);
                    }
                }
            }

            return queryResults;
        }
    }
}

/*
 * Binds MoneyField to a profile's purchase price and places it on the Personal Information tab.
 * Because FieldName is "Purchase Price", the base class adds SRP and % Saved columns and applies
 * its wishlist handling. A fourth query lists profiles whose price went above SRP.
 */
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery
{
    internal class MoneyField_PurchasePrice : MoneyField
    {
        public override string FieldName
        {
            get
            {
                return "Purchase Price";
            }
        }

        public override Tabs TabType
        {
            get
            {
                return Tabs.PersonalInformation;
            }
        }

        public MoneyField_PurchasePrice()
            : base()
        {
            // Added after the base constructor has registered its three queries, so this one comes
            // last in PredefinedQueries.
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Paid a lot", "Find all profiles where you paid SRP or more.", null, new RunQueryDelegate(this.PaidTooMuch)));
        }

        protected override double GetValue(Profile profile)
        {
            // Scales the stored integer down by 10000 so it compares with typed amounts: 129900
            // becomes 12.99.
            return profile.PurchasePriceValue / 10000.0;
        }
        protected override string GetValueFormatted(Profile profile)
        {
            return profile.PurchasePriceFormatted;
        }

        protected override int GetCurrency(Profile profile)
        {
            return profile.PurchasePriceCurrency;
        }

        /// <summary>
        /// Builds three columns per match: price, SRP, and the profile's ExtraAmountPaid text as
        /// Difference.
        /// </summary>
        public QueryResults PaidTooMuch(ref Profiles profiles, PredefinedQuery query)
        {
            List<string> fieldNames = new List<string>();
            fieldNames.Add(this.FieldName);
            fieldNames.Add("SRP");
            fieldNames.Add("Difference");
            QueryResults results = new QueryResults(true, fieldNames, null, null, 0);
            foreach (Profile profile in profiles.FilteredProfiles())
            {
                // Wishlist entries are kept only when TreatWishlistAsOwned is on.
                if (Properties.Settings.Default.TreatWishlistAsOwned || profile.CollectionTypeDescription != "Wishlist")
                {
                    // Only pairs in the same currency are compared, SRP must be positive, and the
                    // price must be strictly above SRP. Raw values are compared directly because
                    // both share the 10000 scale.
                    if (profile.SRPCurrency == profile.PurchasePriceCurrency && (profile.SRPValue) < (profile.PurchasePriceValue) && profile.SRPValue > 0)
                    {
                        List<string> queryResultsRecord = new List<string>();
                        queryResultsRecord.Add(this.GetValueFormatted(profile));
                        queryResultsRecord.Add(profile.SRPFormatted);
                        queryResultsRecord.Add(profile.ExtraAmountPaid);
                        // Records the SRP currency, which equals the purchase currency after the
                        // check above.
                        results.CultureIndex.Add(profile.SRPCurrency);
                        results.FieldValues.Add(queryResultsRecord);
                        results.Profiles.Add(profile);
                    }
                }
            }
            return results;
        }
    }
}

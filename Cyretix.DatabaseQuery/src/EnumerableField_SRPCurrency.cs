/*
 * Describes the SRP Currency field as a single-valued enumerable field on the General Information
 * tab. Each profile stores an integer currency code, which a Currencies collection turns into
 * text. The constructor registers three predefined queries: a custom query built from an operator
 * and a currency combo box, a per-value count, and a check against the purchase price currency.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
	//Represents the SRP Currency enumerable field.
    class EnumerableField_SRPCurrency : EnumerableField
    {
        #region Overrides

        public override string FieldName
        {
            get { return "SRP Currency"; }
        }

        public override Tabs TabType
        {
            get { return Tabs.GeneralInformation; }
        }

        public override IDataCollection DataCollection
        {
            // Each read creates a new Currencies instance, so the constructor and every formatted
            // lookup build their own collection.
            get { return new Currencies(); }
        }

        public EnumerableField_SRPCurrency()
        {
            QueryParameter operatorParameter = new QueryParameter("Find all profiles where: <fieldName>",
                typeof(FieldOperator), string.Empty, typeof(FieldOperator), null, false);
            // The value picker is a combo box filled from the collection's Values.
            QueryParameter valueParameter = new QueryParameter(string.Empty, typeof(ComboBox), string.Empty,
                typeof(string), this.DataCollection.Values, false);
            List<QueryParameter> parameters = new List<QueryParameter>();
            parameters.Add(operatorParameter);
            parameters.Add(valueParameter);
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>",
                "Enter your own query down below", parameters,
                new RunQueryDelegate(this.CustomQuery)));

            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, 
                "Count profiles by SRP currency", "Get a count of profiles broken down by SRP currency.", 
                null, new RunQueryDelegate(this.BreakdownByValue)));

            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Mismatched currencies", 
                "List all profiles where the SRP Currency doesn't match the Purchase Price Currency.", 
                null, new RunQueryDelegate(this.MismatchedCurrencies)));
        }

        protected override int GetValue(Profile profile)
        {
            return profile.SRPCurrency;
        }

        protected override string GetValueFormatted(Profile profile)
        {
            // This looks up the same integer that GetValue returns and turns it into its currency
            // text.
            return this.DataCollection.GetValue(profile.SRPCurrency);
        }

        #endregion
    }
}

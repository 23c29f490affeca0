/*
 * Defines the purchase-price currency field on the Personal Information tab, registering a custom
 * comparison, a count per currency and a mismatched-currency listing, all run by base-class
 * methods. The field is stored as an integer code: GetValue returns that code and
 * GetValueFormatted turns it into display text through a fresh Currencies collection.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
  class EnumerableField_PurchasePriceCurrency : EnumerableField
  {
    public override string FieldName
    {
      get 
      {
        return "Purchase Price Currency";
      }
    }
    
    public override Tabs TabType
    {
      get 
      { 
        return Tabs.PersonalInformation; 
      }
    }
    
    /// <summary>
    /// A new Currencies instance is built on every read, including once in the constructor and once
    /// per formatted value.
    /// </summary>
    public override IDataCollection DataCollection
    {
      get
      {
        return new Currencies();
      }
    }

    public EnumerableField_PurchasePriceCurrency() :
      base()
    {
      QueryParameter param1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), string.Empty, typeof(FieldOperator), null, false);
      // Offers the collection's currency names as the choices for the custom query's value.
      QueryParameter param2 = new QueryParameter(string.Empty, typeof(ComboBox), string.Empty, typeof(string), this.DataCollection.Values, false);

      List<QueryParameter> parameters = new List<QueryParameter>();
      parameters.Add(param1);
      parameters.Add(param2);

      PredefinedQueries.Add(new PredefinedQuery(FieldName, "<custom query>", "Enter your own query down below", parameters, CustomQuery));

      PredefinedQueries.Add(new PredefinedQuery(FieldName, "Count profiles by purchase price currency", "Get a count of profiles broken down by purchase price currency.", null, BreakdownByValue));
      PredefinedQueries.Add(new PredefinedQuery(FieldName, "Mismatched currencies", "List all profiles where the SRP Currency doesn't match the Purchase Price Currency.", null, MismatchedCurrencies));
    }

    protected override int GetValue(Profile profile)
    {
      return profile.PurchasePriceCurrency;
    }

    protected override string GetValueFormatted(Profile profile)
    {
      return this.DataCollection.GetValue(profile.PurchasePriceCurrency);
    }
  }
}

/*
 * Defines the Credited As field for crew entries on the Crew tab and registers one query listing
 * crew with Credited As text, run by the base FindCreditedAs, with a checkbox defaulting to true
 * for counting each person once per profile.
 */
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery
{
  class PersonFieldString_CreditedAs_Crew : PersonFieldString
  {
    public override string FieldName
    {
      get
      {
        return "Credited As";
      }
    }

    public override Tabs TabType
    {
      get
      {
        return Tabs.Crew;
      }
    }

    public PersonFieldString_CreditedAs_Crew() :
      base()
    {
      QueryParameter paramCountOnce = new QueryParameter("Count each person once per profile: ", typeof(System.Windows.Forms.CheckBox), "true", typeof(bool), null, false);

      List<QueryParameter> parameters = new List<QueryParameter>();
      parameters.Add(paramCountOnce);

      PredefinedQueries.Add(new PredefinedQuery(FieldName, "All credited as", "List all crew with Credited As entries", parameters, FindCreditedAs));
    }
  }
}

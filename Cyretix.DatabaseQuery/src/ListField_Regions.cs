/*
 * Defines the Regions field on the General Information tab as a list field: each profile carries a
 * list of integer region codes, and the Regions collection describes them. The constructor
 * registers a custom query, with an operator defaulting to "Contains" and a combo box of region
 * values, plus a count broken down by region. Both run through inherited ListField methods.
 * GetValues supplies the list of codes and GetValuesFormatted the display text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
    class ListField_Regions : ListField
    {
        #region Base class overrides

        public override string FieldName
        {
            get { return "Regions"; }
        }

        public override Tabs TabType
        {
            get { return Tabs.GeneralInformation; }
        }

        public override IDataCollection DataCollection
        {
            get { return new Regions(); }
        }

        #endregion

        public ListField_Regions() : base()
        {
            // run a custom query
            QueryParameter fieldOperator = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "Contains", typeof(FieldOperator), null, false);
            // The combo box choices come from a new Regions instance created on this read of
            // DataCollection.
            QueryParameter values = new QueryParameter(String.Empty, typeof(ComboBox), String.Empty, typeof(string), this.DataCollection.Values, false);

            List<QueryParameter> customQueryParameters = new List<QueryParameter>();
            customQueryParameters.Add(fieldOperator);
            customQueryParameters.Add(values);
            PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", customQueryParameters, new RunQueryDelegate(this.CustomQuery)));

            // count profiles by region
            PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by region", "Get a count of profiles broken down by region.", null, new RunQueryDelegate(this.BreakdownByValue)));
        }

        protected override List<int> GetValues(Profile profile)
        {
            // A profile can return several codes at once, unlike the single value of the
            // enumerable fields.
            return profile.AllRegions;
        }

        protected override string GetValuesFormatted(Profile profile)
        {
            return profile.AllRegionsFormatted;
        }
    }
}

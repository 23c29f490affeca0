/*
 * Defines the Locality field, shown on the Other tab, as an enumerable field whose integer codes
 * are described by a LocalitiesData collection. The constructor registers two predefined queries.
 * The first is a custom query whose inputs are an operator selector and a combo box filled from
 * the collection's values. The second is a count broken down by locality. Both run through the
 * inherited CustomQuery and BreakdownByValue. GetValue gives those methods the profile's raw
 * locality code, and GetValueFormatted gives its display text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
    class EnumerableField_Locality : EnumerableField
    {
        #region Base class overrides

        public override string FieldName
        {
            get { return "Locality"; }
        }

        public override Tabs TabType
        {
            get { return Tabs.Other; }
        }

        public override IDataCollection DataCollection
        {
            get { return new LocalitiesData(); }
        }
        #endregion

        public EnumerableField_Locality() : base()
        {
            // Queries
            QueryParameter fieldOperator = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), String.Empty, typeof(FieldOperator), null, false);
            // DataCollection creates a new LocalitiesData on every read, so these combo box
            // choices come from a separate instance each time the constructor runs.
            QueryParameter values = new QueryParameter(String.Empty, typeof(ComboBox), String.Empty, typeof(string), this.DataCollection.Values, false);

            List<QueryParameter> customQueryParameters = new List<QueryParameter>();
            customQueryParameters.Add(fieldOperator);
            customQueryParameters.Add(values);
            // Parameter order matters here: the operator comes first and the chosen value second,
            // forming the parameter list the inherited CustomQuery receives.
            PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", customQueryParameters, new RunQueryDelegate(this.CustomQuery)));

            // count profiles by locality
            PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by locality", "Get a count of profiles broken down by locality.", null, new RunQueryDelegate(this.BreakdownByValue)));
        }

        /// <summary>
        /// Gets the value
        /// </summary>
        /// <param name="profile"></param>
        /// <returns></returns>
        protected override int GetValue(Profile profile)
        {
            // This is the raw integer code, not text; the formatted text comes from the profile's
            // LocalityFormatted property instead.
            return profile.Locality;
        }

        /// <summary>
        /// Gets the formatted value
        /// </summary>
        /// <param name="profile"></param>
        /// <returns></returns>
        protected override string GetValueFormatted(Profile profile)
        {
            return profile.LocalityFormatted;
        }
    }
}

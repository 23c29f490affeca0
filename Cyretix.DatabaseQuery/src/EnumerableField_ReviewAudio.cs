/*
 * Defines the Review Audio field on the Personal Information tab, an enumerable field whose
 * integer ratings are described by the Reviews collection. Like the other enumerable fields, the
 * constructor registers a custom query, with an operator and a combo box of the collection's
 * values, and a count broken down by audio review. Both run through the inherited CustomQuery and
 * BreakdownByValue. GetValue returns the profile's AudioReview number. GetValueFormatted turns
 * that number into text through the collection rather than through a profile property.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
    class EnumerableField_ReviewAudio : EnumerableField
    {
        #region Base class overrides

        public override string FieldName
        {
            get { return "Review Audio"; }
        }

        public override Tabs TabType
        {
            get { return Tabs.PersonalInformation; }
        }

        public override IDataCollection DataCollection
        {
            get { return new Reviews(); }
        }

        #endregion

        public EnumerableField_ReviewAudio() : base()
        {
            // Queries
            QueryParameter fieldOperator = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), String.Empty, typeof(FieldOperator), null, false);
            // The combo box choices come from a Reviews instance created just for this read of
            // DataCollection.
            QueryParameter values = new QueryParameter(String.Empty, typeof(ComboBox), String.Empty, typeof(string), this.DataCollection.Values, false);

            List<QueryParameter> customQueryParameters = new List<QueryParameter>();
            customQueryParameters.Add(fieldOperator);
            customQueryParameters.Add(values);
            // The custom query's parameters are the operator first and the selected value second.
            PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", customQueryParameters, new RunQueryDelegate(this.CustomQuery)));

            // count profiles by audio review
            PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by audio review", "Get a count of profiles broken down by audio review.", null, new RunQueryDelegate(this.BreakdownByValue)));
        }

        /// <summary>
        /// Gets the value
        /// </summary>
        /// <param name="profile"></param>
        /// <returns></returns>
        protected override int GetValue(Profile profile)
        {
            return profile.AudioReview;
        }

        /// <summary>
        /// Gets the formatted value
        /// </summary>
        /// <param name="profile"></param>
        /// <returns></returns>
        protected override string GetValueFormatted(Profile profile)
        {
            // Each call builds a new Reviews object through DataCollection and looks the
            // AudioReview number up in it, so formatting many profiles creates one collection per
            // profile.
            return this.DataCollection.GetValue(profile.AudioReview);
        }
    }
}

/*
 * Exposes a profile's video review as an enumerated field on the Personal Information tab.
 * GetValue returns the stored integer code, and GetValueFormatted turns that code into text
 * through the Reviews collection. The constructor registers a custom query whose choice list comes
 * from that collection, plus a count-by-value breakdown.
 */
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery
{
    internal class EnumerableField_ReviewVideo : EnumerableField
    {
        public override string FieldName
        {
            get
            {
                return "Review Video";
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
        /// Each read builds a new Reviews object, so the constructor and every formatted value work
        /// on a fresh instance.
        /// </summary>
        public override IDataCollection DataCollection
        {
            get
            {
                return new Reviews();
            }
        }

        public EnumerableField_ReviewVideo()
            : base()
        {
            // The label parameter carries the <fieldName> token and is typed FieldOperator. The
            // next parameter is the combo box that offers the review values as choices.
            QueryParameter label1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), string.Empty, typeof(FieldOperator), null);
            QueryParameter op1 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), string.Empty, typeof(string), this.DataCollection.Values);
            List<QueryParameter> queryParameters = new List<QueryParameter>();
            queryParameters.Add(label1);
            queryParameters.Add(op1);
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", queryParameters, new RunQueryDelegate(this.CustomQuery)));

            // The breakdown takes no parameters, which is why null is passed instead of a
            // parameter list.
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by " + "video review", "Get a count of profiles broken down by " + "video review" + ".", null, new RunQueryDelegate(this.BreakdownByValue)));
        }

        protected override int GetValue(Profile profile)
        {
            return profile.VideoReview;
        }

        protected override string GetValueFormatted(Profile profile)
        {
            // Maps the stored integer code to its display text through the collection, while
            // GetValue keeps the raw code.
            return this.DataCollection.GetValue(profile.VideoReview);
        }
    }
}

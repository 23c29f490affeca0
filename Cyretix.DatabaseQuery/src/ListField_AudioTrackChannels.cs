/*
 * Ties the shared list-field queries to a profile's audio track channels, using AudioTrackChannels
 * for ids and AudioTrackChannelsFormatted for text. The constructor registers, in this order, a
 * custom Contains/Doesn't contain query, a count breakdown and a missing-data query, all of them
 * inherited from ListField.
 */
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery
{
    class ListField_AudioTrackChannels : ListField
    {
        public override string FieldName { get { return "Audio Track Channels"; } }
        
        public override Tabs TabType { get { return Tabs.AudioAndSubtitles; } }

        /// <summary>
        /// A new collection is built on each access, including each use in the constructor and in
        /// BreakdownByValue.
        /// </summary>
        public override IDataCollection DataCollection { get { return new AudioTrackChannels(); } }

        public ListField_AudioTrackChannels()
        {
            // Custom Query
            QueryParameter qp1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "Contains", typeof(FieldOperator), null, false);
            // The collection's Values fill the combo box. The chosen text becomes
            // RunParameters[1], which CustomQuery escapes and matches as a whole item.
            QueryParameter qp2 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), string.Empty, typeof(string), DataCollection.Values, false);
            List<QueryParameter> queryParameters = new List<QueryParameter>();
            queryParameters.Add(qp1);
            queryParameters.Add(qp2);
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "<custom query>", "Enter your own query down below", queryParameters, new RunQueryDelegate(CustomQuery)));

            // Count profiles
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Count profiles by audio track channels", "Get a count of profiles broken down by audio track channels.", null, new RunQueryDelegate(BreakdownByValue)));

            // Missing data
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Profiles missing audio track channels", "Find all profiles that don't have any audio track channels.", null, new RunQueryDelegate(MissingData)));

        }

        protected override List<int> GetValues(Profile profile)
        {
            return profile.AudioTrackChannels;
        }

        protected override string GetValuesFormatted(Profile profile)
        {
            return profile.AudioTrackChannelsFormatted;
        }
    }
}

using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// Video formats as a list field: a profile can hold several format IDs at once, so queries
    /// test membership rather than equality.
    /// </summary>
    class ListField_VideoFormats : ListField
    {
        #region Overrides

        /// <summary>
        /// Gets the name of the list field.
        /// </summary>
        /// <value>The name of the list field.</value>
        public override string FieldName
        {
            get { return "Video Formats"; }
        }

        /// <summary>
        /// Gets the tab the field is on.
        /// </summary>
        /// <value>The type of the tab.</value>
        public override Tabs TabType
        {
            get { return Tabs.GeneralInformation; }
        }

        /// <summary>
        /// Gets the data collection associated with the field.
        /// </summary>
        /// <value>The data collection.</value>
        public override IDataCollection DataCollection
        {
            // A new collection is built on every access, so the constructor below creates several
            // instances; cache it locally if construction becomes costly.
            get { return new VideoFormats(); }
        }

        public ListField_VideoFormats()
        {
            // The operator combo box defaults to "Contains", which suits a field that holds a list
            // of values.
            QueryParameter operatorParameter = new QueryParameter("Find all profiles where: <fieldName>",
                typeof(FieldOperator), "Contains", typeof(FieldOperator), null, false);
            // The value combo box is filled from the collection's values, so only known formats
            // can be picked.
            QueryParameter valueParameter = new QueryParameter(string.Empty, typeof(ComboBox), string.Empty,
                typeof(string), this.DataCollection.Values, false);
            List<QueryParameter> parameters = new List<QueryParameter>();
            parameters.Add(operatorParameter);
            parameters.Add(valueParameter);
            // The custom query is added first so it heads the list of predefined queries.
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>",
                "Enter your own query down below", parameters,
                new RunQueryDelegate(this.CustomQuery)));

            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, 
                "Count profiles by video format", "Get a count of profiles broken down by video format.", 
                null, new RunQueryDelegate(this.BreakdownByValue)));

            // Flags a contradiction: 16x9 enhanced discs are by nature widescreen, so both should
            // be checked.
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName,
                "Widescreen not checked", "Find all DVD profiles that have '16 x 9 Enhanced' checked, but not 'Widescreen'.",
                null, new RunQueryDelegate(this.MissingWidescreen)));

            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName,
                "Profiles missing video formats", "Find all profiles that don't have any video formats assigned.",
                null, new RunQueryDelegate(this.MissingData)));
        }

        /// <summary>
        /// Returns the correct value list based on what data was retrieved from the database. For
        /// reference fields the IDs are always returned. For list fields, usually the IDs are returned.
        /// There are some exceptions, such as for media, which has the data stored as bit values.
        /// </summary>
        /// <param name="profile">Profile to retrieve value from.</param>
        protected override List<int> GetValues(Profile profile)
        {
            // Returns the stored IDs as they are, one per assigned format; an empty list means no
            // format, which is what MissingData looks for.
            return profile.VideoFormats;
        }

        /// <summary>
        /// Returns a formatted textual representation of the value(s).
        /// </summary>
        /// <param name="profile">Profile to retrieve value from.</param>
        protected override string GetValuesFormatted(Profile profile)
        {
            return profile.VideoFormatsFormatted;
        }

        #endregion

        #region Predefined Queries

        /// <summary>
        /// Query implementation. Finds profiles with enhanced and not widescreen enabled.
        /// </summary>
        /// <param name="profiles">Profiles being queried from.</param>
        /// <param name="query">Query calling this callback.</param>
        public QueryResults MissingWidescreen(ref Profiles profiles, PredefinedQuery query)
        {
            // One column holding the full formatted format list, so the user can see which boxes
            // are checked.
            List<string> headers = new List<string>();
            headers.Add(this.FieldName);
            QueryResults results = new QueryResults(true, headers, null, null, 0);

            // Only the profiles that pass the current filter are scanned, not the whole
            // collection.
            foreach (Profile profile in profiles.FilteredProfiles())
            {
                if (profile.FormatAnamorphic && !profile.FormatWidescreen)
                {
                    List<string> values = new List<string>();
                    values.Add(profile.VideoFormatsFormatted);
                    // FieldValues and Profiles are filled in step, so row i of the values belongs
                    // to profile i; add to both or to neither.
                    results.FieldValues.Add(values);
                    results.Profiles.Add(profile);
                }
            }

            return results;
        }

        #endregion
    }
}

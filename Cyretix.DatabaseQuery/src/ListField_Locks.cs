using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// Locks as a list field: a profile can carry several lock IDs, so the operator defaults to
    /// "Contains".
    /// </summary>
    class ListField_Locks : ListField
    {
        #region Overrides

        /// <summary>
        /// Gets the name of the list field.
        /// </summary>
        /// <value>The name of the list field.</value>
        public override string FieldName
        {
            get { return "Locks"; }
        }

        /// <summary>
        /// Gets the tab the field is on.
        /// </summary>
        /// <value>The type of the tab.</value>
        public override Tabs TabType
        {
            get { return Tabs.Other; }
        }

        /// <summary>
        /// Gets the data collection associated with the field.
        /// </summary>
        /// <value>The data collection.</value>
        public override IDataCollection DataCollection
        {
            // A new LockValues is built on every access, including once inside the constructor.
            get { return new LockValues(); }
        }

        public ListField_Locks()
        {
            // Operator defaults to "Contains", since a profile can hold any subset of the locks.
            QueryParameter operatorParameter = new QueryParameter("Find all profiles where: <fieldName>",
                typeof(FieldOperator), "Contains", typeof(FieldOperator), null, false);
            // Offers only values from the lock collection, so custom queries match on known IDs.
            QueryParameter valueParameter = new QueryParameter(string.Empty, typeof(ComboBox), string.Empty,
                typeof(string), this.DataCollection.Values, false);
            List<QueryParameter> parameters = new List<QueryParameter>();
            parameters.Add(operatorParameter);
            parameters.Add(valueParameter);
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", 
                "Enter your own query down below", parameters,
                new RunQueryDelegate(this.CustomQuery)));

            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, 
                "Count profiles by locks", "Get a count of profiles broken down by locks.", 
                null, new RunQueryDelegate(this.BreakdownByValue)));

            // Relies on the base MissingData, which reads GetValues; a profile whose list is empty
            // counts as having no locks.
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName,
                "Profiles with no locks", "Find all profiles that don't have any locks.",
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
            // Returns lock IDs, not descriptions; matching and counting use these IDs.
            return profile.Locks;
        }

        /// <summary>
        /// Returns a formatted textual representation of the value(s).
        /// </summary>
        /// <param name="profile">Profile to retrieve value from.</param>
        protected override string GetValuesFormatted(Profile profile)
        {
            // Display text only; it is not used for matching.
            return profile.LockDescriptions;
        }

        #endregion
    }
}

/*
 * Declares field descriptors for the query tool, each a subclass of StringField, PersonFieldInt,
 * PersonFieldString or EnumerableField that overrides FieldName and TabType to name the field and
 * the tab it belongs to. Each constructor builds one or more lists of QueryParameter objects and
 * registers them in the inherited PredefinedQueries collection as PredefinedQuery entries, each
 * tied to an inherited handler such as MultiKeywords, CustomQuery or BreakdownByValue. The
 * GetValue overrides supply the profile value a query works on, and the string fields turn a null
 * into an empty string. Nothing here runs a query; the classes only describe fields and their
 * canned searches.
 */
namespace Cyretix.DatabaseQuery {
    #region StringFields
    /// <summary>
    /// Describes the profile's Overview text, shown under Tabs.Overview, with a five-keyword search
    /// and a search for profiles whose overview is blank.
    /// </summary>
    internal class StringField_Overview : StringField {

        public override string FieldName {
            get { return "Overview"; }
        }

        public override Tabs TabType {
            get { return Tabs.Overview; }
        }

        public StringField_Overview() {
            // QueryParameter takes, in order, a label, a control type, a default value written as
            // a string, the value type, an optional list of choices and a flag; this first entry
            // uses typeof(Empty) with no default, so it carries only its label text.
            QueryParameter QP1 = new QueryParameter("Find all profiles that contain the following words or phrases:", typeof(Empty), null, typeof(Empty), null, false);
            QueryParameter QP2 = new QueryParameter("Ignore Case", typeof(System.Windows.Forms.CheckBox), "true", typeof(bool), null, false);
            QueryParameter QP3 = new QueryParameter("Keyword 1:", typeof(System.Windows.Forms.TextBox), string.Empty, typeof(string), null, true);
            QueryParameter QP4 = new QueryParameter("Keyword 2:", typeof(System.Windows.Forms.TextBox), string.Empty, typeof(string), null, true);
            QueryParameter QP5 = new QueryParameter("Keyword 3:", typeof(System.Windows.Forms.TextBox), string.Empty, typeof(string), null, true);
            QueryParameter QP6 = new QueryParameter("Keyword 4:", typeof(System.Windows.Forms.TextBox), string.Empty, typeof(string), null, true);
            QueryParameter QP7 = new QueryParameter("Keyword 5:", typeof(System.Windows.Forms.TextBox), string.Empty, typeof(string), null, true);
            System.Collections.Generic.List<QueryParameter> queryParamsAdvancedOverview = new System.Collections.Generic.List<QueryParameter>();
            // The chained assignment sets CanBeEmpty on all five keyword parameters at once; the
            // order of the Add calls below is the order the parameters are handed to the
            // PredefinedQuery.
            QP3.CanBeEmpty = QP4.CanBeEmpty = QP5.CanBeEmpty = QP6.CanBeEmpty = QP7.CanBeEmpty = true;
            queryParamsAdvancedOverview.Add(QP1);
            queryParamsAdvancedOverview.Add(QP2);
            queryParamsAdvancedOverview.Add(QP3);
            queryParamsAdvancedOverview.Add(QP4);
            queryParamsAdvancedOverview.Add(QP5);
            queryParamsAdvancedOverview.Add(QP6);
            queryParamsAdvancedOverview.Add(QP7);
            // FieldName is passed so the query is tied to this field, and MultiKeywords is the
            // inherited handler that receives the seven parameters.
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Multiple keyword search", "Find all profiles with overviews containing up to 5 different keywords", queryParamsAdvancedOverview, MultiKeywords));

            // This query reuses the custom-query layout: a FieldOperator parameter preset to
            // "Regex", a text pattern and an Ignore Case box, all handed to CustomQuery.
            QueryParameter QP8 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "Regex", typeof(FieldOperator), null, false);
            // The pattern ^\s*$ matches an empty string or one made only of whitespace, such as ""
            // or "   ", but not " a "; since GetValue returns "" for a null overview, a profile
            // with no overview at all also yields a matching value.
            QueryParameter QP9 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.TextBox), @"^\s*$", typeof(string), null, false);
            QueryParameter QP10 = new QueryParameter("Ignore Case", typeof(System.Windows.Forms.CheckBox), "true", typeof(bool), null, false);
            System.Collections.Generic.List<QueryParameter> queryParamsMissingOverview = new System.Collections.Generic.List<QueryParameter>();
            queryParamsMissingOverview.Add(QP8);
            queryParamsMissingOverview.Add(QP9);
            queryParamsMissingOverview.Add(QP10);
            // Two predefined queries are registered, in this order: the keyword search, then the
            // missing-overview search.
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Missing overview", "Find all profiles without an overview.", queryParamsMissingOverview, CustomQuery));
        }

        /// <summary>
        /// Maps a null Overview to an empty string so that callers of GetValue never get null; an
        /// overview of "  " is returned unchanged.
        /// </summary>
        protected override string GetValue(Profile profile) {
            return (profile.Overview == null ? "" : profile.Overview);
        }
    }
    /// <summary>
    /// Same layout as StringField_Overview but bound to the profile's EasterEggs text and
    /// Tabs.EasterEggs; the keyword and blank-value queries are built from identical parameters.
    /// </summary>
    internal class StringField_EasterEggs : StringField {

        public override string FieldName {
            get { return "Easter Eggs"; }
        }

        public override Tabs TabType {
            get { return Tabs.EasterEggs; }
        }

        public StringField_EasterEggs() {
            QueryParameter QP1 = new QueryParameter("Find all profiles that contain the following words or phrases:", typeof(Empty), null, typeof(Empty), null, false);
            QueryParameter QP2 = new QueryParameter("Ignore Case", typeof(System.Windows.Forms.CheckBox), "true", typeof(bool), null, false);
            QueryParameter QP3 = new QueryParameter("Keyword 1:", typeof(System.Windows.Forms.TextBox), string.Empty, typeof(string), null, true);
            QueryParameter QP4 = new QueryParameter("Keyword 2:", typeof(System.Windows.Forms.TextBox), string.Empty, typeof(string), null, true);
            QueryParameter QP5 = new QueryParameter("Keyword 3:", typeof(System.Windows.Forms.TextBox), string.Empty, typeof(string), null, true);
            QueryParameter QP6 = new QueryParameter("Keyword 4:", typeof(System.Windows.Forms.TextBox), string.Empty, typeof(string), null, true);
            QueryParameter QP7 = new QueryParameter("Keyword 5:", typeof(System.Windows.Forms.TextBox), string.Empty, typeof(string), null, true);
            System.Collections.Generic.List<QueryParameter> queryParamsAdvancedEasterEggs = new System.Collections.Generic.List<QueryParameter>();
            QP3.CanBeEmpty = QP4.CanBeEmpty = QP5.CanBeEmpty = QP6.CanBeEmpty = QP7.CanBeEmpty = true;
            queryParamsAdvancedEasterEggs.Add(QP1);
            queryParamsAdvancedEasterEggs.Add(QP2);
            queryParamsAdvancedEasterEggs.Add(QP3);
            queryParamsAdvancedEasterEggs.Add(QP4);
            queryParamsAdvancedEasterEggs.Add(QP5);
            queryParamsAdvancedEasterEggs.Add(QP6);
            queryParamsAdvancedEasterEggs.Add(QP7);
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Multiple keyword search", "Find all profiles with easter eggs containing up to 5 different keywords", queryParamsAdvancedEasterEggs, MultiKeywords));

            QueryParameter QP8 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "Regex", typeof(FieldOperator), null, false);
            QueryParameter QP9 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.TextBox), @"^\s*$", typeof(string), null, false);
            QueryParameter QP10 = new QueryParameter("Ignore Case", typeof(System.Windows.Forms.CheckBox), "true", typeof(bool), null, false);
            System.Collections.Generic.List<QueryParameter> queryParamsMissingEasterEggs = new System.Collections.Generic.List<QueryParameter>();
            queryParamsMissingEasterEggs.Add(QP8);
            queryParamsMissingEasterEggs.Add(QP9);
            queryParamsMissingEasterEggs.Add(QP10);
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Missing easter eggs", "Find all profiles without easter eggs.", queryParamsMissingEasterEggs, CustomQuery));
        }

        /// <summary>
        /// Returns "" in place of a null EasterEggs value, so the ^\s*$ pattern above also covers
        /// profiles with no easter egg text.
        /// </summary>
        protected override string GetValue(Profile profile) {
            return (profile.EasterEggs == null ? "" : profile.EasterEggs);
        }
    }
    /// <summary>
    /// Bound to the profile's FeaturesOther text under Tabs.Features with the display name "Other";
    /// unlike the two classes above it registers only the keyword search.
    /// </summary>
    internal class StringField_FeaturesOther : StringField {

        public override string FieldName {
            get { return "Other"; }
        }

        public override Tabs TabType {
            get { return Tabs.Features; }
        }

        public StringField_FeaturesOther() {
            QueryParameter QP1 = new QueryParameter("Find all profiles that contain the following words or phrases:", typeof(Empty), null, typeof(Empty), null, false);
            QueryParameter QP2 = new QueryParameter("Ignore Case", typeof(System.Windows.Forms.CheckBox), "true", typeof(bool), null, false);
            QueryParameter QP3 = new QueryParameter("Keyword 1:", typeof(System.Windows.Forms.TextBox), string.Empty, typeof(string), null, true);
            QueryParameter QP4 = new QueryParameter("Keyword 2:", typeof(System.Windows.Forms.TextBox), string.Empty, typeof(string), null, true);
            QueryParameter QP5 = new QueryParameter("Keyword 3:", typeof(System.Windows.Forms.TextBox), string.Empty, typeof(string), null, true);
            QueryParameter QP6 = new QueryParameter("Keyword 4:", typeof(System.Windows.Forms.TextBox), string.Empty, typeof(string), null, true);
            QueryParameter QP7 = new QueryParameter("Keyword 5:", typeof(System.Windows.Forms.TextBox), string.Empty, typeof(string), null, true);
            System.Collections.Generic.List<QueryParameter> queryParamsAdvancedOverview = new System.Collections.Generic.List<QueryParameter>();
            QP3.CanBeEmpty = QP4.CanBeEmpty = QP5.CanBeEmpty = QP6.CanBeEmpty = QP7.CanBeEmpty = true;
            queryParamsAdvancedOverview.Add(QP1);
            queryParamsAdvancedOverview.Add(QP2);
            queryParamsAdvancedOverview.Add(QP3);
            queryParamsAdvancedOverview.Add(QP4);
            queryParamsAdvancedOverview.Add(QP5);
            queryParamsAdvancedOverview.Add(QP6);
            queryParamsAdvancedOverview.Add(QP7);
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Multiple keyword search", "Find all profiles with other containing up to 5 different keywords", queryParamsAdvancedOverview, MultiKeywords));

        }

        /// <summary>
        /// A null FeaturesOther becomes an empty string, as in the other string fields.
        /// </summary>
        protected override string GetValue(Profile profile) {
            return (profile.FeaturesOther == null ? "" : profile.FeaturesOther);
        }
    }

    #endregion StringFields
    #region PersonFieldInt
    /// <summary>
    /// Integer person field for the cast's birth year on Tabs.Cast; it adds no GetValue override,
    /// so the value it reads comes from PersonFieldInt.
    /// </summary>
    internal class PersonFieldInt_CastBirthyear : PersonFieldInt {

        public override string FieldName {
            get { return "Birthyear"; }
        }

        public override Tabs TabType {
            get { return Tabs.Cast; }
        }

        public PersonFieldInt_CastBirthyear() {
            // Presets the "<>" operator against 0, typed as int, so a birth year of 1950 compares
            // unequal to 0 while a stored 0 does not.
            QueryParameter QP1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "<>", typeof(FieldOperator), null, false);
            QueryParameter QP2 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.TextBox), "0", typeof(int), null, false);
            // The trailing flag is true here while the first two parameters pass false; the
            // checkbox starts unchecked.
            QueryParameter QP3 = new QueryParameter("Include Cast with accepted birth years", typeof(System.Windows.Forms.CheckBox), "false", typeof(bool), null, true);
            System.Collections.Generic.List<QueryParameter> queryParamsCastBirthyear = new System.Collections.Generic.List<QueryParameter>();
            queryParamsCastBirthyear.Add(QP1);
            queryParamsCastBirthyear.Add(QP2);
            queryParamsCastBirthyear.Add(QP3);
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Cast with birthyears", "Find all cast that have a birthyear", queryParamsCastBirthyear, CustomQuery));
        }
    }
    #endregion PersonFieldInt
    #region PersonFieldString
    /// <summary>
    /// String person field for cast dividers; it registers one regex query and, like the crew
    /// variant below, relies on PersonFieldString for reading values.
    /// </summary>
    internal class PersonFieldString_Divider_Cast : PersonFieldString {
        public override string FieldName {
            get { return "Divider"; }
        }

        public override Tabs TabType {
            get { return Tabs.Cast; }
        }

        public PersonFieldString_Divider_Cast() {
            QueryParameter QP1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "Regex", typeof(FieldOperator), null, false);
            // The pattern matches text that starts with 0, or that starts with digits followed by
            // a character that is neither a digit nor a period: "012" and "12 x" match, while
            // "12." and a bare "12" do not, because even after backtracking no such character
            // follows the digits.
            QueryParameter QP2 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.TextBox), @"^0|^\d+[^\d\.]", typeof(string), null, false);
            QueryParameter QP3 = new QueryParameter("Ignore Case", typeof(System.Windows.Forms.CheckBox), "true", typeof(bool), null, false);
            System.Collections.Generic.List<QueryParameter> queryParamsCastDivider = new System.Collections.Generic.List<QueryParameter>();
            queryParamsCastDivider.Add(QP1);
            queryParamsCastDivider.Add(QP2);
            queryParamsCastDivider.Add(QP3);
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Non-standard Episode Numbering", "Find all dividers that don't match the accepted pattern for episode numbering", queryParamsCastDivider, CustomQuery));
        }
    }
    /// <summary>
    /// Identical to the cast divider field except that TabType is Tabs.Crew, so the same
    /// episode-numbering check is offered on the crew tab.
    /// </summary>
    internal class PersonFieldString_Divider_Crew : PersonFieldString {

        public override string FieldName {
            get { return "Divider"; }
        }

        public override Tabs TabType {
            get { return Tabs.Crew; }
        }

        public PersonFieldString_Divider_Crew() {
            QueryParameter QP1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "Regex", typeof(FieldOperator), null, false);
            QueryParameter QP2 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.TextBox), @"^0|^\d+[^\d\.]", typeof(string), null, false);
            QueryParameter QP3 = new QueryParameter("Ignore Case", typeof(System.Windows.Forms.CheckBox), "true", typeof(bool), null, false);
            System.Collections.Generic.List<QueryParameter> queryParamsCrewDivider = new System.Collections.Generic.List<QueryParameter>();
            queryParamsCrewDivider.Add(QP1);
            queryParamsCrewDivider.Add(QP2);
            queryParamsCrewDivider.Add(QP3);
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Non-standard Episode Numbering", "Find all dividers that don't match the accepted pattern for episode numbering", queryParamsCrewDivider, CustomQuery));
        }
    }
    #endregion
    #region EnumerableFields
    /// <summary>
    /// Enumerable field for the profile's ExtrasReview value, shown on the personal information
    /// tab; it keeps an int and formats it through a Reviews collection.
    /// </summary>
    internal class EnumerableField_ReviewExtras : EnumerableField {

        public override string FieldName {
            get { return "Review Extras"; }
        }

        public override Tabs TabType {
            get { return Tabs.PersonalInformation; }
        }

        /// <summary>
        /// Each read of this property creates a new Reviews instance; the constructor reads it once
        /// for the combo box values and GetValueFormatted reads it again on every call.
        /// </summary>
        public override IDataCollection DataCollection {
            get { return new Reviews(); }
        }

        public EnumerableField_ReviewExtras() {
            // The operator parameter has an empty default, unlike the string fields that preset
            // "Regex".
            QueryParameter QP1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), string.Empty, typeof(FieldOperator), null, false);
            // The combo box is given DataCollection.Values, so its choices come from the same
            // Reviews type that GetValueFormatted uses to turn numbers into text.
            QueryParameter QP2 = new QueryParameter(string.Empty, typeof(System.Windows.Forms.ComboBox), string.Empty, typeof(string), DataCollection.Values, false);
            System.Collections.Generic.List<QueryParameter> queryParamsReviewExtrasFunc = new System.Collections.Generic.List<QueryParameter>();
            queryParamsReviewExtrasFunc.Add(QP1);
            queryParamsReviewExtrasFunc.Add(QP2);
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "<custom query>", "Enter your own query down below", queryParamsReviewExtrasFunc, CustomQuery));
            // The breakdown query passes null instead of a parameter list and hands the work to
            // the inherited BreakdownByValue.
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Count profiles by extras review", "Get a count of profiles broken down by extras review.", null, BreakdownByValue));
        }

        /// <summary>
        /// Returns the raw integer ExtrasReview with no range check; turning it into text is left
        /// to GetValueFormatted.
        /// </summary>
        protected override int GetValue(Profile profile) {
            return profile.ExtrasReview;
        }

        /// <summary>
        /// Looks up the display text for the profile's ExtrasReview number in a freshly created
        /// Reviews collection.
        /// </summary>
        protected override string GetValueFormatted(Profile profile) {
            return DataCollection.GetValue(profile.ExtrasReview);
        }
    }
    #endregion EnumerableFields
}

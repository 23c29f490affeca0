/*
 * Provides a "Super Search" query on the Other tab that looks for user text across eleven text
 * properties of each filtered profile at once. The constructor replaces inherited queries with a
 * single query that takes an operator, the search text and an ignore-case flag. SuperSearch reads
 * those three values from RunParameters in that order. It then tests each property either by
 * substring containment or by regular expression. Each matching profile gets one row listing, in a
 * fixed order, the names of the properties that matched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Text;
using System.Text.RegularExpressions;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// Class that encompasses details for querying a String type data field
    /// </summary>
    internal class StringField_SuperSearch : StringField
    {
        public override string FieldName
        {
            get { return "Super Search"; }
        }

        public override Tabs TabType
        {
            get { return Tabs.Other; }
        }

        public StringField_SuperSearch() : base()
        {
            // ---------------------------------- \\
            // -- Add predefined queries below -- \\

            PredefinedQueries.Clear();  // start with a clean slate

            // Super Search
            QueryParameter pSearchType = new QueryParameter("Search for: ", typeof(FieldOperator), "Contains", typeof(FieldOperator));
            // The search text is free input; for the Regex operator it is used directly as the
            // pattern.
            QueryParameter pSuperSearch = new QueryParameter(String.Empty, typeof(TextBox), String.Empty, typeof(string));
            // The default "true" is read back with bool.Parse, so the stored value must be "true"
            // or "false" in any casing.
            QueryParameter pIgnoreCase = new QueryParameter("Ignore Case", typeof(CheckBox), "true", typeof(bool));

            List<QueryParameter> oSearchParameters = new List<QueryParameter>();
            oSearchParameters.Add(pSearchType);
            oSearchParameters.Add(pSuperSearch);
            oSearchParameters.Add(pIgnoreCase);

            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Super Search", "Search for all profiles where the search criteria is found in Title, Original Title, Sort Title, Overview, Notes, Tags, Cast && Crew (if loaded), Genres, Other Features, Easter Eggs",
                oSearchParameters, new RunQueryDelegate(SuperSearch)));
        }

        // --------------------------------------------- 
        // Helper methods

        /// <summary>
        /// Get the current value of this Field from a given Profile
        /// </summary>
        /// <param name="profile"></param>
        /// <returns></returns>
        protected override string GetValue(Profile profile)
        {
            return "";  // cannot be used, as this field doesn't have its own profile value
        }

        #region RunQueryDelegate methods

        /// <summary>
        /// Lists profiles matching user selected string query
        /// </summary>
        /// <param name="profiles"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        public QueryResults SuperSearch(ref Profiles profiles, PredefinedQuery query)
        {
            // The operator is looked up by the description text saved from the first parameter.
            FieldOperator oOperator = FindOperatorByDescription(query.RunParameters[0]);
            string superSearchString = query.RunParameters[1];
            bool ignoreCase = bool.Parse(query.RunParameters[2]);
            // An unparsable pattern makes the method return null instead of results, so callers
            // must handle a null result.
            if (oOperator.Symbol == "Regex" && !IsValidPattern(superSearchString))
                return null;

            List<string> oReturnFields = new List<string>();
            oReturnFields.Add("Fields found");

            QueryResults oQueryResults = new QueryResults(true, oReturnFields);

            // fieldNames and fieldValues are parallel arrays in which index i names the property
            // at index i. Both arrays must change together and stay the same length.
            string[] fieldNames = new string[] { "Title", "Original Title", "Sort Title", "Overview", "Notes", "Tags", "Cast", "Crew", "Genres", "Other Features", "Easter Eggs"};

            foreach(Profile profile in profiles.FilteredProfiles())
            {
                // Each profile gets a fresh builder and flag, so field names never carry over from
                // one profile to the next.
                StringBuilder oFieldsFound = new StringBuilder();
                bool fieldFound = false;

                string[] fieldValues = new string[] { profile.Title, profile.OriginalTitle, profile.SortTitle, profile.Overview, profile.Notes, profile.AllTags, profile.AllCast, profile.AllCrew, profile.AllGenres, profile.FeaturesOther, profile.EasterEggs};

                for (int i = 0; i < fieldValues.Length; i++)
                {
                    // Only the "Contains" and "Regex" symbols are handled. With any other operator
                    // nothing matches and the results are empty.
                    switch (oOperator.Symbol)
                    {
                        case "Contains":
                            // Null or empty values are skipped. An empty search string is
                            // contained in every non-empty value, so every profile with any
                            // non-empty property matches and lists all such properties.
                            if (!String.IsNullOrEmpty(fieldValues[i]))
                            {
                                // With ignoreCase, both sides are upper-cased. If that test fails,
                                // the case-sensitive test below still runs, and when ignoreCase is
                                // false it is the only test.
                                if (ignoreCase && fieldValues[i].ToUpper().Contains(superSearchString.ToUpper()))
                                {
                                    fieldFound = true;

                                    // Names are joined with ", " in array order, so matches in
                                    // Title and Notes give "Title, Notes".
                                    if (oFieldsFound.Length == 0)
                                        oFieldsFound.Append(fieldNames[i]);
                                    else
                                        oFieldsFound.Append(", " + fieldNames[i]);
                                }
                                else if (fieldValues[i].Contains(superSearchString))
                                {
                                    fieldFound = true;

                                    if (oFieldsFound.Length == 0)
                                        oFieldsFound.Append(fieldNames[i]);
                                    else
                                        oFieldsFound.Append(", " + fieldNames[i]);
                                }
                            }
                            break;
                        case "Regex":
                            // Null fields never match a "Regex" search.
                            if (fieldValues[i] == null)
                                break;
                            // Unlike the Contains case, empty strings are still tested here, so a
                            // pattern such as "^$" matches empty properties.
                            if (ignoreCase)
                            {
                                // The user text is the pattern itself, checked to parse before
                                // the search.
                                if (Regex.IsMatch(fieldValues[i], superSearchString, RegexOptions.IgnoreCase))
                                {
                                    fieldFound = true;

                                    if (oFieldsFound.Length == 0)
                                        oFieldsFound.Append(fieldNames[i]);
                                    else
                                        oFieldsFound.Append(", " + fieldNames[i]);
                                }
                            }
                            else
                            {
                                // Without ignoreCase the regular expression match is
                                // case-sensitive.
                                if (Regex.IsMatch(fieldValues[i], superSearchString))
                                {
                                    fieldFound = true;

                                    if (oFieldsFound.Length == 0)
                                        oFieldsFound.Append(fieldNames[i]);
                                    else
                                        oFieldsFound.Append(", " + fieldNames[i]);
                                }
                            }
                            break;
                    }
                }

                // Profiles with no matching property add no row. FieldValues and Profiles are
                // filled together so that each row lines up with its profile.
                if (fieldFound)
                {
                    List<string> row = new List<string>();
                    row.Add(oFieldsFound.ToString());
                    oQueryResults.FieldValues.Add(row);
                    oQueryResults.Profiles.Add(profile);
                }
            }

            return oQueryResults;
        }
        #endregion
    }
}

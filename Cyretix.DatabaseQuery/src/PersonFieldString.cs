using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// Class for querying person fields that are a string data type.
    /// </summary>
    abstract class PersonFieldString : PersonField
    {
        #region Abstract Properties

        /// <summary>
        /// Name of the field.
        /// </summary>
        public abstract override string FieldName { get; }

        /// <summary>
        /// Tab the field belongs to.
        /// </summary>
        public abstract override Tabs TabType { get; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PersonFieldString()
        {
            // Create the parameters for the Custom Query
            QueryParameter op = new QueryParameter("Find all profiles where: <fieldName>", typeof(FieldOperator), "Contains", typeof(FieldOperator), null, false);
            // The search text comes second because CustomQuery reads it as RunParameters[1]. Its
            // empty default makes "Contains" match every entry, since any string contains the
            // empty string.
            QueryParameter value = new QueryParameter(string.Empty, typeof(System.Windows.Forms.TextBox), string.Empty, typeof(string), null, false);
            // Default is the text "true" because CustomQuery reads RunParameters[2] with
            // bool.Parse, which accepts only "true" or "false" in any letter case.
            QueryParameter igCase = new QueryParameter("Ignore Case", typeof(System.Windows.Forms.CheckBox), "true", typeof(bool), null, false);

            // The list of parameters
            List<QueryParameter> parameters = new List<QueryParameter>();
            // The order of these three adds is the index order CustomQuery reads: operator at 0,
            // search text at 1, ignore-case at 2.
            parameters.Add(op);
            parameters.Add(value);
            parameters.Add(igCase);

            // Create the custom query for this field
            PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", parameters, new RunQueryDelegate(this.CustomQuery)));

            // Add the operations that can be used
            this.Operators.Add(new FieldOperator("Contains", "Contains"));
            // The symbols "Contains" and "Regex" must match the case labels in CustomQuery's
            // switch. Any other symbol matches nothing.
            this.Operators.Add(new FieldOperator("Regex", "Regular Expression"));
        }

        #endregion

        #region Value Methods

        /// <summary>
        /// Return the value of the field to display.
        /// </summary>
        /// <param name="profile">Profile of interest</param>
        /// <returns></returns>
        protected string GetValue(Profile profile)
        {
            string value = string.Empty;
                            
            return value;
        }

        #endregion

        #region Queries
        
        /// <summary>
        /// Used to perform a custom query.
        /// </summary>
        /// <param name="profiles">Profiles to run query</param>
        /// <param name="query">Predefined query parameters</param>
        /// <returns></returns>
        public QueryResults CustomQuery(ref Profiles profiles, PredefinedQuery query)
        {
            // Retrieve the specific values for the query
            FieldOperator op = base.FindOperatorByDescription(query.RunParameters[0]);
            string value = query.RunParameters[1];
            bool ignoreCase;
            // A run with only two parameters falls back to ignoring case, the same as the checkbox
            // default.
            if (query.RunParameters.Count > 2)
            { 
                ignoreCase = bool.Parse(query.RunParameters[2]);
            }
            else
            {
                ignoreCase = true;
            }
            if (op.Symbol == "Regex" && !IsValidPattern(value))
            {
                return null;
            }

            // List of columns to display in output
            List<string> columns = new List<string>();
            QueryResults results;

            // divider
            if (this.FieldName == "Divider")
            {
                columns.Add("Divider");
                results = new QueryResults(true, columns, null, null, 0);
            }

            // credits as
            else if (this.FieldName == "Credited As")
            {
                columns.Add("Name");
                columns.Add("Credited As");
                columns.Add("Role");
                results = new QueryResults(true, columns, null, null, 0);
            }

            // everything else
            else
            {
                columns.Add("Name");
                columns.Add("Role");
                results = new QueryResults(true, columns, null, null, 0);
            }

            // This is the static Cast or Crew SortedDictionary
            System.Collections.Generic.SortedDictionary<string, Person> cast;
            if (this.TabType == Tabs.Cast)
            {
                cast = profiles.Cast;
            }
            else
            {
                cast = profiles.Crew;
            }

            // Loop through all Cast/Crew
            foreach (KeyValuePair<string, Person> pair in cast)
            {
                // the Person object
                Person person = pair.Value;

                // Loop through all their PersonProfiles
                foreach (PersonProfiles pp in person.PersonProfiles)
                {
                    // Profiles that the Profiles filter skips contribute no rows.
                    if (profiles.SkipProfile(pp.Profile))
                    {
                        continue;
                    }

                    // how many entries to look at
                    int count;
                    // Divider and Credited As walk CreditedAs, and every other field walks Part.
                    // The index i is then used across CreditedAs, Part, CreditType and
                    // CreditSubtype, so these must be parallel lists at least count long.
                    if (this.FieldName == "Divider" || this.FieldName == "Credited As")
                    {
                        count = pp.CreditedAs.Count;
                    }
                    else
                    {
                        count = pp.Part.Count;
                    }

                    for (int i = 0; i < count; i++)
                    {
                        // find the data to compare
                        string data;
                        if (this.FieldName == "Divider")
                        {
                            // A divider is an entry whose person has no first, middle or last
                            // name, and its text is held in CreditedAs. For named persons the data
                            // is empty, so it matches only an empty search or a pattern that
                            // matches "".
                            data = (string.IsNullOrEmpty(person.FirstName) && string.IsNullOrEmpty(person.MiddleName) && string.IsNullOrEmpty(person.LastName)) ? pp.CreditedAs[i] : string.Empty;
                        }
                        else if (this.FieldName == "Credited As")
                        {
                            // This is the reverse of the divider test: only named persons supply a
                            // credited-as name.
                            data = (!string.IsNullOrEmpty(person.FirstName) || !string.IsNullOrEmpty(person.MiddleName) || !string.IsNullOrEmpty(person.LastName)) ? pp.CreditedAs[i] : string.Empty;
                        }
                        else
                        {
                            data = pp.Part[i];
                        }

                        // find the role
                        string credits;
                        // A cast role is the part at the same index. A crew role is built from the
                        // credit type and subtype.
                        if (this.TabType == Tabs.Cast)
                        {
                            credits = pp.Part[i];
                        }
                        else
                        {
                            credits = Person.GetCompleteCredits(pp.CreditType[i], pp.CreditSubtype[i]);
                        }

                        // compare based on the operator
                        bool found;
                        switch (op.Symbol)
                        {
                            case "Contains":
                                if (ignoreCase)
                                {
                                    // Both sides are upper-cased with the current culture, so case
                                    // folding follows that culture's rules.
                                    found = data.ToUpper().Contains(value.ToUpper());
                                }
                                else
                                {
                                    found = data.Contains(value);
                                }
                                break;
                            case "Regex":
                                if (ignoreCase)
                                {
                                    // The search text is used as a pattern, checked to parse
                                    // before the search.
                                    found = Regex.IsMatch(data, value, RegexOptions.IgnoreCase);
                                }
                                else
                                {
                                    found = Regex.IsMatch(data, value);
                                }
                                break;
                            default:
                                found = false;
                                break;
                        }

                        if (!found)
                        {
                            continue;
                        }

                        // save the match
                        if (this.FieldName == "Divider")
                        {
                            // No person is passed, so AddData writes a single divider column and
                            // no colored name for this row.
                            AddData(results, null, person.NameBirthyear, pp.CreditedAs[i], null, pp.Profile);
                        }
                        else if (this.FieldName == "Credited As")
                        {
                            AddData(results, person, person.NameBirthyear, pp.CreditedAs[i], credits, pp.Profile);
                        }
                        else
                        {
                            AddData(results, person, person.NameBirthyear, credits, null, pp.Profile);
                        }
                    }
                }
            }

            // returns a bunch of names, a list of names, a role, or a credited as
            return results;
        }

        public QueryResults FindCreditedAs(ref Profiles profiles, PredefinedQuery query)
        {
            // Get the parameter values
            bool onlyUnique = bool.Parse(query.RunParameters[0]);
            // Holds the keys of rows already added, so duplicates can be dropped when onlyUnique
            // is true.
            List<string> unique = new List<string>();

            // coutn of results
            List<string> columns = new List<string>();
            columns.Add("Name");
            columns.Add("Credited As");
            columns.Add("Role");
            QueryResults results = new QueryResults(true, columns, null, null, 0);            

            // This is the static Cast or Crew SortedDictionary
            System.Collections.Generic.SortedDictionary<string, Person> cast;
            if (this.TabType == Tabs.Cast)
            {
                cast = profiles.Cast;
            }
            else
            {
                cast = profiles.Crew;
            }

            // Loop through all Cast/Crew
            foreach (KeyValuePair<string, Person> pair in cast)
            {
                // the Person object
                Person person = pair.Value;

                // Loop through all their PersonProfiles
                foreach (PersonProfiles pp in person.PersonProfiles)
                {
                    if (!profiles.SkipProfile(pp.Profile))
                    {
                        // loop through all credited as's
                        for (int i = 0; i < pp.CreditedAs.Count; i++)
                        {
                            // findthe data
                            string data = (!string.IsNullOrEmpty(person.FirstName) || !string.IsNullOrEmpty(person.MiddleName) || !string.IsNullOrEmpty(person.LastName)) ? pp.CreditedAs[i] : string.Empty;
                            // Empty data drops every unnamed (divider) entry and every blank
                            // credited-as name.
                            if (!string.IsNullOrEmpty(data))
                            {
                                // find the credited as
                                string credits;
                                if (this.TabType == Tabs.Cast)
                                {
                                    credits = pp.Part[i];
                                }
                                else
                                {
                                    credits = Person.GetCompleteCredits(pp.CreditType[i], pp.CreditSubtype[i]);
                                }

                                // check if we found it already
                                string curr = pp.Profile.ProfileID + person.NameBirthyear + data + credits;
                                // When onlyUnique is false every row is added. Keys are still
                                // recorded but never cause a skip.
                                if (!unique.Contains(curr) || !onlyUnique)
                                {
                                    unique.Add(curr);

                                    // all works
                                    List<string> tmp = new List<string>();
                                    List<string> colored = new List<string>();
                                    tmp.Add(person.NameBirthyear);
                                    tmp.Add(data);
                                    tmp.Add(credits);
                                    colored.Add(person.NameBirthyearColored);
                                    // FieldValues, ColoredNames and Profiles are appended together
                                    // so one index addresses one row across all three.
                                    results.FieldValues.Add(tmp);
                                    results.ColoredNames.Add(colored);
                                    results.Profiles.Add(pp.Profile);
                                }
                            }
                        }
                    }
                }
            }

            // return the results
            return results;
        }

        /// <summary>
        /// Adds a found entry to the results.
        /// </summary>
        /// <param name="results">Save data here</param>
        /// <param name="person">Person that was found</param>
        /// <param name="key">Name + BirthYear for display</param>
        /// <param name="data">Data that was found</param>
        /// <param name="data2">Second set of data if needed</param>
        /// <param name="profile">Profile the data belongs to</param>
        private void AddData(QueryResults results, Person person, string key, string data, string data2, Profile profile)
        {
            // The row layout must match the columns chosen in CustomQuery. Divider gives [data],
            // Credited As gives [key, data, data2], and others give [key, data].
            List<string> fieldValues = new List<string>();
            List<string> colors = new List<string>();

            // start the results
            if (this.FieldName != "Divider")
            {
                fieldValues.Add(key);
            }
            fieldValues.Add(data);

            if (this.FieldName == "Credited As")
            {
                fieldValues.Add(data2);
            }

            // KEY for header, any queruy that doesn't show their name
            if (this.FieldName != "Divider" && person != null)
            {
                colors.Add(person.NameBirthyearColored);
            }

            // results
            results.FieldValues.Add(fieldValues);
            results.Profiles.Add(profile);
            
            // KEY for header, any queruy that doesn't show their name
            if (this.FieldName != "Divider" && person != null)
            {
                // Divider rows and rows without a person add no ColoredNames entry. In those
                // searches ColoredNames can be shorter than FieldValues and Profiles.
                results.ColoredNames.Add(colors);
            }
        }
        #endregion
    }
}

/*
 * Defines a location-and-slot field that replaces the inherited queries with a single custom
 * search. The search looks at every disc of every filtered profile. CheckValues tests the disc's
 * location and slot strings with Contains or Regex, optionally ignoring case, and the two results
 * are joined by And or Or. Each matching disc adds its own row, so one profile can appear several
 * times.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace Cyretix.DatabaseQuery
{
    class StringField_LocationSlot : StringField
    {
        public override string FieldName
        {
            get { return "Location & Slot"; }
        }

        public override Tabs TabType
        {
            get { return Tabs.PersonalInformation; }
        }

        public StringField_LocationSlot()
            : base()
        {
            // Drops whatever queries the StringField base constructor added, leaving only the
            // custom query registered below.
            PredefinedQueries.Clear();

            List<string> operators = new List<string>() {
                "Ignore",
                "Contains",
                "Regex"
            };
            // Positions in RunParameters: 0 is this label, 1 the ignore-case flag, 2 and 3 the
            // location operator and text, 4 the joiner, 5 and 6 the slot operator and text.
            // locationSlotCustomQuery reads them by these indexes.
            QueryParameter parameter8 = new QueryParameter("Find all profiles where:", typeof(Empty), null, typeof(Empty), null, false);
            QueryParameter parameter9 = new QueryParameter("Ignore Case", typeof(CheckBox), "true", typeof(bool), null, false);
            QueryParameter parameter10 = new QueryParameter("Location:", typeof(ComboBox), "Ignore", typeof(string), operators, true);
            QueryParameter parameter11 = new QueryParameter(string.Empty, typeof(TextBox), string.Empty, typeof(string), null, false);
            QueryParameter parameter12 = new QueryParameter(string.Empty, typeof(ComboBox), "And", typeof(ComboBox), new List<string>() { "And", "Or" }, false);
            QueryParameter parameter13 = new QueryParameter("Slot:", typeof(ComboBox), "Ignore", typeof(string), operators, true);
            QueryParameter parameter14 = new QueryParameter(string.Empty, typeof(TextBox), string.Empty, typeof(string), null, false);
            // Both text boxes may be left empty, for example when their operator is Ignore.
            parameter11.CanBeEmpty = parameter14.CanBeEmpty = true;

            List<QueryParameter> parameters7 = new List<QueryParameter>();
            parameters7.Add(parameter8);
            parameters7.Add(parameter9);
            parameters7.Add(parameter10);
            parameters7.Add(parameter11);
            parameters7.Add(parameter12);
            parameters7.Add(parameter13);
            parameters7.Add(parameter14);

            PredefinedQueries.Add(new PredefinedQuery(FieldName, "<custom query>", "Enter your own query down below", parameters7, new RunQueryDelegate(locationSlotCustomQuery)));
        }

        /// <summary>
        /// Returns null; the query below reads Location and Slot per disc directly rather than
        /// through this value.
        /// </summary>
        protected override string GetValue(Profile profile)
        { return null;  }

        public QueryResults locationSlotCustomQuery(ref Profiles profiles, PredefinedQuery query)
        {
            bool ignoreCase = bool.Parse(query.RunParameters[1]);
            string opLocation = query.RunParameters[2];
            string locationText = query.RunParameters[3];
            string locationlogic = query.RunParameters[4];
            string opSlot = query.RunParameters[5];
            string slotText = query.RunParameters[6];
            // Both patterns are checked before the loop, so Regex.Match in CheckValues only
            // receives patterns that passed IsValidPattern. Failing the check returns null, not an
            // empty result.
            if ((opLocation == "Regex" && !IsValidPattern(locationText)) || (opSlot == "Regex" && !IsValidPattern(slotText)))
                return null;

            List<string> queryColumnNames = new List<string>();
            queryColumnNames.Add("Location");
            queryColumnNames.Add("Slot");
            QueryResults queryResults = new QueryResults(true, queryColumnNames, null, null, 0);

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                // Location and Slot are read per disc at positions 0 through DiscCount - 1.
                for (int index = 0; index < profile.DiscCount; index++)
                {
                    // An ignored condition passes under "And" and fails under "Or".
                    bool locationMatch = (opLocation == "Ignore") ? locationlogic == "And" : CheckValues(profile.Location[index], opLocation, locationText, ignoreCase);
                    bool slotMatch = (opSlot == "Ignore") ? locationlogic == "And" : CheckValues(profile.Slot[index], opSlot, slotText, ignoreCase);
                    // Example: with location Ignore and joiner Or, locationMatch is false, so the
                    // slot test alone decides. With both set to Ignore under Or, nothing matches;
                    // under And, every disc matches.
                    if ((locationlogic == "And" && locationMatch && slotMatch) || (locationlogic == "Or" && (locationMatch || slotMatch)))
                    {
                        List<string> replaceValues = new List<string>();
                        replaceValues.Add(profile.Location[index]);
                        replaceValues.Add(profile.Slot[index]);
                        queryResults.FieldValues.Add(replaceValues);
                        queryResults.Profiles.Add(profile);
                    }
                }
            }

            return queryResults;
        }

        private bool CheckValues(string profileValue, string op, string searchValue, bool ignoreCase)
        {
            if (op == "Ignore")
            { return true; }
            else
            {
                // An empty value fails Contains but still goes on to the Regex test below.
                if (string.IsNullOrEmpty(profileValue) && op != "Regex")
                {
                    return false;
                }
                else
                {
                    if (op == "Contains")
                    {
                        // Case is ignored by upper-casing both strings before the substring test.
                        if (ignoreCase)
                        {
                            if (profileValue.ToUpper().Contains(searchValue.ToUpper()))
                            { return true; }
                        }
                        else
                        {
                            if (profileValue.Contains(searchValue))
                            { return true; }
                        }
                    }
                    else
                    {
                        if (ignoreCase)
                        {
                            // Regex.Match searches anywhere in the value unless the pattern has
                            // anchors. The query checks the pattern to parse first; a null
                            // value is matched as empty text.
                            Match containsMatch = Regex.Match(profileValue ?? string.Empty, searchValue, RegexOptions.IgnoreCase);
                            if (containsMatch.Success)
                            { return true; }
                        }
                        else
                        {
                            Match containsMatch = Regex.Match(profileValue ?? string.Empty, searchValue);
                            if (containsMatch.Success)
                            { return true; }
                        }
                    }
                }
            }

            return false;
        }
    }
}

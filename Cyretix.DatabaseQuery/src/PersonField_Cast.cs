/*
 * Adds two queries to the cast name field: profiles with uncredited cast and profiles with voice
 * cast. Both walk every person of each filtered profile and test a single flag. A checkbox
 * parameter chooses the output. When checked, each matching person gives a row with name, role and
 * divider plus a colored name. When unchecked, each matching profile is listed once with no
 * columns.
 */
using System;
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery {
    internal class PersonField_Cast : PersonField_CastCrew {
        public override string FieldName {
            get { return "Name"; }
        }

        public override Tabs TabType {
            get { return Tabs.Cast; }
        }

        public PersonField_Cast() : base() {
            // Each query gets its own parameter object and list. The default "false" is the string
            // that Boolean.Parse reads back when the query runs.
            QueryParameter listPersonRoleDividerChecker = new QueryParameter(
                "List person, role and divider (VERY slow)", typeof(System.Windows.Forms.CheckBox), "false",
                typeof(bool));
            List<QueryParameter> parameters = new List<QueryParameter>();
            parameters.Add(listPersonRoleDividerChecker);
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Profiles with uncredited cast",
                "List all profiles that have uncredited actors.", parameters, new RunQueryDelegate(UncreditedCast)));

            QueryParameter listPersonRoleDividerChecker2 = new QueryParameter(
                "List person, role and divider (VERY slow)", typeof(System.Windows.Forms.CheckBox), "false",
                typeof(bool));
            List<QueryParameter> parameters2 = new List<QueryParameter>();
            parameters2.Add(listPersonRoleDividerChecker2);
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Profiles with voice cast",
                "List all profiles that have voice actors.", parameters2, new RunQueryDelegate(VoiceCast)));
        }

        public QueryResults UncreditedCast(ref Profiles profiles, PredefinedQuery query) {
            // RunParameters[0] is the checkbox value. Boolean.Parse accepts "true" or "false" in
            // any letter case and throws on anything else.
            bool listPerson = Boolean.Parse(query.RunParameters[0]);

            QueryResults results;

            if (listPerson) {
                List<string> columnNames = new List<string>();
                columnNames.Add("Name");
                columnNames.Add("Role");
                columnNames.Add("Divider");
                results = new QueryResults(true, columnNames, null, null, 0);
            }
            else {
                // Without person rows the results carry no column names, only profiles.
                results = new QueryResults(true, null, null, null, 0);
            }

            foreach (Profile profile in profiles.FilteredProfiles()) {
                foreach (ProfilePeople people in profile.ProfilePeople) {
                    if (people.Uncredited) {
                        // In listing mode a profile is added once per matching person, which keeps
                        // Profiles, FieldValues and ColoredNames the same length and
                        // index-aligned. A profile with three uncredited actors appears three
                        // times.
                        if (listPerson) {
                            List<string> values = new List<string>();
                            List<string> coloredNames = new List<string>();
                            values.Add(people.NameBirthyear);
                            values.Add(people.Part);
                            values.Add(people.Divider);
                            coloredNames.Add(people.NameBirthyearColored);
                            results.FieldValues.Add(values);
                            // ColoredNames holds one single-item list per row, parallel to
                            // FieldValues, carrying the colored form of the name column.
                            results.ColoredNames.Add(coloredNames);
                            results.Profiles.Add(profile);
                        }
                        else {
                            results.Profiles.Add(profile);
                            // Profile-only mode stops at the first match, so each profile appears
                            // at most once.
                            break;
                        }
                    }
                }
            }

            return results;
        }

        public QueryResults VoiceCast(ref Profiles profiles, PredefinedQuery query) {
            // Identical to UncreditedCast except that it tests the Voice flag instead of
            // Uncredited.
            bool listPerson = Boolean.Parse(query.RunParameters[0]);

            QueryResults results;

            if (listPerson) {
                List<string> columnNames = new List<string>();
                columnNames.Add("Name");
                columnNames.Add("Role");
                columnNames.Add("Divider");
                results = new QueryResults(true, columnNames, null, null, 0);
            }
            else {
                results = new QueryResults(true, null, null, null, 0);
            }

            foreach (Profile profile in profiles.FilteredProfiles()) {
                foreach (ProfilePeople people in profile.ProfilePeople) {
                    if (people.Voice) {
                        if (listPerson) {
                            List<string> values = new List<string>();
                            List<string> coloredNames = new List<string>();
                            values.Add(people.NameBirthyear);
                            values.Add(people.Part);
                            values.Add(people.Divider);
                            coloredNames.Add(people.NameBirthyearColored);
                            results.FieldValues.Add(values);
                            results.ColoredNames.Add(coloredNames);
                            results.Profiles.Add(profile);
                        }
                        else {
                            results.Profiles.Add(profile);
                            break;
                        }
                    }
                }
            }

            return results;
        }
    }
}

/*
 * Provides the tag field on the Personal Information tab. It has no value list or formatted values
 * of its own and is queried only through two hierarchy checks. Tags are treated as slash-separated
 * paths. Both queries take each tag that has a parent path and report it when that parent is
 * missing: one checks against the profile's own tags, the other against profiles.AllTags.
 */
using System;
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery {
    internal class ListField_Tags : ListField {
        public override string FieldName {
            get { return "Tags"; }
        }

        public override Tabs TabType {
            get { return Tabs.PersonalInformation; }
        }

        public override IDataCollection DataCollection {
            get { return null; }
        }

        public ListField_Tags() : base() {
            // Drops the predefined queries the base constructor registered, so only the two
            // hierarchy checks are offered.
            this.PredefinedQueries.Clear();

            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Find parent not set",
                "Find any profiles that have a tag set, but the tag's parent isn't set.", null, new RunQueryDelegate(ParentUnchecked)));
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Find orphaned tags",
                "Find any profiles that have orphaned tags.", null, new RunQueryDelegate(OrphanedTags)));
        }

        protected override List<int> GetValues(Profile profile) {
            return null;
        }

        protected override string GetValuesFormatted(Profile profile) {
            return null;
        }

        public QueryResults ParentUnchecked(ref Profiles profiles, PredefinedQuery query) {
            List<string> columnNames = new List<string>();
            columnNames.Add("Orphaned Tag");
            QueryResults results = new QueryResults(true, columnNames, null, null, 0);

            foreach (Profile profile in profiles.FilteredProfiles()) {
                // The parent is everything before the last slash, so "A/B/C" gives "A/B"; only
                // that immediate parent is checked, not "A". Walking backwards emits a profile's
                // tags in reverse order, and a profile with several such tags is added once per
                // tag.
                for (int i = profile.Tags.Count - 1; i >= 0; i--) {
                    if (profile.Tags[i].Contains("/")) {
                        string parent = profile.Tags[i].Substring(0, profile.Tags[i].LastIndexOf('/'));
                        if (!profile.Tags.Contains(parent)) {
                            List<string> values = new List<string>();
                            values.Add(profile.Tags[i]);
                            results.FieldValues.Add(values);
                            results.Profiles.Add(profile);
                        }
                    }
                }
            }

            return results;
        }

        public QueryResults OrphanedTags(ref Profiles profiles, PredefinedQuery query) {
            List<string> columnNames = new List<string>();
            columnNames.Add("Orphaned Tag");
            QueryResults results = new QueryResults(true, columnNames, null, null, 0);

            foreach (Profile profile in profiles.FilteredProfiles()) {
                for (int i = profile.Tags.Count - 1; i >= 0; i--) {
                    if (profile.Tags[i].Contains("/")) {
                        string parent = profile.Tags[i].Substring(0, profile.Tags[i].LastIndexOf('/'));
                        // Same walk as ParentUnchecked, but the parent is looked up in
                        // profiles.AllTags instead of this profile's own tag list.
                        if (!profiles.AllTags.Contains(parent)) {
                            List<string> values = new List<string>();
                            values.Add(profile.Tags[i]);
                            results.FieldValues.Add(values);
                            results.Profiles.Add(profile);
                        }
                    }
                }
            }

            return results;
        }
    }
}

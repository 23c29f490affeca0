/*
 * Adds crew-name checks to the Crew tab's name field. Each check is a pass over the people of
 * every filtered profile that keeps only crew entries and tests their numeric CreditType and
 * CreditSubtype codes. Most queries set flags while scanning and decide per profile after the
 * scan; the cinematographer and count queries decide during the scan and stop at the first hit.
 * Every query returns profiles only, each at most once, with no columns. The two count queries
 * read a numeric threshold from a text box.
 */
using System;
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery {
    internal class PersonField_Crew : PersonField_CastCrew {
        public override string FieldName {
            get { return "Name"; }
        }

        public override Tabs TabType {
            get { return Tabs.Crew; }
        }

        public PersonField_Crew() : base() {
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Missing Crew",
                "List all profiles that have either no crew assigned or just a director.",
                null, new RunQueryDelegate(MissingCrew)));

            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Bad writing credits",
                "List all profiles that have crew memebers with 'Original Material By' and don't have anyone assigned as 'Screenwriter'.",
                null, new RunQueryDelegate(BadWritingCredits)));

            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Screenwriter and writer",
                "List all profiles that have both a screenwriter and a writer assigned.",
                null, new RunQueryDelegate(ScreenwriterWriter)));

            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Find Cinematographer",
                "Find all profiles that have a Cinematographer.",
                null, new RunQueryDelegate(FindCinematographer)));

            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Bad Sound Credits",
                "Find all profiles that have a Sound Editor and/or Production Sound Mixer, but no other sound credits.",
                null, new RunQueryDelegate(BadSoundCredits)));

            // The text box default "1" is parsed with Int32.Parse when the query runs, so a
            // non-numeric entry throws at that point.
            QueryParameter composerMore = new QueryParameter("More than X Composers: ",
                typeof(System.Windows.Forms.TextBox), "1", typeof(int));
            List<QueryParameter> composerParameters = new List<QueryParameter>();
            composerParameters.Add(composerMore);
            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "More than X Composers",
                "Find all profiles that have more than X composers assigned.", composerParameters,
                new RunQueryDelegate(ComposerCount)));

            QueryParameter songMore = new QueryParameter("More than X Song Writers: ",
                typeof(System.Windows.Forms.TextBox), "2", typeof(int));
            List<QueryParameter> songParameters = new List<QueryParameter>();
            songParameters.Add(songMore);

            this.PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "More than X Song Writers",
                "Find all profiles that have more than X Song Writers assigned.", songParameters,
                new RunQueryDelegate(SongWriterCount)));
        }

        /// <summary>
        /// A profile is listed unless it has at least one crew entry whose CreditType is non-zero.
        /// So a profile with no people, with cast only, or with every crew entry at CreditType 0 is
        /// listed.
        /// </summary>
        public QueryResults MissingCrew(ref Profiles profiles, PredefinedQuery query) {
            QueryResults results = new QueryResults(true, null, null, null, 0);

            foreach (Profile profile in profiles.FilteredProfiles()) {
                bool exclude = true;

                foreach (ProfilePeople people in profile.ProfilePeople) {
                    if (people.PersonType == PersonType.Crew && people.CreditType != 0) {
                        exclude = false;
                        break;
                    }
                }

                if (exclude) {
                    results.Profiles.Add(profile);
                }
            }

            return results;
        }

        public QueryResults BadWritingCredits(ref Profiles profiles, PredefinedQuery query) {
            QueryResults results = new QueryResults(true, null, null, null, 0);

            foreach (Profile profile in profiles.FilteredProfiles()) {
                // The flags are reset for each profile, so one profile's credits never carry over
                // to the next.
                bool sourceMaterial = false, screenwriter = false;

                foreach (ProfilePeople people in profile.ProfilePeople) {
                    // Only crew entries with CreditType 1 matter here. Subtype 0 and subtype 1 set
                    // the two flags, and other subtypes are ignored.
                    if (people.PersonType == PersonType.Crew && people.CreditType == 1) {
                        if (people.CreditSubtype == 0) {
                            sourceMaterial = true;
                        }
                        else if (people.CreditSubtype == 1) {
                            screenwriter = true;
                        }
                    }
                }

                // Listed when subtype 0 appears and subtype 1 never does. For example, subtypes
                // {0, 2} are listed, {0, 1} are not, and a profile with neither is not.
                if (sourceMaterial && !screenwriter) {
                    results.Profiles.Add(profile);
                }
            }

            return results;
        }

        public QueryResults ScreenwriterWriter(ref Profiles profiles, PredefinedQuery query) {
            QueryResults results = new QueryResults(true, null, null, null, 0);

            foreach (Profile profile in profiles.FilteredProfiles()) {
                bool screenwriter = false, writer = false;

                foreach (ProfilePeople people in profile.ProfilePeople) {
                    if (people.PersonType == PersonType.Crew && people.CreditType == 1) {
                        if (people.CreditSubtype == 1) {
                            screenwriter = true;
                        }
                        else if (people.CreditSubtype == 2) {
                            writer = true;
                        }
                    }
                }

                // Needs both subtype 1 and subtype 2 under CreditType 1, in any order and any
                // number.
                if (screenwriter) {
                    if (writer) {
                        results.Profiles.Add(profile);
                    }
                }
            }

            return results;
        }

        public QueryResults FindCinematographer(ref Profiles profiles, PredefinedQuery query) {
            QueryResults results = new QueryResults(true, null, null, null, 0);

            foreach (Profile profile in profiles.FilteredProfiles()) {
                foreach (ProfilePeople people in profile.ProfilePeople) {
                    // Listed on the first crew entry with CreditType 3 and subtype 0; the break
                    // stops the profile being added twice.
                    if (people.PersonType == PersonType.Crew && people.CreditType == 3 &&
                        people.CreditSubtype == 0) {
                        results.Profiles.Add(profile);
                        break;
                    }
                }
            }

            return results;
        }

        public QueryResults BadSoundCredits(ref Profiles profiles, PredefinedQuery query) {
            QueryResults results = new QueryResults(true, null, null, null, 0);

            foreach (Profile profile in profiles.FilteredProfiles()) {
                bool soundStuff = false, otherSoundStuff = false;

                foreach (ProfilePeople people in profile.ProfilePeople) {
                    if (people.PersonType == PersonType.Crew && people.CreditType == 6) {
                        // Within CreditType 6, subtypes 0 and 5 form one group and every other
                        // subtype forms the other.
                        if (people.CreditSubtype == 0 || people.CreditSubtype == 5) {
                            soundStuff = true;
                        }
                        else {
                            otherSoundStuff = true;
                        }
                    }
                }

                // Listed only when a subtype from the first group is present and no other
                // CreditType 6 subtype is. For example, {0, 5} is listed and {0, 2} is not.
                if (soundStuff && !otherSoundStuff) {
                    results.Profiles.Add(profile);
                }
            }

            return results;
        }

        public QueryResults ComposerCount(ref Profiles profiles, PredefinedQuery query) {
            // The threshold is exclusive: with x = 1, the second matching entry makes i = 2 > 1
            // and the profile is listed.
            int x = Int32.Parse(query.RunParameters[0]);

            QueryResults results = new QueryResults(true, null, null, null, 0);

            foreach (Profile profile in profiles.FilteredProfiles()) {
                int i = 0;

                foreach (ProfilePeople people in profile.ProfilePeople) {
                    if (people.PersonType == PersonType.Crew && people.CreditType == 5
                        && people.CreditSubtype == 0) {
                            i++;
                    }
                    // The test runs after each person, so the scan stops as soon as the count
                    // passes x. Because the test sits inside the loop, a profile with no people is
                    // never listed, even when x is negative.
                    if (i > x) {
                        results.Profiles.Add(profile);
                        break;
                    }
                }
            }

            return results;
        }

        public QueryResults SongWriterCount(ref Profiles profiles, PredefinedQuery query) {
            // Same as ComposerCount but counts CreditType 5 subtype 1. The default threshold is 2,
            // so by default three such entries are needed to list a profile.
            int x = Int32.Parse(query.RunParameters[0]);

            QueryResults results = new QueryResults(true, null, null, null, 0);

            foreach (Profile profile in profiles.FilteredProfiles()) {
                int i = 0;

                foreach (ProfilePeople people in profile.ProfilePeople) {
                    if (people.PersonType == PersonType.Crew && people.CreditType == 5
                        && people.CreditSubtype == 1) {
                            i++;
                    }
                    if (i > x) {
                        results.Profiles.Add(profile);
                        break;
                    }
                }
            }

            return results;
        }
    }
}

/*
 * Defines the Collection Number field, which is stored on the profile as text and converted to an
 * int by GetValue, with -1 meaning missing or non-numeric. Besides the inherited custom query, the
 * constructor adds Find gaps and Find duplicates. Each of these sorts the caller's Profiles by
 * parsed number, walks FilteredProfiles and assumes that sorted order, then sorts the collection
 * back by ProfileID before returning. Both searches depend on adjacent values in that order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
    class IntField_CollectionNumber : IntField
    {
        #region Base class overrides

        public override string FieldName
        {
            get { return "Collection Number"; }
        }

        public override Tabs TabType
        {
            get { return Tabs.PersonalInformation; }
        }

        #endregion

        public IntField_CollectionNumber() : base()
        {
            // Queries

            // Find gaps in collection numbers
            PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Find gaps", "Find gaps in collection numbers.", null, new RunQueryDelegate(this.FindGaps)));

            // Find duplicates
            PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Find duplicates", "Find profiles with the same collection number.", null, new RunQueryDelegate(this.FindDuplicates)));
        }

        #region Helper methods

        /// <summary>
        /// Overrides the inherited lookup, so CustomQuery skips profiles with blank or non-numeric
        /// collection numbers through its negative-value check.
        /// </summary>
        protected override int GetValue(Profile profile)
        {
            // Empty or non-numeric text means no number and gives -1.
            int value;
            if (!String.IsNullOrEmpty(profile.CollectionNumber) && Int32.TryParse(profile.CollectionNumber, out value))
            {
                return value;
            }
            return -1;
        }

        #endregion

        #region Queries

        /// <summary>
        /// Finds gaps in the collection number
        /// </summary>
        /// <param name="profiles"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        public QueryResults FindGaps(ref Profiles profiles, PredefinedQuery query)
        {
            // sort the profiles by collection number
            List<string> headers = new List<string>();
            headers.Add("Missing Collection Number");
            // Only FieldValues rows are added here; no profiles go into the results, because each
            // row describes a missing number rather than a profile.
            QueryResults results = new QueryResults(false, headers, null, null, 0);
            profiles.Sort(delegate (Profile p1, Profile p2) { return this.GetValue(p1).CompareTo(this.GetValue(p2)); });
            // Starting at 0 means numbers below the first one also count as missing: a first value
            // of 3 reports "1 - 2".
            int previousValue = 0;
            foreach (Profile p in profiles.FilteredProfiles())
            {
                int value = this.GetValue(p);
                
                // check for an invalid value (-1) 
                if (value > 0)
                {
                    // Equal values are duplicates rather than gaps. Worked trace: the values 1, 2,
                    // 2, 5, 7 give "3 - 4" at 5 and "6" at 7.
                    if (value != previousValue + 1 && value != previousValue)
                    {
                        // there is a gap in the collection number
                        List<string> fieldValues = new List<string>();
                        if (value == previousValue + 2)
                        {
                            fieldValues.Add((previousValue + 1).ToString());
                        }
                        else
                        {
                            fieldValues.Add((previousValue + 1).ToString() + " - " + (value - 1).ToString());
                        }
                        results.FieldValues.Add(fieldValues);
                    }
                    previousValue = value;
                }
            }

            // sort the profiles by profile id
            profiles.Sort(delegate (Profile p1, Profile p2) { return p1.ProfileID.CompareTo(p2.ProfileID); });

            return results;
        }

        /// <summary>
        /// Finds duplicate collection number entries
        /// </summary>
        /// <param name="profiles"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        public QueryResults FindDuplicates(ref Profiles profiles, PredefinedQuery query)
        {
            bool foundDupe = false;
            Profile pPrevious = null;
            List<string> headers = new List<string>();
            headers.Add("Collection Number");
            QueryResults results = new QueryResults(true, headers, null, null, 0);

            // sort the profiles by collection number
            profiles.Sort(delegate (Profile p1, Profile p2) { return this.GetValue(p1).CompareTo(this.GetValue(p2)); });
            foreach (Profile p in profiles.FilteredProfiles())
            {
                int value = GetValue(p);
                // Unlike FindGaps, 0 counts as a valid number here, so several profiles numbered 0
                // are reported as duplicates.
                if (value >= 0)
                {
                    if (pPrevious != null)
                    {
                        // Once a run of equal values has started, each step adds the previous
                        // profile and ends the run at the first different value. Worked trace for
                        // 4, 4, 4, 7: the second 4 adds the first, the third adds the second, and
                        // 7 adds the third and clears the flag.
                        if (foundDupe)
                        {
                            List<string> fieldValues = new List<string>();
                            fieldValues.Add(GetValue(pPrevious).ToString());
                            results.FieldValues.Add(fieldValues);
                            results.Profiles.Add(pPrevious);
                            if (GetValue(pPrevious) != value)
                            {
                                foundDupe = false;
                            }
                        }
                        else if (GetValue(pPrevious) == value)
                        {
                            List<string> fieldValues = new List<string>();
                            fieldValues.Add(GetValue(pPrevious).ToString());
                            results.FieldValues.Add(fieldValues);
                            results.Profiles.Add(pPrevious);
                            foundDupe = true;
                        }
                    }
                }
                // pPrevious is updated even for -1 profiles; after sorting these come first, so
                // the first valid value compares against -1 and can't match it.
                pPrevious = p;
            }

            // see if the last iteration is a dupe
            if (foundDupe)
            {
                List<string> fieldValues = new List<string>();
                fieldValues.Add(GetValue(pPrevious).ToString());
                results.FieldValues.Add(fieldValues);
                results.Profiles.Add(pPrevious);
            }

            // sort the profiles by profile id
            profiles.Sort(delegate (Profile p1, Profile p2) { return p1.ProfileID.CompareTo(p2.ProfileID); });
            
            return results;
        }

        #endregion
    }
}

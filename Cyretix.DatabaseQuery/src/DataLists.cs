/*
 * Keeps editable word lists (articles, name titles, name prefixes and name suffixes) in the
 * application's user settings as string collections. Each getter reads its setting, falls back to
 * the built-in defaults when the setting is null, and returns a freshly built, sorted list. Each
 * setter cleans the incoming entries, stores them back into the setting and saves the settings at
 * once. Changes made to a list returned by the getter have no effect until that list is assigned
 * back to Values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.Runtime.InteropServices;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// Abstract class for all data that the user can modify.
    /// </summary>
    abstract class MyCollections
    {
        #region Abstract Methods/Properties
        /// <summary>
        /// Gets/sets the list values for this collection.
        /// </summary>
        public abstract List<string> Values { get; set; }

        /// <summary>
        /// Return the list of default values.
        /// </summary>
        public abstract List<string> GetDefaultValues();
        #endregion
        #region ToString()
        /// <summary>
        /// Return a string of all values.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Goes through the Values getter, so the text is the sorted, defaulted list and not
            // raw storage.
            StringBuilder all = new StringBuilder();
            foreach (string val in this.Values)
            {
                // Every entry gets its own line ending, so the result ends with a trailing
                // newline; an empty list gives an empty string.
                all.AppendFormat("{0}{1}", val, Environment.NewLine);
            }
            return all.ToString();
        }        
        #endregion
    }

    /// <summary>
    /// This is the data Article.
    /// </summary>
    [ComVisible(false)]
    class Articles : MyCollections
    {
        #region Properties
        /// <summary>
        /// Stored entries are trimmed and non-blank but may repeat, because this setter, unlike the
        /// name lists below, neither removes duplicates nor strips a trailing period.
        /// </summary>
        public override List<string> Values
        {
            get
            {
                List<string> values = new List<string>();

                // get the settings
                StringCollection val = global::Cyretix.DatabaseQuery.Properties.Settings.Default.Articles;
                // Only a null setting brings back the defaults; an empty but non-null collection,
                // such as one saved from an all-blank list, yields an empty list instead.
                if (val == null)
                {
                    // The defaults are only returned here, not written to the settings, so they
                    // are persisted only once something is assigned to Values.
                    values = GetDefaultValues();
                }
                else
                {
                    // Copies the entries so that sorting and later edits by the caller never touch
                    // the settings object.
                    foreach (string value in val)
                    {
                        values.Add(value);
                    }
                }
                // Uses the default string comparer, which is culture-sensitive, so the display
                // order can differ from an ordinal sort.
                values.Sort();
                return values;
            }
            set
            {
                // The whole stored list is replaced on each assignment; entries left out of the
                // given list are dropped from the settings.
                StringCollection all = new StringCollection();
                foreach (string name in value)
                {
                    // Entries that are empty or only whitespace are skipped; a null entry would
                    // throw here, so callers must pass non-null strings.
                    if (!string.IsNullOrEmpty(name.Trim()))
                    {
                        all.Add(name.Trim());
                    }
                }
                // Settings.Save runs straight after the assignment, so every set writes to disk
                // even when the list has not changed.
                global::Cyretix.DatabaseQuery.Properties.Settings.Default.Articles = all;
                // store the new settings
                global::Cyretix.DatabaseQuery.Properties.Settings.Default.Save();
            }
        }
        #endregion
        #region GetDefaultValues
        /// <summary>
        /// Return a list of default values
        /// </summary>
        /// <returns></returns>
        public override List<string> GetDefaultValues()
        {
            // List of default values
            List<string> names = new List<string>();
            // Stored already sorted by the getter, giving the order A, An, The.
            names.Add("A");
            names.Add("An");
            names.Add("The");
            return names;
        }
        #endregion
    }

    /// <summary>
    /// This is the Title Data.
    /// </summary>
    [ComVisible(false)]
    class NameTitles : MyCollections
    {
        #region Properties
        public override List<string> Values
        {
            get
            {
                List<string> values = new List<string>();

                // get the settings
                StringCollection val = global::Cyretix.DatabaseQuery.Properties.Settings.Default.NameTitles;
                // Same fallback rule as the other lists: defaults only when the setting is null,
                // never when it is merely empty.
                if (val == null)
                {
                    values = GetDefaultValues();
                }
                else
                {
                    foreach (string value in val)
                    {
                        values.Add(value);
                    }
                }
                // Entries are compared with the culture-sensitive default comparer, so "CPT" and
                // "Capt" are ordered by culture rules rather than by character codes.
                values.Sort();
                return values;
            }
            set
            {
                StringCollection all = new StringCollection();
                string tmp;
                foreach (string name in value)
                {
                    // tmp holds the trimmed entry that is cleaned further and stored; the test
                    // below trims the raw name again only to check for blanks.
                    tmp = name.Trim();
                    if (!string.IsNullOrEmpty(name.Trim()))
                    {
                        // check if it ends in a "."
                        if (tmp.EndsWith("."))
                        {
                            // Since the entry ends with a period, LastIndexOf finds that final
                            // period, so exactly one is removed: "Dr." becomes "Dr", while "Dr.."
                            // becomes "Dr.".
                            tmp = tmp.Substring(0, tmp.LastIndexOf('.'));
                        }

                        // Removes duplicates only after the period has been stripped, so "Dr." and
                        // "Dr" merge into one entry; StringCollection.Contains compares
                        // case-sensitively, so "Dr" and "dr" are both kept.
                        if (!all.Contains(tmp))
                        {
                            all.Add(tmp);
                        }
                    }
                }
                // Entries are written in the order first seen after cleaning; the getter sorts
                // them again on read.
                global::Cyretix.DatabaseQuery.Properties.Settings.Default.NameTitles = all;
                // store the new settings
                global::Cyretix.DatabaseQuery.Properties.Settings.Default.Save();
            }
        }
        #endregion
        #region GetDefaultValues
        /// <summary>
        /// Return a list of default values
        /// </summary>
        /// <returns></returns>
        public override List<string> GetDefaultValues()
        {
            // List of default values
            List<string> values = new List<string>();
            // Defaults are written without trailing periods, the same form the setter produces, so
            // saving them back leaves them unchanged.
            values.Add("1LT");
            values.Add("1st");
            values.Add("2LT");
            values.Add("2nd");
            values.Add("3rd");
            values.Add("Admiral");
            values.Add("Archbishop");
            values.Add("Capt");
            values.Add("Captain");
            values.Add("COL");
            values.Add("CPT");
            values.Add("Dr");
            values.Add("GEN");
            values.Add("General");
            values.Add("Lcdr");
            values.Add("Lt");
            values.Add("LTC");
            values.Add("LTG");
            values.Add("Ltjg");
            values.Add("MAJ");
            values.Add("Major");
            values.Add("Sargent");
            values.Add("Sgt");
            values.Add("MG");
            values.Add("Mr");
            values.Add("Mrs");
            values.Add("Ms");
            values.Add("Pastor");
            values.Add("Reverend");
            values.Add("Cpl");
            values.Add("Rev");
            values.Add("Sir");
            values.Add("Professor");
            values.Add("Father");
            values.Add("Prince");
            values.Add("Princess");
            return values;
        }
        #endregion
    }

    /// <summary>
    /// This is the data in the Prefix table.
    /// </summary>
    [ComVisible(false)]
    class NamePrefixes : MyCollections
    {
        #region Properties
        public override List<string> Values
        {
            get
            {
                List<string> values = new List<string>();

                // get the settings
                StringCollection val = global::Cyretix.DatabaseQuery.Properties.Settings.Default.NamePrefixes;
                // A null setting returns the defaults below, which are not saved until the list is
                // assigned.
                if (val == null)
                {
                    values = GetDefaultValues();
                }
                else
                {
                    foreach (string value in val)
                    {
                        values.Add(value);
                    }
                }
                values.Sort();
                return values;
            }
            set
            {
                StringCollection all = new StringCollection();
                string tmp;
                foreach (string name in value)
                {
                    // Same cleaning as the titles: trim, skip blanks, strip one trailing period,
                    // then drop exact duplicates.
                    tmp = name.Trim();
                    if (!string.IsNullOrEmpty(name.Trim()))
                    {
                        // check if it ends in a "."
                        if (tmp.EndsWith("."))
                        {
                            // Only a final period is removed; an inner apostrophe or space, as in
                            // "d'" or "van der", is kept.
                            tmp = tmp.Substring(0, tmp.LastIndexOf('.'));
                        }

                        if (!all.Contains(tmp))
                        {
                            all.Add(tmp);
                        }
                    }
                }
                global::Cyretix.DatabaseQuery.Properties.Settings.Default.NamePrefixes = all;
                // store the new settings
                global::Cyretix.DatabaseQuery.Properties.Settings.Default.Save();
            }
        }
        #endregion
        #region GetDefaultValues
        /// <summary>
        /// Return a list of default values
        /// </summary>
        /// <returns></returns>
        public override List<string> GetDefaultValues()
        {
            // List of default values
            List<string> names = new List<string>();
            // Multi-word prefixes such as "van der" are kept as single entries next to their
            // shorter forms like "van", so the list holds both.
            names.Add("d'");
            names.Add("de");
            names.Add("del");
            names.Add("di");
            names.Add("le");
            names.Add("san");
            names.Add("st");
            names.Add("ter");
            names.Add("van de");
            names.Add("van den");
            names.Add("van der");
            names.Add("van");
            names.Add("von dem");
            names.Add("von der");
            names.Add("von");
            names.Add("La");
            names.Add("al");
            names.Add("bel");
            names.Add("ben");
            names.Add("bin");
            names.Add("bonham");
            names.Add("da");
            names.Add("de la");
            names.Add("della");
            names.Add("delli");
            names.Add("des");
            names.Add("dos");
            names.Add("du");
            names.Add("el");
            names.Add("lo");
            names.Add("mac");
            names.Add("mc");
            names.Add("vanden");
            names.Add("vander");
            names.Add("vas");
            names.Add("der");
            names.Add("den");
            return names;
        }
        #endregion
    }

    /// <summary>
    /// This is the data in the Suffix table.
    /// </summary>
    [ComVisible(false)]
    class NameSuffixes : MyCollections
    {
        #region Properties
        public override List<string> Values
        {
            get
            {
                List<string> values = new List<string>();

                // get the settings
                StringCollection val = global::Cyretix.DatabaseQuery.Properties.Settings.Default.NameSuffixes;
                // Falls back to the suffix defaults only when no collection has ever been stored.
                if (val == null)
                {
                    values = GetDefaultValues();
                }
                else
                {
                    foreach (string value in val)
                    {
                        values.Add(value);
                    }
                }
                values.Sort();
                return values;
            }
            set
            {
                StringCollection all = new StringCollection();
                string tmp;
                foreach (string name in value)
                {
                    tmp = name.Trim();
                    if (!string.IsNullOrEmpty(name.Trim()))
                    {
                        // check if it ends in a "."
                        if (tmp.EndsWith("."))
                        {
                            // A suffix like "Ph.D." loses only its last period and is stored as
                            // "Ph.D", matching the form used in the defaults.
                            tmp = tmp.Substring(0, tmp.LastIndexOf('.'));
                        }

                        // Matching is exact after cleaning, so spelling variants such as "MD" and
                        // "M.D" stay separate entries.
                        if (!all.Contains(tmp))
                        {
                            all.Add(tmp);
                        }
                    }
                }
                global::Cyretix.DatabaseQuery.Properties.Settings.Default.NameSuffixes = all;
                // store the new settings
                global::Cyretix.DatabaseQuery.Properties.Settings.Default.Save();
            }
        }
        #endregion
        #region GetDefaultValues
        /// <summary>
        /// Return a list of default values
        /// </summary>
        /// <returns></returns>
        public override List<string> GetDefaultValues()
        {
            // List of default values
            List<string> names = new List<string>();
            names.Add("I");
            names.Add("II");
            names.Add("III");
            names.Add("IV");
            names.Add("V");
            names.Add("VI");
            names.Add("VII");
            names.Add("VIII");
            names.Add("IX");
            names.Add("X");
            names.Add("Jr");
            names.Add("Sr");
            // Several spellings of the same suffix are listed separately because entries are
            // matched as exact strings rather than normalized.
            names.Add("MD");
            names.Add("M.D");
            names.Add("M. D");
            names.Add("Ph.D");
            names.Add("Ret");
            return names;
        }
        #endregion
    }
}

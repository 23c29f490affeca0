/*
 * Carries the outcome of one query: column headers in FieldNames, one list of cell text per row in
 * FieldValues, the matching profiles in Profiles, and a currency index per row in CultureIndex,
 * plus optional link queries and display flags. The callers shown fill Profiles and FieldValues in
 * step, so row i of each describes the same profile. Collections start empty, and their setters
 * replace the list reference without copying it.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
    internal class QueryResults
    {
        private bool _hasProfiles = true;
        /// <summary>
        /// When true indicates that we have query results that can be viewed on the form.  
        /// If false indicates that we are doing some a function that has no results to view (set profile contents, etc).
        /// </summary>
        public bool HasProfiles
        {
            get
            {
                return this._hasProfiles;
            }
            set
            {
                this._hasProfiles = value;
            }
        }

        /// <summary>
        /// The callers shown give one name here for each cell they add to every FieldValues row.
        /// </summary>
        private List<string> _fieldNames = new List<string>();
        public List<string> FieldNames
        {
            get
            {
                return this._fieldNames;
            }
            set
            {
                this._fieldNames = value;
            }
        }

        /// <summary>
        /// Each inner list is one row of cell text, in the same order as FieldNames.
        /// </summary>
        private List<List<string>> _fieldValues = new List<List<string>>();
        public List<List<string>> FieldValues
        {
            get
            {
                return this._fieldValues;
            }
            set
            {
                this._fieldValues = value;
            }
        }

        private PredefinedQuery _linkPredefinedQuery;
        public PredefinedQuery LinkPredefinedQuery
        {
            get
            {
                return this._linkPredefinedQuery;
            }
            set
            {
                this._linkPredefinedQuery = value;
            }
        }

        private PredefinedQuery _linkAlternatePredefinedQuery;
        public PredefinedQuery LinkAlternatePredefinedQuery
        {
            get
            {
                return this._linkAlternatePredefinedQuery;
            }
            set
            {
                this._linkAlternatePredefinedQuery = value;
            }
        }

        private List<List<string>> _linkParameters = new List<List<string>>();
        public List<List<string>> LinkParameters
        {
            get
            {
                return this._linkParameters;
            }
            set
            {
                this._linkParameters = value;
            }
        }

        private List<Profile> _profiles = new List<Profile>();
        public List<Profile> Profiles
        {
            get
            {
                return this._profiles;
            }
            set
            {
                this._profiles = value;
            }
        }

        /// <summary>
        /// Set through the full constructor. The shorter overloads pass 0.
        /// </summary>
        private int _linkVisibleColumnIndex;
        public int LinkVisibleColumnIndex
        {
            get
            {
                return this._linkVisibleColumnIndex;
            }
            set
            {
                this._linkVisibleColumnIndex = value;
            }
        }

        /// <summary>
        /// Starts true, and nothing in these classes changes it.
        /// </summary>
        private bool _sort = true;
        public bool Sort
        {
            get
            {
                return this._sort;
            }
            set
            {
                this._sort = value;
            }
        }

        private List<List<string>> _coloredNames = new List<List<string>>();
        public List<List<string>> ColoredNames
        {
            get
            {
                return this._coloredNames;
            }
            set
            {
                this._coloredNames = value;
            }
        }

        /// <summary>
        /// The money queries add one currency code per row, taken from the profile's purchase-price
        /// or SRP currency.
        /// </summary>
        private List<int> _cultureIndex = new List<int>();
        public List<int> CultureIndex
        {
            get
            {
                return this._cultureIndex;
            }
            set
            {
                this._cultureIndex = value;
            }
        }

        public QueryResults()
        {
        }

        /// <summary>
        /// The full constructor. Each shorter overload chains down to it, filling in null links and
        /// column index 0.
        /// </summary>
        public QueryResults(bool hasProfiles, List<string> fieldNames, PredefinedQuery linkPredefinedQuery, PredefinedQuery linkAlternatePredefinedQuery, int linkVisibleColumnIndex)
        {
            // Unlike the field initializers, fieldNames is stored as given, so passing null leaves
            // FieldNames null.
            this._hasProfiles = hasProfiles;
            this._fieldNames = fieldNames;
            this._linkPredefinedQuery = linkPredefinedQuery;
            this._linkAlternatePredefinedQuery = linkAlternatePredefinedQuery;
            this._linkVisibleColumnIndex = linkVisibleColumnIndex;
        }

        public QueryResults(bool hasProfiles, List<string> fieldNames, PredefinedQuery linkPredefinedQuery, PredefinedQuery linkAlternatePredefinedQuery)
            : this(hasProfiles, fieldNames, linkPredefinedQuery, linkAlternatePredefinedQuery, 0)
        {
        }

        public QueryResults(bool hasProfiles, List<string> fieldNames, PredefinedQuery linkPredefinedQuery)
            : this(hasProfiles, fieldNames, linkPredefinedQuery, null)
        {
        }

        public QueryResults(bool hasProfiles, List<string> fieldNames)
            : this(hasProfiles, fieldNames, null)
        {
        }

        /// <summary>
        /// Passes null for fieldNames, so FieldNames ends up null rather than the empty list its
        /// initializer creates.
        /// </summary>
        public QueryResults(bool hasProfiles)
            : this(hasProfiles, null)
        {
        }
    }
}

/*
 * Holds the operators and predefined queries a searchable field offers, and finds them by symbol,
 * description, query name or run delegate. Subclass constructors fill both lists and supply the
 * field name and tab type. IsValidPattern gives query methods one shared regex check that reports
 * a bad pattern in a message box.
 */
using System;
using System.Collections.Generic;
using Exception = System.Exception;

namespace Cyretix.DatabaseQuery
{
    abstract class Field
    {
        /// <summary>
        /// Initialized at declaration, so the list exists before any subclass constructor adds to
        /// it; the same holds for the query list below.
        /// </summary>
        List<FieldOperator> _operators = new List<FieldOperator>();
        public virtual List<FieldOperator> Operators
        {
            get
            {
                return _operators;
            }
        }

        abstract public string FieldName
        {
            get;
        }

        List<PredefinedQuery> preDefinedQueries = new List<PredefinedQuery>();
        public List<PredefinedQuery> PredefinedQueries
        {
            get
            {
                return preDefinedQueries;
            }
        }

        abstract public Tabs TabType
        {
            get;
        }

        /// <summary>
        /// Exact, case-sensitive comparison; List.Find returns the first match, or null when none
        /// matches, and the other finders behave the same way.
        /// </summary>
        public FieldOperator FindOperatorBySymbol(String symbol)
        {
            return Operators.Find(fo => fo.Symbol == symbol);
        }

        public FieldOperator FindOperatorByDescription(String description)
        {
            return Operators.Find(fo => fo.Verbose == description);
        }

        public PredefinedQuery FindPredefinedQueryByQueryName(String queryName)
        {
            return PredefinedQueries.Find(pq => pq.QueryName == queryName);
        }

        /// <summary>
        /// Delegate equality compares target object and method, so a new delegate built over the
        /// same instance method finds the query registered with it.
        /// </summary>
        public PredefinedQuery FindPredefinedQueryByRunQuery(RunQueryDelegate runQuery)
        {
            return PredefinedQueries.Find(pq => pq.RunQuery == runQuery);
        }

        /// <summary>
        /// Tells whether the search text parses as a regular expression. When it does not, says so
        /// as the other parameter checks do, and the query returns no data.
        /// </summary>
        protected static bool IsValidPattern(String pattern)
        {
            try
            {
                new System.Text.RegularExpressions.Regex(pattern);
                return true;
            }
            catch (ArgumentException)
            {
                System.Windows.Forms.MessageBox.Show(pattern + " is not a valid regular expression. You must enter a valid regular expression to run this query", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
        }

        protected Field() { }
    }
}

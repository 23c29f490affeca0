/*
 * Describes one query offered for a field: its name and description, the parameters the user fills
 * in, and the delegate that runs it. The user's values are kept as strings in RunParameters, one
 * per parameter in list order, and the run method reads them back by index. RunQueryShowProgress
 * runs a query behind a modal Progress dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Valsafen.DVDProfilerPlugin;

namespace Cyretix.DatabaseQuery
{
	class PredefinedQuery
	{
		private string _fieldName;
		private string _queryName;
		private string _description;
		private List<QueryParameter> _queryParameters;

		private RunQueryDelegate _runQuery;
		private RunQueryProgressDelegate _runQueryProgress;
		private bool _showProgress;
		/// <summary>
		/// Starts empty, and run methods index into it directly. It must therefore hold one entry
		/// per query parameter before a run, e.g. six for the date custom query.
		/// </summary>
		private List<string> _runParameters = new List<string>();

		#region Properties

		public string FieldName
		{
			get { return _fieldName; }
			set { _fieldName = value; }
		}

		public string QueryName
		{
			get { return _queryName; }
			set { _queryName = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public List<QueryParameter> QueryParameters
		{
			get { return _queryParameters; }
			set { _queryParameters = value; }
		}

		public RunQueryDelegate RunQuery
		{
			get { return _runQuery; }
			set { _runQuery = value; }
		}

		public RunQueryProgressDelegate RunQueryProgress
		{
			get { return _runQueryProgress; }
			set { _runQueryProgress = value; }
		}

		public List<string> RunParameters
		{
			get { return _runParameters; }
			set { _runParameters = value; }
		}

		public bool ShowProgress
		{
			get { return _showProgress; }
			set { _showProgress = value; }
		}

		#endregion

		/// <summary>
		/// ShowProgress and RunQueryProgress are not set here, so they start as false and null.
		/// </summary>
		public PredefinedQuery(string fieldName, string queryName, string description, 
			List<QueryParameter> queryParameters, RunQueryDelegate runQuery)
		{
			this.FieldName = fieldName;
			this.QueryName = queryName;
			this.Description = description;
			this.QueryParameters = queryParameters;
			this.RunQuery = runQuery;
		}

		/// <summary>
		/// A copy with its own list of run parameters, so that a history entry keeps the values
		/// it ran with when the field's query runs again with others.
		/// </summary>
		internal PredefinedQuery Copy()
		{
			// MemberwiseClone shares QueryParameters, the delegates and the strings with the
			// original, so only RunParameters is replaced.
			PredefinedQuery copy = (PredefinedQuery)MemberwiseClone();
			copy.RunParameters = new List<string>(RunParameters);
			return copy;
		}

        /// <summary>
        /// Shows the dialog modally for the query passed in, which need not be this one. It returns
        /// the dialog's Results on OK and null for any other result, and the using block disposes
        /// the dialog either way.
        /// </summary>
        internal QueryResults RunQueryShowProgress(IDVDProfilerAPI dvdProfilerAPI, ref Profiles profiles, PredefinedQuery runQuery, Font font)
        {
            using (Progress progress = new Progress(dvdProfilerAPI, ref profiles, runQuery, font))
            {
                if (progress.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    return progress.Results;
                }
                else
                {
                    return null;
                }
            }
        }
    }
}

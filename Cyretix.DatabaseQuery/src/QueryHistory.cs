using System;
using System.Collections.Generic;

namespace Cyretix.DatabaseQuery
{
	/// <summary>
	/// Arguments for the query changed event
	/// </summary>
	public class QueryHistoryChangedEventArgs : EventArgs
	{
		private QueryHistoryChangeTypes changeType;
		private bool hasPrevious;
		private bool hasNext;

		public QueryHistoryChangedEventArgs(QueryHistoryChangeTypes type, bool _hasPrevious, bool _hasNext)
		{
			changeType = type;
			hasPrevious = _hasPrevious;
			hasNext = _hasNext;
		}

		/// <summary>
		/// The change type that occurred.
		/// </summary>
		public QueryHistoryChangeTypes ChangeType
		{
			get { return changeType; }
		}

		/// <summary>
		/// Indicates if there are previous queries or not.
		/// </summary>
		public bool HasPrevious
		{
			get { return hasPrevious; }
			set { hasPrevious = value; }
		}

		/// <summary>
		/// Indicates if there are later queries or not.
		/// </summary>
		public bool HasNext
		{
			get { return hasNext; }
			set { hasNext = value; }
		}
	} // QueryHistoryChangedEventArgs

	/// <summary>
	/// Keeps track of query history.
	/// </summary>
	internal class QueryHistory
	{
		/// <summary>
		/// A fixed-size ring; null slots mark positions not yet used or cut off by a later Add.
		/// </summary>
		private List<PredefinedQuery> history;
		private int size;
		/// <summary>
		/// Both indices stay -1 until the first Add; beginning is the oldest entry kept.
		/// </summary>
		private int beginning = -1;
		private int current = -1;

		/// <summary>
		/// The size should be at least 2 so previous and next can both exist; a size of 0 makes the
		/// modulo fail.
		/// </summary>
		public QueryHistory(int _size)
		{
			size = _size;
			history = new List<PredefinedQuery>(_size);
			for (int i = 0; i < size; i++)
				history.Add(null);
		}

		public event QueryHistoryChangedHandler QueryHistoryChanged;

		public void Add(PredefinedQuery query)
		{
			// Don't add twice
			if (current != -1 && query == history[current])
				return;

			// Increment the history
			current = (current = current + 1) % size;
			// If beginning has been passed, move it onward too
			if (current == beginning)
				beginning = (beginning = beginning + 1) % size;
			else if (beginning == -1)
				beginning = 0;
			// If we added while we were in the past, kill the outlook version
			if (HasNext())
				history[(current + 1) % size] = null;

			// Add it
			history[current] = query;

			// Send event
			if (QueryHistoryChanged != null)
				QueryHistoryChanged(new QueryHistoryChangedEventArgs(QueryHistoryChangeTypes.Added, HasPrevious(), HasNext()));
		}

		public PredefinedQuery GetCurrent()
		{
			if (current == -1)
				return null;
			return history[current];
		}

		public PredefinedQuery GetPrevious()
		{
			// Get if we can
			PredefinedQuery returnvalue = null;
			// At the oldest entry this returns null and stays put, but the event still fires.
			if (HasPrevious() == true)
			{
				// Retrieve it
				current = (current - 1 + size) % size;
				returnvalue = history[current];
			}

			// Send event
			if (QueryHistoryChanged != null)
				QueryHistoryChanged(new QueryHistoryChangedEventArgs(QueryHistoryChangeTypes.MovedBack, HasPrevious(), HasNext()));

			return returnvalue;
		}

		public PredefinedQuery GetNext()
		{
			// Get if we can
			PredefinedQuery returnvalue = null;
			if (HasNext() == true)
			{
				// Retrieve it
				current = (current = current + 1) % size;
				returnvalue = history[current];
			}

			// Send event
			if (QueryHistoryChanged != null)
				QueryHistoryChanged(new QueryHistoryChangedEventArgs(QueryHistoryChangeTypes.MovedForward, HasPrevious(), HasNext()));

			return returnvalue;
		}

		public bool HasPrevious()
		{
			if (current == beginning)
				return false;
			return true;
		}

		public bool HasNext()
		{
			// Next exists only if the following slot is not the oldest entry and holds a query.
			if ((current + 1) % size == beginning || history[(current + 1) % size] == null)
				return false;
			return true;
		}
	} // QueryHistory
}

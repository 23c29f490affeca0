using System;
using System.Text;
using System.Collections;
using System.Runtime.InteropServices;
using Valsafen.DVDProfilerPlugin;

namespace Cyretix.DatabaseQuery {
    /// <summary>
    /// Contains a list of DiscEvent objects.
    /// </summary>
    [ComVisible(false)]
    public class DiscEvents : CollectionBase {
        /// <summary>
        /// Adds a DiscEvent object to the collection.
        /// </summary>
        /// <param name="discEvent">The DiscEvent to add.</param>
        /// <returns>The index of the DiscEvent added to the collection.</returns>
        public int Add(DiscEvent discEvent) {
            // Returns the index in insertion order; the methods below assume events are in time
            // order, so Sort should be called after adding out of order.
            return InnerList.Add(discEvent);
        }

        /// <summary>
        /// Indexer for the collection.
        /// </summary>
        public DiscEvent this[int index] {
            get { return (DiscEvent)InnerList[index]; }
            set { InnerList[index] = value; }
        }

        /// <summary>
        /// Sorts the DiscEvents by timestamp.
        /// </summary>
        public void Sort() {
            // Sorts oldest first by timestamp. The scans below read from the end to see the most
            // recent event first.
            InnerList.Sort(new TimeStampComparer());
        }

        /// <summary>
        /// Gets the most recent borrow event, but only if it occurs after the most recent
        /// return (if any).
        /// </summary>
        /// <returns>
        /// String representing the person the disc is loaned to.  String.Emtpy if the disc
        /// isn't loaned to anyone.
        /// </returns>
        public string CurrentlyLoanedTo() {
            // Start with the most recent event and advance our way
            // back to the start.
            for (int i = InnerList.Count - 1; i >= 0; --i) {
                DiscEvent discEvent = this[i];
                // Only the latest Borrowed or Returned event decides; Watched and other events in
                // between are passed over.
                if (discEvent.EventType == (int)DiscEventType.Returned) {
                    // If we encounter a Return event before a Borrow event,
                    // the disc isn't currently borrowed.
                    return "";
                } else if (discEvent.EventType == (int)DiscEventType.Borrowed) {
                    // We encountered a Borrowed event before a Return event.
                    // Return this person.
                    return discEvent.FirstName + " " + discEvent.LastName;
                }
            }
            // If we get here, we never encountered any Return event and never
            // encountered any Borrowed event.
            return "";
        }

        /// <summary>
        /// Gets the most recent watched event.
        /// </summary>
        /// <returns>
        /// A DateTime representing the most recent watched event.
        /// </returns>
        public DateTime LastWatchedDate() {
            // Start with the most recent event and advance our way
            // back to the start.
            for (int i = InnerList.Count - 1; i >= 0; --i) {
                DiscEvent discEvent = this[i];
                // The newest Watched event wins only when the list is sorted; unsorted, this is
                // just the last one stored.
                if (discEvent.EventType == (int)DiscEventType.Watched) {
                    // Return the date of the most recent watched event.
                    return discEvent.TimeStamp;
                }
            }

            // If we get here, we never encountered any Watched event.
            return DateTime.MinValue;
        }

        /// <summary>
        /// Gets the most recent watched date as a string.
        /// </summary>
        /// <returns>
        /// A string representing the most recent watched event.
        /// String.Empty if the DVD has never been watched.
        /// </returns>
        public string LastWatchedDateString() {
            DateTime lastWatched = LastWatchedDate();
            // A real event stamped exactly at DateTime.MinValue is also shown as never watched.
            return lastWatched == DateTime.MinValue ? String.Empty : lastWatched.ToShortDateString();
        }

        /// <summary>
        /// Gets the most recent watched user.
        /// </summary>
        /// <returns>
        /// A string representing the most recent watched user.
        /// String.Emtpy if the DVD has never been watched.
        /// </returns>
        public string LastWatchedUser() {
            // Start with the most recent event and advance our way
            // back to the start.
            for (int i = InnerList.Count - 1; i >= 0; --i) {
                DiscEvent discEvent = this[i];
                if (discEvent.EventType == (int)DiscEventType.Watched) {
                    // Return the person who most recently watched.
                    return discEvent.FirstName + " " + discEvent.LastName;
                }
            }

            // If we get here, we never encountered any Watched event.
            return "";
        }

        /// <summary>
        /// Gets all watched dates as an ArrayList.
        /// </summary>
        /// <returns>
        /// ArrayList containing string representations of all watched events.
        /// </returns>
        public ArrayList AllWatchedDates() {
            ArrayList watchedDates = new ArrayList();

            // Start with the most recent event and advance our way
            // back to the start.
            for (int i = InnerList.Count - 1; i >= 0; --i) {
                // The scan runs backwards, so the list is newest first.
                DiscEvent discEvent = this[i];
                if (discEvent.EventType == (int)DiscEventType.Watched) {
                    // Add the date of this watched event.
                    watchedDates.Add(discEvent.TimeStamp.ToShortDateString());
                }
            }

            // Return whatever we found, which may be an empty array.
            return watchedDates;
        }

        /// <summary>
        /// Gets all watched dates as a string.
        /// </summary>
        /// <returns>
        /// String containing all watched dates.  Watched dates are comma delimited.
        /// </returns>
        public string AllWatchedDatesString() {
            ArrayList dates = AllWatchedDates();
            StringBuilder result = new StringBuilder();

            if (dates.Count > 0) {
                result.Append(dates[0]);
                for (int i = 1; i < dates.Count; ++i) {
                    // Dates are joined with ", ", keeping the newest-first order, for example
                    // "2/3/2012, 1/5/2012".
                    result.Append(", " + dates[i]);
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Gets all watched users as an ArrayList.
        /// </summary>
        /// <returns>
        /// ArrayList containing string representations of users who have all watched.
        /// </returns>
        public ArrayList AllWatchedUsers() {
            ArrayList watchedDates = new ArrayList();

            // Start with the most recent event and advance our way
            // back to the start.
            for (int i = InnerList.Count - 1; i >= 0; --i) {
                DiscEvent discEvent = this[i];
                if (discEvent.EventType == (int)DiscEventType.Watched) {
                    // Add the person who watched.
                    watchedDates.Add((discEvent.FirstName + " " + discEvent.LastName).Trim());
                }
            }

            // Return whatever we found, which may be an empty array.
            return watchedDates;
        }

        /// <summary>
        /// Gets all watched users as a string.
        /// </summary>
        /// <returns>
        /// String containing all watched users.  Watched users are comma delimited.
        /// </returns>
        public string AllWatchedUsersString() {
            ArrayList users = AllWatchedUsers();
            StringBuilder result = new StringBuilder();

            foreach (string user in users) {
                // A user whose name trims to empty keeps the builder empty, so the next name is
                // added with no leading separator.
                if (result.Length == 0) {
                    result.Append(user);
                } else {
                    result.Append(", " + user);
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Gets the number of times that the disc has been watched.
        /// </summary>
        /// <returns>
        /// The number of times the disc has been watched.  0 if it's never been watched.
        /// </returns>
        public int TimesWatched() {
            int timesWatched = 0;

            // Start with the most recent event and advance our way
            // back to the start.
            for (int i = InnerList.Count - 1; i >= 0; --i) {
                DiscEvent discEvent = this[i];
                if (discEvent.EventType == (int)DiscEventType.Watched) {
                    // Indicates this DVD has been watched.
                    timesWatched++;
                }
            }

            // Return the number of watches.
            return timesWatched;
        }

        /// <summary>
        /// Compares two DiscEvents.
        /// </summary>
        private sealed class TimeStampComparer : IComparer {
            /// <summary>
            /// Compares two DiscEvents
            /// </summary>
            /// <param name="x">The first value to compare</param>
            /// <param name="y">The second value to compare</param>
            /// <returns>
            /// A negative value if x should be ordered before y.
            /// 0 if x and y are equal.
            /// A positive value if x should be ordered after y.
            /// </returns>
            public int Compare(Object x, Object y) {
                // Throws InvalidCastException if the list holds anything other than DiscEvent.
                DiscEvent discEventX = (DiscEvent)x;
                DiscEvent discEventY = (DiscEvent)y;

                return discEventX.TimeStamp.CompareTo(discEventY.TimeStamp);
            }
        }
    }
}

using System;
using System.Runtime.InteropServices;
using Valsafen.DVDProfilerPlugin;

namespace Cyretix.DatabaseQuery {
    /// <summary>
    /// Abbreviated (simplified?) class for DiscEvents since the actual
    /// class is COM-visible and the extra properties and methods are going
    /// to bog down the query performance.
    /// </summary>
    [ComVisible(false)]
    public class DiscEvent {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="firstName">First name of the event owner.</param>
        /// <param name="lastName">Last name of the event owner.</param>
        /// <param name="eventType">The type of event (borrowed, returned, watched)</param>
        /// <param name="timeStamp">Timestamp</param>
        /// <param name="note">Note</param>
        public DiscEvent(string firstName, string lastName, int eventType, DateTime timeStamp, string note) {
            FirstName = firstName;
            LastName = lastName;
            EventType = eventType;
            TimeStamp = timeStamp;
            Note = note;
        }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// Stored as an int and compared with DiscEventType values cast to int; values outside
        /// those types are kept and show as "Unknown".
        /// </summary>
        public int EventType { get; set; }

        /// <summary>
        /// A display label derived from EventType each time it is read; it cannot be set.
        /// </summary>
        public string EventTypeDesc {
            get {
                switch (EventType) {
                case (int)DiscEventType.Borrowed:
                    return "Borrowed";
                case (int)DiscEventType.Returned:
                    return "Returned";
                case (int)DiscEventType.Watched:
                    return "Watched";
                default:
                    return "Unknown";
                }
            }
        }

        public DateTime TimeStamp { get; set; }

        public string Note { get; set; }
    }
}

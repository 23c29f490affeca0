/*
 * Defines the "Loaned" field on the Other tab with one predefined query that counts loans per
 * profile from its disc event history. The constructor builds three parameters: a borrower name
 * defaulting to "All", a minimum loan count defaulting to 1, and a trailing label. LoanedMovies
 * reads the first two back from RunParameters. It lists each filtered profile whose matching loan
 * count reaches the minimum, along with whether the profile is still out on loan.
 */
using System;
using System.Collections.Generic;
using Valsafen.DVDProfilerPlugin;

namespace Cyretix.DatabaseQuery
{
    internal class OtherField_Loaned : OtherField
    {
        public override string FieldName
        {
            get { return "Loaned"; }
        }

        public override Tabs TabType
        {
            get { return Tabs.Other; }
        }

        public OtherField_Loaned()
            : base()
        {
            // ---------------------------------- \\
            // -- Add predefined queries below -- \\

            QueryParameter pLoanedTo = new QueryParameter("Loaned to: ", typeof(UserInput), "All", typeof(String));
            QueryParameter pTimesLoaned = new QueryParameter(String.Empty, typeof(System.Windows.Forms.TextBox), "1", typeof(int));
            // This parameter is only a label shown after the count and carries no value.
            QueryParameter pOrMore = new QueryParameter("or more times", typeof(Empty), String.Empty, typeof(Empty));

            List<QueryParameter> oLoanedParameters = new List<QueryParameter>();
            oLoanedParameters.Add(pLoanedTo);
            oLoanedParameters.Add(pTimesLoaned);
            oLoanedParameters.Add(pOrMore);

            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Loaned Movies", "List all loaned profiles.",
                oLoanedParameters, new RunQueryDelegate(LoanedMovies)));
        }

        // --------------------------------------------- 
        // Helper methods

        /// <summary>
        /// Lists profiles that have been loaned out, how often, and their current loan status
        /// </summary>
        /// <param name="profiles"></param>
        /// <param name="query"></param>
        /// <returns></returns>
        public QueryResults LoanedMovies(ref Profiles profiles, PredefinedQuery query)
        {
            string loanedTo = query.RunParameters[0].Trim();
            // int.Parse throws a FormatException when the count text is not a whole number.
            int timesLoaned = int.Parse(query.RunParameters[1]);

            List<string> oReturnFields = new List<string>();
            oReturnFields.Add("Times Loaned");
            oReturnFields.Add("Current Status");
            
            QueryResults oQueryResults = new QueryResults(true, oReturnFields);
            
            foreach (Profile profile in profiles.FilteredProfiles())
            {
                bool loanedOut = false;
                string nameLoanedTo = String.Empty;
                int totalLoaned = 0;

                // Events are walked in list order, so the status is whatever the last relevant
                // event left: a counted Borrowed event marks the profile as out, and a Returned
                // event clears it.
                foreach (DiscEvent discEvent in profile.DiscEvents)
                {
                    if (discEvent.EventType == (int)DiscEventType.Borrowed)
                    {
                        // Only the name used for comparison is trimmed, so a borrower with an
                        // empty last name still matches by first name alone. With "All", every
                        // Borrowed event counts.
                        if (loanedTo == "All" || loanedTo == (discEvent.FirstName + " " + discEvent.LastName).Trim())
                        {
                            totalLoaned++;
                            loanedOut = true;
                            nameLoanedTo = discEvent.FirstName + " " + discEvent.LastName;
                        }

                    }

                    // Any Returned event resets the status, whether or not the borrow before it
                    // matched the name filter. For example, with "All" and the events Borrowed,
                    // Returned, Borrowed, the total is 2 and the status names the second borrower.
                    if (discEvent.EventType == (int)DiscEventType.Returned)
                    {
                        loanedOut = false;
                        nameLoanedTo = String.Empty;
                    }
                }

                // With a minimum of 0, profiles that were never loaned also pass and show as
                // "Returned".
                if (totalLoaned >= timesLoaned)
                {
                    List<string> row = new List<string>();
                    row.Add(totalLoaned.ToString());
                    row.Add(loanedOut ? ("Loaned out to " + nameLoanedTo) : ("Returned"));
                    oQueryResults.FieldValues.Add(row);
                    oQueryResults.Profiles.Add(profile);
                }
            }

            return oQueryResults;
        }
    }
}

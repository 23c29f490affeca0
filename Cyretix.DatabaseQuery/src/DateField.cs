/*
 * Builds the date queries offered for one date field, the DVD release date or the purchase date,
 * with the subclass picking the field through FieldName and supplying each profile's date through
 * GetValue. The constructor registers five PredefinedQuery entries whose delegates are the public
 * methods below. Each of those methods reads the user's values from query.RunParameters by
 * position, in the order of the QueryParameter list it was registered with. The two breakdowns
 * name the month breakdown, the month listing and the bad-date list as their linked queries, and
 * each row they build carries the run parameters for its link. Purchase-date queries leave out
 * wishlist profiles unless the TreatWishlistAsOwned setting is on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cyretix.DatabaseQuery.Properties;

namespace Cyretix.DatabaseQuery
{
    /// <summary>
    /// Subclasses supply FieldName, TabType and GetValue. FieldName must be exactly "DVD Release
    /// Date" or "Purchase Date" for the branches below to work: any other name is worded as a
    /// purchase date in the constructor, and it makes BreakdownByYears return null.
    /// </summary>
    abstract class DateField : Field
    {
        public override abstract string FieldName { get; }
        public override abstract Tabs TabType { get; }
        /// <summary>
        /// The methods below call this more than once for the same profile and treat every result
        /// as the same date.
        /// </summary>
        protected abstract DateTime GetValue(Profile profile);

        /// <summary>
        /// Month names in calendar order, so a DateTime.Month of m maps to index m - 1. The same
        /// list gives the month-breakdown row labels, the month link values and the lookup in
        /// ListMonthAndYear, which keeps all three in step.
        /// </summary>
        private List<string> monthsDesc = new List<string>() { "January", "February", "March", "April", "May", "June", "July", "August", "September", "October", "November", "December" };

        /// <summary>
        /// C# runs this after the base Field constructor, and FieldName is read here through the
        /// subclass override, so that override must not rely on subclass fields set in the subclass
        /// constructor.
        /// </summary>
        public DateField()
        {
            // Used only to word the query names and descriptions, e.g. "Count profiles by release
            // year" or "Bad purchase dates".
            String field = (FieldName == "DVD Release Date") ? "release" : "purchase";

            // Operator names are matched as exact text in CustomQuery and CheckValue, so renaming
            // an entry here would stop it from matching.
            List<string> compareDesc = new List<string>() { "Ignore", "Equals", "Greater than", "Greater than or equal to", "Less than", "Less than or equal to", "Not equal to" };

            // Label-only first parameter. CustomQuery reads param2 to param6 as RunParameters 1 to
            // 5 and leaves index 0 to this label.
            QueryParameter param1 = new QueryParameter("Find all profiles where: <fieldName>", typeof(Empty), string.Empty, typeof(Empty), null, false);

            QueryParameter param2 = new QueryParameter(string.Empty, typeof(ComboBox), "Equals", typeof(string), compareDesc, true);

            // CustomQuery parses this text with DateTime.Parse only when the operator before it is
            // not Ignore.
            QueryParameter param3 = new QueryParameter(string.Empty, typeof(TextBox), string.Empty, typeof(DateTime), null, false);

            // The And/Or combiner, read as RunParameters[3].
            QueryParameter param4 = new QueryParameter(string.Empty, typeof(ComboBox), "And", typeof(string), new List<string>() { "And", "Or" }, false);
            QueryParameter param5 = new QueryParameter(string.Empty, typeof(ComboBox), "Ignore", typeof(string), compareDesc, true);

            // The second date may be left blank, which fits the second operator's Ignore default,
            // since an ignored operator's date is never parsed.
            QueryParameter param6 = new QueryParameter(string.Empty, typeof(TextBox), string.Empty, typeof(DateTime), null, false);
            param6.CanBeEmpty = true;

            List<QueryParameter> parameters = new List<QueryParameter>();
            parameters.Add(param1);
            parameters.Add(param2);
            parameters.Add(param3);
            parameters.Add(param4);
            parameters.Add(param5);
            parameters.Add(param6);

            // The breakdowns find their linked queries by delegate through
            // FindPredefinedQueryByRunQuery, not by position in this list.
            PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "<custom query>", "Enter your own query down below", parameters, new RunQueryDelegate(CustomQuery)));

            // Takes no parameters, because the year range comes from the profiles themselves.
            PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by " + field + " year", "Get a count of profiles broken down by " + field + " year.", null, new RunQueryDelegate(BreakdownByYears)));

            // A year of 0 is treated as "every year" by BreakdownByMonth and ListMonthAndYear.
            QueryParameter paramYear = new QueryParameter("Year: ", typeof(TextBox), "0", typeof(Int32), null, false);

            List<QueryParameter> paramYearCollection = new List<QueryParameter>();
            paramYearCollection.Add(paramYear);

            PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Count profiles by " + field + " month", "Get a count of profiles broken down by " + field + " month.", paramYearCollection, new RunQueryDelegate(BreakdownByMonth)));

            // Unlike the month breakdown's Year, this one has no default, so its value comes from
            // the user or from a month row's link.
            QueryParameter paramMonthYear = new QueryParameter("Year: ", typeof(TextBox), "", typeof(Int32), null, false);

            QueryParameter paramMonthMonth = new QueryParameter("Month: ", typeof(ComboBox), "", typeof(string), monthsDesc, false);

            List<QueryParameter> paramMonthCollection = new List<QueryParameter>();
            paramMonthCollection.Add(paramMonthYear);
            paramMonthCollection.Add(paramMonthMonth);

            PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "List by month & year", "List all profiles from a specific month and year.", paramMonthCollection, new RunQueryDelegate(ListMonthAndYear)));

            // Also the alternate link target of the Other row in both breakdowns.
            PredefinedQueries.Add(new PredefinedQuery(this.FieldName, "Bad " + field + " dates", "Find all profiles that don't have a " + field + " date or have a bad " + field + " date.", null, new RunQueryDelegate(MissingDate)));

        }

        /// <summary>
        /// Tests each profile's date against up to two user dates and joins the two results with
        /// And or Or. Example: Greater than one date And Less than a later one keeps dates strictly
        /// between them. With both operators set to Ignore, And keeps every profile and Or keeps
        /// none. Each match is added through AddRecord, which gives one column named after the
        /// field.
        /// </summary>
        public QueryResults CustomQuery(ref Profiles profiles, PredefinedQuery query)
        {
            string op1 = query.RunParameters[1];
            DateTime value1;
            if (op1 != "Ignore")
            {
                // DateTime.Parse reads the text in the current culture and throws FormatException
                // on text it cannot read, which stops the whole query.
                value1 = DateTime.Parse(query.RunParameters[2]);				
            }
            else 
            {
                // With "Ignore" as the first operator the first check counts as true under "And"
                // and as false under "Or", so only the second condition counts.
                value1 = DateTime.MinValue;
            }

            string comb = query.RunParameters[3];

            string op2 = query.RunParameters[4];
            DateTime value2;
            if (op2 != "Ignore")
            {
                value2 = DateTime.Parse(query.RunParameters[5]);
            }
            else
            {
                // Never compared, because an Ignore operator skips CheckValue.
                value2 = DateTime.MinValue;
            }

            List<string> fieldNames = new List<string>();
            fieldNames.Add(FieldName);

            // A plain list result with no linked queries, unlike the breakdowns.
            QueryResults results = new QueryResults(true, fieldNames, null, null, 0);

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                // Only include Wishlist items if the user selected to do so,
                //  or the profile is not a wishlist
                bool ignoreWishlist;
                // The same wishlist test is repeated in each of the five query methods, so a
                // change to it has to be made in all of them.
                if (FieldName == "Purchase Date")
                {
                    if (Settings.Default.TreatWishlistAsOwned || profile.CollectionTypeDescription != "Wishlist")
                    {
                        ignoreWishlist = false;
                    }
                    else
                    {
                        ignoreWishlist = true;
                    }
                }
                else
                {
                    ignoreWishlist = false;
                }

                if (ignoreWishlist == false)
                {
                    bool check1 = false;
                    bool check2 = false;

                    // Read once, and this one date serves both checks and the displayed row.
                    DateTime date = GetValue(profile);

                    check1 = (op1 == "Ignore") ? comb == "And" : CheckValue(op1, date, value1);
                    if (op2 == "Ignore")
                    {
                        // An ignored second condition counts as true under "And" and as false
                        // under "Or", so only the first condition counts.
                        check2 = comb == "And";
                    }
                    else
                    {
                        check2 = CheckValue(op2, date, value2);
                    }

                    // && binds tighter than ||, so this reads as (And with both checks) or (Or
                    // with either check). A combiner other than these two adds nothing.
                    if (comb == "And" && check1 && check2 ||
                        comb == "Or" && (check1 || check2))
                    {
                        AddRecord(results, profile, date);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// value1 is the profile's date and value2 the user's, so "Greater than" means the profile
        /// date is later. DateTime comparison includes the time of day, so Equals needs an exact
        /// match down to the tick. An operator text not in the list, or a comparison that fails,
        /// returns false.
        /// </summary>
        private bool CheckValue(string op, DateTime value1, DateTime value2)
        {
            if (op == "Equals" && value1 == value2)
            {
                return true;
            }
            else if (op == "Greater than" && value1 > value2)
            {
                return true;
            }
            else if (op == "Greater than or equal to" && value1 >= value2)
            {
                return true;
            }
            else if (op == "Less than" && value1 < value2)
            {
                return true;
            }
            else if (op == "Less than or equal to" && value1 <= value2)
            {
                return true;
            }
            else if (op == "Not equal to" && value1 != value2)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keeps results.Profiles and results.FieldValues aligned by index, one single-column row
        /// per profile. The row shows the profile's own text for the field from GetField. When
        /// GetField answers with its unknown-field text, the date passed in is formatted with
        /// ToShortDateString instead.
        /// </summary>
        private void AddRecord(QueryResults results, Profile profile, DateTime value1)
        {
            results.Profiles.Add(profile);

            List<string> profileValues = new List<string>();
            string value = profile.GetField(FieldName);
            if (value == "UNKNOWN FIELD: " + FieldName)
            {
                profileValues.Add(value1.ToShortDateString());
            }
            else
            {
                profileValues.Add(value);
            }
            results.FieldValues.Add(profileValues);
        }

        /// <summary>
        /// Counts profiles per year, from the earliest year in the collection (never before 1996)
        /// through the current year. A leading Other row counts dates outside that span, and every
        /// row carries a Percentage column.
        /// </summary>
        public QueryResults BreakdownByYears(ref Profiles profiles, PredefinedQuery query)
        {
            int minYear;

            if (FieldName == "DVD Release Date")
            {
                minYear = profiles.EarliestReleaseDateYear();
            }
            else if (FieldName == "Purchase Date")
            {
                minYear = profiles.EarliestPurchaseDateYear();
            }
            else
            {
                return null;
            }


            // The DVDProfiler.com database was started in Nov 1996
            if (minYear < 1996)
            {
                minYear = 1996;
            }

            List<string> fieldNames = new List<string>();
            fieldNames.Add("Year");
            fieldNames.Add("Count");
            fieldNames.Add("Percentage");

            // Year rows link to the month breakdown. MissingDate is given as the alternate, which
            // the Other row's marker points to.
            QueryResults results = new QueryResults(false, fieldNames, this.FindPredefinedQueryByRunQuery(new RunQueryDelegate(BreakdownByMonth)), this.FindPredefinedQueryByRunQuery(new RunQueryDelegate(MissingDate)), 0);

            results.Sort = false;

            int missingData = 0;
            int nonMissingData = 0;

            // One slot per year. With minYear 24 years before the current year there are 25 slots,
            // index 0 holding minYear and index 24 the current year.
            int[] years = new int[DateTime.Now.Year - minYear + 1];

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                // Only include Wishlist items if the user selected to do so,
                //  or the profile is not a wishlist
                bool ignoreWishlist;
                if (FieldName == "Purchase Date")
                {
                    if (Settings.Default.TreatWishlistAsOwned || profile.CollectionTypeDescription != "Wishlist")
                    {
                        ignoreWishlist = false;
                    }
                    else
                    {
                        ignoreWishlist = true;
                    }
                }
                else
                {
                    ignoreWishlist = false;
                }

                if (ignoreWishlist == false)
                {
                    DateTime date;
                    date = GetValue(profile);

                    // This is the offset into years. A date before minYear gives a negative
                    // offset, a date after the current year gives one past the end, and both are
                    // counted as Other.
                    int year = date.Year - minYear;

                    try
                    {
                        if (year >= 0 && year <= (DateTime.Now.Year - minYear))
                        {
                            years[year]++;
                        }
                        else
                        {
                            missingData++;
                        }
                        // Counts every profile that reaches this point, Other included, so it is
                        // the total that all the percentages divide by.
                        nonMissingData++;
                    }
                    catch (Exception ex)
                    {
                        // An exception here leaves the profile out of both counts.
                        string s = ex.Message;
                    }
                }
            }

            // With no profiles counted, the result has headers and no rows.
            if (nonMissingData > 0)
            {
                decimal leftover = 0.0M;

                if (missingData > 0)
                {
                    List<string> rowValues = new List<string>();
                    List<string> paramValues = new List<string>();
                    rowValues.Add("Other");
                    rowValues.Add(missingData.ToString());
                    // Math.Round on decimal rounds midpoints to even, e.g. 1/16 = 0.0625 becomes
                    // 0.062, which the "0.0%" format then shows as 6.2%.
                    decimal percentage = Math.Round(missingData / (decimal)nonMissingData, 3);
                    rowValues.Add(String.Format("{0:0.0%}", percentage));
                    // leftover starts from the Other share, so the year rows below sum with it to
                    // 100%.
                    leftover = percentage;
                    // A marker in place of a year, paired with the alternate query given to
                    // QueryResults.
                    paramValues.Add("<UseAlternate>");

                    results.FieldValues.Add(rowValues);
                    results.LinkParameters.Add(paramValues);
                }

                for (int i = 0; i < years.Length; i++)
                {
                    List<string> rowValues = new List<string>();
                    List<string> paramValues = new List<string>();
                    int realYear = minYear + i;
                    rowValues.Add(realYear.ToString());
                    rowValues.Add(years[i].ToString());

                    // The last year, which is the current year, takes 1 minus everything before
                    // it, so the column adds up to 100%. Example: with minYear two years back and
                    // one profile in each year, the rows show 33.3%, 33.3% and 33.4%.
                    if (i == years.Length - 1)
                    {
                        rowValues.Add(String.Format("{0:0.0%}", (1.0M - leftover)));
                    }
                    else
                    {
                        decimal percentage = Math.Round(years[i] / (decimal)nonMissingData, 3);
                        rowValues.Add(String.Format("{0:0.0%}", percentage));
                        leftover += percentage;
                    }

                    // The year becomes the single Year parameter of the linked month breakdown.
                    paramValues.Add(realYear.ToString());

                    results.FieldValues.Add(rowValues);
                    results.LinkParameters.Add(paramValues);
                }
            }

            return results;
        }

        /// <summary>
        /// Counts profiles per calendar month for one year, or across every year, counting only
        /// dates inside the minDate to maxDate window. Dates outside the window go to an Other row.
        /// Each month row links to ListMonthAndYear with this year and the month's name.
        /// </summary>
        public QueryResults BreakdownByMonth(ref Profiles profiles, PredefinedQuery query)
        {
            // int.Parse throws FormatException on text that is not a whole number.
            int year = int.Parse(query.RunParameters[0]);

            List<string> fieldNames = new List<string>();
            fieldNames.Add("Month");
            fieldNames.Add("Count");
            fieldNames.Add("Percentage");

            QueryResults results = new QueryResults(false, fieldNames, this.FindPredefinedQueryByRunQuery(new RunQueryDelegate(ListMonthAndYear)), this.FindPredefinedQueryByRunQuery(new RunQueryDelegate(MissingDate)), 0);

            results.Sort = false;

            int missingData = 0;
            int nonMissingData = 0;

            int[] months = new int[12];

            DateTime minDate = new DateTime(1996, 11, 1);
            // Release dates are allowed up to 31 December of the current year, but purchase dates
            // only up to the present moment.
            DateTime maxDate = FieldName == "DVD Release Date" ? new DateTime(DateTime.Now.Year, 12, 31) : DateTime.Now;


            foreach (Profile profile in profiles.FilteredProfiles())
            {
                // Only include Wishlist items if the user selected to do so,
                //  or the profile is not a wishlist
                bool ignoreWishlist;
                if (FieldName == "Purchase Date")
                {
                    if (Settings.Default.TreatWishlistAsOwned || profile.CollectionTypeDescription != "Wishlist")
                    {
                        ignoreWishlist = false;
                    }
                    else
                    {
                        ignoreWishlist = true;
                    }
                }
                else
                {
                    ignoreWishlist = false;
                }

                if (ignoreWishlist == false)
                {
                    DateTime date;
                    // Profiles from other years are skipped here, so they are in neither the month
                    // counts nor the total.
                    if (year != 0)
                    {
                        date = GetValue(profile);
                        if (date.Year != year)
                        {
                            continue;
                        }
                    }

                    date = GetValue(profile);

                    // Month 1 to 12 becomes index 0 to 11, which is always inside months.
                    int month = date.Month - 1;

                    date = GetValue(profile);
                    try
                    {
                        // Example: a release date later in the current year is counted in its
                        // month, while a purchase date after the present moment goes to Other.
                        if (date >= minDate && date <= maxDate)
                        {
                            months[month]++;
                        }
                        else
                        {
                            if (GetValue(profile).Year != 0)
                            {
                                missingData++;
                            }
                        }

                        // As in the year breakdown, the total includes the Other profiles.
                        nonMissingData++;
                    }
                    catch (Exception ex)
                    {
                        string s = ex.Message;
                    }
                }
            }

            if (nonMissingData > 0)
            {
                decimal leftover = 0.0M;

                if (missingData > 0)
                {
                    List<string> rowValues = new List<string>();
                    List<string> paramValues = new List<string>();
                    rowValues.Add("Other");
                    rowValues.Add(missingData.ToString());
                    decimal percentage = Math.Round(missingData / (decimal)nonMissingData, 3);
                    rowValues.Add(String.Format("{0:0.0%}", percentage));
                    leftover = percentage;

                    // Two link values, matching the year and month that ListMonthAndYear reads,
                    // with the marker in the first place.
                    paramValues.Add("<UseAlternate>");
                    paramValues.Add(String.Empty);

                    results.FieldValues.Add(rowValues);
                    results.LinkParameters.Add(paramValues);
                }

                for (int i = 0; i < months.Length; i++)
                {
                    List<string> rowValues = new List<string>();
                    List<string> paramValues = new List<string>();
                    rowValues.Add(monthsDesc[i]);
                    rowValues.Add(months[i].ToString());
                    // December takes the remainder, so the column totals 100% with the Other row.
                    if (i == months.Length - 1)
                    {
                        rowValues.Add(String.Format("{0:0.0%}", (1.0M - leftover)));
                    }
                    else
                    {
                        decimal percentage = Math.Round(months[i] / (decimal)nonMissingData, 3);
                        rowValues.Add(String.Format("{0:0.0%}", percentage));
                        leftover += percentage;
                    }

                    // Passed on as the linked listing's Year, which keeps this breakdown's year
                    // filter.
                    paramValues.Add(year.ToString());
                    paramValues.Add(monthsDesc[i]);

                    results.FieldValues.Add(rowValues);
                    results.LinkParameters.Add(paramValues);
                }
            }

            return results;
        }

        /// <summary>
        /// Lists the profiles dated in one month of one year, or of any year, leaving out dates
        /// outside the same minDate to maxDate window the month breakdown uses. Rows show the date
        /// with ToShortDateString.
        /// </summary>
        public QueryResults ListMonthAndYear(ref Profiles profiles, PredefinedQuery query)
        {
            int year = int.Parse(query.RunParameters[0]);
            String monthDesc = query.RunParameters[1];
            // A month name not in monthsDesc makes IndexOf return -1, so month becomes 0 and no
            // profile matches.
            int month = monthsDesc.IndexOf(monthDesc) + 1;

            List<string> fieldNames = new List<string>();
            // Any field name other than the release date gets the Purchase Date heading.
            if (FieldName == "DVD Release Date")
            {
                fieldNames.Add("DVD Release Date");
            }
            else //"Purchase Date"
            {
                fieldNames.Add("Purchase Date");
            }

            QueryResults results = new QueryResults(true, fieldNames, null, null, 0);

            // Dates outside the window that BreakdownByMonth counts are left out, as they are from
            // its month rows.
            DateTime minDate = new DateTime(1996, 11, 1);
            DateTime maxDate = FieldName == "DVD Release Date" ? new DateTime(DateTime.Now.Year, 12, 31) : DateTime.Now;

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                // Only include Wishlist items if the user selected to do so,
                //  or the profile is not a wishlist
                bool ignoreWishlist;
                if (FieldName == "Purchase Date")
                {
                    if (Settings.Default.TreatWishlistAsOwned || profile.CollectionTypeDescription != "Wishlist")
                    {
                        ignoreWishlist = false;
                    }
                    else
                    {
                        ignoreWishlist = true;
                    }
                }
                else
                {
                    ignoreWishlist = false;
                }

                if (ignoreWishlist == false)
                {
                    DateTime date;
                    if (year != 0)
                    {
                        date = GetValue(profile);
                        if (date.Year != year)
                        {
                            continue;
                        }
                    }

                    date = GetValue(profile);

                    if (date.Month == month && date >= minDate && date <= maxDate)
                    {
                        List<string> profileValues = new List<string>();
                        profileValues.Add(GetValue(profile).ToShortDateString());

                        results.FieldValues.Add(profileValues);
                        results.Profiles.Add(profile);
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// Lists profiles whose date falls outside the minDate to maxDate window, the same window
        /// BreakdownByMonth uses. When that breakdown covers every year, these are the profiles its
        /// Other row counts.
        /// </summary>
        public QueryResults MissingDate(ref Profiles profiles, PredefinedQuery query)
        {
            List<string> fieldNames = new List<string>();
            if (FieldName == "DVD Release Date")
            {
                fieldNames.Add("DVD Release Date");
            }
            else //"Purchase Date"
            {
                fieldNames.Add("Purchase Date");
            }

            QueryResults results = new QueryResults(true, fieldNames, null, null, 0);

            DateTime minDate = new DateTime(1996, 11, 1);
            DateTime maxDate = FieldName == "DVD Release Date" ? new DateTime(DateTime.Now.Year, 12, 31) : DateTime.Now;

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                // Only include Wishlist items if the user selected to do so,
                //  or the profile is not a wishlist
                bool ignoreWishlist;
                if (FieldName == "Purchase Date")
                {
                    if (Settings.Default.TreatWishlistAsOwned || profile.CollectionTypeDescription != "Wishlist")
                    {
                        ignoreWishlist = false;
                    }
                    else
                    {
                        ignoreWishlist = true;
                    }
                }
                else
                {
                    ignoreWishlist = false;
                }

                if (ignoreWishlist == false)
                {
                    DateTime date = GetValue(profile);

                    // Any date before minDate is listed, DateTime.MinValue included, and so is a
                    // purchase date later than the present moment.
                    if (date < minDate || date > maxDate)
                    {
                        List<string> profileValues = new List<string>();
                        profileValues.Add(GetValue(profile).ToShortDateString());

                        results.FieldValues.Add(profileValues);
                        results.Profiles.Add(profile);

                    }
                }
            }

            return results;
        }
    }
}

/*
 * Defines the production-year field for the query screen and registers six canned queries. Each
 * query reads the filtered profiles and builds a QueryResults. Two of them are chained: every
 * decade row of the decade breakdown links to the year-span query with that decade's first and
 * last year, and every year-span row links to the single-year listing with its year. Both counting
 * queries use the window 1890 through next year. Both also fill the Percentage column the same
 * way: the last row gets whatever is left of 100% after the rounded earlier rows. The remaining
 * queries list profiles directly, list years with no profiles, or hand a two-condition layout to
 * CustomQuery.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cyretix.DatabaseQuery
{
    class IntField_ProductionYear : IntField
    {
        public override string FieldName
        {
            get { return "Production Year"; }
        }

        public override Tabs TabType
        {
            get { return Tabs.GeneralInformation; }
        }

        public IntField_ProductionYear()
            : base()
        {
            // Shared by the two operator combo boxes of the missing-year query below, so both
            // conditions offer the same choices.
            List<string> operators = new List<string>() {
                "Ignore",
                "Equals",
                "Greater than",
                "Greater than or equal to",
                "Less than",
                "Less than or equal to",
                "Not equal to"
            };
            // Passes null instead of a parameter list, since BreakdownByDecades reads no
            // RunParameters.
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Count profiles by decades", "Get a count of profiles broken down by decade.", null, new RunQueryDelegate(BreakdownByDecades)));

            #region Count profiles by year span
            // The two years arrive in RunParameters as text at positions 0 and 1, in the order
            // they are added below. BreakdownByYears parses them with int.Parse and then clamps
            // them to the window.
            QueryParameter parameter1 = new QueryParameter("Starting year: ", typeof(TextBox), "", typeof(int), null, false);
            QueryParameter parameter2 = new QueryParameter("Ending year: ", typeof(TextBox), "", typeof(int), null, false);

            List<QueryParameter> parameters5 = new List<QueryParameter>();
            parameters5.Add(parameter1);
            parameters5.Add(parameter2);

            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Count profiles by year span", "Get a count of profiles broken down by a range of years.", parameters5, new RunQueryDelegate(BreakdownByYears)));
            #endregion

            #region Profiles by year
            // Read back as RunParameters[0] by BreakdownByYear, which also receives the single
            // year linked from each year-span row.
            QueryParameter parameter13 = new QueryParameter("Year: ", typeof(TextBox), "", typeof(int), null, false);

            List<QueryParameter> parameters6 = new List<QueryParameter>();
            parameters6.Add(parameter13);

            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Profiles by year", "List all profiles from a specific year.", parameters6, new RunQueryDelegate(BreakdownByYear)));
            #endregion

            // A two-condition layout: label, first operator and value, joiner, second operator and
            // value. Because the first condition defaults to Equals 0 and the second to Ignore,
            // the entry starts out as a test for a production year of 0.
            QueryParameter parameter8 = new QueryParameter("Find all profiles where: <fieldName>", typeof(Empty), string.Empty, typeof(Empty), null, false);
            QueryParameter parameter9 = new QueryParameter(string.Empty, typeof(ComboBox), "Equals", typeof(string), operators, true);
            QueryParameter parameter10 = new QueryParameter(string.Empty, typeof(TextBox), "0", typeof(int), null, false);
            QueryParameter parameter11 = new QueryParameter(string.Empty, typeof(ComboBox), "And", typeof(string), new List<string>() { "And", "Or" }, false);
            QueryParameter parameter12 = new QueryParameter(string.Empty, typeof(ComboBox), "Ignore", typeof(string), operators, true);
            QueryParameter parameter14 = new QueryParameter(string.Empty, typeof(TextBox), string.Empty, typeof(int), null, false);
            // Lets the second value box stay blank, which is its default while its operator is
            // Ignore.
            parameter14.CanBeEmpty = true;

            List<QueryParameter> parameters7 = new List<QueryParameter>();
            parameters7.Add(parameter8);
            parameters7.Add(parameter9);
            parameters7.Add(parameter10);
            parameters7.Add(parameter11);
            parameters7.Add(parameter12);
            parameters7.Add(parameter14);

            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Profiles missing production year", "Find all profiles that don't have a production year.", parameters7, new RunQueryDelegate(CustomQuery)));
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Find bad production years", "Find all profiles that have a date earlier than 1890 or greater than next year.", null, new RunQueryDelegate(BadProductionYears)));
            // The upper year in this description is computed once, when the field object is built,
            // not each time the query runs.
            PredefinedQueries.Add(new PredefinedQuery(FieldName, "Find gaps in production years", "Find any years where you have no profiles beginning from the date of your earliest profile through " + (DateTime.Now.Year + 1) + ".", null, new RunQueryDelegate(MissingProductionYears)));
        }

        /// <summary>
        /// Hands the base class the raw year; a year of 0 is passed through unchanged.
        /// </summary>
        protected override int GetValue(Profile profile)
        {
            return profile.ProductionYear;
        }

        /// <summary>
        /// Counts profiles per decade from the earliest year, floored at 1890, through next year.
        /// Out-of-range nonzero years are grouped as "Other", and year 0 is left out of that row
        /// and out of the total.
        /// </summary>
        public QueryResults BreakdownByDecades(ref Profiles profiles, PredefinedQuery query)
        {
            // The floor keeps the decade array from reaching back before 1890, the same lower
            // bound that BadProductionYears uses.
            int earliestYear = profiles.EarliestProductionYear();
            if (earliestYear < 1890)
                earliestYear = 1890;

            List<string> queryColumnNames = new List<string>();
            queryColumnNames.Add("Decade");
            queryColumnNames.Add("Count");
            queryColumnNames.Add("Percentage");

            QueryResults queryResults = new QueryResults(false, queryColumnNames, FindPredefinedQueryByRunQuery(new RunQueryDelegate(BreakdownByYears)), FindPredefinedQueryByRunQuery(new RunQueryDelegate(BadProductionYears)), 0);

            int profilesCount = 0;
            int profilesTotal = 0;
            // One slot per decade, from the earliest year's decade through next year's. Example:
            // earliest 1934 and next year 2025 give 202 - 193 + 1 = 10 slots, the 1930s through
            // the 2020s.
            int[] decade = new int[(DateTime.Now.Year + 1) / 10 - earliestYear / 10 + 1];
            foreach (Profile profile in profiles.FilteredProfiles())
            {
                // Integer division maps a year to its slot: 1957 with earliest 1934 gives 195 -
                // 193 = 2, the 1950s. Year 0, and any year before the floored earliest year, gives
                // a negative index.
                int index = profile.ProductionYear / 10 - earliestYear / 10;
                try
                {
                    // A non-negative index with a year no later than next year always falls inside
                    // the array. Years after next year, and nonzero years below the window, both
                    // go to the Other count.
                    if (index >= 0)
                    {
                        if (profile.ProductionYear <= DateTime.Now.Year + 1)
                            decade[index]++;
                        else
                        {
                            if (profile.ProductionYear != 0)
                                profilesCount++;
                        }
                    }
                    else
                    {
                        if (profile.ProductionYear != 0)
                            profilesCount++;
                    }
                    // Profiles with year 0 are not counted here, so percentages are out of the
                    // dated profiles shown in the rows.
                    if (profile.ProductionYear != 0)
                        profilesTotal++;
                }
                catch (Exception ex)
                {
                    ex.Message.ToString();
                }
            }

            // With no dated profiles, no rows are produced at all, not even decades with a count
            // of 0.
            if (profilesTotal > 0)
            {
                decimal totalPercentage = 0.0m;
                if (profilesCount > 0)
                {
                    List<string> queryColumnValues = new List<string>();
                    List<string> linkValues = new List<string>();

                    queryColumnValues.Add("Other");
                    queryColumnValues.Add(profilesCount.ToString());
                    // Rounded to three places, which is tenths of a percent. The value seeds
                    // totalPercentage, so the last decade row also absorbs the Other share.
                    decimal temp = Math.Round(((decimal)profilesCount / (decimal)profilesTotal), 3);
                    queryColumnValues.Add(string.Format("{0:0.0%}", temp));
                    totalPercentage = temp;
                    // Instead of a start and end year, this row carries the <UseAlternate> marker
                    // and an empty second value. BadProductionYears was given to QueryResults
                    // above as its second query.
                    linkValues.Add("<UseAlternate>");
                    linkValues.Add(string.Empty);

                    queryResults.FieldValues.Add(queryColumnValues);
                    queryResults.LinkParameters.Add(linkValues);
                }

                for (int index = 0; index < decade.Length; index++)
                {
                    List<string> queryColumnValues = new List<string>();
                    List<string> linkValues = new List<string>();

                    // Example: earliest 1934 gives 1930 + 10 * index, so index 2 is 1950, shown as
                    // "1950's" and linked as 1950 to 1959.
                    int startYear = earliestYear / 10 * 10 + (10 * index);

                    queryColumnValues.Add(startYear.ToString() + "'s");
                    queryColumnValues.Add(decade[index].ToString());
                    // The last row shows 100% minus everything already shown, so the column adds
                    // up to 100.0%. Example: three decades with one profile each show 33.3%, 33.3%
                    // and 33.4%.
                    if (index == decade.Length - 1)
                    {
                        queryColumnValues.Add(string.Format("{0:0.0%}", (1.0m - totalPercentage)));
                    }
                    else
                    {
                        decimal temp = Math.Round(((decimal)decade[index] / (decimal)profilesTotal), 3);
                        queryColumnValues.Add(string.Format("{0:0.0%}", temp));
                        totalPercentage += temp;
                    }
                    // These two values match the Starting year and Ending year parameters of the
                    // year-span query handed to QueryResults above.
                    linkValues.Add(startYear.ToString());
                    linkValues.Add((startYear + 9).ToString());

                    queryResults.FieldValues.Add(queryColumnValues);
                    queryResults.LinkParameters.Add(linkValues);
                }
            }

            return queryResults;
        }

        public QueryResults BreakdownByYears(ref Profiles profiles, PredefinedQuery query)
        {
            // Each entry must parse as an integer; int.Parse throws otherwise, and this method
            // does not catch it.
            int startingYear = int.Parse(query.RunParameters[0]);
            int endingYear = int.Parse(query.RunParameters[1]);

            // Check and limit the years within bounds
            if (startingYear < 1890)
                startingYear = 1890;

            if (endingYear > DateTime.Now.Year + 1)
                endingYear = DateTime.Now.Year + 1;

            // A reversed span shows an error box and returns null rather than an empty result, so
            // callers must handle null.
            if (endingYear < startingYear)
            {
                MessageBox.Show("The starting year must be less than the end year.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            int total = 0;
            // One counter per year, inclusive of both ends: 1950 to 1959 gives 10 slots, and the
            // index is year - 1950.
            int[] year = new int[endingYear - startingYear + 1];

            List<string> queryColumnNames = new List<string>();
            queryColumnNames.Add("Year");
            queryColumnNames.Add("Count");
            queryColumnNames.Add("Percentage");

            QueryResults queryResults = new QueryResults(false, queryColumnNames, FindPredefinedQueryByRunQuery(new RunQueryDelegate(BreakdownByYear)), null, 0);

            foreach (Profile profile in profiles.FilteredProfiles())
            {
                int productionYear = profile.ProductionYear;
                // Only years inside the clamped span are counted. The total therefore covers only
                // in-range profiles, and each percentage is a share of that span, not of all
                // profiles.
                if ((endingYear <= 0) || ((productionYear >= startingYear) && (productionYear <= endingYear)))
                {
                    productionYear -= startingYear;
                    try
                    {
                        year[productionYear]++;
                        total++;
                    }
                    catch (Exception ex)
                    {
                        ex.Message.ToString();
                    }
                }
            }

            if (total > 0)
            {
                decimal totalPercentage = 0.0m;
                for (int index = 0; index < year.Length; index++)
                {
                    List<string> queryColumnValues = new List<string>();
                    List<string> linkValues = new List<string>();

                    queryColumnValues.Add((index + startingYear).ToString());
                    queryColumnValues.Add(year[index].ToString());
                    // Same remainder scheme as the decade breakdown: the final year takes 100%
                    // minus the rounded shares before it.
                    if (index == year.Length - 1)
                    {
                        queryColumnValues.Add(string.Format("{0:0.0%}", (1.0m - totalPercentage)));
                    }
                    else
                    {
                        decimal temp = Math.Round(((decimal)year[index] / (decimal)total), 3);
                        queryColumnValues.Add(string.Format("{0:0.0%}", temp));
                        totalPercentage += temp;
                    }
                    // This single year is the value BreakdownByYear parses as RunParameters[0].
                    linkValues.Add((index + startingYear).ToString());

                    queryResults.FieldValues.Add(queryColumnValues);
                    queryResults.LinkParameters.Add(linkValues);
                }
            }

            return queryResults;
        }

        public QueryResults BreakdownByYear(ref Profiles profiles, PredefinedQuery query)
        {
            // Compared by exact equality, so an entry of 0 lists the profiles whose year is 0.
            int year = int.Parse(query.RunParameters[0]);

            // A profile-list result with no extra columns; only Profiles is filled.
            QueryResults queryResults = new QueryResults(true, null, null, null, 0);
            foreach (Profile profile in profiles.FilteredProfiles())
            {
                if (year == profile.ProductionYear)
                    queryResults.Profiles.Add(profile);
            }

            return queryResults;
        }

        public QueryResults BadProductionYears(ref Profiles profiles, PredefinedQuery query)
        {
            QueryResults queryResults = new QueryResults(true, null, null, null, 0);
            foreach (Profile profile in profiles.FilteredProfiles())
            {
                // Year 0 is below 1890, so profiles with no year are listed here too.
                if ((profile.ProductionYear < 1890) || (profile.ProductionYear > DateTime.Now.Year + 1))
                    queryResults.Profiles.Add(profile);
            }

            return queryResults;
        }

        public QueryResults MissingProductionYears(ref Profiles profiles, PredefinedQuery query)
        {
            // Runs only when the earliest year is before the current year; otherwise the method
            // returns null rather than an empty result.
            int firstYear = profiles.EarliestProductionYear();
            if (firstYear < DateTime.Now.Year)
            {
                if (firstYear < 1890)
                    firstYear = 1890;

                // Slots cover the floored first year through the current year, inclusive. Example:
                // first year 1995 and current year 2000 give 6 slots.
                int[] years = new int[DateTime.Now.Year - firstYear + 1];

                foreach (Profile profile in profiles.FilteredProfiles())
                {
                    if ((profile.ProductionYear >= firstYear) && (profile.ProductionYear <= DateTime.Now.Year))
                        years[profile.ProductionYear - firstYear]++;
                }

                List<string> queryColumnNames = new List<string>();
                queryColumnNames.Add("Production Year");
                QueryResults queryResults = new QueryResults(false, queryColumnNames, null, null, 0);

                for (int index = 0; index < years.Length; index++)
                {
                    // Each empty slot becomes one row holding just its year; years that have
                    // profiles produce no row.
                    if (years[index] == 0)
                    {
                        List<string> queryColumnValues = new List<string>();
                        queryColumnValues.Add((index + firstYear).ToString());
                        queryResults.FieldValues.Add(queryColumnValues);
                    }
                }

                return queryResults;
            }

            return null;
        }
    }
}

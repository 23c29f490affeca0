/*
 * Runs the predefined queries directly against loaded profiles, without the window. Each test
 * builds XML profiles with P, or uses the sample collection, and loads them into Profiles. It
 * looks up a query with Fields by tab, field name and query name, sets its RunParameters, runs it,
 * and compares the rows joined as text, the profile IDs, link parameters or currency indexes.
 * Tests that depend on Settings.Default set the flag before running, because the queries read it
 * at run time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyretix.DatabaseQuery.Properties;
using HostStandIn;
using Xunit;

namespace Cyretix.DatabaseQuery.Tests
{
    /// <summary>
    /// The rules the queries rest on, run as the query window runs them: the real Fields over the
    /// profiles loaded from the stand-in host, one group per field kind.
    /// </summary>
    public class FieldTests
    {
        #region Helpers

        /// <summary>A field's predefined query with its run parameters, one per query parameter.</summary>
        internal static PredefinedQuery Query(Tabs tab, string field, string queryName, params string[] parameters)
        {
            // A new Fields is built per call, and the query is looked up first by field name, then
            // by query name.
            PredefinedQuery query = new Fields().FindFieldByName(tab, field).FindPredefinedQueryByQueryName(queryName);
            // Parameters are kept in the order given, one per query parameter.
            query.RunParameters = new List<string>(parameters);
            return query;
        }

        internal static QueryResults Run(Profiles profiles, Tabs tab, string field, string queryName, params string[] parameters)
        {
            PredefinedQuery query = Query(tab, field, queryName, parameters);
            // RunQuery takes the profiles by reference and the query itself as its second
            // argument.
            return query.RunQuery(ref profiles, query);
        }

        /// <summary>The result rows, cells joined by ";" and rows by "|".</summary>
        internal static string Rows(QueryResults results)
        {
            // For example, rows [Drama, 2, 50.0%] and [Comedy, 1, 25.0%] give
            // "Drama;2;50.0%|Comedy;1;25.0%".
            return string.Join("|", results.FieldValues.Select(row => string.Join(";", row)));
        }

        internal static string Ids(QueryResults results)
        {
            // IDs are joined with spaces in result order.
            return string.Join(" ", results.Profiles.Select(p => p.ProfileID));
        }

        /// <summary>A DVD profile, Owned unless the attributes give a collection type.</summary>
        private static string P(string id, string attributes = "", string children = "")
        {
            // Owned is added only when the attributes hold no CollectionType; P("4") gives a
            // Profile with ID 4, title T4, media DVD and Owned.
            string type = attributes.Contains("CollectionType=") ? "" : " CollectionType=\"Owned\"";
            return "<Profile ID=\"" + id + "\" Title=\"T" + id + "\" Media=\"DVD\"" + type + " " + attributes + ">" + children + "</Profile>";
        }

        private static Profiles Load(params string[] profiles)
        {
            // The profiles are concatenated and wrapped into one collection before loading.
            return TestCollection.Load(TestCollection.Of(string.Concat(profiles)));
        }

        private static Profiles Sample()
        {
            return TestCollection.Load(TestCollection.Sample());
        }

        #endregion

        #region List fields

        [Theory]
        [InlineData("False", "Missing;1;25.0%|Comedy;1;25.0%|Drama;2;50.0%|Film Noir;1;25.0%")]
        [InlineData("True", "Missing;1;25.0%|Drama;2;50.0%")]
        public void GenreBreakdownCountsEachValue_UnknownOnesAsMissing_AgainstAllProfilesCounted(string firstOnly, string rows)
        {
            // Four profiles: two with two genres each, one with a genre outside the known list,
            // one with none.
            Profiles profiles = Load(
                P("1", "", "<Genre>Drama</Genre><Genre>Comedy</Genre>"),
                P("2", "", "<Genre>Drama</Genre><Genre>Film Noir</Genre>"),
                P("3", "", "<Genre>No Such Genre</Genre>"),
                P("4"));

            QueryResults results = Run(profiles, Tabs.GeneralInformation, "Genres", "Count profiles by genre", firstOnly);

            // Percentages are taken against all 4 profiles: Drama 2 of 4 is 50.0%, each single one
            // 25.0%; first-only drops the second genres, Comedy and Film Noir.
            Assert.Equal(rows, Rows(results));
            // The Missing row links with <UseAlternate> and an empty value; the third part repeats
            // the first-only choice.
            Assert.Equal(new[] { "<UseAlternate>", "", firstOnly }, results.LinkParameters[0]);
            Assert.Equal(new[] { "Contains", "Drama", firstOnly }, results.LinkParameters.Single(l => l[1] == "Drama"));
        }

        #endregion

        #region Date fields

        private static Profiles DatedProfiles()
        {
            // Dates are built from the clock so "after this year" and "tomorrow" hold whenever the
            // test runs.
            int year = DateTime.Now.Year;
            return Load(
                P("1"),
                P("2", "ReleaseDate=\"1996-10-31\" PurchaseDate=\"2020-01-01\""),
                P("3", "ReleaseDate=\"1996-11-01\" PurchaseDate=\"" + DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") + "\""),
                P("4", "ReleaseDate=\"" + (year + 1) + "-01-01\" PurchaseDate=\"2020-01-01\""),
                P("5", "ReleaseDate=\"" + year + "-12-31\" CollectionType=\"Wishlist\""));
        }

        [Fact]
        public void BadReleaseDatesAreUnset_BeforeNovember1996_OrAfterThisYear()
        {
            QueryResults results = Run(DatedProfiles(), Tabs.GeneralInformation, "DVD Release Date", "Bad release dates");

            // 1 has no release date, 2 is the day before November 1996 and 4 is next year; 3 on
            // 1996-11-01 and 5 on this year's last day pass.
            Assert.Equal("1 2 4", Ids(results));
            // The unset date shows as DvdInfo.NotSet's short date.
            Assert.Equal(DvdInfo.NotSet.ToShortDateString(), results.FieldValues[0][0]);
        }

        [Theory]
        [InlineData(false, "1 3")]
        [InlineData(true, "1 3 5")]
        public void BadPurchaseDatesAreUnsetOrInTheFuture_WishlistOnlyWhenTreatedAsOwned(bool wishlistAsOwned, string ids)
        {
            Profiles profiles = DatedProfiles();
            Settings.Default.TreatWishlistAsOwned = wishlistAsOwned;

            // 1 has no purchase date and 3's is tomorrow; the Wishlist profile 5, with none,
            // appears only when Wishlist counts as owned.
            QueryResults results = Run(profiles, Tabs.PersonalInformation, "Purchase Date", "Bad purchase dates");

            Assert.Equal(ids, Ids(results));
        }

        #endregion

        #region Money fields

        private static Profiles PricedProfiles()
        {
            // Profile 10 is a box set of 11 and 12, and M5 holds 13; 3 and 12 carry SRP currency
            // 9, formatted in pounds per the tests below.
            return Load(
                P("1", "SRP=\"20\" PurchasePrice=\"15\""),
                P("2", "SRP=\"10\" PurchasePrice=\"12\""),
                P("3", "SRP=\"10\" SRPCurrency=\"9\" PurchasePrice=\"12\""),
                P("4", "SRP=\"10\" PurchasePrice=\"12\" CollectionType=\"Wishlist\""),
                P("10", "", "<BoxSetChild>11</BoxSetChild><BoxSetChild>12</BoxSetChild>"),
                P("11"),
                P("12", "SRP=\"5\" SRPCurrency=\"9\""),
                P("M5", "", "<BoxSetChild>13</BoxSetChild>"),
                P("13", "SRP=\"7\""));
        }

        [Theory]
        [InlineData("Greater than or equal to", "15.99", "And", "Less than", "20", "045678901238 4012345678901.2 5012345678900.1", "$19.99|€19.99|£15.99", new[] { 0, 8, 9 })]
        [InlineData("Less than", "1", "Or", "Greater than", "40", "056789012349 067890123450 078901234561", "$49.99|$0.00|$0.00", new[] { 0, 0, 0 })]
        public void SrpQueryComparesTheAmount_AndFormatsEachRowInItsOwnCurrency(string op1, string value1, string andOr, string op2, string value2, string ids, string rows, int[] currencies)
        {
            // The custom query takes an empty first value, then two comparisons joined by And or
            // Or; CultureIndex gives each row's currency index in row order.
            QueryResults results = Run(Sample(), Tabs.GeneralInformation, "SRP", "<custom query>", "", op1, value1, andOr, op2, value2);

            // Between 15.99 and 20, three profiles match, each formatted in its own currency;
            // below 1 or above 40, zero-priced profiles count as below 1.
            Assert.Equal(ids, Ids(results));
            Assert.Equal(rows, Rows(results));
            Assert.Equal(currencies, results.CultureIndex);
        }

        [Fact]
        public void PurchasePriceQueryShowsSrpAndSaving_AndLeavesWishlistOut()
        {
            // The second comparison is Ignore, so only Greater than 0 applies.
            QueryResults results = Run(PricedProfiles(), Tabs.PersonalInformation, "Purchase Price", "<custom query>", "", "Greater than", "0", "And", "Ignore", "");

            Assert.Equal("1 2 3", Ids(results));
            // Profile 1 saved (20 − 15) / 20 = 25.0%; 2 paid more than SRP and 3's SRP is in
            // pounds, so both leave Saving blank.
            Assert.Equal("$15.00;$20.00;25.0%|$12.00;$10.00;|$12.00;£10.00;", Rows(results));
        }

        [Theory]
        [InlineData(false, "2")]
        [InlineData(true, "2 4")]
        public void PaidALotFindsPricesAboveSrpInTheSameCurrency(bool wishlistAsOwned, string ids)
        {
            Profiles profiles = PricedProfiles();
            Settings.Default.TreatWishlistAsOwned = wishlistAsOwned;

            // Paid a lot compares price with SRP only in one currency: 2 paid 12 against 10, and
            // 3's pound SRP rules it out.
            QueryResults results = Run(profiles, Tabs.PersonalInformation, "Purchase Price", "Paid a lot");

            Assert.Equal(ids, Ids(results));
            // The third cell is the excess: 12 − 10 = $2.00.
            Assert.Equal("$12.00;$10.00;$2.00", Rows(results).Split('|')[0]);
        }

        [Theory]
        [InlineData("True", "12", "£5.00", new[] { 9 })]
        [InlineData("False", "12 13", "£5.00|$7.00", new[] { 9, 0 })]
        public void ChildProfilesWithSrpSkipUnpricedChildren_AndChildrenOfManualProfilesWhenAsked(string ignoreManual, string ids, string rows, int[] currencies)
        {
            // Unpriced child 11 is skipped; 13, whose parent is M5, appears only when that ignore
            // flag is False.
            QueryResults results = Run(PricedProfiles(), Tabs.GeneralInformation, "SRP", "Child profiles with SRP", ignoreManual);

            Assert.Equal(ids, Ids(results));
            Assert.Equal(rows, Rows(results));
            Assert.Equal(currencies, results.CultureIndex);
        }

        [Fact]
        public void MoneyOutsideTheCurrencyTableIsFormattedInDollars()
        {
            Assert.Equal("$2.50", Profile.FormatMoney(0, 2.5));
            // Index 30 falls outside the table and formats like index 0, in dollars.
            Assert.Equal("$2.50", Profile.FormatMoney(30, 2.5));
            Assert.Equal("£2.50", Profile.FormatMoney(9, 2.5));
        }

        #endregion

        #region Person fields

        [Theory]
        [InlineData("peter vale (1949)", "Cast", "True", "Peter Vale (1949);Radio Voice (voice);Main Cast|Peter Vale (1949);Ship AI (voice);")]
        [InlineData("Peter Vale", "Cast", "True", "")]
        [InlineData("Karl Dunn", "Cast", "True", "Karl Dunn;Man at Bar (uncredited);Main Cast")]
        [InlineData("Nils Farr (1955)", "Cast", "True", "")]
        [InlineData("Nils Farr (1955)", "Cast and Crew", "True", "Nils Farr (1955);Music - Composer;Writing Team|Nils Farr (1955);Music - Composer;|Nils Farr (1955);Music - Composer;")]
        [InlineData("Ingrid Sol (1960)", "Crew", "True", "Ingrid Sol (1960);Direction - Director / Writing - Screenwriter;|Ingrid Sol (1960);Direction - Director;|Ingrid Sol (1960);Direction - Director;")]
        [InlineData("Ingrid Sol (1960)", "Crew", "False", "Ingrid Sol (1960);Direction - Director;|Ingrid Sol (1960);Writing - Screenwriter;Writing Team|Ingrid Sol (1960);Direction - Director;|Ingrid Sol (1960);Direction - Director;")]
        public void PersonSearchMatchesNameAndBirthYear_InTheChosenList_ByProductionYear(string person, string type, string collapse, string rows)
        {
            // Parameters are the person, the list to search and whether one profile's roles are
            // collapsed into one row.
            QueryResults results = Run(Sample(), Tabs.Cast, "Name", "Person search", person, type, collapse);

            // Matching ignores case but needs the birth year; collapsing joins one profile's roles
            // with " / ", while separate rows show each role's group.
            Assert.Equal(rows, Rows(results));
        }

        [Theory]
        [InlineData(Tabs.Cast, "Last Name", "Contains", "berg", "True", "Oskar Berg (1980);Oskar;;Berg")]
        [InlineData(Tabs.Cast, "Last Name", "Contains", "berg", "False", "")]
        [InlineData(Tabs.Crew, "First Name", "Regular Expression", "^(ingrid|tom)$", "True", "Ingrid Sol (1960);Ingrid;;Sol|Tom Aske (1970);Tom;;Aske")]
        public void NameSearchMatchesTheChosenNamePart(Tabs tab, string part, string op, string text, string ignoreCase, string rows)
        {
            // Parameters are the name part, the operator, the text and whether case is ignored;
            // "berg" matches Berg only when case is ignored.
            QueryResults results = Run(Sample(), tab, "Name", "<custom query>", part, op, text, ignoreCase);

            Assert.Equal(rows, Rows(results));
        }

        [Theory]
        [InlineData(Tabs.Cast, "Anne Marie Strom (1958);Annie Strom;Fisherwoman")]
        [InlineData(Tabs.Crew, "Tom Aske (1970);Thomas Aske;Writing - Original Material By")]
        public void CreditedAsListsPeopleCreditedUnderAnotherName(Tabs tab, string rows)
        {
            // Each row is the person, the name they were credited as, and the role or job.
            QueryResults results = Run(Sample(), tab, "Credited As", "All credited as", "True");

            Assert.Equal(rows, Rows(results));
        }

        [Fact]
        public void BirthYearQueryLeavesUnknownYearsOut_AndLinksToThePersonSearch()
        {
            QueryResults results = Run(Sample(), Tabs.Cast, "Birthyear", "Cast with birthyears", "Less than", "1950", "True");

            // Only Peter Vale is known to be born before 1950; people with no birth year are not
            // listed.
            Assert.Equal("Peter Vale;1949", Rows(results));
            // The link passes the name with year, the Cast list and collapse as "true" to Person
            // search.
            Assert.Equal(new[] { "Peter Vale (1949)", "Cast", "true" }, results.LinkParameters.Single());
            Assert.Equal("Person search", results.LinkPredefinedQuery.QueryName);
        }

        [Theory]
        [InlineData("Profiles with voice cast", "012345678905 023456789016")]
        [InlineData("Profiles with uncredited cast", "012345678905")]
        public void VoiceAndUncreditedCastQueriesListEachProfileOnce(string queryName, string ids)
        {
            // Each matching profile appears once in the IDs.
            Assert.Equal(ids, Ids(Run(Sample(), Tabs.Cast, "Name", queryName, "False")));
        }

        #endregion

        #region Box set depth

        private static Profiles BoxSets()
        {
            // 1 holds 2 and 3, and 2 holds 4; 6 lists child 99, which is not in the collection.
            return Load(
                P("1", "", "<BoxSetChild>2</BoxSetChild><BoxSetChild>3</BoxSetChild>"),
                P("2", "", "<BoxSetChild>4</BoxSetChild>"),
                P("3"),
                P("4"),
                P("5"),
                P("6", "", "<BoxSetChild>99</BoxSetChild>"));
        }

        [Fact]
        public void LoadLinksChildrenToTheirBoxSet_AndCountsTheDepthFromTheTop()
        {
            Profiles profiles = BoxSets();

            // Children point to their direct parent: 2 and 3 to 1, and 4 to 2.
            Assert.Equal("1 1 2", string.Join(" ", new[] { "2", "3", "4" }.Select(id => profiles.FindProfile(id).ParentProfile)));
            Assert.Null(profiles.FindProfile("5").ParentProfile);
            // Depth counts from 1 at the top: 1, 5 and 6 are 1; 2 and 3 are 2; 4 is 3.
            Assert.Equal(new[] { 1, 2, 2, 3, 1, 1 }, profiles.Select(p => p.NestedDepth));
            Assert.Equal(3, profiles.DeepestLevel);
            // Only 6 lists a child that was not loaded.
            Assert.Equal("6", string.Join(" ", profiles.Where(p => p.MissingChildContents).Select(p => p.ProfileID)));
        }

        [Fact]
        public void DepthBreakdownCountsEachLevel_TheLastTakingTheRestOf100Percent()
        {
            QueryResults results = Run(BoxSets(), Tabs.BoxSetContents, "Box Set Contents", "Count profiles by profile depth");

            // Of 6 profiles, depth 1 has 3, 50.0%; depth 2 has 2, 33.3%; depth 3 gets 100 − 50.0 −
            // 33.3 = 16.7%.
            Assert.Equal("1;3;50.0%|2;2;33.3%|3;1;16.7%", Rows(results));
            // Each depth row links to Profiles by depth with Equals and its level.
            Assert.Equal(new[] { "Equals", "2" }, results.LinkParameters[1]);
        }

        [Fact]
        public void DepthQueriesCompareTheDepth_AndFindBoxSetsMissingChildren()
        {
            Profiles profiles = BoxSets();

            // Greater than 1 keeps 2, 3 and 4, each row showing its depth.
            QueryResults deeper = Run(profiles, Tabs.BoxSetContents, "Box Set Contents", "Profiles by depth", "Greater than", "1");
            Assert.Equal("2 3 4", Ids(deeper));
            Assert.Equal("2|2|3", Rows(deeper));
            // 6 is found because child 99 is absent.
            Assert.Equal("6", Ids(Run(profiles, Tabs.BoxSetContents, "Box Set Contents", "Missing child profiles")));
        }

        #endregion
    }
}

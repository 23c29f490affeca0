/*
 * Builds small XML collections of owned DVD profiles with Dvd and Watched, loads them through
 * Load, takes a predefined query from a newly made Fields and runs it with Run, using either the
 * given parameters or the query's defaults. Results are read as profile IDs through Ids, as sorted
 * breakdown rows through Counts, or as raw FieldValues. Several tests follow a breakdown row's
 * LinkPredefinedQuery and LinkParameters, to check that the linked list finds the same profiles
 * the row counted. The regions group studios and media companies, conditions left on Ignore,
 * counts and their links, numbers and titles, and discs.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Xunit;

namespace Cyretix.DatabaseQuery.Tests
{
    /// <summary>Queries run as the query window runs them, over small collections of owned DVDs.</summary>
    public class QueryResultTests
    {
        #region Studios and media companies

        private const Tabs General = Tabs.GeneralInformation;

        // "Quay Video" and "Dock Discs" are media companies only; "West Films" is both.
        private static readonly string Companies =
            Dvd("1", "<Studio>North Films</Studio><MediaCompany>Quay Video</MediaCompany>") +
            Dvd("2", "<Studio>North Films</Studio><Studio>West Films</Studio><MediaCompany>West Films</MediaCompany>" +
                "<MediaCompany>Quay Video</MediaCompany><MediaCompany>Dock Discs</MediaCompany>") +
            Dvd("3", "");

        /// <summary>
        /// For each row value, the linked query must find profiles 1 and 2, which carry that studio
        /// or company; profile 3 has none.
        /// </summary>
        [Theory]
        [InlineData("Studios", "Count profiles by studio", "North Films")]
        [InlineData("Media Companies", "Count profiles by media company", "Quay Video")]
        public void BreakdownRowLinksToItsProfiles(string field, string breakdown, string value)
        {
            Profiles profiles = Load(Companies);
            QueryResults results = Run(profiles, Query(General, field, breakdown));

            Assert.NotNull(results.LinkPredefinedQuery);
            // LinkVisibleColumnIndex is the column whose value identifies the row, so it is used
            // to find the row for that value.
            int row = results.FieldValues.FindIndex(r => r[results.LinkVisibleColumnIndex] == value);
            QueryResults linked = Run(profiles, results.LinkPredefinedQuery, results.LinkParameters[row].ToArray());
            Assert.Equal(new[] { "1", "2" }, Ids(linked));
        }

        [Fact]
        public void MediaCompaniesAreCountedAndOfferedApartFromStudios()
        {
            Profiles profiles = Load(Companies);

            QueryResults media = Run(profiles, Query(General, "Media Companies", "Count profiles by media company"));
            // Quay Video counts 2 (profiles 1 and 2); West Films counts 1, from profile 2's media
            // company, apart from its studio entry.
            Assert.Equal(new[] { "Dock Discs 1", "Quay Video 2", "West Films 1" }, Counts(media));
            QueryResults studios = Run(profiles, Query(General, "Studios", "Count profiles by studio"));
            Assert.Equal(new[] { "North Films 2", "West Films 1" }, Counts(studios));

            PredefinedQuery individual = Query(General, "Media Companies", "Individual media company");
            // Parameter 2 offers media companies only, so North Films, which is only a studio, is
            // not among them.
            Assert.Equal(new[] { "Dock Discs", "Quay Video", "West Films" }, individual.QueryParameters[2].FieldValues);
        }

        [Fact]
        public void IndividualMediaCompanyWithItsDefaultsFindsEveryProfile()
        {
            Profiles profiles = Load(Companies);
            // No parameters are passed, so Run uses each DefaultValue; the defaults match all
            // three profiles, including 3, which has no company.
            QueryResults results = Run(profiles, Query(General, "Media Companies", "Individual media company"));
            Assert.Equal(new[] { "1", "2", "3" }, Ids(results));
        }

        [Fact]
        public void StudioCustomQueryFindsANameWithPatternCharacters()
        {
            Profiles profiles = Load(Dvd("1", "<Studio>A+B Films</Studio>") + Dvd("2", "<Studio>AB Films</Studio>"));
            // Read as a regular expression, A+B Films would match AB Films and not itself; the
            // Contains condition must find only profile 1.
            QueryResults results = Run(profiles, Query(General, "Studios", "<custom query>"), "Contains", "A+B Films", "false");
            Assert.Equal(new[] { "1" }, Ids(results));
        }

        #endregion

        #region Conditions left on Ignore

        // Running times 90 and 120 minutes, SRPs 10 and 20, releases in 2001 and 2010
        private static readonly string Measured =
            Dvd("1", "", "Runtime='90' SRP='10' SRPCurrency='8' ReleaseDate='2001-06-01'") +
            Dvd("2", "", "Runtime='120' SRP='20' SRPCurrency='8' ReleaseDate='2010-06-01'");

        [Theory]
        [InlineData("Running Time", "100")]
        [InlineData("SRP", "15")]
        [InlineData("DVD Release Date", "2005-01-01")]
        public void AnIgnoredConditionLeavesTheOtherOneToDecide(string field, string value)
        {
            Profiles profiles = Load(Measured);
            PredefinedQuery query = Query(General, field, "<custom query>");
            // Either way only profile 2 passes (120 > 100, 20 > 15, 2010-06-01 after 2005-01-01):
            // an ignored condition must not make And reject every profile, nor make Or accept
            // every profile.
            Assert.Equal(new[] { "2" }, Ids(Run(profiles, query, "", "Ignore", "", "And", "Greater than", value)));
            Assert.Equal(new[] { "2" }, Ids(Run(profiles, query, "", "Greater than", value, "Or", "Ignore", "")));
        }

        [Fact]
        public void IndividualGenreWithOrFindsTheChosenGenreOnly()
        {
            Profiles profiles = Load(Dvd("1", "<Genre>Drama</Genre>") + Dvd("2", "<Genre>Comedy</Genre>"));
            // Drama is the first condition's value, every later slot is Ignore with None, and the
            // join is Or; an ignored slot must not let Comedy through.
            QueryResults results = Run(profiles, Query(General, "Genres", "Individual genre"),
                "", "Equals", "Drama", "Ignore", "None", "Ignore", "None", "Ignore", "None", "Ignore", "None", "Or");
            Assert.Equal(new[] { "1" }, Ids(results));
        }

        #endregion

        #region Counts and the lists they link to

        [Fact]
        public void PercentWatchedByOneViewerCountsThatViewersViewingsAsItsListDoes()
        {
            // Ann watched 1 twice; 2 once, as did Bob
            Profiles profiles = Load(Dvd("1", Watched("Ann") + Watched("Ann")) + Dvd("2", Watched("Ann") + Watched("Bob")) + Dvd("3", ""));
            // With these parameters only profile 1 counts, giving 1 of 3 profiles, or 33.3%; the
            // linked list must find that same profile, so the figure and its list agree.
            QueryResults percent = Run(profiles, Query(Tabs.Other, "Watched", "Percent watched"), "Ann Lee", "2", "");

            Assert.Equal(new[] { "Watched", "1", "33.3%" }, percent.FieldValues[0]);
            Assert.Equal(new[] { "1" }, Ids(Run(profiles, percent.LinkPredefinedQuery, percent.LinkParameters[0].ToArray())));
        }

        [Fact]
        public void DecadesLeaveProfilesWithNoProductionYearOutOfThePercentages()
        {
            // Profile 3 has no production year, so each dated profile makes 50.0% rather than
            // 33.3%; rows with a count of 0 are filtered out before comparing.
            Profiles profiles = Load(Dvd("1", "", "ProductionYear='1995'") + Dvd("2", "", "ProductionYear='2005'") + Dvd("3", ""));
            QueryResults results = Run(profiles, Query(General, "Production Year", "Count profiles by decades"));
            Assert.Equal(new[] { "1990's 1 50.0%", "2000's 1 50.0%" },
                results.FieldValues.Where(r => r[1] != "0").Select(r => string.Join(" ", r)));
        }

        [Fact]
        public void AMonthOfEveryYearListsTheDatesThatItsCountHas()
        {
            // 2 has no release date
            Profiles profiles = Load(Dvd("1", "", "ReleaseDate='2001-12-15'") + Dvd("2", ""));
            // December counts 1, and its link finds only profile 1; profile 2, which has no
            // release date, is not in that list.
            QueryResults months = Run(profiles, Query(General, "DVD Release Date", "Count profiles by release month"), "0");
            int december = months.FieldValues.FindIndex(r => r[0] == "December");

            Assert.Equal("1", months.FieldValues[december][1]);
            Assert.Equal(new[] { "1" }, Ids(Run(profiles, months.LinkPredefinedQuery, months.LinkParameters[december].ToArray())));
        }

        [Fact]
        public void RatingSystemCountForALocalityWithNoProfilesIsEmpty()
        {
            Profiles profiles = Load(Dvd("1", "", "RatingSystem='MPAA' Rating='PG'"));
            // The one profile is rated under MPAA, so asking for Germany gives no rows at all.
            Assert.Empty(Run(profiles, Query(General, "Rating System", "Count profiles by rating system"), "Germany").FieldValues);
        }

        #endregion

        #region Numbers and titles

        [Fact]
        public void CollectionNumberGapsPassOverANumberWithLetters()
        {
            // The numbers 1 and 4 leave the gap 2 - 3; B7 is passed over, so no gap running up to
            // 7 is reported.
            Profiles profiles = Load(Dvd("1", "", "CollectionNumber='1'") + Dvd("2", "", "CollectionNumber='4'") + Dvd("3", "", "CollectionNumber='B7'"));
            QueryResults results = Run(profiles, Query(Tabs.PersonalInformation, "Collection Number", "Find gaps"));
            Assert.Equal("2 - 3", Assert.Single(results.FieldValues)[0]);
        }

        [Fact]
        public void DuplicateSortTitlesEachHaveTheirRow()
        {
            // Both profiles titled Same get a row each, and Other is left out; the IDs are sorted
            // because the result order is not part of the check.
            Profiles profiles = Load(Dvd("1", "", "Title='Same'") + Dvd("2", "", "Title='Other'") + Dvd("3", "", "Title='Same'"));
            QueryResults results = Run(profiles, Query(General, "Sort Title", "Find duplicate titles"));
            Assert.Equal(new[] { "1", "3" }, Ids(results).OrderBy(id => id));
            Assert.Equal(new[] { "Same", "Same" }, results.FieldValues.Select(r => r[0]));
        }

        [Fact]
        public void CoverSizeQueryLeavesOutACoverFileThatIsGone()
        {
            Profiles profiles = TestCollection.Load(TestCollection.Sample(), false);
            List<Profile> covered = profiles.FilteredProfiles().Cast<Profile>().Where(p => p.FrontCover != "").ToList();
            // The first profile with a front cover loses its file on disk before the query runs.
            File.Delete(covered[0].FrontCover);

            PredefinedQuery query = Query(Tabs.CoverScans, "Cover Scans", "<custom query>");
            // A front cover greater than 0 with the second condition on Ignore would match every
            // covered profile; the profile whose file is gone must be absent, not cause an error.
            query.RunParameters = new List<string> { "Front Cover", "Greater than", "0", "And", "Ignore", "" };
            QueryResults results = query.RunQueryProgress(ref profiles, query,
                new BackgroundWorker { WorkerReportsProgress = true }, new DoWorkEventArgs(null));

            Assert.Equal(covered.Skip(1).Select(p => p.ProfileID), Ids(results));
        }

        #endregion

        #region Discs

        // Disc sizes: 1 and 3 DVD-10, 2 DVD-14, 4 DVD-5. Side B of 1 and 2 has data but no description.
        private static readonly string Discs =
            Dvd("1", "<Disc DescriptionA='Feature' LabelB='BONUS' />") +
            Dvd("2", "<Disc DescriptionA='Feature' DualB='true' />") +
            Dvd("3", "<Disc DescriptionA='Feature' DescriptionB='Extras' LabelB='BONUS' />") +
            Dvd("4", "<Disc DescriptionA='Feature' />");

        [Fact]
        public void MissingDiscDescriptionsFindsAnEmptySideBThatHasOtherData()
        {
            // Profiles 1 and 2 have side B data (a label, a dual layer) but no DescriptionB; 3 has
            // one, and 4 has no side B at all.
            Profiles profiles = Load(Discs);
            QueryResults results = Run(profiles, Query(Tabs.Discs, "Disc Descriptions", "Missing disc descriptions"));
            Assert.Equal(new[] { "1", "2" }, Ids(results));
        }

        [Fact]
        public void ListByDiscSizeWithItsDefaultsFindsTheDvd5Profiles()
        {
            Profiles profiles = Load(Discs);
            // The defaults pick DVD-5, and by the sizes listed above only profile 4 is a DVD-5.
            QueryResults results = Run(profiles, Query(Tabs.Discs, "Dual Layered", "List by profile disc size"));
            Assert.Equal(new[] { "4" }, Ids(results));
        }

        #endregion

        [Theory]
        [InlineData(Tabs.GeneralInformation, "SRP Currency")]
        [InlineData(Tabs.PersonalInformation, "Purchase Price Currency")]
        public void CurrencyCustomQueryHeadersLineUpWithTheRow(Tabs tab, string field)
        {
            Profiles profiles = Load(Dvd("1", "",
                "SRP='12.50' SRPCurrency='8' PurchasePrice='12.50' PurchaseCurrency='8'"));
            QueryResults results = Run(profiles, Query(tab, field, "<custom query>"), "Equals", "Euro");

            // The row must line up with FieldNames, so each header's index finds its own value:
            // Euro in the field's column and the formatted 12.50 in Price.
            List<string> row = Assert.Single(results.FieldValues);
            Assert.Equal("Euro", row[results.FieldNames.IndexOf(field)]);
            Assert.Equal(Profile.FormatMoney(8, 12.5), row[results.FieldNames.IndexOf("Price")]);
        }

        /// <summary>An owned DVD profile with the given children and attributes.</summary>
        private static string Dvd(string id, string children, string attributes = "")
        {
            // The attributes are written unchanged into the start tag, so callers pass them as
            // single-quoted XML; the children go between the tags.
            return "<Profile ID='" + id + "' CollectionType='Owned' Media='DVD' " + attributes + ">" +
                children + "</Profile>";
        }

        /// <summary>A watched event of the viewer, whose last name is Lee.</summary>
        private static string Watched(string firstName)
        {
            // Every event has the same last name and time; only the first name varies.
            return "<Event Type='Watched' First='" + firstName + "' Last='Lee' Time='2020-01-01' />";
        }

        /// <summary>The profiles as loaded, with the query window's first filters: every profile shown.</summary>
        private static Profiles Load(string profiles)
        {
            return TestCollection.Load(TestCollection.Of(profiles), false);
        }

        /// <summary>The query, from fields made after the load, so its choice lists are the collection's.</summary>
        private static PredefinedQuery Query(Tabs tab, string field, string name)
        {
            return new Fields().FindFieldByName(tab, field).FindPredefinedQueryByQueryName(name);
        }

        /// <summary>Runs the query with the given parameters, or with its defaults when none are given.</summary>
        private static QueryResults Run(Profiles profiles, PredefinedQuery query, params string[] parameters)
        {
            // A query with no QueryParameters runs with the given list, empty if nothing was
            // given; otherwise a call with no parameters takes each parameter's DefaultValue in
            // order.
            query.RunParameters = parameters.Length > 0 || query.QueryParameters == null
                ? parameters.ToList()
                : query.QueryParameters.Select(p => p.DefaultValue).ToList();
            // RunParameters is set on the query object itself, so a reused query keeps its last
            // parameters until the next Run.
            return query.RunQuery(ref profiles, query);
        }

        private static IEnumerable<string> Ids(QueryResults results)
        {
            // Returns IDs in result order; callers that don't check order sort them first.
            return results.Profiles.Select(p => p.ProfileID);
        }

        /// <summary>A breakdown's rows as "value count", in order of value.</summary>
        private static IEnumerable<string> Counts(QueryResults results)
        {
            // The value comes first in each string, so sorting the strings orders the rows by
            // value, independent of the breakdown's own row order.
            return results.FieldValues.Select(r => r[0] + " " + r[1]).OrderBy(r => r);
        }
    }
}

using System.Collections.Generic;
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

        [Theory]
        [InlineData("Studios", "Count profiles by studio", "North Films")]
        [InlineData("Media Companies", "Count profiles by media company", "Quay Video")]
        public void BreakdownRowLinksToItsProfiles(string field, string breakdown, string value)
        {
            Profiles profiles = Load(Companies);
            QueryResults results = Run(profiles, Query(General, field, breakdown));

            Assert.NotNull(results.LinkPredefinedQuery);
            int row = results.FieldValues.FindIndex(r => r[results.LinkVisibleColumnIndex] == value);
            QueryResults linked = Run(profiles, results.LinkPredefinedQuery, results.LinkParameters[row].ToArray());
            Assert.Equal(new[] { "1", "2" }, Ids(linked));
        }

        [Fact]
        public void MediaCompaniesAreCountedAndOfferedApartFromStudios()
        {
            Profiles profiles = Load(Companies);

            QueryResults media = Run(profiles, Query(General, "Media Companies", "Count profiles by media company"));
            Assert.Equal(new[] { "Dock Discs 1", "Quay Video 2", "West Films 1" }, Counts(media));
            QueryResults studios = Run(profiles, Query(General, "Studios", "Count profiles by studio"));
            Assert.Equal(new[] { "North Films 2", "West Films 1" }, Counts(studios));

            PredefinedQuery individual = Query(General, "Media Companies", "Individual media company");
            Assert.Equal(new[] { "Dock Discs", "Quay Video", "West Films" }, individual.QueryParameters[2].FieldValues);
        }

        [Fact]
        public void IndividualMediaCompanyWithItsDefaultsFindsEveryProfile()
        {
            Profiles profiles = Load(Companies);
            QueryResults results = Run(profiles, Query(General, "Media Companies", "Individual media company"));
            Assert.Equal(new[] { "1", "2", "3" }, Ids(results));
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
            Profiles profiles = Load(Discs);
            QueryResults results = Run(profiles, Query(Tabs.Discs, "Disc Descriptions", "Missing disc descriptions"));
            Assert.Equal(new[] { "1", "2" }, Ids(results));
        }

        [Fact]
        public void ListByDiscSizeWithItsDefaultsFindsTheDvd5Profiles()
        {
            Profiles profiles = Load(Discs);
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

            List<string> row = Assert.Single(results.FieldValues);
            Assert.Equal("Euro", row[results.FieldNames.IndexOf(field)]);
            Assert.Equal(Profile.FormatMoney(8, 12.5), row[results.FieldNames.IndexOf("Price")]);
        }

        /// <summary>An owned DVD profile with the given children and attributes.</summary>
        private static string Dvd(string id, string children, string attributes = "")
        {
            return "<Profile ID='" + id + "' CollectionType='Owned' Media='DVD' " + attributes + ">" +
                children + "</Profile>";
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
            query.RunParameters = parameters.Length > 0 || query.QueryParameters == null
                ? parameters.ToList()
                : query.QueryParameters.Select(p => p.DefaultValue).ToList();
            return query.RunQuery(ref profiles, query);
        }

        private static IEnumerable<string> Ids(QueryResults results)
        {
            return results.Profiles.Select(p => p.ProfileID);
        }

        /// <summary>A breakdown's rows as "value count", in order of value.</summary>
        private static IEnumerable<string> Counts(QueryResults results)
        {
            return results.FieldValues.Select(r => r[0] + " " + r[1]).OrderBy(r => r);
        }
    }
}

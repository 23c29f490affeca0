using System;
using System.Linq;
using System.Windows.Forms;
using Cyretix.DatabaseQuery.Properties;
using Xunit;

namespace Cyretix.DatabaseQuery.Tests
{
    /// <summary>The plug-in as the stand-in host loads it: its window, the load and the keys.</summary>
    public class PluginTests
    {
        /// <summary>
        /// Runs once with and once without cast and crew, so the Cast dictionary and the Cast tab's
        /// Run button are checked in both states.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void BeginLoadsTheCollectionWithOrWithoutCastAndCrew(bool castCrew)
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                // PluginSession found the host window on its own among the open forms, so Same
                // proves the query window holds a reference to that very window.
                Assert.Same(session.HostWindow, session.Window.HostWindow);
                session.Begin(castCrew);

                // The profile count does not depend on the choice: 8 either way.
                Assert.Equal(8, session.Window.Profiles.Count);
                // The key is present only when cast and crew were loaded.
                Assert.Equal(castCrew, session.Window.Profiles.Cast.ContainsKey("[first]Maria[middle][last]Holm[birthyear](1972)"));
                // Without cast and crew the Cast tab has nothing to query, so its Run button is
                // expected to be disabled.
                Assert.Equal(castCrew, PluginSession.Field<Button>(session.SelectTab(Tabs.Cast), "btnRun").Enabled);
            }
        }

        [Fact]
        public void CancelStopsALoad()
        {
            // 2000 profiles, each with only an ID and a Title, give a load that is still running
            // when Cancel is pressed right after Begin.
            string profiles = string.Concat(Enumerable.Range(1, 2000).Select(i => "<Profile ID=\"" + i + "\" Title=\"Title " + i + "\" />"));
            using (var session = new PluginSession(TestCollection.Of(profiles)))
            {
                // Armed before Begin, because the box shown after cancelling is modal; canceled
                // turns true once its OK button has been pressed.
                Func<bool> canceled = PluginSession.AnswerMessageBox("OK");
                PluginSession.Field<Button>(session.Window, "btnBegin").PerformClick();
                PluginSession.Field<Button>(session.Window, "btnCancel").PerformClick();
                // Begin waits for the load to end
                Assert.False(PluginSession.Field<Button>(session.Window, "btnBegin").Enabled);
                // Pumping lets the load end, the box show and the timer press OK.
                PluginSession.Pump(canceled);

                // After a cancelled load the profiles are not marked as loaded, and Begin is
                // enabled again.
                Assert.False(session.Window.ProfilesLoaded);
                Assert.True(PluginSession.Field<Button>(session.Window, "btnBegin").Enabled);
            }
        }

        [Fact]
        public void KeysReachTheQueryWindowsHandlers()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                // Enter presses Begin before the load
                Assert.True(session.Press(Keys.Enter));
                // Enter started the load, so the test waits for it as Begin(bool) would.
                PluginSession.Pump(() => session.Window.ProfilesLoaded);

                // Two runs on one tab make two steps to move between: Alt+Left goes back to the
                // first query and Alt+Right forward to the second, as the combo box text shows.
                QueryControl queryControl = session.Run(Tabs.GeneralInformation, "Country of Origin", "Count profiles by country of origin");
                session.Run(Tabs.GeneralInformation, "Country of Origin", "Profiles missing country of origin");
                ComboBox queries = PluginSession.Field<ComboBox>(queryControl, "cboPredefinedQueries");
                Assert.True(session.Press(Keys.Alt | Keys.Left));
                Assert.Equal("Count profiles by country of origin", queries.Text);
                Assert.True(session.Press(Keys.Alt | Keys.Right));
                Assert.Equal("Profiles missing country of origin", queries.Text);

                // Returns to the count query, whose grid has more than one row, before moving
                // inside the grid.
                session.Press(Keys.Alt | Keys.Left);
                // The cursor is placed over the grid before Down is pressed; starting from the
                // first row, Down is expected to make row index 1 current.
                Cursor.Position = queryControl.Grid.PointToScreen(new System.Drawing.Point(10, queryControl.Grid.Height / 2));
                Assert.True(session.Press(Keys.Down));
                Assert.Equal(1, queryControl.Grid.CurrentRow.Index);

                // Tab is handled, and focus stays inside the query control.
                Assert.True(session.Press(Keys.Tab));
                Assert.True(queryControl.ContainsFocus);
            }
        }

        [Fact]
        public void SummaryShowsCountsRunningTimeByWatchedStatePricesByCurrencyAndRecentTitles()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                // HideMoney is a user setting shared by every test; setting it to false lets the
                // SRP total below be compared with a formatted amount.
                Settings.Default.HideMoney = false;
                session.Begin(false);
                Func<string, string> label = name => PluginSession.Field<Label>(session.Window, name).Text;

                // Of the 8 profiles, 5 are standard, 1 is a box set and 2 are children: 5 + 1 + 2
                // = 8.
                Assert.Equal(new[] { "8", "5", "1", "2" }, new[] { label("lblProfilesTotal"), label("lblStandardTotal"), label("lblBoxsetTotal"), label("lblChildTotal") });
                Assert.Equal("778 minutes or", label("lblRuntimeTotal"));
                // Choosing Watched narrows the running time total from 778 minutes to 469.
                PluginSession.Field<ComboBox>(session.Window, "cboWatched").SelectedItem = "Watched";
                Assert.Equal("469 minutes or", label("lblRuntimeTotal"));

                // The expected SRP total is built with Profile.FormatMoney for currency value 8,
                // so it matches the label's formatting.
                PluginSession.Field<ComboBox>(session.Window, "cboCurrencies").SelectedItem = new Currencies().GetValue(8);
                Assert.Equal(Profile.FormatMoney(8, 19.99), label("lblSRPTotal"));
                Assert.Equal("75.0%", label("lblPercentTotal"));

                // Each recent list is a set of titles joined by Environment.NewLine; the watched
                // list's second line is checked as well.
                Assert.StartsWith("Night Train", label("lblRecentPurchasesTitles"));
                Assert.StartsWith("Night Train" + Environment.NewLine + "The Silent Harbor", label("lblRecentWatchedTitles"));
            }
        }

        [Fact]
        public void EachQueryTabOffersItsFieldsAndRunsAQuery()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(true);
                // Skip(1) leaves out the first Tabs value; every other tab must offer at least one
                // field.
                foreach (Tabs tab in Enum.GetValues(typeof(Tabs)).Cast<Tabs>().Skip(1))
                    Assert.NotEmpty(PluginSession.Field<ComboBox>(session.SelectTab(tab), "cboFields").Items);

                QueryControl queryControl = session.Run(Tabs.GeneralInformation, "Country of Origin", "Count profiles by country of origin");

                // Row 0 of Rows holds the visible headers; in the data rows, 5 of the 8 profiles
                // give 62.5%.
                Assert.Equal("Country of Origin|Count|Percentage", PluginSession.Rows(queryControl.Grid)[0]);
                Assert.Contains("United States|5|62.5%", PluginSession.Rows(queryControl.Grid));
            }
        }
    }
}

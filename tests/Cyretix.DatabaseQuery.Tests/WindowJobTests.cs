/*
 * Drives the query window through a PluginSession loaded from a copy of the sample collection,
 * clicking toolbar buttons and Summary tab context-menu items and checking the grid rows and
 * Summary labels that follow. Dialogs are handled by callbacks registered with
 * PluginSession.WhenShown before the click that opens them, and message boxes by AnswerMessageBox
 * before the action that raises them. Grid rows are compared as the pipe-joined cell text that
 * PluginSession.Rows returns, header first. Each test disposes its session through using.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cyretix.DVDProfilerControls;
using Xunit;

namespace Cyretix.DatabaseQuery.Tests
{
    /// <summary>The query window's toolbar and the Summary tab's context menu.</summary>
    public class WindowJobTests
    {
        /// <summary>
        /// Two queries run on the same tab make a history of two, so one step back reaches its
        /// start and one step forward its end; the sample's eight profiles give 5 of 8 = 62.5% and
        /// 3 of 8 = 37.5%.
        /// </summary>
        [Fact]
        public void PreviousAndNextQueryStepThroughTheTabsQueryHistory()
        {
            using (var session = Loaded())
            {
                QueryControl queryControl = session.Run(Tabs.GeneralInformation, "Country of Origin", "Count profiles by country of origin");
                session.Run(Tabs.GeneralInformation, "Title", "Count profiles by first letter of title");
                // The combo box shows which predefined query the history step restored.
                ComboBox queries = PluginSession.Field<ComboBox>(queryControl, "cboPredefinedQueries");

                Tool(session, "tsbPrevious").PerformClick();
                Assert.Equal("Count profiles by country of origin", queries.Text);
                Assert.Contains("United States|5|62.5%", PluginSession.Rows(queryControl.Grid));
                // With only two entries, Previous is disabled once the first is shown, and Next
                // likewise at the second.
                Assert.False(Tool(session, "tsbPrevious").Enabled);

                Tool(session, "tsbNext").PerformClick();
                Assert.Equal("Count profiles by first letter of title", queries.Text);
                Assert.Contains("H's|3|37.5%", PluginSession.Rows(queryControl.Grid));
                Assert.False(Tool(session, "tsbNext").Enabled);
            }
        }

        /// <summary>
        /// A filter changed from either place applies to both the query grid and the Summary
        /// counts.
        /// </summary>
        [Fact]
        public void ChangeFilterNarrowsTheSummaryAndTheQueryResults()
        {
            using (var session = Loaded())
            {
                // Unchecking Wishlist removes one profile, leaving 7 of 8.
                ChangeFilter(SummaryMenu(session, "changeFiltersToolStripMenuItem"), "chkWishlist");
                Assert.Equal("7 of 8", Profiles(session));

                QueryControl queryControl = session.Run(Tabs.GeneralInformation, "Country of Origin", "Count profiles by country of origin");
                // With Wishlist and Owned both unchecked two profiles remain, one from each
                // country, so each row is 1 of 2 = 50.0%; the Summary then reads 2 of 8.
                ChangeFilter(Tool(session, "tsbFilter"), "chkOwned");
                Assert.Equal(new[] { "Country of Origin|Count|Percentage", "Germany|1|50.0%", "United Kingdom|1|50.0%" },
                    PluginSession.Rows(queryControl.Grid));
                session.SelectTab(Tabs.Summary);
                Assert.Equal("2 of 8", Profiles(session));
            }
        }

        [Fact]
        public void ClearAllFiltersBringsTheWholeCollectionBack()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                // Set before Begin, so the window loads with owned profiles already filtered out
                // and the Summary starts at 3 of 8.
                Properties.Settings.Default.FilterOwned = CheckState.Unchecked;
                session.Begin(false);
                Assert.Equal("3 of 8", Profiles(session));
                SummaryMenu(session, "clearAllFiltersToolStripMenuItem").PerformClick();
                Assert.Equal("8 of 8", Profiles(session));

                // Set on the loaded profiles directly, so the query runs filtered and the
                // whole-collection United States row is absent until Clear All Filters.
                session.Window.Profiles.FilterOwned = CheckState.Unchecked;
                QueryControl queryControl = session.Run(Tabs.GeneralInformation, "Country of Origin", "Count profiles by country of origin");
                Assert.DoesNotContain("United States|5|62.5%", PluginSession.Rows(queryControl.Grid));
                Tool(session, "tsbClearAllFilters").PerformClick();
                Assert.Contains("United States|5|62.5%", PluginSession.Rows(queryControl.Grid));
            }
        }

        /// <summary>
        /// Adding one profile on disk and refreshing counts it under United States, turning 5 of 8
        /// into 6 of 9 = 66.7%; restoring the file and refreshing again returns the Summary to 8 of
        /// 8.
        /// </summary>
        [Fact]
        public void RefreshDataFollowsProfilesAddedAndRemovedOnDisk()
        {
            using (var session = Loaded())
            {
                string file = session.Api.FileName;
                string sample = File.ReadAllText(file);
                QueryControl queryControl = session.Run(Tabs.GeneralInformation, "Country of Origin", "Count profiles by country of origin");

                // Step 1 gives the first rewrite a write time one minute ahead, and step 2 at the
                // restore is later again, so each change has a write time different from the one
                // before it.
                Rewrite(file, sample.Replace("</Collection>", "<Profile ID=\"099\" Title=\"Harbor Fog\" CollectionType=\"Owned\" CountryOfOrigin=\"0\" /></Collection>"), 1);
                List<string> added = Refresh(Tool(session, "tsbRefreshData"));
                Assert.Equal(new[] { "Added: Harbor Fog" }, added);
                Assert.Contains("United States|6|66.7%", PluginSession.Rows(queryControl.Grid));

                Rewrite(file, sample, 2);
                session.SelectTab(Tabs.Summary);
                // The second refresh goes through the Summary menu, so the tab is selected first.
                List<string> deleted = Refresh(SummaryMenu(session, "refreshDataToolStripMenuItem"));
                Assert.Equal(new[] { "Deleted: Harbor Fog" }, deleted);
                Assert.Equal("8 of 8", Profiles(session));
            }
        }

        [Fact]
        public void ReloadAllDataAsksThenReturnsToBeginAndLoadsTheCollectionAgain()
        {
            using (var session = Loaded())
            {
                string file = session.Api.FileName;
                Rewrite(file, File.ReadAllText(file).Replace("Title=\"Starfall\"", "Title=\"Starfall Redux\""), 1);
                // The answer is queued before the click because the confirmation box appears
                // during it; Cancel leaves the loaded profiles in place.
                PluginSession.AnswerMessageBox("Cancel");
                Tool(session, "tsbReloadAllData").PerformClick();
                Assert.True(session.Window.ProfilesLoaded);

                PluginSession.AnswerMessageBox("OK");
                Tool(session, "tsbReloadAllData").PerformClick();
                // OK unloads the profiles, shows the Begin button and hides the query toolbar, and
                // Begin then reads the edited file, so the renamed title appears.
                Assert.False(session.Window.ProfilesLoaded);
                Assert.True(PluginSession.Field<Button>(session.Window, "btnBegin").Visible);
                Assert.False(PluginSession.Field<ToolStrip>(session.Window, "queryToolStrip").Visible);
                session.Begin(false);
                Assert.Contains(session.Window.Profiles, p => p.Title == "Starfall Redux");

                PluginSession.AnswerMessageBox("OK");
                SummaryMenu(session, "reloadAllDataToolStripMenuItem").PerformClick();
                Assert.False(session.Window.ProfilesLoaded);
                // The Summary menu's item unloads the same way and leaves Begin enabled for
                // another load.
                Assert.True(PluginSession.Field<Button>(session.Window, "btnBegin").Enabled);
            }
        }

        [Fact]
        public void ChangeFontAppliesTheChosenFont()
        {
            using (var session = Loaded())
            {
                QueryControl queryControl = session.Run(Tabs.GeneralInformation, "Country of Origin", "Count profiles by country of origin");
                // ChooseFont takes the family after the current one, so the chosen font always
                // differs from the window's and the change can be seen.
                string family = ChooseFont(session, Tool(session, "tsbFont"), "14");
                Assert.Equal(family + " 14", session.Window.Font.Name + " " + session.Window.Font.Size);
                // The result grid takes the window's font rather than a separate one.
                Assert.Equal(session.Window.Font, queryControl.Grid.Font);

                session.SelectTab(Tabs.Summary);
                family = ChooseFont(session, SummaryMenu(session, "changeFontToolStripMenuItem"), "10");
                Label title = PluginSession.Field<Label>(session.Window, "lblTitleProfiles");
                Assert.Equal(family + " 10", title.Font.Name + " " + title.Font.Size);
            }
        }

        [Fact]
        public void OptionsOkAppliesTheChangedSetting()
        {
            using (var session = Loaded())
            {
                // After the option is toggled the first-letter counts change, so T's rises to 3 of
                // 8 = 37.5%.
                QueryControl queryControl = session.Run(Tabs.GeneralInformation, "Title", "Count profiles by first letter of title");
                ChangeOption(Tool(session, "tsbOptions"), "chkAppendTitleArticles");
                Assert.Contains("T's|3|37.5%", PluginSession.Rows(queryControl.Grid));

                session.SelectTab(Tabs.Summary);
                Label srp = PluginSession.Field<Label>(session.Window, "lblSRPTotal");
                // With money hidden the SRP total shows "---"; toggling chkHideMoney shows the
                // formatted sum of the four prices.
                Assert.Equal("---", srp.Text);
                ChangeOption(SummaryMenu(session, "optionsToolStripMenuItem"), "chkHideMoney");
                Assert.Equal(Profile.FormatMoney(0, 24.98 + 34.99 + 19.99 + 49.99), srp.Text);
            }
        }

        [Fact]
        public void CopyPutsTheSelectedResultsOnTheClipboard()
        {
            using (var session = Loaded())
            {
                QueryControl queryControl = session.Run(Tabs.GeneralInformation, "Country of Origin", "Count profiles by country of origin");
                queryControl.Grid.SelectAll();
                Tool(session, "tsbCopy").PerformClick();

                // The grid's visible columns are its last three
                IEnumerable<string> copied = Clipboard.GetText().Split(new[] { Environment.NewLine }, StringSplitOptions.None)
                    .Select(line => string.Join("|", line.Split('\t').Skip(line.Split('\t').Length - 3)));
                // Equality needs the clipboard to hold the header line and every row in grid
                // order; with StringSplitOptions.None a trailing newline would add an empty line
                // and fail the comparison.
                Assert.Equal(PluginSession.Rows(queryControl.Grid), copied);
            }
        }

        /// <summary>
        /// A session already past Begin, with the sample's eight profiles loaded.
        /// </summary>
        private static PluginSession Loaded()
        {
            var session = new PluginSession(TestCollection.Sample());
            session.Begin(false);
            return session;
        }

        private static ToolStripButton Tool(PluginSession session, string name)
        {
            // Toolbar buttons are found by their field names on the window.
            return PluginSession.Field<ToolStripButton>(session.Window, name);
        }

        /// <summary>The item of the context menu that the Summary tab page shows.</summary>
        private static ToolStripItem SummaryMenu(PluginSession session, string name)
        {
            var tabs = PluginSession.Field<GradientTabControl>(session.Window, "tabControl1");
            // The enum value is used as the tab page index, so it must match the page order.
            return tabs.TabPages[(int)Tabs.Summary].ContextMenuStrip.Items[name];
        }

        /// <summary>The Summary's filtered and total profile counts.</summary>
        private static string Profiles(PluginSession session)
        {
            return PluginSession.Field<Label>(session.Window, "lblProfiles").Text + " of " +
                   PluginSession.Field<Label>(session.Window, "lblProfilesTotal").Text;
        }

        /// <summary>Opens the Filter dialog with the item, unchecks the box and presses OK.</summary>
        private static void ChangeFilter(ToolStripItem item, string checkBox)
        {
            // Registered before the click, since the click shows the dialog and the callback must
            // be waiting to answer it.
            PluginSession.WhenShown<Filter>(filter =>
            {
                PluginSession.Field<CheckBox>(filter, checkBox).Checked = false;
                PluginSession.Field<Button>(filter, "btnOK").PerformClick();
            });
            item.PerformClick();
        }

        /// <summary>Opens the Options dialog with the item, toggles the box and presses OK.</summary>
        private static void ChangeOption(ToolStripItem item, string checkBox)
        {
            PluginSession.WhenShown<Options>(options =>
            {
                CheckBox box = PluginSession.Field<CheckBox>(options, checkBox);
                // Toggled rather than set, so the test changes the setting whatever its default.
                box.Checked = !box.Checked;
                PluginSession.Field<Button>(options, "btnOK").PerformClick();
            });
            item.PerformClick();
        }

        /// <summary>
        /// Opens the Refresh Data dialog with the item, presses Refresh, answers its message and
        /// closes it; the result is what the dialog listed.
        /// </summary>
        private static List<string> Refresh(ToolStripItem item)
        {
            var listed = new List<string>();
            PluginSession.WhenShown<RefreshData>(refreshData =>
            {
                // Queued before Refresh is pressed, because pressing it raises the message box.
                PluginSession.AnswerMessageBox("OK");
                PluginSession.Field<Button>(refreshData, "btnRefresh").PerformClick();
                // The list is read before Close, while the dialog still holds the refresh results.
                listed.AddRange(PluginSession.Field<ListBox>(refreshData, "listBox1").Items.Cast<string>());
                PluginSession.Field<Button>(refreshData, "btnClose").PerformClick();
            });
            item.PerformClick();
            return listed;
        }

        /// <summary>
        /// Opens the font dialog with the item, chooses the family after the current one and the
        /// size, and presses OK; the result is the family chosen.
        /// </summary>
        private static string ChooseFont(PluginSession session, ToolStripItem item, string size)
        {
            FontDialog dialog = PluginSession.Field<FontDialog>(session.Window, "fontDialog1");
            string family = null;
            // The font dialog's window is matched by its type name, but its list boxes are read
            // from the FontDialog component itself.
            PluginSession.WhenShown<Form>(f => f.GetType().Name == "DialogForm", form =>
            {
                ListBox families = PluginSession.Field<ListBox>(dialog, "fontListBox");
                // The modulo wraps the last family back to the first, and an unselected index of
                // -1 becomes 0, so any list with two or more families yields a change.
                families.SelectedIndex = (families.SelectedIndex + 1) % families.Items.Count;
                family = (string)families.SelectedItem;
                // The size is a string and must match one of the size list's items.
                PluginSession.Field<ListBox>(dialog, "fontsizeListBox").SelectedItem = size;
                form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            });
            item.PerformClick();
            return family;
        }

        /// <summary>Writes the collection file, with a write time of its own for the host to notice.</summary>
        private static void Rewrite(string file, string text, int step)
        {
            File.WriteAllText(file, text);
            File.SetLastWriteTimeUtc(file, DateTime.UtcNow.AddMinutes(step));
        }
    }
}

/*
 * Runs end-to-end checks of the query tabs over the sample collection. Each test opens a
 * PluginSession, loads the profiles with Begin and then works the QueryControl's private controls
 * through reflection as a person would: it picks a tab, field and query, fills the numbered
 * parameter controls and presses Run. The grid is then read back as "cell|cell" rows. Modal
 * dialogs and message boxes are answered by timers that are set up before the click that opens
 * them, and the flags that those timers return tell afterwards whether the dialog was seen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Cyretix.DatabaseQuery.Properties;
using HostStandIn;
using Xunit;

namespace Cyretix.DatabaseQuery.Tests
{
    /// <summary>
    /// The query tabs' jobs as a person does them in the plug-in that the stand-in host loaded: a
    /// custom query's parameters, a link's drill-down, View Columns, Select All and Copy, Save
    /// (flag set), Edit Profile, Jump to Title and Parent, Find Person, Previous and Next Query.
    /// </summary>
    public class QueryTabJobTests
    {
        // The sample collection's profiles that these tests pick
        private const string SilentHarbor = "012345678905";
        private const string HarborCollection = "056789012349";
        private const string HarborLights = "067890123450";
        /// <summary>
        /// The grid's Profile ID column shows these twelve digits grouped, so HarborStorm appears
        /// there as "0 78901 23456 1".
        /// </summary>
        private const string HarborStorm = "078901234561";

        [Fact]
        public void CustomQueryRunsWithTheParametersFilledIn()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                QueryControl queryControl = session.Tab(Tabs.GeneralInformation, "Title", "<custom query>");
                // For a custom query on Title, Param0 is the operator combo, Param1 the value text
                // box and Param2 the Ignore Case check box, as the lines below use them.
                Assert.Equal("Find all profiles where: Title", Parameters(queryControl).Controls["Label0"].Text);

                Param<ComboBox>(queryControl, 0).SelectedItem = "Regular Expression";
                // With Regular Expression and Ignore Case on, the alternation "storm|lights"
                // matches two titles, and the results label reports that count.
                Param<TextBox>(queryControl, 1).Text = "storm|lights";
                Param<CheckBox>(queryControl, 2).Checked = true;
                Run(queryControl);

                Assert.Equal(new[]
                {
                    "Title|Production Year|Media Type",
                    "Harbor Lights|2001|DVD",
                    "Harbor Storm|2003|DVD",
                }, PluginSession.Rows(queryControl.Grid));
                Assert.Equal("2 profiles match that criteria.", PluginSession.Field<Label>(queryControl, "lblResults").Text);

                // Case counts once Ignore Case is cleared
                Param<CheckBox>(queryControl, 2).Checked = false;
                Run(queryControl);
                // With case counted the lowercase pattern matches none of the capitalised titles,
                // and the grid is emptied rather than left with the earlier two rows.
                Assert.Equal("No matching profiles found.", PluginSession.Field<Label>(queryControl, "lblResults").Text);
                Assert.Equal(0, queryControl.Grid.Rows.Count);

                // A custom query whose value is picked from a list
                session.Tab(Tabs.GeneralInformation, "Country of Origin", "<custom query>");
                // The field change rebuilds the parameters, so Param1 is now a ComboBox of values
                // and no longer a TextBox; the earlier queryControl reference is still used, which
                // relies on the tab keeping one query control.
                Param<ComboBox>(queryControl, 0).SelectedItem = "Not equal to";
                Param<ComboBox>(queryControl, 1).SelectedItem = "United States";
                Run(queryControl);
                // Not equal to United States leaves the three profiles from other countries, and
                // the Country of Origin column follows the three default columns.
                Assert.Equal(new[]
                {
                    "Title|Production Year|Media Type|Country of Origin",
                    "Clockmaker's Daughter, The|2019|DVD|Canada",
                    "Mistral|2004|HD DVD|United Kingdom",
                    "Night Train|2012|Ultra HD|Germany",
                }, PluginSession.Rows(queryControl.Grid));
            }
        }

        /// <summary>
        /// The parameter layout differs by field, so each row gives the index of the operator combo
        /// and of the pattern text box: on Cast Name the operator is Param1, and on Location &amp;
        /// Slot it is Param2 with its option captioned Regex.
        /// </summary>
        [Theory]
        [InlineData(Tabs.GeneralInformation, "Title", "<custom query>", 0, "Regular Expression", 1)]
        [InlineData(Tabs.Other, "Super Search", "Super Search", 0, "Regular Expression", 1)]
        [InlineData(Tabs.Cast, "Name", "<custom query>", 1, "Regular Expression", 2)]
        [InlineData(Tabs.Cast, "Role", "<custom query>", 0, "Regular Expression", 1)]
        [InlineData(Tabs.Discs, "Disc Labels", "<custom query>", 0, "Regular Expression", 1)]
        [InlineData(Tabs.PersonalInformation, "Location & Slot", "<custom query>", 2, "Regex", 3)]
        public void APatternThatDoesNotParseIsReportedAndShowsNoData(Tabs tab, string field, string query, int op, string regex, int text)
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                // Cast and crew are loaded so that the Cast tab's fields have data to search.
                session.Begin(true);
                QueryControl queryControl = session.Tab(tab, field, query);
                Param<ComboBox>(queryControl, op).SelectedItem = regex;
                // A first run with "." matches, so the grid holds rows that the failed run below
                // must not leave on show.
                Param<TextBox>(queryControl, text).Text = ".";
                Run(queryControl);

                // The earlier run's rows are not shown for the pattern that does not parse
                Param<TextBox>(queryControl, text).Text = "harbor(";
                // Set up before Run because the message box is modal: PerformClick does not return
                // until the timer has pressed OK inside the box's message loop.
                Func<bool> told = PluginSession.AnswerMessageBox("OK");
                Run(queryControl);

                Assert.True(told());
                // "harbor(" has an unclosed group and does not parse, so the label reads No data
                // selected and gives no match count.
                Assert.Equal("No data selected.", PluginSession.Field<Label>(queryControl, "lblResults").Text);
            }
        }

        [Fact]
        public void ClickingABreakdownLinkRunsTheLinkedQuery()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                QueryControl queryControl = session.Tab(Tabs.GeneralInformation, "Country of Origin", "Count profiles by country of origin");
                Run(queryControl);
                DataGridView grid = queryControl.Grid;
                DataGridViewCell link = Cell(grid, "Country of Origin", "United States");
                // In a count-by breakdown the value cells are link cells; Click below sends the
                // mouse down, up and click at the centre of the link's content.
                Assert.IsType<DataGridViewLinkCell>(link);

                Click(grid, link);

                // The drill-down switches to the custom query, fills its operator and value from
                // the clicked row and runs it at once.
                Assert.Equal("<custom query>", PluginSession.Field<ComboBox>(queryControl, "cboPredefinedQueries").Text);
                Assert.Equal("Equals", Param<ComboBox>(queryControl, 0).Text);
                Assert.Equal("United States", Param<ComboBox>(queryControl, 1).Text);
                // The five United States profiles come back listed by title, with a leading The
                // moved to the end; The Harbor Collection has no production year and shows 0.
                Assert.Equal(new[]
                {
                    "Title|Production Year|Media Type|Country of Origin",
                    "Harbor Collection, The|0|DVD|United States",
                    "Harbor Lights|2001|DVD|United States",
                    "Harbor Storm|2003|DVD|United States",
                    "Silent Harbor, The|1998|DVD|United States",
                    "Starfall|2015|Blu-ray|United States",
                }, PluginSession.Rows(grid));
                Assert.Equal("5 profiles match that criteria.", PluginSession.Field<Label>(queryControl, "lblResults").Text);
            }
        }

        [Fact]
        public void TickingAColumnInViewColumnsAddsItToTheGrid()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                QueryControl queryControl = HarborTitles(session);
                ToolStripMenuItem viewColumns = MenuItem(queryControl, "viewColumnsToolStripMenuItem");
                ToolStripMenuItem profileID = (ToolStripMenuItem)viewColumns.DropDownItems["profileIDToolStripMenuItem"];
                Assert.True(viewColumns.Enabled);
                Assert.False(profileID.Checked);

                // Row 0 is pressed first so that a row is current when the menu's items are
                // enabled.
                ShowMenu(queryControl, 0);
                // The unchecked item becomes checked and adds a visible Profile ID column after
                // the three default ones; the grid then reads as five lines, the header plus four
                // titles.
                profileID.PerformClick();

                Assert.True(profileID.Checked);
                List<string> rows = PluginSession.Rows(queryControl.Grid);
                Assert.Equal("Title|Production Year|Media Type|Profile ID", rows[0]);
                Assert.Contains("Harbor Storm|2003|DVD|0 78901 23456 1", rows);
                Assert.Equal(5, rows.Count);

                // Ticked again, it goes
                profileID.PerformClick();
                // A second click on the checked item hides the column again, leaving only the
                // three default headers.
                Assert.Equal("Title|Production Year|Media Type", PluginSession.Rows(queryControl.Grid)[0]);
            }
        }

        [Fact]
        public void SelectAllRowsAndCopyPutTheGridOnTheClipboard()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                QueryControl queryControl = HarborTitles(session);
                DataGridView grid = queryControl.Grid;
                // After a run exactly one row is selected, so Select All must raise the selection
                // count from 1 to every row.
                Assert.Single(grid.SelectedRows.Cast<DataGridViewRow>());

                ShowMenu(queryControl, 0);
                MenuItem(queryControl, "selectAllRowsToolStripMenuItem").PerformClick();
                Assert.Equal(grid.Rows.Count, grid.SelectedRows.Count);

                // Cleared first so that any text read back can only come from this Copy.
                Clipboard.Clear();
                // Opened without a row, so no right-button press is sent that could change the
                // all-rows selection before Copy.
                ShowMenu(queryControl);
                MenuItem(queryControl, "copyDataToClipboardToolStripMenuItem").PerformClick();

                // The clipboard, read back through Mono's X clipboard: the headers, then a line per
                // row, tab-separated, behind the empty row header cell. Mono's grid copies the hidden
                // Results Index column too, which .NET leaves out, so hidden columns are dropped here.
                List<DataGridViewColumn> columns = grid.Columns.Cast<DataGridViewColumn>().ToList();
                // Blank lines are dropped and each line's first cell, the row header, is skipped.
                // When a line has one cell for each grid column, hidden or not, the hidden
                // columns' cells are removed, so the result can be compared with Rows.
                List<string> copied = Clipboard.GetText().Split(new[] { "\r\n", "\n" }, StringSplitOptions.None)
                    .Where(line => line.Length > 0)
                    .Select(line => line.Split('\t').Skip(1).ToList())
                    .Select(cells => string.Join("|", cells.Count == columns.Count ? cells.Where((c, i) => columns[i].Visible) : cells))
                    .ToList();
                Assert.Equal(PluginSession.Rows(grid), copied);
                // copied[0] is the header line, so copied[1] is the first data row, The Harbor
                // Collection.
                Assert.Equal("Harbor Collection, The|0|DVD", copied[1]);
            }
        }

        [Fact]
        public void SaveWritesTheResultsProfileIDsToAFlagSetFile()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                QueryControl queryControl = HarborTitles(session);
                Button save = PluginSession.Field<Button>(queryControl, "btnSave");
                Assert.True(save.Enabled);
                // The flag set is written beside the collection file, so its path is known for
                // reading it back once the dialog has closed.
                string flagSet = Path.Combine(Path.GetDirectoryName(session.Api.FileName), "Harbor.lst");

                // Mono's SaveFileDialog shows a form of its own: its file name is typed and its
                // Save button pressed.
                SaveFileDialog dialog = PluginSession.Field<SaveFileDialog>(queryControl, "saveFileDialog1");
                // CommonDialog's private form is fetched so that WhenVisible can wait until that
                // form is actually on screen.
                Form dialogForm = (Form)typeof(CommonDialog).GetField("form", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                string title = null;
                // The dialog is modal, so this watcher is set up before Save is pressed. The title
                // is captured inside the callback, while the form is still showing.
                Func<bool> saved = WhenVisible(dialogForm, () =>
                {
                    title = dialogForm.Text;
                    DialogField<ComboBox>(dialog, "fileNameComboBox").Text = flagSet;
                    DialogField<Button>(dialog, "openSaveButton").PerformClick();
                });
                // Save blocks inside the dialog until the timer has typed the file name and
                // pressed the dialog's Save button.
                save.PerformClick();

                Assert.True(saved());
                Assert.Equal("Save Flag Set", title);
                // One profile ID a line, in the order the query found them (the collection's)
                Assert.Equal(new[] { SilentHarbor, HarborCollection, HarborLights, HarborStorm }, File.ReadAllLines(flagSet));
            }
        }

        [Fact]
        public void EditProfileChangesTheTitleInTheGridAndTheCollectionFile()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                QueryControl queryControl = HarborTitles(session);
                DataGridView grid = queryControl.Grid;
                // Making Harbor Storm's title cell current chooses which profile Edit Profile
                // opens.
                grid.CurrentCell = Cell(grid, "Title", "Harbor Storm");

                // The stand-in's edit dialog, as a person fills it in
                string shownTitle = null;
                // The host's edit dialog is modal, so the callback records the title it was opened
                // with, replaces it and presses OK from inside the dialog's loop.
                Func<bool> edited = PluginSession.WhenShown<EditForm>(form =>
                {
                    TextBox title = PluginSession.Field<TextBox>(form, "_title");
                    shownTitle = title.Text;
                    title.Text = "Harbor Storm Returns";
                    form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                });
                PluginSession.Field<Button>(queryControl, "btnEditProfile").PerformClick();

                Assert.True(edited());
                Assert.Equal("Harbor Storm", shownTitle);
                // An accepted edit shows the new title in the grid, keeps the edited row current,
                // moves the host's selection to that profile and writes the new Title attribute to
                // the collection file.
                Assert.Contains("Harbor Storm Returns|2003|DVD", PluginSession.Rows(grid));
                Assert.Equal("Harbor Storm Returns", grid.CurrentRow.Cells[FirstVisible(grid).Index].Value);
                Assert.Equal(HarborStorm, session.Api.SelectedProfileID);
                XElement saved = XDocument.Load(session.Api.FileName).Root.Elements("Profile").Single(p => (string)p.Attribute("ID") == HarborStorm);
                Assert.Equal("Harbor Storm Returns", (string)saved.Attribute("Title"));
                Assert.Equal("Harbor Storm Returns", HostList(session).SelectedItems[0].Text);

                // Edit Profile... on the context menu, with the edit dialog set on the API, canceled
                session.Api.EditDialog = dvd => { dvd.SetTitle("Not Saved"); return false; };
                // The menu opens over the current row so that its Edit Profile item is enabled.
                ShowMenu(queryControl, grid.CurrentRow.Index);
                MenuItem(queryControl, "editProfileToolStripMenuItem").PerformClick();
                // The dialog changes the title but returns false, meaning not accepted, so neither
                // the grid nor the collection file may show "Not Saved".
                Assert.Contains("Harbor Storm Returns|2003|DVD", PluginSession.Rows(grid));
                Assert.DoesNotContain("Not Saved", File.ReadAllText(session.Api.FileName));
            }
        }

        [Fact]
        public void JumpToTitleAndJumpToParentSelectTheProfileInTheHost()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                QueryControl queryControl = HarborTitles(session);
                DataGridView grid = queryControl.Grid;
                ToolStripMenuItem jumpToTitle = MenuItem(queryControl, "jumpToTitleToolStripMenuItem");
                ToolStripMenuItem jumpToParent = MenuItem(queryControl, "jumpToParentToolStripMenuItem");

                // A title without a parent
                ShowMenu(queryControl, Cell(grid, "Title", "Silent Harbor, The").RowIndex);
                // Silent Harbor has no parent box set, so only Jump to Title is enabled. The
                // enabled state comes from the right-button press in ShowMenu.
                Assert.True(jumpToTitle.Enabled);
                Assert.False(jumpToParent.Enabled);
                jumpToTitle.PerformClick();
                Assert.Equal(SilentHarbor, session.Api.SelectedProfileID);
                // The host list keeps each profile ID in its item's Tag, so the selection is
                // checked by ID here and by text below.
                Assert.Equal(SilentHarbor, HostList(session).SelectedItems[0].Tag);

                // A box set's child
                ShowMenu(queryControl, Cell(grid, "Title", "Harbor Lights").RowIndex);
                // The right-button press made Harbor Lights' row current before the menu opened.
                Assert.Equal("Harbor Lights", grid.CurrentRow.Cells[FirstVisible(grid).Index].Value);
                Assert.True(jumpToParent.Enabled);
                jumpToTitle.PerformClick();
                Assert.Equal(HarborLights, session.Api.SelectedProfileID);
                Assert.Equal("Harbor Lights", HostList(session).SelectedItems[0].Text);

                ShowMenu(queryControl, grid.CurrentRow.Index);
                // Jump to Parent selects the box set holding Harbor Lights. The host list shows it
                // as "The Harbor Collection", with the article in front, although the grid moves
                // the article to the end.
                jumpToParent.PerformClick();
                Assert.Equal(HarborCollection, session.Api.SelectedProfileID);
                Assert.Equal("The Harbor Collection", HostList(session).SelectedItems[0].Text);
            }
        }

        [Fact]
        public void FindPersonFindsACastMemberWhosePersonSearchThenRuns()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                // Cast and crew must be loaded, or the Cast tab has no people to search.
                session.Begin(true);
                QueryControl queryControl = session.Tab(Tabs.Cast, "Name", "Person search");
                // The Find Person button is picked as the group's button whose Tag equals 0; the
                // person chosen with it fills Param0.
                Button findPerson = Parameters(queryControl).Controls.OfType<Button>().Single(b => Equals(b.Tag, 0));

                List<string> found = null;
                Func<bool> chosen = PluginSession.WhenShown<FindPerson>(dialog =>
                {
                    ListBox list = PluginSession.Field<ListBox>(dialog, "lstResults");
                    // An unclosed group is not a valid pattern, so the search lists a single "No
                    // matches found." line and does not fail.
                    PluginSession.Field<TextBox>(dialog, "txtSearch").Text = "holm(";
                    PluginSession.Field<Button>(dialog, "btnFind").PerformClick();
                    Assert.Equal(new[] { "No matches found." }, list.Items.Cast<string>());

                    // The alternation finds both people; each entry shows the name parts behind
                    // bracketed markers, and the Holm entry is chosen by its index in that list.
                    PluginSession.Field<TextBox>(dialog, "txtSearch").Text = "holm|berg";
                    PluginSession.Field<Button>(dialog, "btnFind").PerformClick();
                    found = list.Items.Cast<string>().ToList();
                    list.SelectedIndex = found.FindIndex(s => s.Contains("Holm"));
                    PluginSession.Field<Button>(dialog, "btnOK").PerformClick();
                });
                // The dialog is modal, so the callback above runs inside this click.
                findPerson.PerformClick();

                Assert.True(chosen());
                Assert.Equal(new[]
                {
                    "[first]Maria[middle][last]Holm[birthyear](1972) - Cast",
                    "[first]Oskar[middle][last]Berg[birthyear](1980) - Cast",
                }, found);
                // The chosen entry fills Param0 as first and last name with the birth year in
                // brackets.
                Assert.Equal("Maria Holm (1972)", Param<TextBox>(queryControl, 0).Text);

                Run(queryControl);
                // A person search gives one row for each of her credits, with the Divider column
                // filled only where the credit sits under a divider.
                Assert.Equal(new[]
                {
                    "Title|Production Year|Media Type|Name|Role|Divider",
                    "Harbor Lights|2001|DVD|Maria Holm (1972)|Inspector Vera Lund|",
                    "Harbor Storm|2003|DVD|Maria Holm (1972)|Inspector Vera Lund|",
                    "Silent Harbor, The|1998|DVD|Maria Holm (1972)|Inspector Vera Lund|Main Cast",
                    "Starfall|2015|Blu-ray|Maria Holm (1972)|Dr. Sato|",
                }, PluginSession.Rows(queryControl.Grid));

                // Canceled, the dialog leaves the parameter as it was
                Func<bool> canceled = PluginSession.WhenShown<FindPerson>(dialog => PluginSession.Field<Button>(dialog, "btnCancel").PerformClick());
                // Cancel closes the dialog without writing to Param0, so the earlier name stays.
                findPerson.PerformClick();
                Assert.True(canceled());
                Assert.Equal("Maria Holm (1972)", Param<TextBox>(queryControl, 0).Text);
            }
        }

        [Fact]
        public void PreviousAndNextQueryOnTheTabsContextMenuRunTheQueriesAgain()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                QueryControl queryControl = session.Tab(Tabs.GeneralInformation, "Country of Origin", "Count profiles by country of origin");
                ToolStripMenuItem previous = MenuItem(queryControl, "previousQueryToolStripMenuItem");
                ToolStripMenuItem next = MenuItem(queryControl, "nextQueryToolStripMenuItem");
                // With no run yet there is no earlier query to return to.
                Assert.False(previous.Enabled);
                Run(queryControl);
                List<string> breakdown = PluginSession.Rows(queryControl.Grid);
                // A single run gives a single history entry, which still leaves Previous disabled.
                Assert.False(previous.Enabled);

                session.Tab(Tabs.GeneralInformation, "Title", "<custom query>");
                Param<TextBox>(queryControl, 1).Text = "harbor";
                Run(queryControl);
                List<string> titles = PluginSession.Rows(queryControl.Grid);
                Assert.Equal(5, titles.Count);
                // After the second run the newest entry is current, so Previous is enabled and
                // Next is not.
                Assert.True(previous.Enabled);
                Assert.False(next.Enabled);

                ShowMenu(queryControl, 0);
                // Previous restores the field and query combos and shows the breakdown rows again
                // without a Run being pressed.
                previous.PerformClick();
                Assert.Equal("Country of Origin", PluginSession.Field<ComboBox>(queryControl, "cboFields").Text);
                Assert.Equal("Count profiles by country of origin", PluginSession.Field<ComboBox>(queryControl, "cboPredefinedQueries").Text);
                Assert.Equal(breakdown, PluginSession.Rows(queryControl.Grid));
                Assert.False(previous.Enabled);
                Assert.True(next.Enabled);

                ShowMenu(queryControl, 0);
                // Next brings back the title query with its "harbor" parameter and ends again on
                // the newest entry.
                next.PerformClick();
                Assert.Equal("Title", PluginSession.Field<ComboBox>(queryControl, "cboFields").Text);
                Assert.Equal("<custom query>", PluginSession.Field<ComboBox>(queryControl, "cboPredefinedQueries").Text);
                Assert.Equal("harbor", Param<TextBox>(queryControl, 1).Text);
                Assert.Equal(titles, PluginSession.Rows(queryControl.Grid));
                Assert.True(previous.Enabled);
                Assert.False(next.Enabled);
            }
        }

        [Fact]
        public void RestingOnATitleShowsTheProfilesPopup()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                // No delay at all, which Options allows
                Settings.Default.PopupDelay = 0;
                session.Begin(false);
                QueryControl queryControl = HarborTitles(session);
                DataGridView grid = queryControl.Grid;
                bool drawn = false;
                // The popup counts as shown only once the tooltip raises Draw, so the test waits
                // for an actual draw.
                PluginSession.Field<ToolTip>(queryControl, "toolTip1").Draw += delegate { drawn = true; };
                DataGridViewCell title = Cell(grid, "Title", "Harbor Storm");

                // The grid's protected OnCellMouseEnter is called directly with the title cell's
                // column and row, in the way the mouse coming to rest on the cell raises it.
                typeof(DataGridView).GetMethod("OnCellMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new DataGridViewCellEventArgs(title.ColumnIndex, title.RowIndex) });

                // Pump runs messages for up to 30 seconds so that the popup can appear; if it is
                // never drawn, the test ends in a TimeoutException.
                PluginSession.Pump(() => drawn);
            }
        }

        [Fact]
        public void ARunAfterADrillDownShowsTheQuerysMessage()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                QueryControl queryControl = session.Run(Tabs.GeneralInformation, "Production Year", "Count profiles by decades");
                DataGridView grid = queryControl.Grid;
                // Clicking the 1990's decade link drills down into the year-span query.
                Click(grid, Cell(grid, "Decade", "1990's"));
                Assert.Equal("Count profiles by year span", PluginSession.Field<ComboBox>(queryControl, "cboPredefinedQueries").Text);

                // The start year, 2005, is later than the end year, 1995, and the run answers with
                // a message box instead of rows, so the message box is watched for before Run is
                // pressed.
                Param<TextBox>(queryControl, 0).Text = "2005";
                Param<TextBox>(queryControl, 1).Text = "1995";
                Func<bool> told = PluginSession.AnswerMessageBox("OK");
                Run(queryControl);

                Assert.True(told());
                Assert.Equal("No data selected.", PluginSession.Field<Label>(queryControl, "lblResults").Text);
            }
        }

        [Fact]
        public void AQueryThatFindsNoProfilesTurnsOffTheProfileCommands()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                QueryControl queryControl = session.Tab(Tabs.Discs, "Disc Count", "<custom query>");
                // For Disc Count, Param1 is the operator and Param2 the number. Greater than 1
                // finds profiles, so the profile commands are enabled.
                Param<ComboBox>(queryControl, 1).SelectedItem = "Greater than";
                Param<TextBox>(queryControl, 2).Text = "1";
                Run(queryControl);
                Assert.True(PluginSession.Field<Button>(queryControl, "btnEditProfile").Enabled);

                // No profile has more than five discs, and an empty result turns off Edit Profile,
                // Save and the menu's Edit Profile and Jump to Title.
                Param<TextBox>(queryControl, 2).Text = "5";
                Run(queryControl);

                Assert.Equal("No matching profiles found.", PluginSession.Field<Label>(queryControl, "lblResults").Text);
                Assert.Equal(0, queryControl.Grid.Rows.Count);
                Assert.False(PluginSession.Field<Button>(queryControl, "btnEditProfile").Enabled);
                Assert.False(PluginSession.Field<Button>(queryControl, "btnSave").Enabled);
                Assert.False(MenuItem(queryControl, "editProfileToolStripMenuItem").Enabled);
                Assert.False(MenuItem(queryControl, "jumpToTitleToolStripMenuItem").Enabled);
            }
        }

        [Fact]
        public void PreviousQueryShowsTheParametersThatTheEarlierRunHad()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                QueryControl queryControl = session.Tab(Tabs.BoxSetContents, "Box Set Contents", "Profiles by depth");
                // Param1 holds the depth; depth 2 includes Harbor Lights, which sits inside a box
                // set.
                Param<TextBox>(queryControl, 1).Text = "2";
                Run(queryControl);
                List<string> depth2 = PluginSession.Rows(queryControl.Grid);
                Assert.Contains("Harbor Lights|2001|DVD|2", depth2);
                // The run history becomes: depth 2, then Missing child profiles, then depth 1.
                session.Run(Tabs.BoxSetContents, "Box Set Contents", "Missing child profiles");
                session.Tab(Tabs.BoxSetContents, "Box Set Contents", "Profiles by depth");
                Param<TextBox>(queryControl, 1).Text = "1";
                Run(queryControl);
                Assert.DoesNotContain("Harbor Lights|2001|DVD|2", PluginSession.Rows(queryControl.Grid));

                // tsbPrevious is the query window's toolbar button. Two presses step back from the
                // depth 1 run, past Missing child profiles, to the depth 2 run and its parameter.
                ToolStripButton previous = PluginSession.Field<ToolStripButton>(session.Window, "tsbPrevious");
                previous.PerformClick();
                previous.PerformClick();

                Assert.Equal("Profiles by depth", PluginSession.Field<ComboBox>(queryControl, "cboPredefinedQueries").Text);
                Assert.Equal("2", Param<TextBox>(queryControl, 1).Text);
                Assert.Equal(depth2, PluginSession.Rows(queryControl.Grid));
            }
        }

        #region Helpers

        /// <summary>General Information, Title, the custom query for titles containing "harbor", run.</summary>
        private static QueryControl HarborTitles(PluginSession session)
        {
            QueryControl queryControl = session.Tab(Tabs.GeneralInformation, "Title", "<custom query>");
            // Param1 is the value text box, and the operator is left at its default. The matches
            // are the four profiles whose titles contain "harbor", whatever their case.
            Param<TextBox>(queryControl, 1).Text = "harbor";
            Run(queryControl);
            Assert.Equal(new[]
            {
                "Title|Production Year|Media Type",
                "Harbor Collection, The|0|DVD",
                "Harbor Lights|2001|DVD",
                "Harbor Storm|2003|DVD",
                "Silent Harbor, The|1998|DVD",
            }, PluginSession.Rows(queryControl.Grid));
            return queryControl;
        }

        private static void Run(QueryControl queryControl)
        {
            PluginSession.Field<Button>(queryControl, "btnRun").PerformClick();
        }

        private static GroupBox Parameters(QueryControl queryControl)
        {
            return PluginSession.Field<GroupBox>(queryControl, "grpQueryParameters");
        }

        /// <summary>The control that the query control built for the parameter at the index.</summary>
        private static T Param<T>(QueryControl queryControl, int index) where T : Control
        {
            // Controls.Find also searches the group's nested controls, and Single fails when no
            // control, or more than one, has the name.
            return (T)Parameters(queryControl).Controls.Find("Param" + index, true).Single();
        }

        private static ToolStripMenuItem MenuItem(QueryControl queryControl, string name)
        {
            return PluginSession.Field<ToolStripMenuItem>(queryControl, name);
        }

        /// <summary>The visible cell of the column with the header whose value is the one given.</summary>
        private static DataGridViewCell Cell(DataGridView grid, string header, string value)
        {
            // Only visible columns are matched by header. Single fails the test on a missing or
            // repeated value, and the (string) cast throws on a cell value that is not a string.
            DataGridViewColumn column = grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Visible && c.HeaderText == header);
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column.Index]).Single(c => (string)c.Value == value);
        }

        private static DataGridViewColumn FirstVisible(DataGridView grid)
        {
            // Ordered by DisplayIndex, so this is the leftmost column on screen, which need not be
            // the one with the lowest column index.
            return grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).First();
        }

        /// <summary>Presses and releases the left mouse button on the cell's content, as a click does.</summary>
        private static void Click(DataGridView grid, DataGridViewCell cell)
        {
            Point point = ContentCenter(grid, cell);
            // The three protected handlers are called in the order a real click raises them, all
            // at the same point.
            foreach (string method in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                Mouse(grid, method, MouseButtons.Left, point);
        }

        /// <summary>
        /// Presses the right mouse button on the row's first visible cell, which makes the row
        /// current and sets which items of the tab's context menu are enabled, and shows that menu
        /// there. Only the press is sent: Mono's grid follows a link on a right button's click,
        /// which .NET's does not. Without a row the menu shows as the keyboard's menu key shows it,
        /// over the current row and its selection.
        /// </summary>
        private static void ShowMenu(QueryControl queryControl, int? row = null)
        {
            DataGridView grid = queryControl.Grid;
            Point point = new Point(5, 5);
            if (row.HasValue)
            {
                DataGridViewCell cell = grid.Rows[row.Value].Cells[FirstVisible(grid).Index];
                point = ContentCenter(grid, cell);
                // Only the press is sent for a row; without a row the menu opens at (5, 5) in grid
                // coordinates and no mouse event is sent.
                Mouse(grid, "OnMouseDown", MouseButtons.Right, point);
            }
            ContextMenuStrip menu = queryControl.ContextMenuStrip;
            menu.Show(grid, point);
            // Fails at once if the menu did not open, before any item is clicked.
            Assert.True(menu.Visible);
        }

        private static Point ContentCenter(DataGridView grid, DataGridViewCell cell)
        {
            Rectangle bounds = grid.GetCellDisplayRectangle(cell.ColumnIndex, cell.RowIndex, false);
            Rectangle content = cell.ContentBounds;
            // Example: a cell displayed at (100, 40) with content bounds at (2, 3), 60 wide and 20
            // high, gives the point (132, 53).
            return new Point(bounds.X + content.X + content.Width / 2, bounds.Y + content.Y + content.Height / 2);
        }

        private static void Mouse(DataGridView grid, string method, MouseButtons button, Point point)
        {
            // Each event is a single click with no wheel delta. The handler is looked up by name
            // among DataGridView's non-public instance methods.
            typeof(DataGridView).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new MouseEventArgs(button, 1, point.X, point.Y, 0) });
        }

        /// <summary>Runs the action once the form shows, as a modal dialog is shown; the result tells whether it has.</summary>
        private static Func<bool> WhenVisible(Form form, Action action)
        {
            bool called = false;
            // A Windows Forms Timer ticks on the UI thread, also inside a modal dialog's message
            // loop, so the action can run while the click that opened the dialog has not yet
            // returned.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                if (form.Visible)
                {
                    // Disposed before the action runs so that it does not tick again and run the
                    // action twice.
                    timer.Dispose();
                    action();
                    called = true;
                }
            };
            timer.Start();
            return () => called;
        }

        private static T DialogField<T>(FileDialog dialog, string name)
        {
            // The field is looked up on FileDialog itself, so the name must be a private field
            // declared in FileDialog, not one declared in SaveFileDialog.
            return (T)typeof(FileDialog).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
        }

        /// <summary>The host's main window's list of titles.</summary>
        private static ListView HostList(PluginSession session)
        {
            return PluginSession.Field<ListView>(session.Host, "_list");
        }

        #endregion
    }
}

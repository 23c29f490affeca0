/*
 * Drives the query window's Filter, Refresh Data and Options dialogs as a user would, then checks
 * what the window shows. Most tests begin a PluginSession on the sample collection and may run a
 * predefined query into a tab. They then open a dialog through ShowDialog, which registers a
 * handler with PluginSession.WhenShown before clicking the toolbar button, so the handler runs
 * while the modal dialog is up. The handler finds controls by name with PluginSession.Field, sets
 * them and presses OK or Close. Afterwards the tests read Summary labels or the query grid's Title
 * column. EditCollection rewrites the collection file between steps so Refresh Data has changes to
 * find.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using System.Xml.Linq;
using Cyretix.DatabaseQuery.Properties;
using Cyretix.DVDProfilerControls;
using Xunit;

namespace Cyretix.DatabaseQuery.Tests
{
    /// <summary>
    /// The Filter, Refresh Data and Options dialogs, opened from the query window's toolbar as a
    /// person opens them, and what the window shows after each.
    /// </summary>
    public class DialogJobTests
    {
        // The sample collection: 8 profiles, 5 Owned (numbered 1 to 5), 1 Ordered, 1 Wishlist and
        // 1 in the custom category Rented; 5 DVD, 1 Blu-ray, 1 HD DVD, 1 custom (Ultra HD); one box
        // set (The Harbor Collection) with two children (Harbor Lights, Harbor Storm).

        [Fact]
        public void FilterCollectionTypesLeaveProfilesOutOfTheSummaryAndOfQueries()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                // The session is begun before the toolbar is used; only the pop-up delay test,
                // which opens Options alone, skips this.
                session.Begin(false);
                Filter(session, filter => Box(filter, "chkWishlist").Checked = false);
                // lblProfiles drops to 7 once the single Wishlist profile is filtered out, while
                // lblProfilesTotal keeps the collection's 8. lblStandard is 8 less 1 box set and 2
                // children, minus the Wishlist profile: 4.
                Assert.Equal(new[] { "7", "8", "4" }, Labels(session, "lblProfiles", "lblProfilesTotal", "lblStandard"));

                // A query tab runs its query again after OK
                QueryControl query = session.Run(Tabs.Other, "Collection Type", "Count profiles by collection type");
                // Against all 8 profiles, the one Wishlist profile would show as 1 and 12.5%; its
                // absence shows the query ran under the filter.
                Assert.DoesNotContain("Wishlist|1|12.5%", PluginSession.Rows(query.Grid));
                // The Wishlist box stays unchecked from the previous opening, so the filter state
                // carries across dialogs.
                Filter(session, filter =>
                {
                    Box(filter, "chkCustom").Checked = false;
                    Box(filter, "chkOrdered").Checked = false;
                });
                // With Wishlist, Custom and Ordered all out, only the 5 Owned profiles remain, so
                // Owned is 5 of 5, 100.0%.
                Assert.Equal(new[] { "Collection Type|Count|Percentage", "Owned|5|100.0%" }, PluginSession.Rows(query.Grid));
            }
        }

        [Fact]
        public void FilterMediaTypes()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                QueryControl query = session.Run(Tabs.GeneralInformation, "Media Type", "Count profiles by media type");
                Filter(session, filter =>
                {
                    Box(filter, "chkDVD").Checked = false;
                    Box(filter, "chkHDDVD").Checked = false;
                });
                // The 5 DVDs and 1 HD DVD leave; Blu-ray and Ultra HD are each 1 of the 2 left,
                // 50.0%.
                Assert.Equal(new[] { "Media Type|Count|Percentage", "Blu-ray|1|50.0%", "Ultra HD|1|50.0%" }, PluginSession.Rows(query.Grid));
            }
        }

        [Fact]
        public void FilterProfileKindsStandardBoxSetAndChild()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                // Label order in every assert below: shown profiles, standard, box sets, children.
                string[] counts = { "lblProfiles", "lblStandard", "lblBoxset", "lblChild" };
                Filter(session, filter =>
                {
                    Box(filter, "chkProfilesBoxsets").CheckState = CheckState.Checked;
                    Box(filter, "chkProfilesChildren").CheckState = CheckState.Checked;
                    Radio(filter, "rdoOrBoxsets").Checked = true;
                });
                // Box sets or children: the 1 box set and its 2 children make 3, with no standard
                // profiles.
                Assert.Equal(new[] { "3", "0", "1", "2" }, Labels(session, counts));

                // And: children only
                Filter(session, filter =>
                {
                    Box(filter, "chkProfilesBoxsets").CheckState = CheckState.Indeterminate;
                    Radio(filter, "rdoAndBoxsets").Checked = true;
                });
                // Only the children box still constrains, so the 2 children are left.
                Assert.Equal(new[] { "2", "0", "0", "2" }, Labels(session, counts));
            }
        }

        [Fact]
        public void FilterCollectionNumbers()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                QueryControl query = session.Run(Tabs.Other, "Profile ID", "List by profile ID type");
                Filter(session, filter => Box(filter, "chkCollectionNumbers").CheckState = CheckState.Checked);
                // Checked keeps the 5 profiles with collection numbers (the Owned ones); titles
                // come back in the grid's order with a leading "The" moved to the end.
                Assert.Equal(new[] { "Harbor Collection, The", "Harbor Lights", "Harbor Storm", "Silent Harbor, The", "Starfall" }, Titles(query));

                Filter(session, filter => Box(filter, "chkCollectionNumbers").CheckState = CheckState.Unchecked);
                // Unchecked gives the complement: the other 3 of the 8.
                Assert.Equal(new[] { "Clockmaker's Daughter, The", "Mistral", "Night Train" }, Titles(query));
            }
        }

        [Fact]
        public void FilterTagsTreeCheckedAndUncheckedTagsWithAndOr()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                QueryControl query = session.Run(Tabs.Other, "Profile ID", "List by profile ID type");
                Filter(session, filter =>
                {
                    // Tab 1 of the Filter dialog holds the tags tree; Tree selects it before
                    // returning the tree.
                    TreeViewTriState tree = Tree(filter, "treeTags", 1);
                    Choose(tree, "Favorites", "Check", "This");
                    Choose(tree, "Series/Harbor", "Check", "This");
                    Radio(filter, "rdoAnd").Checked = true;
                });
                // And needs both tags, which only one profile carries.
                Assert.Equal(new[] { "Silent Harbor, The" }, Titles(query));

                // Only the radio changes here; the tag checks made in the previous opening still
                // apply.
                Filter(session, filter => Radio(filter, "rdoOr").Checked = true);
                // Or accepts either tag: 5 profiles.
                Assert.Equal(new[] { "Harbor Collection, The", "Harbor Lights", "Harbor Storm", "Silent Harbor, The", "Starfall" }, Titles(query));

                // Imports and its children unchecked: none of them
                Filter(session, filter =>
                {
                    TreeViewTriState tree = Tree(filter, "treeTags", 1);
                    Choose(tree, "Favorites", "Clear", "All");
                    Choose(tree, "Imports", "Uncheck", "All Children");
                    Radio(filter, "rdoAnd").Checked = true;
                });
                // Six of the 8 remain; Mistral and Night Train are the two left out.
                Assert.Equal(new[] { "Clockmaker's Daughter, The", "Harbor Collection, The", "Harbor Lights", "Harbor Storm", "Silent Harbor, The", "Starfall" },
                    Titles(query));
            }
        }

        [Fact]
        public void FilterGenresTree()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                QueryControl query = session.Run(Tabs.Other, "Profile ID", "List by profile ID type");
                Filter(session, filter =>
                {
                    // Tab 2 holds the genres tree.
                    TreeViewTriState tree = Tree(filter, "treeGenres", 2);
                    Choose(tree, "Drama", "Check", "This");
                    Choose(tree, "Suspense/Thriller", "Check", "This");
                    Radio(filter, "rdoAndGenre").Checked = true;
                });
                // Drama and Suspense/Thriller together match 3 profiles.
                Assert.Equal(new[] { "Harbor Lights", "Harbor Storm", "Silent Harbor, The" }, Titles(query));

                Filter(session, filter => Radio(filter, "rdoOrGenre").Checked = true);
                // Either genre matches 5.
                Assert.Equal(new[] { "Harbor Collection, The", "Harbor Lights", "Harbor Storm", "Night Train", "Silent Harbor, The" }, Titles(query));
            }
        }

        [Fact]
        public void FilterGenresTreeListsTheGenreThatSortsFirst()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                // The extra genre is written to the file before Begin, so the loaded data already
                // contains it.
                EditCollection(session, collection => collection.Root.Elements("Profile")
                    .Single(p => (string)p.Attribute("Title") == "Mistral").Add(new XElement("Genre", "Accessories")));
                session.Begin(false);
                QueryControl query = session.Run(Tabs.Other, "Profile ID", "List by profile ID type");
                // The new genre's node must exist in the tree for Choose to find it.
                Filter(session, filter => Choose(Tree(filter, "treeGenres", 2), "Accessories", "Check", "This"));

                Assert.Equal(new[] { "Mistral" }, Titles(query));
                session.SelectTab(Tabs.Summary);
                // The Summary applies the same filter: only Mistral is counted.
                Assert.Equal(new[] { "1" }, Labels(session, "lblProfiles"));
            }
        }

        [Fact]
        public void FilterClearOneTabThenClearAll()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                Filter(session, filter =>
                {
                    Box(filter, "chkWishlist").Checked = false;
                    Choose(Tree(filter, "treeTags", 1), "Series/Harbor", "Uncheck", "This");
                    Choose(Tree(filter, "treeGenres", 2), "War", "Uncheck", "This");
                });
                // Three filters on three tabs together leave 2 of the 8.
                Assert.Equal(new[] { "2" }, Labels(session, "lblProfiles")); // Starfall, Mistral

                // Clear Filters on the Tags tab clears that tab alone
                Filter(session, filter => MenuItem(Tree(filter, "treeTags", 1).ContextMenuStrip, "Clear Filters").PerformClick());
                Assert.Equal(new[] { "6" }, Labels(session, "lblProfiles"));

                // Clear All Filters, from the General tab's menu
                Filter(session, filter => MenuItem(filter.ContextMenuStrip, "Clear All Filters").PerformClick());
                Assert.Equal(new[] { "8" }, Labels(session, "lblProfiles"));
            }
        }

        [Fact]
        public void RefreshDataFindsProfilesAddedToAndRemovedFromTheCollection()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                // The query is run before the file changes so the assert below can show it ran
                // again after Refresh.
                QueryControl query = session.Run(Tabs.Other, "Profile ID", "List by profile ID type");
                // Editing after Begin makes the file differ from the loaded data: one profile
                // removed, one added with a runtime of 150.
                EditCollection(session, collection =>
                {
                    collection.Root.Elements("Profile").Single(p => (string)p.Attribute("Title") == "Mistral").Remove();
                    collection.Root.Add(new XElement("Profile", new XAttribute("ID", "099999999994"), new XAttribute("Title", "Lighthouse Keeper"),
                        new XAttribute("CollectionType", "Owned"), new XAttribute("Media", "DVD"), new XAttribute("Runtime", "150")));
                });
                // The Refresh Data list shows additions before deletions.
                Assert.Equal(new[] { "Added: Lighthouse Keeper", "Deleted: Mistral" }, RefreshData(session));
                Assert.Equal(new[] { "Clockmaker's Daughter, The", "Harbor Collection, The", "Harbor Lights", "Harbor Storm",
                    "Lighthouse Keeper", "Night Train", "Silent Harbor, The", "Starfall" }, Titles(query));

                // From the Summary, whose counts follow: 778 minutes less Mistral's 96 plus 150, then less 150
                session.SelectTab(Tabs.Summary);
                // One removed and one added keep 8 profiles; the runtime label shows only its
                // leading text, here 832.
                Assert.Equal(new[] { "8", "832 minutes or" }, Labels(session, "lblProfilesTotal", "lblRuntimeTotal"));
                EditCollection(session, collection =>
                    collection.Root.Elements("Profile").Single(p => (string)p.Attribute("Title") == "Lighthouse Keeper").Remove());
                // A second refresh reports only the newest change.
                Assert.Equal(new[] { "Deleted: Lighthouse Keeper" }, RefreshData(session));
                // Removing the added profile brings the count to 7 and the runtime to 682.
                Assert.Equal(new[] { "7", "682 minutes or" }, Labels(session, "lblProfilesTotal", "lblRuntimeTotal"));
            }
        }

        [Fact]
        public void OptionsSettingsChangeTheSummaryAndQueryResultsAfterOK()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                // Settings.Default is shared by all tests, so HideMoney is set explicitly before
                // the window reads it.
                Settings.Default.HideMoney = false;
                session.Begin(false);
                Options(session, options => Box(options, "chkHideMoney").Checked = true);
                // Hiding money replaces both money totals with "---".
                Assert.Equal(new[] { "---", "---" }, Labels(session, "lblSRPTotal", "lblPurchasePriceTotal"));

                QueryControl query = session.Run(Tabs.Other, "Profile ID", "List by profile ID type");
                Assert.Contains("Starfall", Titles(query));
                // With editions shown, the edition follows the title after a colon.
                Options(session, options => Box(options, "chkDisplayEdition").Checked = true);
                Assert.Contains("Starfall: Collector's Edition", Titles(query));
                Assert.Contains("Harbor Lights: Special Edition", Titles(query));
            }
        }

        [Fact]
        public void OptionsStaysOpenWhenThePopupDelayIsNotANumber()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                // Assigned inside the dialog handler and read once ShowDialog has returned.
                Func<bool> told = null;
                Options(session, options =>
                {
                    TextBox delay = PluginSession.Field<TextBox>(options, "txtPopupDelay");
                    delay.Text = "soon";
                    // The answer is registered before the click that raises the message box; the
                    // returned function reports whether a box was answered.
                    told = PluginSession.AnswerMessageBox("OK");
                    PluginSession.Field<Button>(options, "btnOK").PerformClick();
                    // DialogResult None means OK rejected the text and the dialog stayed open.
                    Assert.Equal(DialogResult.None, options.DialogResult);
                    // With a valid number, the OK that Options presses after this handler closes
                    // the dialog.
                    delay.Text = "2";
                });
                Assert.True(told());
                // The delay typed as 2 is stored as 2000.
                Assert.Equal(2000, Settings.Default.PopupDelay);
            }
        }

        [Fact]
        public void OptionsWordListEditedAndSavedThenReset()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                session.Begin(false);
                QueryControl query = session.Run(Tabs.Other, "Profile ID", "List by profile ID type");
                // Setting the text and pressing OK saves the word list; without "The" in it, that
                // title is no longer rearranged.
                Options(session, options => PluginSession.Field<RichTextBox>(options, "rtbArticles").Text = "A\nAn");
                Assert.Equal(new[] { "A", "An" }, Settings.Default.Articles.Cast<string>());
                Assert.Contains("The Silent Harbor", Titles(query));

                // Reset, from the list's context menu, after the confirmation
                Func<bool> confirmed = null;
                Options(session, options =>
                {
                    RichTextBox articles = PluginSession.Field<RichTextBox>(options, "rtbArticles");
                    // Tab 1 is selected so the word list's tab is the one shown.
                    PluginSession.Field<GradientTabControl>(options, "gradientTabControl1").SelectedIndex = 1;
                    confirmed = PluginSession.AnswerMessageBox("OK");
                    // The context menu is opened with the keyboard message, then its Reset item is
                    // clicked.
                    OpenContextMenu(articles);
                    MenuItem(articles.ContextMenuStrip, "Reset").PerformClick();
                    articles.ContextMenuStrip.Close();
                });
                Assert.True(confirmed());
                // Reset restores the three words after the OK on its confirmation, and titles
                // again move "The" to the end.
                Assert.Equal(new[] { "A", "An", "The" }, Settings.Default.Articles.Cast<string>());
                Assert.Contains("Silent Harbor, The", Titles(query));
            }
        }

        [Fact]
        public void OptionsDeletesSelectedAcceptedBirthYearRows()
        {
            using (var session = new PluginSession(TestCollection.Sample()))
            {
                // Expected values start from the default table, written as name~year, the same
                // form the setting holds.
                var kept = AcceptedBirthYearsData.GetDefaultValues().Rows.Cast<System.Data.DataRow>()
                    .Select(r => r["Name"] + "~" + r["Birth Year"]).ToList();
                Options(session, options =>
                {
                    // Tab 5 holds the accepted birth year grid.
                    PluginSession.Field<GradientTabControl>(options, "gradientTabControl1").SelectedIndex = 5;
                    DataGridView grid = PluginSession.Field<DataGridView>(options, "dgAcceptedBirthyears");
                    grid.ClearSelection();
                    // Rows 0, 1 and 3 are selected, leaving row 2 out, and each selected pair is
                    // taken off the expected list.
                    foreach (DataGridViewRow row in new[] { grid.Rows[0], grid.Rows[1], grid.Rows[3] })
                    {
                        row.Selected = true;
                        kept.Remove(row.Cells["Person"].Value + "~" + row.Cells["BirthYear"].Value);
                    }
                    // The right-click that opens the grid's menu enables Delete Rows
                    typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0) });
                    PluginSession.Field<ToolStripMenuItem>(options, "deleteRowToolStripMenuItem").PerformClick();
                });

                // Exactly the three selected rows were removed from the defaults.
                Assert.Equal(AcceptedBirthYearsData.GetDefaultValues().Rows.Count - 3, kept.Count);
                // Both sides are sorted, so order does not matter, only which pairs remain.
                Assert.Equal(kept.OrderBy(s => s), Settings.Default.AcceptedBirthyears.Cast<string>().OrderBy(s => s));
            }
        }

        // ---- Helpers ----

        /// <summary>Opens the Filter dialog from the toolbar, lets the action set it, and presses OK.</summary>
        private static void Filter(PluginSession session, Action<Filter> action)
        {
            // The action runs first and OK is pressed after it, so every Filter call ends by
            // applying the dialog.
            ShowDialog<Filter>(session, "tsbFilter", filter =>
            {
                action(filter);
                PluginSession.Field<Button>(filter, "btnOK").PerformClick();
            });
        }

        /// <summary>Opens the Options dialog from the toolbar, lets the action set it, and presses OK.</summary>
        private static void Options(PluginSession session, Action<Options> action)
        {
            ShowDialog<Options>(session, "tsbOptions", options =>
            {
                action(options);
                PluginSession.Field<Button>(options, "btnOK").PerformClick();
            });
        }

        /// <summary>
        /// Opens Refresh Data, presses Refresh, OK on the message that tells of the changes, then
        /// Close; returns the lines of its list.
        /// </summary>
        private static List<string> RefreshData(PluginSession session)
        {
            // Both values are set inside the dialog handler and used after ShowDialog returns.
            List<string> lines = null;
            Func<bool> told = null;
            ShowDialog<RefreshData>(session, "tsbRefreshData", refresh =>
            {
                // Refresh shows a message about the changes, so its answer is registered before
                // the click.
                told = PluginSession.AnswerMessageBox("OK");
                PluginSession.Field<Button>(refresh, "btnRefresh").PerformClick();
                // The list is read before Close, while the dialog's controls still hold it.
                lines = PluginSession.Field<ListBox>(refresh, "listBox1").Items.Cast<string>().ToList();
                PluginSession.Field<Button>(refresh, "btnClose").PerformClick();
            });
            // A refresh that found changes must have shown the message.
            Assert.True(told(), "no message told of the changes");
            return lines;
        }

        /// <summary>Edits the collection file on disk, as another program would, with a new write time.</summary>
        private static void EditCollection(PluginSession session, Action<XDocument> edit)
        {
            // The file is the one the session's host loaded.
            string file = session.Api.FileName;
            // The old write time is kept so the new one can be set relative to it.
            DateTime written = File.GetLastWriteTimeUtc(file);
            XDocument collection = XDocument.Load(file);
            edit(collection);
            collection.Save(file);
            // Two seconds past the old time makes the write time differ from the one the window
            // last saw, however quickly the save ran.
            File.SetLastWriteTimeUtc(file, written.AddSeconds(2));
        }

        /// <summary>
        /// Clicks the toolbar button, whose dialog the action handles and closes. A failure inside
        /// the action closes the dialog and is thrown here.
        /// </summary>
        private static void ShowDialog<T>(PluginSession session, string button, Action<T> action) where T : Form
        {
            Exception error = null;
            // PerformClick blocks while the modal dialog is up, so the handler must be registered
            // before the click.
            Func<bool> shown = PluginSession.WhenShown<T>(form =>
            {
                try
                {
                    action(form);
                }
                catch (Exception e)
                {
                    error = e;
                    // Cancel closes the dialog so the click below returns instead of leaving a
                    // modal dialog open.
                    form.DialogResult = DialogResult.Cancel;
                }
            });
            PluginSession.Field<ToolStripButton>(session.Window, button).PerformClick();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            // shown reports false when no form of type T appeared after the click.
            Assert.True(shown(), typeof(T).Name + " was not shown");
        }

        /// <summary>The titles of a query's rows, in order.</summary>
        private static List<string> Titles(QueryControl query)
        {
            // Single throws unless exactly one visible column is headed Title, so a hidden or
            // duplicated column fails the test.
            int column = query.Grid.Columns.Cast<DataGridViewColumn>().Single(c => c.Visible && c.HeaderText == "Title").Index;
            // FormattedValue gives the text as displayed, including the edition suffix set by
            // Options.
            return query.Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[column].FormattedValue).ToList();
        }

        private static string[] Labels(PluginSession session, params string[] names)
        {
            // Label texts come back in the order of the names passed.
            return names.Select(name => PluginSession.Field<Label>(session.Window, name).Text).ToArray();
        }

        private static CheckBox Box(Form form, string name)
        {
            return PluginSession.Field<CheckBox>(form, name);
        }

        private static RadioButton Radio(Form form, string name)
        {
            return PluginSession.Field<RadioButton>(form, name);
        }

        /// <summary>Selects the filter's tab and returns its tree.</summary>
        private static TreeViewTriState Tree(Filter filter, string name, int tab)
        {
            // Tab indexes here are 1 for tags and 2 for genres.
            PluginSession.Field<GradientTabControl>(filter, "gradientTabControl1").SelectedIndex = tab;
            return PluginSession.Field<TreeViewTriState>(filter, name);
        }

        /// <summary>Right-clicks the tree's node and chooses the item of its context menu's submenu.</summary>
        private static void Choose(TreeViewTriState tree, string tag, string menu, string item)
        {
            // Find searches the whole tree by node name, so "Series/Harbor" is one node's name;
            // Single fails on none or several.
            TreeNode node = tree.Nodes.Find(tag, true).Single();
            // The right-click goes through the protected OnNodeMouseClick so the menu's handlers
            // see this node as the clicked one.
            typeof(TreeView).GetMethod("OnNodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0) });
            ToolStripMenuItem submenu = MenuItem(tree.ContextMenuStrip, menu);
            // The menu text picks the submenu and the item text picks the action in it, for
            // example Check, then This.
            submenu.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == item).PerformClick();
        }

        /// <summary>Opens the control's context menu as the keyboard's menu key does.</summary>
        private static void OpenContextMenu(Control control)
        {
            const int WM_CONTEXTMENU = 0x007B;
            // An lParam of -1 marks WM_CONTEXTMENU as sent from the keyboard rather than at a
            // mouse position; reading Handle creates the window if needed.
            object[] message = { Message.Create(control.Handle, WM_CONTEXTMENU, control.Handle, new IntPtr(-1)) };
            // WndProc is protected and takes a Message by reference, so it is found by that
            // signature.
            control.GetType().GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(Message).MakeByRefType() }, null)
                .Invoke(control, message);
        }

        private static ToolStripMenuItem MenuItem(ContextMenuStrip menu, string text)
        {
            // Only the menu's top-level items are searched; a missing or repeated text throws.
            return menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
        }
    }
}

using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cyretix.DVDProfilerControls;
using Xunit;

// Windows Forms under Mono runs on one thread at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Cyretix.DatabaseQuery.Tests
{
    public class ControlsTests
    {
        [Fact]
        public void TriStateTreeChecksTagsAlone_OrWithTheirChildren()
        {
            using (var tree = new TreeViewTriState())
            {
                tree.Tags = new List<string> { "a", "a/b", "a/b/c", "d" };
                Assert.Equal("b", tree.Nodes["a"].Nodes["a/b"].Text);
                Assert.Empty(tree.CheckedTags);

                // Check > All Children from the menu with no node chosen
                ((ToolStripMenuItem)tree.ContextMenuStrip.Items[0]).DropDownItems[2].PerformClick();
                Assert.Empty(tree.CheckedTags);

                tree.SetChecked("a", false);
                Assert.Equal(new[] { "a" }, tree.CheckedTags);

                tree.SetChecked("a", true);
                Assert.Equal(new[] { "a", "a/b", "a/b/c" }, tree.CheckedTags);

                tree.UncheckedTags = new List<string> { "a/b/c", "d" };
                Assert.Equal(new[] { "a/b/c", "d" }, tree.UncheckedTags);
                Assert.Equal(new[] { "a", "a/b" }, tree.CheckedTags);
            }
        }

        [Fact]
        public void GradientTabControlSelectsPagesAndRaisesTheEvent()
        {
            using (var tabs = new GradientTabControl())
            {
                var first = new GradientTabPage { Text = "First" };
                var second = new GradientTabPage { Text = "Second" };
                tabs.TabPages.AddRange(new[] { first, second });
                Assert.Same(first, tabs.SelectedTab);

                var changes = new List<TabPageChangedEventArgs>();
                tabs.TabPageSelectionChanged += changes.Add;
                tabs.SelectedIndex = 1;

                Assert.Same(second, tabs.SelectedTab);
                Assert.False(first.Visible);
                var change = Assert.Single(changes);
                Assert.Equal(GradientTabPageChangeTypes.SelectionChanged, change.ChangeType);
                Assert.Same(second, change.TabPage);
            }
        }

        [Fact]
        public void GradientTabControlPaintsASelectedPageWithNoCaptionYet()
        {
            using (var tabs = new GradientTabControl { Alignment = TabAlignment.Top, Size = new Size(300, 200) })
            using (var bitmap = new Bitmap(300, 200))
            {
                // The designer code of the dialogs selects and adds the pages before captioning them.
                var page = new GradientTabPage();
                tabs.SelectedTab = page;
                tabs.TabPages.AddRange(new[] { page });
                tabs.DrawToBitmap(bitmap, new Rectangle(0, 0, 300, 200));

                page.Text = "First";
                Assert.True(page.Top > 10, "the page sits below its sized tab");
                tabs.DrawToBitmap(bitmap, new Rectangle(0, 0, 300, 200));
            }
        }

        [Fact]
        public void GradientTabControlMakesNoWindowBeforeItHasAParent()
        {
            // Under Mono a control whose window is made before it is parented never shows once it
            // has been hidden, as the query window's tabs are until the collection is loaded.
            using (var tabs = new GradientTabControl { Size = new Size(300, 200) })
            {
                Assert.False(tabs.IsHandleCreated);
            }
        }
    }
}

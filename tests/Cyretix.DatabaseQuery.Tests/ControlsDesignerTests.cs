/*
 * Tests the GradientTabControl's designer verbs inside a DesignSurface whose root component is a
 * Form, by finding each verb by its caption and invoking it as the forms designer's verb menu
 * would. AddTabControl creates a control, parents it on the root form and runs the verbs it is
 * given. Invoke runs further verbs on an existing control, and Captions reads back its page
 * captions in order.
 */
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using Cyretix.DVDProfilerControls;
using Xunit;

namespace Cyretix.DatabaseQuery.Tests
{
    // The tab control's designer verbs, run in a DesignSurface as the forms designer runs them.
    public class ControlsDesignerTests
    {
        private static GradientTabControl AddTabControl(IDesignerHost host, params string[] verbs)
        {
            // Created through the designer host rather than with new, so the control is sited in
            // the host's container and GetDesigner below can return its designer.
            var tabs = (GradientTabControl)host.CreateComponent(typeof(GradientTabControl));
            ((Form)host.RootComponent).Controls.Add(tabs);
            Invoke(host, tabs, verbs);
            return tabs;
        }

        private static void Invoke(IDesignerHost host, GradientTabControl tabs, params string[] verbs)
        {
            var designer = (ComponentDesigner)host.GetDesigner(tabs);
            // Single throws when no verb, or more than one, has the caption, so a renamed verb
            // fails the test here rather than doing nothing.
            foreach (string name in verbs)
                designer.Verbs.Cast<DesignerVerb>().Single(v => v.Text == name).Invoke();
        }

        private static string[] Captions(GradientTabControl tabs)
        {
            return tabs.TabPages.Cast<GradientTabPage>().Select(p => p.Text).ToArray();
        }

        [Fact]
        public void VerbsAddAndRemovePages()
        {
            using (var surface = new DesignSurface(typeof(Form)))
            {
                var host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                // With no page there is nothing to remove
                var tabs = AddTabControl(host, "Remove TabPage");
                Assert.Empty(tabs.TabPages);

                // One added page plus the eleven pages of the DVD Profiler set gives 12: the added
                // page stays at index 0, the set runs from General Information at 1 to Personal
                // Information at 11, and the added page is still the selected one.
                Invoke(host, tabs, "Add TabPage", "Add DVD Profiler Tabs");
                Assert.Equal(12, tabs.TabPages.Count);
                Assert.Equal(new[] { "TabPage 1", "General Information" }, Captions(tabs).Take(2));
                Assert.Equal("Personal Information", tabs.TabPages[11].Text);
                GradientTabPage added = tabs.SelectedTab;
                Assert.Equal("TabPage 1", added.Text);

                // Remove TabPage acts on the selected page, so the count drops from 12 to 11 and
                // the page also leaves the designer's component container.
                Invoke(host, tabs, "Remove TabPage");
                Assert.Equal(11, tabs.TabPages.Count);
                Assert.DoesNotContain("TabPage 1", Captions(tabs));
                Assert.DoesNotContain(added, host.Container.Components.Cast<object>());
            }
        }

        [Fact]
        public void RemovingOneTabControlLeavesTheOthersPages()
        {
            using (var surface = new DesignSurface(typeof(Form)))
            {
                var host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                var first = AddTabControl(host, "Add TabPage", "Add TabPage");
                var second = AddTabControl(host, "Add TabPage");

                // Destroying the first control empties its own two pages, but the second control
                // must keep its single page.
                host.DestroyComponent(first);

                Assert.Empty(first.TabPages);
                Assert.Equal(new[] { "TabPage 1" }, Captions(second));
            }
        }
    }
}

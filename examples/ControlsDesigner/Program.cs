using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Cyretix.DVDProfilerControls;

// Loads a form into a DesignSurface, adds a GradientTabControl, invokes the designer verbs named on
// the command line in turn and prints the pages that result.
class Program
{
    static void Main(string[] verbs)
    {
        using (var surface = new DesignSurface(typeof(Form)))
        {
            var host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
            var tabs = (GradientTabControl)host.CreateComponent(typeof(GradientTabControl));
            ((Form)host.RootComponent).Controls.Add(tabs);
            var designer = (ComponentDesigner)host.GetDesigner(tabs);
            foreach (string name in verbs)
            {
                foreach (DesignerVerb verb in designer.Verbs)
                    if (verb.Text == name)
                        verb.Invoke();
                Console.WriteLine(name + ":");
                foreach (GradientTabPage page in tabs.TabPages)
                    Console.WriteLine((page == tabs.SelectedTab ? "* " : "  ") + page.Text);
            }
        }
    }
}

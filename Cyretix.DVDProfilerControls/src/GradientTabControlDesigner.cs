// --------------------------------------------------------------------------
// DVDProfiler.Controls.GradientTabControlDesigner.cs
// --------------------------------------------------------------------------
// Description: This is the designer for the GradientTabControl
// --------------------------------------------------------------------------
namespace Cyretix.DVDProfilerControls
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Windows.Forms.Design;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Collections;

    /// <summary>
    /// This class is used for the GradientTabControl properties designer.
    /// </summary>
    internal class GradientTabControlDesigner : ParentControlDesigner
    {
        // private attributes
        private string[] dvdProfilerTabs = { "General Information", "Features", "Audio & Subtitles", "Cast", "Crew", "Overview", "Easter Eggs", "Discs", "Box Set Contents", "Cover Scans", "Personal Information" };

        private IComponentChangeService changeService;
        private bool skipAddingEvent;

        /// <summary>
        /// Peform designer wide initialization
        /// </summary>
        /// <param name="component">Number of initialized component</param>
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            // Assumes the host provides IComponentChangeService. If it returned null, the
            // subscription below would throw.
            this.changeService = (IComponentChangeService)this.GetService(typeof(IComponentChangeService));

            // This handler runs for every component removed from the host, not just this control.
            // OnRemoving therefore acts only on this control and its own pages.
            this.changeService.ComponentRemoving += new ComponentEventHandler(this.OnRemoving);

            // The verbs show in the designer's context menu and smart panel. Each one runs inside
            // its own DesignerTransaction so one undo reverses the whole action.
            this.Verbs.Add(new DesignerVerb("Add TabPage", new EventHandler(this.OnAddTabPage)));
            this.Verbs.Add(new DesignerVerb("Remove TabPage", new EventHandler(this.OnRemoveTabPage)));
            this.Verbs.Add(new DesignerVerb("Add DVD Profiler Tabs", new EventHandler(this.OnAddDVDProfilerTabs)));
        }

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing">Have we disposed?</param>
        protected override void Dispose(bool disposing)
        {
            // Detaches the same handler that Initialize attached. Without this, a disposed
            // designer would still react to removals and touch a control that is gone.
            this.changeService.ComponentRemoving -= new ComponentEventHandler(this.OnRemoving);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Disallow all controls for being drag/drop onto this designer
        /// </summary>
        /// <param name="control">A control that is tested if it can be dropped into the designer</param>
        /// <returns>Always false</returns>
        public override bool CanParent(Control control)
        {
            // Returning false for both overloads, together with OnDragEnter, keeps other controls
            // from being placed directly on the tab control.
            return false;
        }

        /// <summary>
        /// Disallow all controls designers for being drag/drop onto this designer
        /// </summary>
        /// <param name="controlDesigner">A controlDesigner that is tested if it can be dropped into the designer</param>
        /// <returns>Always false</returns>
        public override bool CanParent(ControlDesigner controlDesigner)
        {
            return false;
        }

        /// <summary>
        /// Called when the user double clicks on the designer control.
        /// Overridden to avoid the "InvokeCreateTool" error.
        /// </summary>
        public override void DoDefaultAction()
        {
            // skipAddingEvent is set in WndProc on a double click and read here; it is true only
            // when the last double click landed on a scroll arrow.
            if (!this.skipAddingEvent)
            {
                base.DoDefaultAction();
            }
        }

        /// <summary>
        /// Disallow any drag/drop on this designer
        /// </summary>
        /// <param name="de">The drag/drop event arguments</param>
        protected override void OnDragEnter(DragEventArgs de)
        {
            // let the base do its work
            base.OnDragEnter(de);

            // restrict what can be drag/drop onto this designer
            de.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Deletes a GradientTabPage or the entire GradientTabControl and all child controls
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Arguments for the event</param>
        private void OnRemoving(object sender, ComponentEventArgs e)
        {
            // The host is needed only in the GradientTabControl branch, to destroy each page after
            // it is taken out.
            IDesignerHost host = (IDesignerHost)this.GetService(typeof(IDesignerHost));

            // if the user is removing a GradientTabPage then remove from GradientTabControl
            if (e.Component is GradientTabPage)
            {
                GradientTabPage gradientTabPage = e.Component as GradientTabPage;

                // remove from GradientTabControl's TabPages collection
                if (this.Control.TabPages.Contains(gradientTabPage))
                {
                    // notify component service before change
                    changeService.OnComponentChanging(this.Control, null);

                    // remove tabpage from gradienttabcontrol
                    this.Control.TabPages.Remove(gradientTabPage);

                    // notify component service after change
                    changeService.OnComponentChanged(this.Control, null, null, null);
                    // Returns so a page removal never reaches the GradientTabControl branch below.
                    // A page that is not in TabPages is not removed here and falls through.
                    return;
                }
            }

            // if this is our own GradientTabControl then all its GradientTabPages must go too
            if (e.Component == this.Control)
            {
                // Walks from the last index down to 0 because each pass removes the page at i;
                // counting upward would skip the page that slides into the freed slot. With 3
                // pages the order is index 2, then 1, then 0.
                for (int i = this.Control.TabPages.Count - 1; i >= 0; --i)
                {
                    // Reads the page before removal because DestroyComponent needs the reference
                    // after the page has left the collection.
                    GradientTabPage gradientTabPage = this.Control.TabPages[i];

                    // notify component service before change
                    changeService.OnComponentChanging(this.Control, null);

                    // remove tabpage from gradienttabcontrol
                    this.Control.TabPages.Remove(gradientTabPage);

                    // destroy the tabpage
                    host.DestroyComponent(gradientTabPage);

                    // notify component service after change
                    changeService.OnComponentChanged(this.Control, null, null, null);
                }
            }
        }

        /// <summary>
        /// Handles the user adding a GradientTabPage to the control designer, notifies the component service
        /// so the action can be properly undone later if necessary.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Arguments for the event</param>
        private void OnAddTabPage(object sender, EventArgs e)
        {
            // find the component designer host
            IDesignerHost host = (IDesignerHost)this.GetService(typeof(IDesignerHost));

            // create the transaction so the status bar gets the update
            DesignerTransaction dt = host.CreateTransaction("Add TabPage");

            // create the tab page
            GradientTabPage tabPage = (GradientTabPage)host.CreateComponent(typeof(GradientTabPage));

            // notify the component service about the pending change
            changeService.OnComponentChanging(this.Control, null);

            // add the control
            this.Control.TabPages.Add(tabPage);

            // increment the count
            int count = this.Control.TabPages.IndexOf(tabPage) + 1;

            // set the name
            tabPage.Text = "TabPage " + count.ToString();

            // select it in the control
            this.Control.SelectedTab = tabPage;

            // notify the component service that we made the change (this allows undo to work)
            changeService.OnComponentChanged(this.Control, null, null, null);

            // we created a tabpage so we can commit
            dt.Commit();
        }

        /// <summary>
        /// Handles the removal of the currently selected GradientTabPage, the user must
        /// have a GradientTabPage selected in the TabControl for this to work.  Removes
        /// the actual control from the host as well.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Arguments for the event</param>
        private void OnRemoveTabPage(object sender, EventArgs e)
        {
            // with no page selected there is nothing to remove
            if (this.Control.SelectedTab == null)
            {
                return;
            }

            // find the component designer host
            IDesignerHost host = (IDesignerHost)this.GetService(typeof(IDesignerHost));

            // create the transaction so the status bar gets the update
            DesignerTransaction dt = host.CreateTransaction("Remove TabPage");

            // notify the component service about the pending change
            changeService.OnComponentChanging(this.Control, null);

            // remove the selected tab page
            GradientTabPage tabPage = this.Control.SelectedTab;

            // remove from the tabcontrol
            this.Control.TabPages.Remove(tabPage);

            // destroy the tabpage
            host.DestroyComponent(tabPage);

            // notify the component service that we made the change (this allows undo to work)
            changeService.OnComponentChanged(this.Control, null, null, null);

            // we removed a tabpage so we can commit
            dt.Commit();
        }

        /// <summary>
        /// Handles the addition of DVD Profiler's tab pages.
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Arguments for the event</param>
        private void OnAddDVDProfilerTabs(object sender, EventArgs e)
        {
            // find the component designer host
            IDesignerHost host = (IDesignerHost)this.GetService(typeof(IDesignerHost));

            // create the transaction so the status bar gets the update
            DesignerTransaction dt = host.CreateTransaction("Add DVD Profiler Tabs");

            // add a tab page for each DVD Profiler tab, notify the component service before and after each change
            foreach (string tabName in this.dvdProfilerTabs)
            {
                // create the tab page
                GradientTabPage tabPage = (GradientTabPage)host.CreateComponent(typeof(GradientTabPage));

                // notify the component service about the pending change
                changeService.OnComponentChanging(this.Control, null);

                // add the control
                this.Control.TabPages.Add(tabPage);

                // set the name
                tabPage.Text = tabName;

                // select the first one
                if (this.Control.SelectedTab == null)
                {
                    // Only the first page added while no tab is selected gets selected. If the
                    // control already has a selected tab, the selection stays where it is.
                    this.Control.SelectedTab = tabPage;
                }

                // notify the component service that we made the change (this allows undo to work)
                changeService.OnComponentChanged(this.Control, null, null, null);
            }

            // we created a bunch of tabpages so we can commit
            dt.Commit();
        }

        /// <summary>
        /// Removes some properties we do not want to have exposed.  We setup our
        /// own property versions so we do not want to expose these properties.
        /// </summary>
        /// <param name="properties">Collection of properties</param>
        protected override void PreFilterProperties(IDictionary properties)
        {
            // let the base have its share
            base.PreFilterProperties(properties);

            // remove the ones we do not need
            properties.Remove("RightToLeft");
            // Each Remove is a no-op when the base filter did not supply that property, so this
            // list may name properties the control lacks.
            properties.Remove("RightToLeftLayout");
            // Text is hidden at the control level; captions are set on each GradientTabPage.
            properties.Remove("Text");
            properties.Remove("AutoScroll");
            properties.Remove("AutoScrollMargin");
            properties.Remove("AutoScrollMinSize");
            // DockPadding, DrawGrid and GridSize come from the parent control designer and have no
            // use when nothing can be dropped onto this control.
            properties.Remove("DockPadding");
            properties.Remove("DrawGrid");
            properties.Remove("Padding");
            properties.Remove("BorderStyle");
            // The colour and image properties are hidden so only the control's own gradient
            // styling properties are edited.
            properties.Remove("ForeColor");
            properties.Remove("BackColor");
            properties.Remove("BackgroundImage");
            properties.Remove("BackgroundImageLayout");
            properties.Remove("GridSize");
            properties.Remove("ImeMode");
        }

        /// <summary>
        /// Used to handle the WndProc messages for the control
        /// </summary>
        /// <param name="msg">System messages</param>
        protected override void WndProc(ref Message msg)
        {
            // 513 is the left button down message. The designer otherwise keeps clicks from the
            // control, so tab selection and the scroll arrows are handled here before the base
            // sees the message.
            if (msg.Msg == 513) //WM_LBUTTONDOWN
            {
                // on left mouse button down determine which tab was clicked and
                // select it

                // get the local coords of the click
                Point pt = Control.PointToClient(Cursor.Position);

                // find the tab
                GradientTabPage tab = Control.FindTab(pt);

                // if not null...
                if (tab != null)
                {
                    // setup the selected tab
                    Control.SelectedTab = tab;

                    // get an arraylist so the selection service works properly
                    ArrayList components = new ArrayList();
                    // Only the clicked page goes into the list, so it replaces the current
                    // selection.
                    components.Add(tab);

                    // create a selection service
                    ISelectionService selectSvc = (ISelectionService)this.GetService(typeof(ISelectionService));
                    // The selection service is given the page itself, so the property grid shows
                    // the clicked page and not the whole control.
                    selectSvc.SetSelectedComponents(components);
                }
                else
                {
                    // handle clicks on the arrow buttons
                    Rectangle rect = Control.leftScrollButton.Bounds;
                    // Runs only when no tab lies under the point. The arrow handlers are called
                    // directly with null sender and args, so they must not use either one.
                    if (rect.Contains(pt))
                    {
                        Control.leftScrollButton_Click(null, null);
                    }
                    else
                    {
                        // The right arrow is tested only when the left one missed, so one click
                        // scrolls at most one way.
                        rect = Control.rightScrollButton.Bounds;
                        if (rect.Contains(pt))
                        {
                            Control.rightScrollButton_Click(null, null);
                        }
                    }
                }
            }
            else if (msg.Msg == 515) //WM_LBUTTONDBLCLK
            { 
                // on left mouse button double click in this control
                // add a TabPage to the Control if the user clicked outside of a TabPage

                // get the local coords of the click
                Point pt = Control.PointToClient(Cursor.Position);

                // make sure the user double clicked outside a TabPage or in an arrow
                // otherwise they double clicked in a TabPage and we don't want to
                // insert a new one there
                Rectangle rect = Control.leftScrollButton.Bounds;
                // A double click on a scroll arrow sets skipAddingEvent, which DoDefaultAction
                // checks, so the double click scrolls and does not run the default action.
                if (rect.Contains(pt))
                {
                    Control.leftScrollButton_Click(null, null);

                    // don't allow the default action
                    skipAddingEvent = true;
                }
                else if (Control.rightScrollButton.Bounds.Contains(pt))
                {
                    Control.rightScrollButton_Click(null, null);

                    // don't allow the default action
                    skipAddingEvent = true;
                }
                else
                {
                    // Clears the flag on every other double click; without this, one double click
                    // on an arrow would block the default action for every later double click.
                    skipAddingEvent = false;
                }
            }

            // let the base class have the message as well
            base.WndProc(ref msg);
        }

        /// <summary>
        /// Overridden so the designer knows which controls we are associating with this
        /// component.  We need to do this so the status bar will show the correct info
        /// and so selection works properly.
        /// </summary>
        public override ICollection AssociatedComponents
        {
            // Listing the pages as associated components lets copy, delete and selection treat
            // them together with the control.
            get
            {
                // return the collection of GradientTabPage controls
                return this.Control.TabPages;
            }
        }

        /// <summary>
        /// Gets a reference to the GradientTabControl control we are designing.
        /// </summary>
        public virtual new GradientTabControl Control
        {
            // Returns null if the designed component is not a GradientTabControl, and every member
            // that uses Control would then throw.
            get
            {
                // return the control as a GradientTabControl
                return base.Control as GradientTabControl;
            }
        }
    }
}

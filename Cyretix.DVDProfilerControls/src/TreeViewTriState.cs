/*
 * Shows slash-separated tag paths as a tree in which every node holds one of three states, and
 * lets callers read and set those states by tag path. Setting Tags builds the nodes, resets them
 * all to Indeterminate and expands the tree. CheckedTags and UncheckedTags then walk the tree
 * depth-first to collect node keys by state. The user changes a state by left-clicking the node's
 * image, which steps through the image list order, or through a right-click menu. Its Check,
 * Uncheck and Clear submenus call the SetChecked, SetUnchecked and SetIndeterminate overloads on
 * the selected node, its children or the whole tree, and each right-click picks a full or a short
 * variant of that menu.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace Cyretix.DVDProfilerControls {
    /// <summary>
    /// Tree of tags in which each node has one of three states. The state is stored only as the
    /// node's ImageKey, which is "Indeterminate", "Checked" or "Unchecked".
    /// </summary>
    public class TreeViewTriState : TreeView
    {
        /// <summary>
        /// Created by InitializeComponent and released by Dispose when disposing is true.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Holds the three state images. Their keys double as the state values, and their index
        /// order drives the left-click cycle.
        /// </summary>
        private ImageList imageList = new ImageList();
        /// <summary>
        /// A single shared menu whose first three items are swapped between the full and the short
        /// submenu sets.
        /// </summary>
        private ContextMenuStrip contextMenu = new ContextMenuStrip();
        /// <summary>
        /// Full variants are shown for nodes with children, and each has four entries: This, All,
        /// All Children and Immediate Children.
        /// </summary>
        private ToolStripMenuItem checkMenuFull = new ToolStripMenuItem();
        private ToolStripMenuItem uncheckMenuFull = new ToolStripMenuItem();
        private ToolStripMenuItem clearMenuFull = new ToolStripMenuItem();
        /// <summary>
        /// Short variants are shown for leaf nodes and offer only This and All.
        /// </summary>
        private ToolStripMenuItem checkMenuShort = new ToolStripMenuItem();
        private ToolStripMenuItem uncheckMenuShort = new ToolStripMenuItem();
        private ToolStripMenuItem clearMenuShort = new ToolStripMenuItem();
        /// <summary>
        /// Holds the list last given to Tags, and the getter returns it as is. Because the setter
        /// appends nodes, the tree can hold more tags than this list does.
        /// </summary>
        private List<string> _tags;

        public TreeViewTriState()
        {
            // Creates the components container before anything else is set up.
            InitializeComponent();

            // The order these images are added sets the left-click cycle: Indeterminate, then
            // Checked, then Unchecked, then back to Indeterminate.
            imageList.Images.Add("Indeterminate", global::Cyretix.DVDProfilerControls.Properties.Resources.Indeterminate);
            imageList.Images.Add("Checked", global::Cyretix.DVDProfilerControls.Properties.Resources.Checked);
            imageList.Images.Add("Unchecked", global::Cyretix.DVDProfilerControls.Properties.Resources.Unchecked);
            // Assigning the list lets each node draw the image named by its ImageKey, which makes
            // the state visible.
            ImageList = imageList;

            NodeMouseClick += new TreeNodeMouseClickEventHandler(TreeViewTriState_NodeMouseClick);

            // GetItems builds fresh submenu items for each call, so the full and short variants
            // get separate items wired to the same handlers.
            checkMenuFull.Text = "Check";
            checkMenuFull.Name = "CheckFull";
            checkMenuFull.DropDownItems.AddRange(this.GetItems("Check", true));
            uncheckMenuFull.Text = "Uncheck";
            uncheckMenuFull.Name = "UncheckFull";
            uncheckMenuFull.DropDownItems.AddRange(this.GetItems("Uncheck", true));
            clearMenuFull.Text = "Clear";
            clearMenuFull.Name = "ClearFull";
            clearMenuFull.DropDownItems.AddRange(this.GetItems("Clear", true));

            checkMenuShort.Text = "Check";
            checkMenuShort.Name = "CheckShort";
            checkMenuShort.DropDownItems.AddRange(this.GetItems("Check", false));
            uncheckMenuShort.Text = "Uncheck";
            uncheckMenuShort.Name = "UncheckShort";
            uncheckMenuShort.DropDownItems.AddRange(this.GetItems("Uncheck", false));
            clearMenuShort.Text = "Clear";
            clearMenuShort.Name = "ClearShort";
            clearMenuShort.DropDownItems.AddRange(this.GetItems("Clear", false));

            // The full menus are added first so that SwapContextMenuStrip always has exactly three
            // items at the front to remove.
            contextMenu.Items.Add(checkMenuFull);
            contextMenu.Items.Add(uncheckMenuFull);
            contextMenu.Items.Add(clearMenuFull);

            // Removes the three items just added and reinserts them in the same order, so the menu
            // starts on the full variant. With fewer than three items present, RemoveAt would
            // throw.
            SwapContextMenuStrip(true);

            // Attaching the menu here makes it open on right-click, after the NodeMouseClick
            // handler has picked the variant.
            ContextMenuStrip = contextMenu;
        }

        /// <summary>
        /// Setting this appends nodes to the current tree without clearing it first. It then resets
        /// every node to Indeterminate and expands the whole tree.
        /// </summary>
        public List<string> Tags
        {
            get { return _tags; }
            set 
            { 
                _tags = value;
                // A null or empty list adds nothing, but the next line still resets the nodes
                // already in the tree.
                LoadTags(value);
                // Gives every node, old and new, a state key, so right after loading no node is
                // reported by CheckedTags or UncheckedTags.
                SetIndeterminate(Nodes, true);
                ExpandAll();
            }
        }

        /// <summary>
        /// The setter only checks the listed tags. It never clears tags left out of the list, and
        /// it does not cascade to children.
        /// </summary>
        public List<string> CheckedTags
        {
            get
            {
                // Builds a new list on each read, ordered depth-first with each parent before its
                // children.
                List<string> returnValue = new List<string>();
                GetCheckedTags(returnValue, Nodes);
                return returnValue;
            }
            set
            {
                // Each tag is looked up by its full path as the node key, and a tag that matches
                // no node is skipped.
                foreach (string tag in value)
                {
                    // Passing false changes only the matched node.
                    SetChecked(tag, false);
                }
            }
        }

        /// <summary>
        /// Mirrors CheckedTags for the Unchecked state. The getter collects keys fresh on each
        /// read, and the setter marks only the listed tags, with no cascade to children and no
        /// change to tags left out.
        /// </summary>
        public List<string> UncheckedTags
        {
            get
            {
                List<string> returnValue = new List<string>();
                GetUncheckedTags(returnValue, Nodes);
                return returnValue;
            }
            set
            {
                foreach (string tag in value)
                {
                    SetUnchecked(tag, false);
                }
            }
        }

        /// <summary>
        /// Builds the submenu items for "Check", "Uncheck" or any other menu name, which falls back
        /// to Clear. The children entries are added only when showAll is true.
        /// </summary>
        private ToolStripMenuItem[] GetItems(string menu, bool showAll)
        {
            // The comparison is case-sensitive, so "check" or any other unmatched name builds the
            // Clear items.
            if (menu == "Check")
            {
                ToolStripMenuItem checkThisMenu = new ToolStripMenuItem();
                checkThisMenu.Text = "This";
                ToolStripMenuItem checkAllMenu = new ToolStripMenuItem();
                checkAllMenu.Text = "All";
                checkAllMenu.Click += new EventHandler(this.checkAllMenu_Click);
                checkThisMenu.Click += new EventHandler(this.checkThisMenu_Click);

                // In every branch, This and All come first, so the short variants are the first
                // two entries of the full ones.
                if (showAll == true)
                {
                    ToolStripMenuItem checkAllChildrenMenu = new ToolStripMenuItem();
                    checkAllChildrenMenu.Text = "All Children";
                    ToolStripMenuItem checkImmediateChildren = new ToolStripMenuItem();
                    checkImmediateChildren.Text = "Immediate Children";
                    checkAllChildrenMenu.Click += new EventHandler(this.checkAllChildrenMenu_Click);
                    checkImmediateChildren.Click += new EventHandler(this.checkImmediateChildren_Click);
                    return new ToolStripMenuItem[] { checkThisMenu, checkAllMenu, checkAllChildrenMenu, checkImmediateChildren };
                }
                else
                {
                    return new ToolStripMenuItem[] { checkThisMenu, checkAllMenu };
                }
            }
            else if (menu == "Uncheck")
            {
                ToolStripMenuItem uncheckThisMenu = new ToolStripMenuItem();
                uncheckThisMenu.Text = "This";
                ToolStripMenuItem uncheckAllMenu = new ToolStripMenuItem();
                uncheckAllMenu.Text = "All";
                uncheckAllMenu.Click += new EventHandler(this.uncheckAllMenu_Click);
                uncheckThisMenu.Click += new EventHandler(this.uncheckThisMenu_Click);

                if (showAll == true)
                {
                    ToolStripMenuItem uncheckAllChildrenMenu = new ToolStripMenuItem();
                    uncheckAllChildrenMenu.Text = "All Children";
                    ToolStripMenuItem uncheckImmediateChildren = new ToolStripMenuItem();
                    uncheckImmediateChildren.Text = "Immediate Children";
                    uncheckAllChildrenMenu.Click += new EventHandler(this.uncheckAllChildrenMenu_Click);
                    uncheckImmediateChildren.Click += new EventHandler(this.uncheckImmediateChildren_Click);
                    return new ToolStripMenuItem[] { uncheckThisMenu, uncheckAllMenu, uncheckAllChildrenMenu, uncheckImmediateChildren };
                }
                else
                {
                    return new ToolStripMenuItem[] { uncheckThisMenu, uncheckAllMenu };
                }
            }
            else
            {
                ToolStripMenuItem removeThisMenu = new ToolStripMenuItem();
                removeThisMenu.Text = "This";
                ToolStripMenuItem removeAllMenu = new ToolStripMenuItem();
                removeAllMenu.Text = "All";
                removeAllMenu.Click += new EventHandler(this.clearAllMenu_Click);
                removeThisMenu.Click += new EventHandler(this.clearThisMenu_Click);

                if (showAll == true)
                {
                    ToolStripMenuItem removeAllChildrenMenu = new ToolStripMenuItem();
                    removeAllChildrenMenu.Text = "All Children";
                    ToolStripMenuItem removeImmediateChildren = new ToolStripMenuItem();
                    removeImmediateChildren.Text = "Immediate Children";
                    removeAllChildrenMenu.Click += new EventHandler(this.clearAllChildrenMenu_Click);
                    removeImmediateChildren.Click += new EventHandler(this.clearImmediateChildren_Click);
                    return new ToolStripMenuItem[] { removeThisMenu, removeAllMenu, removeAllChildrenMenu, removeImmediateChildren };
                }
                else
                {
                    return new ToolStripMenuItem[] { removeThisMenu, removeAllMenu };
                }
            }
        }

        /// <summary>
        /// Replaces the first three context-menu items. The full menus are used for nodes that have
        /// children and the short menus for leaf nodes.
        /// </summary>
        private void SwapContextMenuStrip(bool showAll)
        {
            // Inserting at index 0 in reverse order (Clear, then Uncheck, then Check) leaves
            // Check, Uncheck and Clear at indexes 0, 1 and 2. Any items after them keep their
            // order.
            if (showAll == true)
            {
                // Three removals at index 0 drop whatever three items are at the front, so the
                // menu must hold at least three items.
                contextMenu.Items.RemoveAt(0);
                contextMenu.Items.RemoveAt(0);
                contextMenu.Items.RemoveAt(0);
                contextMenu.Items.Insert(0, clearMenuFull);
                contextMenu.Items.Insert(0, uncheckMenuFull);
                contextMenu.Items.Insert(0, checkMenuFull);
            }
            else
            {
                contextMenu.Items.RemoveAt(0);
                contextMenu.Items.RemoveAt(0);
                contextMenu.Items.RemoveAt(0);
                contextMenu.Items.Insert(0, clearMenuShort);
                contextMenu.Items.Insert(0, uncheckMenuShort);
                contextMenu.Items.Insert(0, checkMenuShort);
            }
        }

        private void TreeViewTriState_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Right-click selects the node first, so that the menu handlers act on it through
            // SelectedNode.
            if (e.Button == MouseButtons.Right)
            {
                ContextMenuStrip.Enabled = true;
                // Setting SelectedNode here is what lets the This and Children handlers act on the
                // node that was right-clicked.
                SelectedNode = e.Node;
                // A leaf gets the short menu, since the children entries would have no nodes to
                // change.
                if (SelectedNode.Nodes.Count == 0)
                {
                    SwapContextMenuStrip(false);
                }
                else
                {
                    SwapContextMenuStrip(true);
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                // Bounds covers the node's text label, not its image.
                Rectangle rectangle = e.Node.Bounds;
                // The hit box is the 16x16 image square that is assumed to sit 19 pixels left of
                // the node's text bounds.
                Rectangle clickRectangle = new Rectangle(rectangle.X - 19, e.Node.Bounds.Y, 16, 16);
                // Clicks on the label or anywhere outside this square leave the state unchanged.
                if (clickRectangle.Contains(new Point(e.X, e.Y)) == true)
                {
                    // Steps to the next state with wrap-around. For example, index 2 (Unchecked)
                    // plus 1, mod 3, gives 0 (Indeterminate).
                    int index = (imageList.Images.IndexOfKey(e.Node.ImageKey) + 1) % 3;
                    e.Node.ImageKey = imageList.Images.Keys[index];
                    // Keeping SelectedImageKey equal to ImageKey shows the same state image
                    // whether or not the node is selected.
                    e.Node.SelectedImageKey = imageList.Images.Keys[index];
                }
            }
        }

        /// <summary>
        /// Each full tag path becomes the node key, and the text after the last '/' becomes the
        /// label. A parent must come earlier in the list than its children. A name with a '/' whose
        /// parent is not in the tree, such as the genre "Suspense/Thriller", is a root node labelled
        /// with the whole name.
        /// </summary>
        private void LoadTags(List<string> allTags)
        {
            // A null or empty list is a no-op.
            if ((allTags != null) && (allTags.Count > 0))
            {
                foreach (string tag in allTags)
                {
                    if (tag.Contains("/") == false)
                    {
                        // Nodes.Add takes the key first and then the text, so for a top-level tag
                        // both are the tag itself.
                        Nodes.Add(tag, tag);
                    }
                    else
                    {
                        // For "Genre/Drama/Indie", tagName is "Indie" and parentName is
                        // "Genre/Drama", which must already exist as a node key.
                        string tagName = tag.Substring(tag.LastIndexOf("/") + 1);
                        string parentName = tag.Substring(0, tag.LastIndexOf("/"));
                        // Search is by key across the whole tree. If keys are duplicated, only the
                        // first match is used.
                        TreeNode[] parentNodes = Nodes.Find(parentName, true);
                        if ((parentNodes != null) && (parentNodes.Length > 0))
                        {
                            parentNodes[0].Nodes.Add(tag, tagName);
                        }
                        else
                        {
                            // The fallback root keeps the full path as both key and label, so
                            // CheckedTags still reports the full path for it.
                            Nodes.Add(tag, tag);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first walk that collects the keys, which are the full tag paths, of every Checked
        /// node.
        /// </summary>
        public void GetCheckedTags(List<string> checkedTags, TreeNodeCollection nodes)
        {
            // Each node is tested before its children are visited. For example, A with child A/B
            // gives the order A, then A/B.
            foreach (TreeNode node in nodes)
            {
                if (node.ImageKey.Equals("Checked") == true)
                {
                    // The key (Name) is added rather than the label, so results are full paths and
                    // not the short text after the last '/'.
                    checkedTags.Add(node.Name);
                }
                if (node.Nodes != null)
                {
                    GetCheckedTags(checkedTags, node.Nodes);
                }
            }
        }

        /// <summary>
        /// Uses the same walk as GetCheckedTags but matches Unchecked. Results are appended to the
        /// list the caller passes in.
        /// </summary>
        public void GetUncheckedTags(List<string> uncheckedTags, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.ImageKey.Equals("Unchecked") == true)
                {
                    uncheckedTags.Add(node.Name);
                }
                if (node.Nodes != null)
                {
                    GetUncheckedTags(uncheckedTags, node.Nodes);
                }
            }
        }

        /// <summary>
        /// Resolves each tag separately, so unknown tags are skipped and the known ones still
        /// change.
        /// </summary>
        public void SetIndeterminate(List<string> tags, bool setAllChildren)
        {
            foreach (string tag in tags)
            {
                SetIndeterminate(tag, setAllChildren);
            }
        }

        /// <summary>
        /// Acts only on the first node whose key matches. An unknown tag is ignored.
        /// </summary>
        public void SetIndeterminate(string tag, bool setAllChildren)
        {
            TreeNode[] nodes = Nodes.Find(tag, true);
            if ((nodes != null) && (nodes.Length > 0))
            {
                SetIndeterminate(nodes[0], setAllChildren);
            }
        }

        /// <summary>
        /// With setAllChildren false, only the nodes in this collection change, which is one level
        /// of the tree.
        /// </summary>
        public void SetIndeterminate(TreeNodeCollection nodes, bool setAllChildren)
        {
            foreach (TreeNode node in nodes)
            {
                SetIndeterminate(node, setAllChildren);
            }
        }

        /// <summary>
        /// When setAllChildren is false, only this node changes. When it is true, every descendant
        /// changes as well.
        /// </summary>
        public void SetIndeterminate(TreeNode node, bool setAllChildren)
        {
            // A null node is ignored, which covers the This menu entry when no node is selected.
            if (node != null)
            {
                node.ImageKey = "Indeterminate";
                node.SelectedImageKey = "Indeterminate";

                if (setAllChildren == true)
                {
                    if (node.Nodes != null)
                    {
                        SetIndeterminate(node.Nodes, setAllChildren);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as SetIndeterminate: each tag is resolved separately and
        /// unknown tags are skipped.
        /// </summary>
        public void SetChecked(List<string> tags, bool setAllChildren)
        {
            foreach (string tag in tags)
            {
                SetChecked(tag, setAllChildren);
            }
        }

        public void SetChecked(string tag, bool setAllChildren)
        {
            // Only the first node with a matching key is changed if keys repeat.
            TreeNode[] nodes = Nodes.Find(tag, true);
            if ((nodes != null) && (nodes.Length > 0))
            {
                SetChecked(nodes[0], setAllChildren);
            }
        }

        public void SetChecked(TreeNodeCollection nodes, bool setAllChildren)
        {
            foreach (TreeNode node in nodes)
            {
                SetChecked(node, setAllChildren);
            }
        }

        /// <summary>
        /// With setAllChildren true, the recursion passes through the collection overload, so every
        /// descendant at every depth becomes Checked.
        /// </summary>
        public void SetChecked(TreeNode node, bool setAllChildren)
        {
            if (node != null)
            {
                node.ImageKey = "Checked";
                node.SelectedImageKey = "Checked";

                if (setAllChildren == true)
                {
                    if (node.Nodes != null)
                    {
                        SetChecked(node.Nodes, setAllChildren);
                    }
                }
            }
        }

        public void SetUnchecked(List<string> tags, bool setAllChildren)
        {
            foreach (string tag in tags)
            {
                SetUnchecked(tag, setAllChildren);
            }
        }

        public void SetUnchecked(string tag, bool setAllChildren)
        {
            TreeNode[] nodes = Nodes.Find(tag, true);
            if ((nodes != null) && (nodes.Length > 0))
            {
                SetUnchecked(nodes[0], setAllChildren);
            }
        }

        public void SetUnchecked(TreeNodeCollection nodes, bool setAllChildren)
        {
            foreach (TreeNode node in nodes)
            {
                SetUnchecked(node, setAllChildren);
            }
        }

        public void SetUnchecked(TreeNode node, bool setAllChildren)
        {
            if (node != null)
            {
                node.ImageKey = "Unchecked";
                node.SelectedImageKey = "Unchecked";

                if (setAllChildren == true)
                {
                    if (node.Nodes != null)
                    {
                        SetUnchecked(node.Nodes, setAllChildren);
                    }
                }
            }
        }

        /// <summary>
        /// SelectedNode may be null here, and SetChecked ignores a null node.
        /// </summary>
        private void checkThisMenu_Click(object sender, EventArgs e)
        {
            SetChecked(SelectedNode, false);
        }

        /// <summary>
        /// Applies to every node in the tree, whatever is selected.
        /// </summary>
        private void checkAllMenu_Click(object sender, EventArgs e)
        {
            SetChecked(Nodes, true);
        }

        /// <summary>
        /// "All Children" covers every descendant, while "Immediate Children" below sets only the
        /// direct child nodes.
        /// </summary>
        private void checkAllChildrenMenu_Click(object sender, EventArgs e)
        {
            if (SelectedNode != null)
                SetChecked(SelectedNode.Nodes, true);
        }

        /// <summary>
        /// Only the direct children change, and grandchildren keep their states.
        /// </summary>
        private void checkImmediateChildren_Click(object sender, EventArgs e)
        {
            if (SelectedNode != null)
                SetChecked(SelectedNode.Nodes, false);
        }

        /// <summary>
        /// A null SelectedNode is ignored by SetUnchecked.
        /// </summary>
        private void uncheckThisMenu_Click(object sender, EventArgs e)
        {
            SetUnchecked(SelectedNode, false);
        }

        /// <summary>
        /// Unchecks every node at every depth, whatever is selected.
        /// </summary>
        private void uncheckAllMenu_Click(object sender, EventArgs e)
        {
            SetUnchecked(Nodes, true);
        }

        private void uncheckAllChildrenMenu_Click(object sender, EventArgs e)
        {
            if (SelectedNode != null)
                SetUnchecked(SelectedNode.Nodes, true);
        }

        /// <summary>
        /// Direct children only; deeper nodes keep their states.
        /// </summary>
        private void uncheckImmediateChildren_Click(object sender, EventArgs e)
        {
            if (SelectedNode != null)
                SetUnchecked(SelectedNode.Nodes, false);
        }

        /// <summary>
        /// A null SelectedNode is ignored by SetIndeterminate.
        /// </summary>
        private void clearThisMenu_Click(object sender, EventArgs e)
        {
            SetIndeterminate(SelectedNode, false);
        }

        /// <summary>
        /// Resets the whole tree to Indeterminate, which matches the state left by setting Tags.
        /// </summary>
        private void clearAllMenu_Click(object sender, EventArgs e)
        {
            SetIndeterminate(Nodes, true);
        }

        private void clearAllChildrenMenu_Click(object sender, EventArgs e)
        {
            if (SelectedNode != null)
                SetIndeterminate(SelectedNode.Nodes, true);
        }

        /// <summary>
        /// Direct children only; deeper nodes keep their states.
        /// </summary>
        private void clearImmediateChildren_Click(object sender, EventArgs e)
        {
            if (SelectedNode != null)
                SetIndeterminate(SelectedNode.Nodes, false);
        }

        /// <summary>
        /// Releases the components container first and then lets the base TreeView dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only creates the empty container that Dispose later releases.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}

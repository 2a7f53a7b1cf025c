// Stand-in for the controls library's status bar, tree view, ribbon and task bar, written from
// what src/ calls. Not the library itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>A status bar: its panels and other controls are laid out from left to right.</summary>
    public class StatusBarAdv : FlowLayoutPanel
    {
        public StatusBarAdv()
        {
            Dock = DockStyle.Bottom;
            Height = 26;
            BorderStyle = BorderStyle.FixedSingle;
        }
    }

    /// <summary>A panel of a status bar that shows its text and holds controls.</summary>
    public class StatusBarAdvPanel : Panel
    {
        public StatusBarAdvPanel()
        {
            Size = new Size(120, 20);
            BorderStyle = BorderStyle.Fixed3D;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawString(Text, Font, SystemBrushes.ControlText, 2, 2);
        }
    }

    /// <summary>The child nodes of a tree node.</summary>
    public class TreeNodeAdvCollection : IEnumerable
    {
        private readonly TreeNodeAdv owner;
        private readonly List<TreeNodeAdv> nodes = new List<TreeNodeAdv>();

        internal TreeNodeAdvCollection(TreeNodeAdv owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return nodes.Count; }
        }

        public TreeNodeAdv this[int index]
        {
            get { return nodes[index]; }
        }

        public void Add(TreeNodeAdv node)
        {
            if (node == null)
                throw new ArgumentNullException("node");
            nodes.Add(node);
            node.Attach(owner);
        }

        public void Remove(TreeNodeAdv node)
        {
            if (nodes.Remove(node))
                node.Detach();
        }

        public IEnumerator GetEnumerator()
        {
            return nodes.ToArray().GetEnumerator();
        }
    }

    /// <summary>
    /// A node of a TreeViewAdv. Click is raised when the user clicks the node while it is enabled.
    /// </summary>
    public class TreeNodeAdv
    {
        private readonly TreeNodeAdvCollection nodes;
        private bool enabled = true;

        public TreeNodeAdv()
            : this(string.Empty)
        {
        }

        public TreeNodeAdv(string text)
        {
            nodes = new TreeNodeAdvCollection(this);
            Node = new TreeNode(text);
            Node.Tag = this;
        }

        public event EventHandler Click;

        public string Text
        {
            get { return Node.Text; }
            set { Node.Text = value; }
        }

        public TreeNodeAdvCollection Nodes
        {
            get { return nodes; }
        }

        public TreeNodeAdv Parent { get; private set; }

        /// <summary>The tree the node is in; null until it is.</summary>
        public TreeViewAdv TreeView { get; internal set; }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                Node.ForeColor = value ? Color.Empty : SystemColors.GrayText;
            }
        }

        /// <summary>The shown node; the tree's root has none in the view.</summary>
        internal TreeNode Node { get; private set; }

        internal void OnClick()
        {
            if (enabled && Click != null)
                Click(this, EventArgs.Empty);
        }

        internal void Attach(TreeNodeAdv parent)
        {
            Parent = parent;
            if (parent.TreeView != null && parent == parent.TreeView.Root)
                parent.TreeView.Nodes.Add(Node);
            else
                parent.Node.Nodes.Add(Node);
            SetTree(parent.TreeView);
        }

        internal void Detach()
        {
            Node.Remove();
            Parent = null;
            SetTree(null);
        }

        private void SetTree(TreeViewAdv tree)
        {
            TreeView = tree;
            foreach (TreeNodeAdv child in nodes)
                child.SetTree(tree);
        }
    }

    /// <summary>A tree view whose top-level nodes are the children of its Root node.</summary>
    public class TreeViewAdv : TreeView
    {
        private readonly TreeNodeAdv root = new TreeNodeAdv();

        public TreeViewAdv()
        {
            root.TreeView = this;
        }

        public TreeNodeAdv Root
        {
            get { return root; }
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            TreeNodeAdv node = e.Node.Tag as TreeNodeAdv;
            if (node != null)
                node.OnClick();
        }
    }

    /// <summary>A strip that can host ribbon items.</summary>
    public class ToolStripEx : ToolStrip
    {
    }

    /// <summary>A group of tool strips inside a ribbon.</summary>
    public class RibbonPanel : FlowLayoutPanel
    {
    }

    /// <summary>The header of a ribbon: the strip of its main items.</summary>
    public class RibbonHeader
    {
        private readonly ToolStrip strip;

        internal RibbonHeader(ToolStrip strip)
        {
            this.strip = strip;
        }

        public ToolStripItemCollection MainItems
        {
            get { return strip.Items; }
        }

        public void AddMainItem(ToolStripItem item)
        {
            strip.Items.Add(item);
        }
    }

    /// <summary>A ribbon: a header strip of main items over an area of ribbon panels.</summary>
    public class RibbonControlAdv : Panel
    {
        private readonly ToolStrip headerStrip = new ToolStrip();
        private readonly RibbonHeader header;

        public RibbonControlAdv()
        {
            header = new RibbonHeader(headerStrip);
            headerStrip.Dock = DockStyle.Top;
            Controls.Add(headerStrip);
            Dock = DockStyle.Top;
            Height = 100;
        }

        public RibbonHeader Header
        {
            get { return header; }
        }
    }

    /// <summary>A task bar: a column of boxes.</summary>
    public class XPTaskBar : Panel
    {
        public XPTaskBar()
        {
            AutoScroll = true;
            ControlAdded += (s, e) => e.Control.Dock = DockStyle.Top;
        }
    }

    /// <summary>An item of a task bar box: a link that raises Click while enabled.</summary>
    public class XPTaskBarItem
    {
        private bool enabled = true;

        public XPTaskBarItem(string text)
        {
            Text = text;
        }

        public event EventHandler Click;

        public string Text { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
                if (Box != null)
                    Box.Invalidate();
            }
        }

        internal XPTaskBarBox Box { get; set; }

        internal void OnClick()
        {
            if (enabled && Click != null)
                Click(this, EventArgs.Empty);
        }
    }

    /// <summary>The items of a task bar box; they are added and removed as objects.</summary>
    public class XPTaskBarItemCollection : IEnumerable
    {
        private readonly XPTaskBarBox box;
        private readonly List<XPTaskBarItem> items = new List<XPTaskBarItem>();

        internal XPTaskBarItemCollection(XPTaskBarBox box)
        {
            this.box = box;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public XPTaskBarItem this[int index]
        {
            get { return items[index]; }
        }

        public int Add(object item)
        {
            XPTaskBarItem typed = (XPTaskBarItem)item;
            items.Add(typed);
            typed.Box = box;
            box.PerformLayout();
            return items.Count - 1;
        }

        public void Remove(object item)
        {
            XPTaskBarItem typed = item as XPTaskBarItem;
            if (typed != null && items.Remove(typed))
            {
                typed.Box = null;
                box.PerformLayout();
            }
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }
    }

    /// <summary>
    /// A box of a task bar: a header with its text, its items as links, then its child panels.
    /// </summary>
    public class XPTaskBarBox : Panel
    {
        private const int HeaderHeight = 24;
        private const int ItemHeight = 20;
        private readonly XPTaskBarItemCollection items;
        private int preferredChildPanelHeight;

        public XPTaskBarBox()
        {
            items = new XPTaskBarItemCollection(this);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public new XPTaskBar Parent
        {
            get { return base.Parent as XPTaskBar; }
        }

        public XPTaskBarItemCollection Items
        {
            get { return items; }
        }

        /// <summary>The height given to the box's child panels.</summary>
        public int PreferredChildPanelHeight
        {
            get { return preferredChildPanelHeight; }
            set
            {
                preferredChildPanelHeight = value;
                foreach (Control child in Controls)
                    child.Height = value;
                PerformLayout();
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            int top = HeaderHeight + items.Count * ItemHeight;
            foreach (Control child in Controls)
            {
                child.SetBounds(0, top, Width, child.Height);
                top += child.Height;
            }
            Height = top;
            Invalidate();
        }

        private Rectangle ItemBounds(int index)
        {
            return new Rectangle(8, HeaderHeight + index * ItemHeight, Width - 16, ItemHeight);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, 0, 0, Width, HeaderHeight);
            e.Graphics.DrawString(Text, Font, SystemBrushes.ActiveCaptionText, 4, 5);
            for (int i = 0; i < items.Count; i++)
                e.Graphics.DrawString(items[i].Text, Font, items[i].Enabled ? Brushes.Blue : SystemBrushes.GrayText, ItemBounds(i));
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            for (int i = 0; i < items.Count; i++)
            {
                if (ItemBounds(i).Contains(e.Location))
                {
                    items[i].OnClick();
                    return;
                }
            }
        }
    }
}

// Stand-in for the controls library's tab control, tab pages and tabbed MDI manager, written
// from what src/ calls. Not the library itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>
    /// A tab control lays every page over the same area and shows only the selected one, draws its
    /// tabs itself, and selects a page when the mouse is pressed on its tab. Its page collection
    /// reports each add, remove and clear back to the control, which moves the selection. A
    /// component docks a tab strip in an MDI container. It adds a tab when a child is first shown
    /// and removes the tab when the child closes. It keeps the selected tab and the active child in
    /// step; a syncing flag stops its own changes to the strip from activating a child.
    /// </summary>
    public enum TabPrimitiveHostAlignment
    {
        TopLeft,
        TopRight
    }

    public enum ScrollIncrement
    {
        Page,
        Tab
    }

    public enum TabSizeMode
    {
        Normal,
        ShrinkToFit,
        Fixed
    }

    /// <summary>Names the Whidbey look of the tabs; used as a TabStyle value.</summary>
    public class TabRendererWhidbey
    {
    }

    /// <summary>A small button drawn in the tab strip.</summary>
    public class TabPrimitive
    {
    }

    /// <summary>The area of the tab strip that holds the tab primitives.</summary>
    public class TabPrimitivesHost
    {
        private readonly List<TabPrimitive> primitives = new List<TabPrimitive>();

        /// <summary>
        /// Visible and the primitives are only kept here and the tab control never draws them,
        /// whereas the library shows the host's primitives as buttons in the tab strip.
        /// </summary>
        public bool Visible { get; set; }

        public TabPrimitiveHostAlignment Alignment { get; set; }

        public IList<TabPrimitive> TabPrimitives
        {
            get { return primitives; }
        }
    }

    /// <summary>
    /// A page of a TabControlAdv. Hide and Show hide and show its tab while the page keeps its
    /// place among the pages.
    /// </summary>
    public class TabPageAdv : Panel
    {
        private bool tabVisible = true;

        public TabPageAdv()
        {
            base.Visible = false;
        }

        public bool TabVisible
        {
            get { return tabVisible; }
            set
            {
                tabVisible = value;
                TabControlAdv owner = Parent as TabControlAdv;
                if (owner != null)
                    owner.Invalidate();
            }
        }

        public new void Hide()
        {
            TabVisible = false;
        }

        public new void Show()
        {
            TabVisible = true;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (Parent != null)
                Parent.Invalidate();
        }
    }

    /// <summary>
    /// The pages of a TabControlAdv, in tab order.
    /// </summary>
    public class TabPageAdvCollection : IEnumerable
    {
        private readonly TabControlAdv owner;
        private readonly List<TabPageAdv> pages = new List<TabPageAdv>();

        internal TabPageAdvCollection(TabControlAdv owner)
        {
            this.owner = owner;
        }

        public TabPageAdv this[int index]
        {
            get { return pages[index]; }
        }

        public int Count
        {
            get { return pages.Count; }
        }

        public void Add(TabPageAdv page)
        {
            if (page == null)
                throw new ArgumentNullException("page");
            if (pages.Contains(page))
                return;
            pages.Add(page);
            owner.PageAdded(page);
        }

        public void AddRange(TabPageAdv[] pagesToAdd)
        {
            foreach (TabPageAdv page in pagesToAdd)
                Add(page);
        }

        public bool Contains(TabPageAdv page)
        {
            return pages.Contains(page);
        }

        public int IndexOf(TabPageAdv page)
        {
            return page == null ? -1 : pages.IndexOf(page);
        }

        public void Remove(TabPageAdv page)
        {
            int index = IndexOf(page);
            if (index < 0)
                return;
            pages.RemoveAt(index);
            owner.PageRemoved(page, index);
        }

        public void Clear()
        {
            TabPageAdv[] removed = pages.ToArray();
            pages.Clear();
            owner.PagesCleared(removed);
        }

        public IEnumerator GetEnumerator()
        {
            return pages.ToArray().GetEnumerator();
        }
    }

    /// <summary>
    /// A tab control: a strip of tabs on one side and the selected page filling the rest. A click
    /// on a tab selects its page.
    /// </summary>
    public class TabControlAdv : Control
    {
        private const int StripHeight = 24;
        private readonly TabPageAdvCollection tabPages;
        private readonly TabPrimitivesHost tabPrimitivesHost = new TabPrimitivesHost();
        private TabAlignment alignment = TabAlignment.Top;
        private int selectedIndex = -1;
        private int tabGap;

        public TabControlAdv()
        {
            tabPages = new TabPageAdvCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            Size = new Size(200, 100);
        }

        public event EventHandler SelectedIndexChanged;

        public TabPageAdvCollection TabPages
        {
            get { return tabPages; }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set
            {
                if (value < -1 || value >= tabPages.Count)
                    throw new ArgumentOutOfRangeException("value");
                Select(value);
            }
        }

        public TabPageAdv SelectedTab
        {
            get { return selectedIndex >= 0 ? tabPages[selectedIndex] : null; }
            set { Select(tabPages.IndexOf(value)); }
        }

        public TabAlignment Alignment
        {
            get { return alignment; }
            set { alignment = value; LayoutPages(); Invalidate(); }
        }

        public int TabGap
        {
            get { return tabGap; }
            set { tabGap = value; Invalidate(); }
        }

        public StringAlignment TextAlignment { get; set; }

        /// <summary>
        /// TabStyle and the switches from here down to Multiline are only stored in this stub, and
        /// layout, painting and mouse handling ignore them; in the library's tab control they
        /// change how the tabs look and act.
        /// </summary>
        public Type TabStyle { get; set; }

        public ScrollIncrement ScrollIncrement { get; set; }

        public TabSizeMode SizeMode { get; set; }

        public bool HotTrack { get; set; }

        public bool LabelEdit { get; set; }

        public bool ShowScroll { get; set; }

        public bool ThemesEnabled { get; set; }

        public bool UserMoveTabs { get; set; }

        public bool KeepSelectedTabInFrontRow { get; set; }

        public bool RotateTabsWhenRTL { get; set; }

        public bool RotateTextWhenVertical { get; set; }

        public bool Multiline { get; set; }

        public TabPrimitivesHost TabPrimitivesHost
        {
            get { return tabPrimitivesHost; }
        }

        internal void PageAdded(TabPageAdv page)
        {
            Controls.Add(page);
            if (selectedIndex == -1)
                Select(tabPages.IndexOf(page));
            else
                LayoutPages();
            Invalidate();
        }

        internal void PageRemoved(TabPageAdv page, int index)
        {
            Controls.Remove(page);
            if (index < selectedIndex)
            {
                // Controls.Remove laid the pages out under the old position.
                selectedIndex--;
                LayoutPages();
            }
            else if (index == selectedIndex)
                Select(Math.Min(index, tabPages.Count - 1), true);
            Invalidate();
        }

        internal void PagesCleared(TabPageAdv[] removed)
        {
            foreach (TabPageAdv page in removed)
                Controls.Remove(page);
            Select(-1);
            Invalidate();
        }

        private void Select(int index, bool pageRemoved = false)
        {
            // A removed selected page changes the selection even when the index stays the same.
            if (index == selectedIndex && !pageRemoved)
                return;
            selectedIndex = index;
            LayoutPages();
            Invalidate();
            OnSelectedIndexChanged(EventArgs.Empty);
        }

        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, e);
        }

        private Rectangle StripBounds
        {
            get
            {
                Rectangle r = ClientRectangle;
                switch (alignment)
                {
                    case TabAlignment.Bottom: return new Rectangle(r.Left, r.Bottom - StripHeight, r.Width, StripHeight);
                    case TabAlignment.Left: return new Rectangle(r.Left, r.Top, 100, r.Height);
                    case TabAlignment.Right: return new Rectangle(r.Right - 100, r.Top, 100, r.Height);
                    default: return new Rectangle(r.Left, r.Top, r.Width, StripHeight);
                }
            }
        }

        private Rectangle PageBounds
        {
            get
            {
                Rectangle r = ClientRectangle;
                Rectangle strip = StripBounds;
                switch (alignment)
                {
                    case TabAlignment.Bottom: return new Rectangle(r.Left, r.Top, r.Width, r.Height - strip.Height);
                    case TabAlignment.Left: return new Rectangle(strip.Right, r.Top, r.Width - strip.Width, r.Height);
                    case TabAlignment.Right: return new Rectangle(r.Left, r.Top, r.Width - strip.Width, r.Height);
                    default: return new Rectangle(r.Left, strip.Bottom, r.Width, r.Height - strip.Height);
                }
            }
        }

        private void LayoutPages()
        {
            Rectangle bounds = PageBounds;
            for (int i = 0; i < tabPages.Count; i++)
            {
                TabPageAdv page = tabPages[i];
                page.Bounds = bounds;
                page.Visible = i == selectedIndex;
            }
        }

        /// <summary>The bounds of each tab in the strip; hidden tabs get an empty rectangle.</summary>
        private Rectangle[] GetTabBounds(Graphics g)
        {
            Rectangle strip = StripBounds;
            Rectangle[] bounds = new Rectangle[tabPages.Count];
            bool vertical = alignment == TabAlignment.Left || alignment == TabAlignment.Right;
            int offset = 0;
            for (int i = 0; i < tabPages.Count; i++)
            {
                if (!tabPages[i].TabVisible)
                    continue;
                if (vertical)
                {
                    bounds[i] = new Rectangle(strip.Left, strip.Top + offset, strip.Width, StripHeight);
                    offset += StripHeight + tabGap;
                }
                else
                {
                    int width = (int)g.MeasureString(tabPages[i].Text, Font).Width + 16;
                    bounds[i] = new Rectangle(strip.Left + offset, strip.Top, width, strip.Height);
                    offset += width + tabGap;
                }
            }
            return bounds;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            LayoutPages();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.FillRectangle(SystemBrushes.Control, StripBounds);
            Rectangle[] bounds = GetTabBounds(e.Graphics);
            StringFormat format = new StringFormat();
            format.Alignment = TextAlignment;
            format.LineAlignment = StringAlignment.Center;
            for (int i = 0; i < bounds.Length; i++)
            {
                if (bounds[i].IsEmpty)
                    continue;
                e.Graphics.FillRectangle(i == selectedIndex ? SystemBrushes.Window : SystemBrushes.ControlLight, bounds[i]);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds[i]);
                e.Graphics.DrawString(tabPages[i].Text, Font, SystemBrushes.ControlText, bounds[i], format);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            using (Graphics g = CreateGraphics())
            {
                Rectangle[] bounds = GetTabBounds(g);
                for (int i = 0; i < bounds.Length; i++)
                {
                    if (bounds[i].Contains(e.Location))
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
            }
        }
    }

    /// <summary>The tab strip of a tabbed MDI container.</summary>
    public class TabHost
    {
        internal TabHost(TabControlAdv panel)
        {
            MDITabPanel = panel;
        }

        public TabControlAdv MDITabPanel { get; private set; }
    }

    /// <summary>
    /// Shows the MDI children of the form it is attached to as tabs: a tab strip docked at the top
    /// of the container holds one tab per child, from the child's first showing until it closes;
    /// selecting a tab activates its child, and the active child's tab is selected.
    /// </summary>
    public class TabbedMDIManager : Component
    {
        private readonly Dictionary<Form, TabPageAdv> tabs = new Dictionary<Form, TabPageAdv>();
        private readonly List<Form> children = new List<Form>();
        private readonly TabControlAdv strip = new TabControlAdv();
        private TabHost host;
        private Form container;
        private bool syncing;

        public TabbedMDIManager()
        {
            strip.Dock = DockStyle.Top;
            strip.Height = 24;
            strip.SelectedIndexChanged += Strip_SelectedIndexChanged;
            strip.MouseUp += Strip_MouseUp;
            host = new TabHost(strip);
        }

        public Type TabStyle
        {
            get { return strip.TabStyle; }
            set { strip.TabStyle = value; }
        }

        /// <summary>
        /// ThemesEnabled and the switches from here down to AllowTabGroupCustomizing are only
        /// stored in this stub, so no close button, icon, drop-down button or tab group appears; in
        /// the library's manager these settings show or enable those parts.
        /// </summary>
        public bool ThemesEnabled { get; set; }

        public bool ShowCloseButton { get; set; }

        public bool UseIconsInTabs { get; set; }

        public bool CloseOnMiddleButtonClick { get; set; }

        public bool CloseButtonVisible { get; set; }

        public bool DropDownButtonVisible { get; set; }

        public bool AllowTabGroupCustomizing { get; set; }

        public bool Visible
        {
            get { return strip.Visible; }
            set { strip.Visible = value; }
        }

        /// <summary>The MDI children that have a tab, in tab order; a child not yet shown has none.</summary>
        public Form[] MdiChildren
        {
            get
            {
                List<Form> tabbed = new List<Form>();
                foreach (TabPageAdv tab in strip.TabPages)
                    tabbed.Add(ChildOf(tab));
                return tabbed.ToArray();
            }
        }

        public void AttachToMdiContainer(Form form)
        {
            container = form;
            form.Controls.Add(strip);
            form.MdiChildActivate += Container_MdiChildActivate;
            form.ControlAdded += Container_ControlAdded;
            foreach (Control control in form.Controls)
                HookClient(control as MdiClient);
        }

        /// <summary>The tab host of an MDI child that has a tab, else null.</summary>
        public TabHost GetTabHostFromForm(Form form)
        {
            return form != null && tabs.ContainsKey(form) ? host : null;
        }

        private void Container_ControlAdded(object sender, ControlEventArgs e)
        {
            // The MDI client comes with IsMdiContainer; it may be set after attaching.
            HookClient(e.Control as MdiClient);
        }

        private void HookClient(MdiClient client)
        {
            if (client == null)
                return;
            client.ControlAdded += Client_ControlAdded;
            foreach (Control child in client.Controls)
                Client_ControlAdded(client, new ControlEventArgs(child));
        }

        private void Client_ControlAdded(object sender, ControlEventArgs e)
        {
            // A form becomes an MDI child when its MdiParent is set; its tab comes when it is shown.
            Form child = e.Control as Form;
            if (child == null || children.Contains(child))
                return;
            children.Add(child);
            child.VisibleChanged += Child_VisibleChanged;
            child.TextChanged += Child_TextChanged;
            child.FormClosed += Child_FormClosed;
            if (child.Visible)
                AddTab(child);
        }

        private void Child_VisibleChanged(object sender, EventArgs e)
        {
            Form child = (Form)sender;
            TabPageAdv tab;
            if (tabs.TryGetValue(child, out tab))
                tab.TabVisible = child.Visible;
            else if (child.Visible)
                AddTab(child);
        }

        private void Child_TextChanged(object sender, EventArgs e)
        {
            Form child = (Form)sender;
            TabPageAdv tab;
            if (tabs.TryGetValue(child, out tab))
                tab.Text = child.Text;
        }

        private void Container_MdiChildActivate(object sender, EventArgs e)
        {
            Form active = container.ActiveMdiChild;
            if (active != null && tabs.ContainsKey(active))
            {
                syncing = true;
                strip.SelectedTab = tabs[active];
                syncing = false;
            }
        }

        private void AddTab(Form child)
        {
            TabPageAdv tab = new TabPageAdv();
            tab.Text = child.Text;
            tabs.Add(child, tab);
            syncing = true;
            strip.TabPages.Add(tab);
            syncing = false;
        }

        private void Child_FormClosed(object sender, FormClosedEventArgs e)
        {
            Form child = (Form)sender;
            TabPageAdv tab;
            children.Remove(child);
            child.VisibleChanged -= Child_VisibleChanged;
            child.TextChanged -= Child_TextChanged;
            child.FormClosed -= Child_FormClosed;
            if (tabs.TryGetValue(child, out tab))
            {
                tabs.Remove(child);
                syncing = true;
                strip.TabPages.Remove(tab);
                syncing = false;
            }
        }

        private Form ChildOf(TabPageAdv tab)
        {
            foreach (KeyValuePair<Form, TabPageAdv> pair in tabs)
            {
                if (pair.Value == tab)
                    return pair.Key;
            }
            return null;
        }

        private void Strip_SelectedIndexChanged(object sender, EventArgs e)
        {
            Form child = ChildOf(strip.SelectedTab);
            if (!syncing && child != null)
            {
                child.Show();
                child.Activate();
            }
        }

        private void Strip_MouseUp(object sender, MouseEventArgs e)
        {
            // A middle click closes the child of the selected tab when the manager allows it.
            Form child = ChildOf(strip.SelectedTab);
            if (e.Button == MouseButtons.Middle && CloseOnMiddleButtonClick && child != null)
                child.Close();
        }
    }
}

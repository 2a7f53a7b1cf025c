// Stand-in for the controls library's group bar, written from what src/ calls. Not the library
// itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>The colours of the four sides of a border.</summary>
    public class BorderColors
    {
        public Color Top { get; set; }

        public Color Left { get; set; }

        public Color Right { get; set; }

        public Color Bottom { get; set; }
    }

    /// <summary>
    /// An item of a GroupBar: a header bar with its text, and the client control shown under it
    /// while the item is selected.
    /// </summary>
    public class GroupBarItem
    {
        private Control client;
        private string text = string.Empty;
        private bool visible = true;

        internal GroupBar Owner { get; set; }

        public Control Client
        {
            get { return client; }
            set
            {
                if (client == value)
                    return;
                if (Owner != null && client != null)
                    Owner.Controls.Remove(client);
                client = value;
                if (Owner != null && client != null)
                    Owner.Controls.Add(client);
                Refresh();
            }
        }

        public string Text
        {
            get { return text; }
            set { text = value ?? string.Empty; Refresh(); }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; Refresh(); }
        }

        public BorderColors ClientBorderColors { get; set; }

        public Icon Icon { get; set; }

        public Icon NavigationPaneIcon { get; set; }

        /// <summary>The space between the client and the item's border.</summary>
        public int Padding { get; set; }

        private void Refresh()
        {
            if (Owner != null)
                Owner.LayoutItems();
        }
    }

    /// <summary>The items of a GroupBar, in order.</summary>
    public class GroupBarItemCollection : IEnumerable
    {
        private readonly GroupBar owner;
        private readonly List<GroupBarItem> items = new List<GroupBarItem>();

        internal GroupBarItemCollection(GroupBar owner)
        {
            this.owner = owner;
        }

        public GroupBarItem this[int index]
        {
            get { return items[index]; }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public int Add(GroupBarItem item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            items.Add(item);
            owner.ItemAdded(item);
            return items.Count - 1;
        }

        public int IndexOf(GroupBarItem item)
        {
            return items.IndexOf(item);
        }

        public void Remove(GroupBarItem item)
        {
            int index = items.IndexOf(item);
            if (index < 0)
                return;
            items.RemoveAt(index);
            owner.ItemRemoved(item, index);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>
    /// A bar of stacked item headers; the selected item's client fills the space between them. A
    /// click on a header selects its item.
    /// </summary>
    public class GroupBar : Panel, ISupportInitialize
    {
        private readonly GroupBarItemCollection items;
        private int selectedItem = -1;
        private int headerHeight = 24;
        private int itemHeight = 24;
        private Font headerFont;
        private Color headerBackColor = SystemColors.ControlDark;
        private Color headerForeColor = SystemColors.ControlLightLight;
        private bool initializing;

        public GroupBar()
        {
            items = new GroupBarItemCollection(this);
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public event EventHandler GroupBarItemSelected;

        public GroupBarItemCollection GroupBarItems
        {
            get { return items; }
        }

        /// <summary>The index of the selected item; -1 when none is.</summary>
        public int SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (value < -1 || value >= items.Count)
                    throw new ArgumentOutOfRangeException("value");
                Select(value);
            }
        }

        /// <summary>
        /// In this stub StackedMode, ShowChevron and BarHighlight are only stored, and layout and
        /// painting never read them; in the library's GroupBar, stacked mode draws the items as
        /// stacked buttons in the style of a navigation pane instead of this stub's plain header
        /// layout.
        /// </summary>
        public bool StackedMode { get; set; }

        public bool ShowChevron { get; set; }

        public bool BarHighlight { get; set; }

        public bool DrawClientBorder { get; set; }

        public Font HeaderFont
        {
            get { return headerFont ?? Font; }
            set { headerFont = value; Invalidate(); }
        }

        public int GroupBarItemHeight
        {
            get { return itemHeight; }
            set { itemHeight = value > 0 ? value : 24; LayoutItems(); }
        }

        public int HeaderHeight
        {
            get { return headerHeight; }
            set { headerHeight = value; LayoutItems(); }
        }

        public Color HeaderBackColor
        {
            get { return headerBackColor; }
            set { headerBackColor = value; Invalidate(); }
        }

        public Color HeaderForeColor
        {
            get { return headerForeColor; }
            set { headerForeColor = value; Invalidate(); }
        }

        /// <summary>
        /// VisualStyle and Office2007Theme are only stored here, and OnPaint always draws flat
        /// headers from HeaderBackColor and HeaderForeColor; in the library, these properties
        /// change how the bar is drawn.
        /// </summary>
        public VisualStyle VisualStyle { get; set; }

        public Office2007Theme Office2007Theme { get; set; }

        void ISupportInitialize.BeginInit()
        {
            initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            initializing = false;
            LayoutItems();
        }

        private void Select(int index, bool itemRemoved = false)
        {
            // A removed selected item changes the selection even when the index stays the same.
            if (index == selectedItem && !itemRemoved)
                return;
            selectedItem = index;
            LayoutItems();
            OnGroupBarItemSelected(EventArgs.Empty);
        }

        protected virtual void OnGroupBarItemSelected(EventArgs e)
        {
            if (GroupBarItemSelected != null)
                GroupBarItemSelected(this, e);
        }

        internal void ItemAdded(GroupBarItem item)
        {
            item.Owner = this;
            if (item.Client != null && !Controls.Contains(item.Client))
                Controls.Add(item.Client);
            if (selectedItem == -1)
                SelectedItem = items.Count - 1;
            else
                LayoutItems();
        }

        internal void ItemRemoved(GroupBarItem item, int index)
        {
            item.Owner = null;
            if (item.Client != null)
                Controls.Remove(item.Client);
            if (index < selectedItem)
            {
                selectedItem--;
                LayoutItems();
            }
            else if (index == selectedItem)
                Select(Math.Min(index, items.Count - 1), true);
            else
                LayoutItems();
        }

        /// <summary>The header bounds of each item; hidden items get an empty rectangle.</summary>
        private Rectangle[] GetHeaderBounds(out Rectangle clientBounds)
        {
            Rectangle area = DisplayRectangle;
            Rectangle[] bounds = new Rectangle[items.Count];
            int top = area.Top;
            int bottom = area.Bottom;
            for (int i = 0; i <= selectedItem && i < items.Count; i++)
            {
                if (!items[i].Visible)
                    continue;
                bounds[i] = new Rectangle(area.Left, top, area.Width, itemHeight);
                top += itemHeight;
            }
            for (int i = items.Count - 1; i > selectedItem; i--)
            {
                if (!items[i].Visible)
                    continue;
                bottom -= itemHeight;
                bounds[i] = new Rectangle(area.Left, bottom, area.Width, itemHeight);
            }
            clientBounds = new Rectangle(area.Left, top, area.Width, Math.Max(0, bottom - top));
            return bounds;
        }

        internal void LayoutItems()
        {
            if (initializing)
                return;
            Rectangle clientBounds;
            GetHeaderBounds(out clientBounds);
            for (int i = 0; i < items.Count; i++)
            {
                Control client = items[i].Client;
                if (client == null)
                    continue;
                if (i == selectedItem && items[i].Visible)
                {
                    Rectangle r = clientBounds;
                    r.Inflate(-items[i].Padding, -items[i].Padding);
                    client.Dock = DockStyle.None;
                    client.Bounds = r;
                    client.Visible = true;
                }
                else
                    client.Visible = false;
            }
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            LayoutItems();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle clientBounds;
            Rectangle[] bounds = GetHeaderBounds(out clientBounds);
            using (Brush back = new SolidBrush(headerBackColor))
            using (Brush fore = new SolidBrush(headerForeColor))
            {
                for (int i = 0; i < bounds.Length; i++)
                {
                    if (bounds[i].IsEmpty)
                        continue;
                    e.Graphics.FillRectangle(back, bounds[i]);
                    e.Graphics.DrawRectangle(SystemPens.ControlDarkDark, bounds[i]);
                    int x = bounds[i].Left + 4;
                    if (items[i].Icon != null)
                    {
                        e.Graphics.DrawIcon(items[i].Icon, new Rectangle(x, bounds[i].Top + 4, 16, 16));
                        x += 20;
                    }
                    e.Graphics.DrawString(items[i].Text, HeaderFont, fore, x, bounds[i].Top + 4);
                }
            }
            BorderColors colors = selectedItem >= 0 && DrawClientBorder ? items[selectedItem].ClientBorderColors : null;
            if (colors != null)
            {
                Rectangle r = clientBounds;
                using (Pen top = new Pen(colors.Top)) e.Graphics.DrawLine(top, r.Left, r.Top, r.Right - 1, r.Top);
                using (Pen left = new Pen(colors.Left)) e.Graphics.DrawLine(left, r.Left, r.Top, r.Left, r.Bottom - 1);
                using (Pen right = new Pen(colors.Right)) e.Graphics.DrawLine(right, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                using (Pen bottom = new Pen(colors.Bottom)) e.Graphics.DrawLine(bottom, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Rectangle clientBounds;
            Rectangle[] bounds = GetHeaderBounds(out clientBounds);
            for (int i = 0; i < bounds.Length; i++)
            {
                if (bounds[i].Contains(e.Location))
                {
                    SelectedItem = i;
                    return;
                }
            }
        }
    }
}

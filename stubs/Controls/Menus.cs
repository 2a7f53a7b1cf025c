// Stand-in for the controls library's menu and toolbar framework, written from what src/ calls.
// Not the library itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
    public enum PaintStyle
    {
        Default,
        TextOnlyInMenus,
        TextOnly,
        ImageAndText
    }

    /// <summary>An image for a bar item; a Bitmap converts to it.</summary>
    public class ImageExt
    {
        private ImageExt(Image image)
        {
            Image = image;
        }

        internal Image Image { get; private set; }

        public static implicit operator ImageExt(Image image)
        {
            return image == null ? null : new ImageExt(image);
        }
    }

    /// <summary>A list of bar items; a change redraws the manager's bars.</summary>
    public class BarItems : IEnumerable
    {
        private readonly List<BarItem> items = new List<BarItem>();
        private readonly BarManager manager;

        internal BarItems(BarManager manager)
        {
            this.manager = manager;
        }

        /// <summary>The parent item whose submenu this is; its manager redraws the bars.</summary>
        internal BarItem OwnerItem { get; set; }

        /// <summary>The manager's own list: items added to it get that manager.</summary>
        internal bool IsManagerList { get; set; }

        public BarItem this[int index]
        {
            get { return items[index]; }
        }

        public int Count
        {
            get { return items.Count; }
        }

        public void Add(BarItem item)
        {
            Insert(items.Count, item);
        }

        public void Insert(int index, BarItem item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            items.Insert(index, item);
            if (IsManagerList)
                item.Manager = manager;
            Changed();
        }

        public void Remove(BarItem item)
        {
            if (items.Remove(item))
                Changed();
        }

        public IEnumerator GetEnumerator()
        {
            return items.ToArray().GetEnumerator();
        }

        private void Changed()
        {
            BarManager owner = manager ?? (OwnerItem == null ? null : OwnerItem.Manager);
            if (owner != null)
                owner.Redraw();
        }
    }

    /// <summary>
    /// A menu or toolbar command. Its Click is raised when the user picks it in a bar.
    /// </summary>
    public class BarItem
    {
        private string text;
        private bool enabled = true;
        private bool isChecked;
        private Shortcut shortcut;
        private ImageExt image;
        private PaintStyle paintStyle;

        public BarItem(string text)
        {
            this.text = text;
        }

        public event EventHandler Click;

        /// <summary>The manager whose Items list holds this item.</summary>
        public BarManager Manager { get; internal set; }

        public string Text
        {
            get { return text; }
            set { text = value; Changed(); }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed(); }
        }

        public bool Checked
        {
            get { return isChecked; }
            set { isChecked = value; Changed(); }
        }

        public Shortcut Shortcut
        {
            get { return shortcut; }
            set { shortcut = value; Changed(); }
        }

        public ImageExt Image
        {
            get { return image; }
            set { image = value; Changed(); }
        }

        public PaintStyle PaintStyle
        {
            get { return paintStyle; }
            set { paintStyle = value; Changed(); }
        }

        /// <summary>Raises Click, as a pick of the item in a bar does.</summary>
        public void PerformClick()
        {
            if (enabled && Click != null)
                Click(this, EventArgs.Empty);
        }

        protected void Changed()
        {
            if (Manager != null)
                Manager.Redraw();
        }

        internal virtual ToolStripMenuItem CreateMenuItem()
        {
            ToolStripMenuItem menuItem = new ToolStripMenuItem(text);
            menuItem.Enabled = enabled;
            menuItem.Checked = isChecked;
            if (shortcut != Shortcut.None)
                menuItem.ShortcutKeys = (Keys)shortcut;
            if (image != null && paintStyle != PaintStyle.TextOnly && paintStyle != PaintStyle.TextOnlyInMenus)
                menuItem.Image = image.Image;
            menuItem.Click += (s, e) => PerformClick();
            return menuItem;
        }
    }

    /// <summary>A bar item that opens a submenu of its own items.</summary>
    public class ParentBarItem : BarItem
    {
        private readonly List<int> separatorIndices = new List<int>();
        private readonly BarItems items = new BarItems(null);

        public ParentBarItem(string text)
            : base(text)
        {
            items.OwnerItem = this;
        }

        /// <summary>The submenu's items.</summary>
        public BarItems Items
        {
            get { return items; }
        }

        /// <summary>The submenu positions that get a separator before them.</summary>
        public List<int> SeparatorIndices
        {
            get { return separatorIndices; }
        }

        internal override ToolStripMenuItem CreateMenuItem()
        {
            ToolStripMenuItem menuItem = base.CreateMenuItem();
            int index = 0;
            foreach (BarItem child in items)
            {
                if (separatorIndices.Contains(index) && index > 0)
                    menuItem.DropDownItems.Add(new ToolStripSeparator());
                menuItem.DropDownItems.Add(child.CreateMenuItem());
                index++;
            }
            return menuItem;
        }
    }

    /// <summary>A bar (menu bar or toolbar) of a manager: a strip at the top of the manager's form.</summary>
    public class Bar
    {
        private readonly BarItems items;

        public Bar(BarManager manager, string barName)
        {
            if (manager == null)
                throw new ArgumentNullException("manager");
            Manager = manager;
            Name = barName;
            items = new BarItems(manager);
        }

        public BarManager Manager { get; private set; }

        internal string Name { get; private set; }

        public BarItems Items
        {
            get { return items; }
        }
    }

    /// <summary>The bars of a manager.</summary>
    public class Bars : IEnumerable
    {
        private readonly List<Bar> bars = new List<Bar>();
        private readonly BarManager manager;

        internal Bars(BarManager manager)
        {
            this.manager = manager;
        }

        public int Count
        {
            get { return bars.Count; }
        }

        public void Add(Bar bar)
        {
            if (bar == null)
                throw new ArgumentNullException("bar");
            if (!bars.Contains(bar))
                bars.Add(bar);
            manager.Redraw();
        }

        public void Remove(Bar bar)
        {
            if (bars.Remove(bar))
                manager.Redraw();
        }

        public IEnumerator GetEnumerator()
        {
            return bars.ToArray().GetEnumerator();
        }
    }

    /// <summary>
    /// Holds the bar items of a form and shows each of its bars as a menu strip docked at the top
    /// of that form.
    /// </summary>
    public class BarManager : Component
    {
        private readonly BarItems items;
        private readonly Bars bars;
        private readonly Dictionary<Bar, MenuStrip> strips = new Dictionary<Bar, MenuStrip>();
        private readonly Form form;

        public BarManager(Form form)
        {
            this.form = form;
            items = new BarItems(this);
            items.IsManagerList = true;
            bars = new Bars(this);
        }

        public BarItems Items
        {
            get { return items; }
        }

        public Bars Bars
        {
            get { return bars; }
        }

        /// <summary>Rebuilds the strip of every bar from its items.</summary>
        internal void Redraw()
        {
            if (form == null || form.IsDisposed)
                return;
            List<Bar> current = new List<Bar>();
            foreach (Bar bar in bars)
                current.Add(bar);
            foreach (Bar gone in new List<Bar>(strips.Keys))
            {
                if (!current.Contains(gone))
                {
                    form.Controls.Remove(strips[gone]);
                    strips[gone].Dispose();
                    strips.Remove(gone);
                }
            }
            foreach (Bar bar in current)
            {
                MenuStrip strip;
                if (!strips.TryGetValue(bar, out strip))
                {
                    strip = new MenuStrip();
                    strip.Name = bar.Name;
                    strip.Dock = DockStyle.Top;
                    strips.Add(bar, strip);
                    form.Controls.Add(strip);
                    if (form.MainMenuStrip == null)
                        form.MainMenuStrip = strip;
                }
                strip.Items.Clear();
                foreach (BarItem item in bar.Items)
                    strip.Items.Add(item.CreateMenuItem());
            }
        }
    }
}

// Stand-in for the controls library's docking manager, written from what src/ calls. Not the
// library itself.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
    public enum DockingStyle
    {
        Left,
        Right,
        Top,
        Bottom,
        Tabbed,
        None
    }

    public enum DockLabelAlignmentStyle
    {
        Top,
        Left
    }

    public enum DockTabAlignmentStyle
    {
        Top,
        Bottom,
        Left,
        Right
    }

    /// <summary>A button of a docked window's caption bar, known by its name.</summary>
    public class CaptionButton
    {
        public CaptionButton(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    /// <summary>The caption buttons every docked window shows.</summary>
    public class CaptionButtonCollection : IEnumerable
    {
        private readonly List<CaptionButton> buttons = new List<CaptionButton>();
        private readonly DockingManager owner;

        internal CaptionButtonCollection(DockingManager owner)
        {
            this.owner = owner;
        }

        public void Add(CaptionButton button)
        {
            if (button != null && !buttons.Contains(button))
            {
                buttons.Add(button);
                owner.RefreshHosts();
            }
        }

        public void Remove(CaptionButton button)
        {
            if (button != null && buttons.Remove(button))
                owner.RefreshHosts();
        }

        internal bool Has(string name)
        {
            return buttons.Exists(b => b.Name == name);
        }

        public IEnumerator GetEnumerator()
        {
            return buttons.ToArray().GetEnumerator();
        }
    }

    public class DockActivationChangedEventArgs : EventArgs
    {
        public DockActivationChangedEventArgs(Control control)
        {
            Control = control;
        }

        public Control Control { get; private set; }
    }

    public delegate void DockActivationChangedEventHandler(object sender, DockActivationChangedEventArgs arg);

    public class DockVisibilityChangingEventArgs : CancelEventArgs
    {
        public DockVisibilityChangingEventArgs(Control control)
        {
            Control = control;
        }

        public Control Control { get; private set; }
    }

    public delegate void DockVisibilityChangingEventHandler(object sender, DockVisibilityChangingEventArgs arg);

    public class DockVisibilityChangedEventArgs : EventArgs
    {
        public DockVisibilityChangedEventArgs(Control control)
        {
            Control = control;
        }

        public Control Control { get; private set; }
    }

    public delegate void DockVisibilityChangedEventHandler(object sender, DockVisibilityChangedEventArgs arg);

    public class DragAllowEventArgs : CancelEventArgs
    {
        public DragAllowEventArgs(Control control)
        {
            Control = control;
        }

        public Control Control { get; private set; }
    }

    public delegate void DragAllowEventHandler(object sender, DragAllowEventArgs arg);

    /// <summary>Lists the controllers of a docking manager's layout.</summary>
    public interface IDockingManagerDesignerInvoke
    {
        ArrayList GetControllerList();
    }

    public class DockControllerBase
    {
    }

    /// <summary>The controller of one dock host: a docked window or a group of tabbed ones.</summary>
    public class DockHostController : DockControllerBase
    {
        private readonly DockHost host;

        internal DockHostController(DockHost host)
        {
            this.host = host;
        }

        /// <summary>The host's control; null once it is disposed.</summary>
        public Control HostControl
        {
            get { return host.IsDisposed ? null : host; }
        }
    }

    /// <summary>
    /// Docks controls of its host form to a side or into another docked window's tab group. Each
    /// docked window gets a caption with its label and buttons (close, pin for auto-hide); a click
    /// or focus inside it raises DockControlActivated, its close button raises the cancellable
    /// DockVisibilityChanging and, once the window is hidden, DockVisibilityChanged, and dragging
    /// its caption raises DragAllow before it floats.
    /// </summary>
    public class DockingManager : Component, IDockingManagerDesignerInvoke
    {
        private readonly Dictionary<Control, DockState> states = new Dictionary<Control, DockState>();
        private readonly CaptionButtonCollection captionButtons;
        private DockLabelAlignmentStyle labelAlignment;
        private DockTabAlignmentStyle tabAlignment = DockTabAlignmentStyle.Bottom;
        private bool freezeResizing;

        public DockingManager()
        {
            captionButtons = new CaptionButtonCollection(this);
            captionButtons.Add(new CaptionButton("Close"));
            captionButtons.Add(new CaptionButton("Pin"));
        }

        public event DockActivationChangedEventHandler DockControlActivated;

        public event DockVisibilityChangingEventHandler DockVisibilityChanging;

        public event DockVisibilityChangedEventHandler DockVisibilityChanged;

        public event DragAllowEventHandler DragAllow;

        public ContainerControl HostControl { get; set; }

        public ImageList ImageList { get; set; }

        /// <summary>
        /// The stub only stores VisualStyle and Office2007Theme; nothing reads them, so docked
        /// windows keep one plain look. In the library these properties set the docked windows'
        /// appearance.
        /// </summary>
        public VisualStyle VisualStyle { get; set; }

        public Office2007Theme Office2007Theme { get; set; }

        public CaptionButtonCollection CaptionButtons
        {
            get { return captionButtons; }
        }

        public DockLabelAlignmentStyle DockLabelAlignment
        {
            get { return labelAlignment; }
            set { labelAlignment = value; RefreshHosts(); }
        }

        public DockTabAlignmentStyle DockTabAlignment
        {
            get { return tabAlignment; }
            set { tabAlignment = value; RefreshHosts(); }
        }

        /// <summary>When set, the splitters beside docked windows do not resize them.</summary>
        public bool FreezeResizing
        {
            get { return freezeResizing; }
            set { freezeResizing = value; RefreshHosts(); }
        }

        public Control[] ControlsArray
        {
            get { return new List<Control>(states.Keys).ToArray(); }
        }

        public ArrayList GetControllerList()
        {
            ArrayList list = new ArrayList();
            foreach (DockHost host in Hosts())
                list.Add(host.Controller);
            return list;
        }

        public bool GetEnableDocking(Control control)
        {
            return control != null && states.ContainsKey(control);
        }

        /// <summary>Enabling registers the control; disabling undocks it and forgets it.</summary>
        public void SetEnableDocking(Control control, bool enable)
        {
            if (enable)
            {
                State(control);
                return;
            }
            DockState state;
            if (states.TryGetValue(control, out state))
            {
                Undock(state);
                control.Enter -= Control_Enter;
                states.Remove(control);
            }
        }

        public bool GetDockVisibility(Control control)
        {
            DockState state;
            return states.TryGetValue(control, out state) && (state.Host != null || state.MdiChild != null) && state.Visible;
        }

        /// <summary>Shows or hides the control's window; an MDI child's form is shown or hidden.</summary>
        public void SetDockVisibility(Control control, bool visible)
        {
            DockState state = State(control);
            if (visible && state.Host == null && state.MdiChild == null)
                DockToSide(state, DockingStyle.Left, control.Width);
            state.Visible = visible;
            if (state.Host != null)
                state.Host.UpdateLayout();
            if (state.MdiChild != null)
                state.MdiChild.Visible = visible;
        }

        /// <summary>
        /// Docks the control at a side of the host form, or into the parent window's tab group. The
        /// size, like SetControlSize's, is the control's own; its window adds caption and border.
        /// </summary>
        public bool DockControl(Control control, Control parent, DockingStyle style, int size)
        {
            DockState state = State(control);
            DockState parentState;
            Undock(state);
            state.Visible = true;
            if (style == DockingStyle.Tabbed && parent != null && states.TryGetValue(parent, out parentState) && parentState.Host != null)
            {
                state.Style = parentState.Style;
                parentState.Host.AddWindow(state);
                return true;
            }
            DockToSide(state, style == DockingStyle.Tabbed ? DockingStyle.Left : style, size);
            return true;
        }

        public DockingStyle GetDockStyle(Control control)
        {
            DockState state;
            return control != null && states.TryGetValue(control, out state) && state.Host != null ? state.Style : DockingStyle.None;
        }

        public void SetControlSize(Control control, Size size)
        {
            DockState state = State(control);
            if (state.Host == null)
                control.Size = size;
            else if (state.Style == DockingStyle.Left || state.Style == DockingStyle.Right)
                state.Host.DockedSize = size.Width;
            else
                state.Host.DockedSize = size.Height;
        }

        public Size GetControlSize(Control control)
        {
            State(control);
            return control.Size;
        }

        public void SetDockLabel(Control control, string label)
        {
            DockState state = State(control);
            state.Label = label;
            if (state.MdiChild != null)
                state.MdiChild.Text = label;
            RefreshHosts();
        }

        public string GetDockLabel(Control control)
        {
            return State(control).Label;
        }

        public void SetDockIcon(Control control, int imageIndex)
        {
            State(control).ImageIndex = imageIndex;
            RefreshHosts();
        }

        public void SetAutoHideMode(Control control, bool autoHide)
        {
            DockState state = State(control);
            if (state.Host == null)
                DockToSide(state, DockingStyle.Left, control.Width);
            state.Host.AutoHide = autoHide;
        }

        public bool GetAutoHideMode(Control control)
        {
            DockState state = State(control);
            return state.Host != null && state.Host.AutoHide;
        }

        /// <summary>Collapses every auto-hidden window that is shown expanded.</summary>
        public void HideAutoHiddenControl(bool animate)
        {
            // The stub ignores the animate argument and collapses every expanded auto-hidden
            // window at once. The library animates the hide when the argument is true.
            foreach (DockHost host in Hosts())
                host.Expanded = false;
        }

        /// <summary>Shows the control's window, selects its tab and raises DockControlActivated.</summary>
        public bool ActivateControl(Control control)
        {
            DockState state = State(control);
            if (state.MdiChild != null)
            {
                state.Visible = true;
                state.MdiChild.Show();
                state.MdiChild.Activate();
                RaiseActivated(control);
                return true;
            }
            if (state.Host == null)
                return false;
            state.Visible = true;
            state.Host.Select(state);
            state.Host.Expanded = true;
            RaiseActivated(control);
            return true;
        }

        /// <summary>Floats the control's window in a tool window of its own, or docks it back.</summary>
        public void SetFloatOnly(Control control, bool floatOnly)
        {
            DockState state = State(control);
            if (state.Host != null)
                state.Host.Floating = floatOnly;
        }

        /// <summary>
        /// Shows the control in an MDI child form of the host form, when the host is an MDI
        /// container. The child form stands for the window until the control is docked again or
        /// its docking is disabled.
        /// </summary>
        public void SetAsMDIChild(Control control, bool mdiChild)
        {
            Form container = HostControl as Form;
            DockState state = State(control);
            if (!mdiChild || container == null || !container.IsMdiContainer || state.MdiChild != null)
                return;
            Undock(state);
            Form child = new Form();
            child.Text = state.Label;
            child.MdiParent = container;
            control.Dock = DockStyle.Fill;
            child.Controls.Add(control);
            state.MdiChild = child;
            child.Visible = state.Visible;
        }

        internal void RaiseActivated(Control control)
        {
            if (DockControlActivated != null)
                DockControlActivated(this, new DockActivationChangedEventArgs(control));
        }

        /// <summary>
        /// The close button: hides the window unless a handler cancels, then raises
        /// DockVisibilityChanged.
        /// </summary>
        internal void RequestClose(DockState state)
        {
            DockVisibilityChangingEventArgs e = new DockVisibilityChangingEventArgs(state.Control);
            if (DockVisibilityChanging != null)
                DockVisibilityChanging(this, e);
            if (e.Cancel)
                return;
            SetDockVisibility(state.Control, false);
            if (DockVisibilityChanged != null)
                DockVisibilityChanged(this, new DockVisibilityChangedEventArgs(state.Control));
        }

        internal bool AllowDrag(Control control)
        {
            DragAllowEventArgs e = new DragAllowEventArgs(control);
            if (DragAllow != null)
                DragAllow(this, e);
            return !e.Cancel;
        }

        internal bool HasCaptionButton(string name)
        {
            return captionButtons.Has(name);
        }

        internal void RefreshHosts()
        {
            foreach (DockHost host in Hosts())
                host.UpdateLayout();
        }

        private List<DockHost> Hosts()
        {
            List<DockHost> hosts = new List<DockHost>();
            foreach (DockState state in states.Values)
            {
                if (state.Host != null && !hosts.Contains(state.Host))
                    hosts.Add(state.Host);
            }
            return hosts;
        }

        private DockState State(Control control)
        {
            if (control == null)
                throw new ArgumentNullException("control");
            DockState state;
            if (!states.TryGetValue(control, out state))
            {
                state = new DockState(control);
                states.Add(control, state);
                control.Enter += Control_Enter;
            }
            return state;
        }

        private void Control_Enter(object sender, EventArgs e)
        {
            RaiseActivated((Control)sender);
        }

        private void DockToSide(DockState state, DockingStyle style, int size)
        {
            if (HostControl == null)
                throw new InvalidOperationException("The docking manager has no host control.");
            state.Style = style;
            DockHost host = new DockHost(this, style);
            host.AddWindow(state);
            host.DockedSize = size;
            HostControl.Controls.Add(host.Splitter);
            HostControl.Controls.Add(host);
            // Placed in front of the edge-docked controls already there (menus, status bars) and
            // behind the filling ones, so it takes the inner edge of the free area.
            int index = 0;
            foreach (Control c in HostControl.Controls)
            {
                if (c.Dock == DockStyle.Fill || c is MdiClient)
                    index = Math.Max(index, HostControl.Controls.GetChildIndex(c) + 1);
            }
            HostControl.Controls.SetChildIndex(host, index);
            HostControl.Controls.SetChildIndex(host.Splitter, index);
        }

        private static void Undock(DockState state)
        {
            if (state.Host != null)
                state.Host.RemoveWindow(state);
            if (state.MdiChild != null)
            {
                Form child = state.MdiChild;
                state.MdiChild = null;
                child.Controls.Remove(state.Control);
                child.Dispose();
            }
        }
    }

    /// <summary>What the manager knows of one docked control.</summary>
    internal class DockState
    {
        internal DockState(Control control)
        {
            Control = control;
            Label = control.Text;
            Visible = true;
            ImageIndex = -1;
        }

        internal Control Control { get; private set; }

        internal DockHost Host { get; set; }

        /// <summary>The MDI child form showing the control instead of a docked window, or null.</summary>
        internal Form MdiChild { get; set; }

        internal DockingStyle Style { get; set; }

        internal string Label { get; set; }

        internal int ImageIndex { get; set; }

        internal bool Visible { get; set; }
    }

    /// <summary>
    /// A docked window: a caption with the selected window's label and buttons, the windows of its
    /// tab group (one shown at a time) and a tab strip when it holds more than one.
    /// </summary>
    internal class DockHost : Panel
    {
        private const int CaptionSize = 20;
        private const int AutoHideSize = 24;
        private readonly DockingManager manager;
        private readonly List<DockState> windows = new List<DockState>();
        private readonly Panel caption = new Panel();
        private readonly Panel tabs = new Panel();
        private readonly Panel content = new Panel();
        private DockState selected;
        private int dockedSize = 150;
        private bool autoHide;
        private bool expanded = true;
        private Form floatForm;
        private Point dragStart;
        private bool dragging;

        internal DockHost(DockingManager manager, DockingStyle style)
        {
            this.manager = manager;
            Controller = new DockHostController(this);
            Splitter = new Splitter();
            switch (style)
            {
                case DockingStyle.Right: Dock = DockStyle.Right; break;
                case DockingStyle.Top: Dock = DockStyle.Top; break;
                case DockingStyle.Bottom: Dock = DockStyle.Bottom; break;
                default: Dock = DockStyle.Left; break;
            }
            Splitter.Dock = Dock;
            content.Dock = DockStyle.Fill;
            caption.Paint += Caption_Paint;
            caption.MouseDown += Caption_MouseDown;
            caption.MouseMove += Caption_MouseMove;
            caption.MouseUp += (s, e) => dragging = false;
            tabs.Paint += Tabs_Paint;
            tabs.MouseDown += Tabs_MouseDown;
            Controls.Add(content);
            Controls.Add(tabs);
            Controls.Add(caption);
            BorderStyle = BorderStyle.FixedSingle;
        }

        internal DockHostController Controller { get; private set; }

        internal Splitter Splitter { get; private set; }

        /// <summary>The size of the windows across the docked edge, without caption, tabs and border.</summary>
        internal int DockedSize
        {
            get { return dockedSize; }
            set { dockedSize = value; UpdateLayout(); }
        }

        internal bool AutoHide
        {
            get { return autoHide; }
            set { autoHide = value; expanded = !value; UpdateLayout(); }
        }

        /// <summary>An auto-hidden window is collapsed to a strip unless expanded.</summary>
        internal bool Expanded
        {
            get { return expanded; }
            set { expanded = value || !autoHide; UpdateLayout(); }
        }

        internal bool Floating
        {
            get { return floatForm != null; }
            set
            {
                if (value == Floating)
                    return;
                if (value)
                {
                    Control home = Parent;
                    floatForm = new Form();
                    floatForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                    floatForm.ShowInTaskbar = false;
                    floatForm.Size = Size;
                    floatForm.Owner = home == null ? null : home.FindForm();
                    floatForm.Tag = home;
                    floatForm.FormClosing += (s, e) => { e.Cancel = true; Floating = false; };
                    Splitter.Visible = false;
                    Dock = DockStyle.Fill;
                    floatForm.Controls.Add(this);
                    floatForm.Show();
                }
                else
                {
                    Control home = (Control)floatForm.Tag;
                    Form form = floatForm;
                    floatForm = null;
                    Dock = Splitter.Dock;
                    if (home != null)
                        home.Controls.Add(this);
                    form.Dispose();
                    UpdateLayout();
                }
            }
        }

        internal void AddWindow(DockState state)
        {
            state.Host = this;
            windows.Add(state);
            state.Control.Dock = DockStyle.Fill;
            content.Controls.Add(state.Control);
            selected = state;
            UpdateLayout();
        }

        internal void RemoveWindow(DockState state)
        {
            windows.Remove(state);
            state.Host = null;
            content.Controls.Remove(state.Control);
            if (selected == state)
                selected = windows.Count > 0 ? windows[0] : null;
            if (windows.Count == 0)
            {
                Floating = false;
                if (Parent != null)
                    Parent.Controls.Remove(Splitter);
                if (Parent != null)
                    Parent.Controls.Remove(this);
                Splitter.Dispose();
                Dispose();
                return;
            }
            UpdateLayout();
        }

        internal void Select(DockState state)
        {
            selected = state;
            UpdateLayout();
        }

        private List<DockState> VisibleWindows()
        {
            return windows.FindAll(w => w.Visible);
        }

        internal void UpdateLayout()
        {
            if (IsDisposed)
                return;
            List<DockState> shown = VisibleWindows();
            if (selected != null && !selected.Visible)
                selected = shown.Count > 0 ? shown[0] : null;
            bool any = shown.Count > 0;
            Visible = any;
            Splitter.Visible = any && !Floating && !autoHide;
            Splitter.Enabled = !manager.FreezeResizing;
            caption.Dock = manager.DockLabelAlignment == DockLabelAlignmentStyle.Left ? DockStyle.Left : DockStyle.Top;
            caption.Size = new Size(CaptionSize, CaptionSize);
            caption.Visible = expanded;
            switch (manager.DockTabAlignment)
            {
                case DockTabAlignmentStyle.Top: tabs.Dock = DockStyle.Top; break;
                case DockTabAlignmentStyle.Left: tabs.Dock = DockStyle.Left; break;
                case DockTabAlignmentStyle.Right: tabs.Dock = DockStyle.Right; break;
                default: tabs.Dock = DockStyle.Bottom; break;
            }
            tabs.Size = new Size(80, CaptionSize);
            tabs.Visible = shown.Count > 1 || (autoHide && !expanded);
            content.Visible = expanded;
            foreach (DockState w in windows)
                w.Control.Visible = w == selected;
            bool horizontal = Dock == DockStyle.Left || Dock == DockStyle.Right;
            int size = expanded ? dockedSize + Frame(horizontal) : AutoHideSize;
            if (!Floating)
            {
                if (horizontal)
                    Width = size;
                else
                    Height = size;
            }
            caption.Invalidate();
            tabs.Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // A splitter drag resizes the window; that size is kept as the docked size.
            if (expanded && !Floating && windows.Count > 0)
            {
                bool horizontal = Dock == DockStyle.Left || Dock == DockStyle.Right;
                dockedSize = (horizontal ? Width : Height) - Frame(horizontal);
            }
        }

        /// <summary>
        /// What the window adds across its docked edge: the border, and the caption and tab strip
        /// when they lie across that direction.
        /// </summary>
        private int Frame(bool horizontal)
        {
            int frame = horizontal ? Width - ClientSize.Width : Height - ClientSize.Height;
            if (expanded && (caption.Dock == DockStyle.Left) == horizontal)
                frame += CaptionSize;
            bool sideTabs = tabs.Dock == DockStyle.Left || tabs.Dock == DockStyle.Right;
            if (VisibleWindows().Count > 1 && sideTabs == horizontal)
                frame += horizontal ? tabs.Width : tabs.Height;
            return frame;
        }

        private Rectangle ButtonBounds(int slot)
        {
            return new Rectangle(caption.Width - (slot + 1) * 18, 2, 16, 16);
        }

        private void Caption_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, caption.ClientRectangle);
            if (selected == null)
                return;
            int x = 2;
            if (manager.ImageList != null && selected.ImageIndex >= 0 && selected.ImageIndex < manager.ImageList.Images.Count)
            {
                e.Graphics.DrawImage(manager.ImageList.Images[selected.ImageIndex], new Rectangle(x, 2, 16, 16));
                x += 18;
            }
            e.Graphics.DrawString(selected.Label, caption.Font, SystemBrushes.ActiveCaptionText, x, 3);
            if (manager.HasCaptionButton("Close"))
                e.Graphics.DrawString("x", caption.Font, SystemBrushes.ActiveCaptionText, ButtonBounds(0));
            if (manager.HasCaptionButton("Pin"))
                e.Graphics.DrawString(autoHide ? "o" : "-", caption.Font, SystemBrushes.ActiveCaptionText, ButtonBounds(1));
        }

        private void Caption_MouseDown(object sender, MouseEventArgs e)
        {
            if (selected == null)
                return;
            if (manager.HasCaptionButton("Close") && ButtonBounds(0).Contains(e.Location))
            {
                manager.RequestClose(selected);
                return;
            }
            if (manager.HasCaptionButton("Pin") && ButtonBounds(1).Contains(e.Location))
            {
                AutoHide = !autoHide;
                return;
            }
            dragStart = e.Location;
            dragging = true;
            manager.RaiseActivated(selected.Control);
        }

        private void Caption_MouseMove(object sender, MouseEventArgs e)
        {
            if (!dragging || selected == null)
                return;
            if (Math.Abs(e.X - dragStart.X) + Math.Abs(e.Y - dragStart.Y) < 8)
                return;
            dragging = false;
            // A drag that is allowed tears the window off into a floating one at the mouse.
            if (manager.AllowDrag(selected.Control))
            {
                Floating = true;
                floatForm.Location = Cursor.Position;
            }
        }

        private Rectangle[] TabBounds()
        {
            List<DockState> shown = VisibleWindows();
            Rectangle[] bounds = new Rectangle[shown.Count];
            bool vertical = tabs.Dock == DockStyle.Left || tabs.Dock == DockStyle.Right;
            for (int i = 0; i < bounds.Length; i++)
                bounds[i] = vertical ? new Rectangle(0, i * 60, tabs.Width, 60) : new Rectangle(i * 80, 0, 80, tabs.Height);
            return bounds;
        }

        private void Tabs_Paint(object sender, PaintEventArgs e)
        {
            List<DockState> shown = VisibleWindows();
            Rectangle[] bounds = TabBounds();
            for (int i = 0; i < bounds.Length; i++)
            {
                e.Graphics.FillRectangle(shown[i] == selected ? SystemBrushes.Window : SystemBrushes.Control, bounds[i]);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, bounds[i]);
                e.Graphics.DrawString(shown[i].Label, tabs.Font, SystemBrushes.ControlText, bounds[i]);
            }
        }

        private void Tabs_MouseDown(object sender, MouseEventArgs e)
        {
            List<DockState> shown = VisibleWindows();
            Rectangle[] bounds = TabBounds();
            for (int i = 0; i < bounds.Length; i++)
            {
                if (bounds[i].Contains(e.Location))
                {
                    // A click on the strip of a collapsed auto-hidden window expands it.
                    Select(shown[i]);
                    Expanded = true;
                    manager.RaiseActivated(shown[i].Control);
                    return;
                }
            }
        }
    }
}

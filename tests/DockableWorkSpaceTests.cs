/*
 * These tests drive a DockableWorkSpace built over a DockingManager on a shown form. They show
 * UserControls with DockingSmartPartInfo settings, then check where each part is docked and which
 * part is active. They also cover how Hide and Close move activation, and what SmartPartActivated
 * and SmartPartClosing report. User actions are clicks or drags on a docked window's caption. The
 * helpers find each part's window and caption by position in the control tree: the host is the
 * part's grandparent, and the caption is the host's top-docked child.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Syncfusion.CAB.WinForms;
using Syncfusion.CAB.WinForms.SmartPartInfos;
using Syncfusion.CAB.WinForms.WorkSpaces;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

public class DockableWorkSpaceTests
{
    [Fact]
    public void DocksActivatesHidesAndClosesSmartParts()
    {
        using (Form form = Ui.ShowForm())
        {
            DockingManager manager = new DockingManager();
            DockableWorkSpace ws = new DockableWorkSpace(manager, form);
            UserControl a = Part("a"), b = Part("b"), c = Part("c");
            ws.Show(a, new DockingSmartPartInfo { Title = "Alpha", DockStyle = DockingStyle.Right, Width = 150 });
            ws.Show(b, new DockingSmartPartInfo { Title = "Beta", DockStyle = DockingStyle.Tabbed, ParentName = "a" });
            ((ISyncWorkspaceExtender)ws).Show(c, new DockingSmartPartInfo { Title = "Gamma", DockStyle = DockingStyle.Bottom, Height = 120 }, true);
            // The right-docked host ends at the form's right edge. b shares a's host because it is
            // Tabbed with ParentName "a", which matches a's Name. c, shown last through the
            // extender overload, is the active part.
            Assert.Equal(form.ClientSize.Width, Host(a).Right);
            Assert.Equal(150, a.Width);
            Assert.Same(Host(a), Host(b));
            Assert.Equal(120, c.Height);
            Assert.Equal(form.ClientSize.Height, Host(c).Bottom);
            Assert.Same(c, ws.ActiveSmartPart);
            // Windows is keyed by the part's Name, not by its Title.
            Assert.Same(b, ws.Windows["b"]);

            // Showing a part that is already shown keeps its first dock label "Alpha" and makes it
            // active again.
            ws.Show(a, new DockingSmartPartInfo { Title = "Other", DockStyle = DockingStyle.Right, Width = 150 });
            Assert.Equal("Alpha", manager.GetDockLabel(a));
            Assert.True(a.Visible);
            Assert.Same(a, ws.ActiveSmartPart);

            object activated = null;
            ws.SmartPartActivated += (s, e) => activated = e.SmartPart;
            // The click at x 30 lands on the caption's left side, away from the close button,
            // which is hit at Width - 10 further down.
            Ui.Click(Caption(c), new Point(30, 10));
            Assert.Same(c, activated);
            Assert.Same(c, ws.ActiveSmartPart);

            ws.Hide(c);
            Assert.False(c.Visible);
            // Hiding the active c moves activation to b, the part shown just before it.
            Assert.Same(b, ws.ActiveSmartPart);

            ws.Close(b);
            Assert.True(b.IsDisposed);
            Assert.False(manager.GetEnableDocking(b));
            Assert.Same(a, ws.ActiveSmartPart);
            // Closing disposes b and turns its docking off. SmartParts keeps the remaining parts
            // in the order they were shown, and c is still listed while hidden.
            Assert.Equal(new[] { a, c }, ws.SmartParts.Cast<Control>());
        }
    }

    [Theory]
    [InlineData(DockingStyle.Left, 180, DockStyle.Left)]
    [InlineData(DockingStyle.Top, 70, DockStyle.Top)]
    public void NoSizeDocksWithTheControlsOwnSize(DockingStyle side, int size, DockStyle dock)
    {
        using (Form form = Ui.ShowForm())
        {
            DockableWorkSpace ws = new DockableWorkSpace(new DockingManager(), form);
            UserControl part = Part("p");
            part.Size = new Size(180, 70);
            ws.Show(part, new DockingSmartPartInfo { DockStyle = side });
            Assert.Equal(dock, Host(part).Dock);
            Assert.Equal(size, dock == DockStyle.Left ? part.Width : part.Height);
        }
    }

    [Fact]
    public void TabbedWithoutParentNameThrows()
    {
        using (Form form = Ui.ShowForm())
        {
            DockableWorkSpace ws = new DockableWorkSpace(new DockingManager(), form);
            // A Tabbed part needs ParentName to find the window it joins.
            Assert.Throws<ArgumentNullException>(() => ws.Show(Part("t"), new DockingSmartPartInfo { DockStyle = DockingStyle.Tabbed }));
        }
    }

    [Fact]
    public void AutoHiddenWindowIsCollapsedAndNotActivated()
    {
        using (Form form = Ui.ShowForm())
        {
            DockingManager manager = new DockingManager();
            DockableWorkSpace ws = new DockableWorkSpace(manager, form);
            UserControl a = Part("a"), h = Part("h");
            ws.Show(a, new DockingSmartPartInfo { Width = 200 });
            // AutoHideOnLoad collapses the host well below the 200 width it was given, and
            // activation stays with a instead of moving to h.
            ws.Show(h, new DockingSmartPartInfo { Width = 200, AutoHideOnLoad = true });
            Assert.True(manager.GetAutoHideMode(h));
            Assert.True(Host(h).Width < 50);
            Assert.Same(a, ws.ActiveSmartPart);
        }
    }

    [Theory]
    [InlineData("b", "a")]
    [InlineData("a", "b")]
    public void ClosingActivatesTheNeighbour(string closed, string neighbour)
    {
        using (Form form = Ui.ShowForm())
        {
            DockingManager manager = new DockingManager();
            DockableWorkSpace ws = Workspace(form, manager, "a", "b", "c");
            object activated = null;
            ws.SmartPartActivated += (s, e) => activated = e.SmartPart;
            ws.Close(ws.Windows[closed]);
            Assert.Same(ws.Windows[neighbour], ws.ActiveSmartPart);
            Assert.Same(ws.Windows[neighbour], activated);
            Assert.Equal(2, manager.ControlsArray.Length);
        }
    }

    [Fact]
    public void FocusEnteringADockedWindowActivatesIt()
    {
        using (Form form = Ui.ShowForm())
        {
            DockableWorkSpace ws = Workspace(form, new DockingManager(), "a", "b");
            Control a = ws.Windows["a"];
            object activated = null;
            ws.SmartPartActivated += (s, e) => activated = e.SmartPart;
            // Focus goes to the TextBox inside the part, not to the part itself. The test pumps
            // messages before checking the event.
            a.Controls[0].Focus();
            Ui.Pump();
            Assert.Same(a, activated);
            Assert.Same(a, ws.ActiveSmartPart);
        }
    }

    [Fact]
    public void CloseButtonAsksSmartPartClosingAndHonoursCancel()
    {
        using (Form form = Ui.ShowForm())
        {
            DockingManager manager = new DockingManager();
            DockableWorkSpace ws = Workspace(form, manager, "a");
            Control a = ws.Windows["a"];
            bool cancel = true;
            object closing = null;
            ws.SmartPartClosing += (s, e) => { closing = e.SmartPart; e.Cancel = cancel; };
            Control caption = Caption(a);
            // A click 10 pixels from the caption's right edge hits the close button. The first
            // click is cancelled, so a stays visible and docked. The second click hides and
            // undocks it, and drops it from both SmartParts and Windows.
            Ui.Click(caption, new Point(caption.Width - 10, 10));
            Assert.Same(a, closing);
            Assert.True(a.Visible);
            Assert.True(manager.GetDockVisibility(a));
            cancel = false;
            Ui.Click(caption, new Point(caption.Width - 10, 10));
            Assert.False(a.Visible);
            Assert.False(manager.GetDockVisibility(a));
            Assert.Empty(ws.SmartParts);
            Assert.False(ws.Windows.ContainsKey("a"));
        }
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void DragCancelRefusesCaptionDrag(bool dragCancel)
    {
        using (Form form = Ui.ShowForm())
        {
            DockableWorkSpace ws = new DockableWorkSpace(new DockingManager(), form);
            UserControl a = Part("a");
            ws.Show(a, new DockingSmartPartInfo { DragCancel = dragCancel });
            Drag(Caption(a));
            // With DragCancel set, the part stays on the host form. Without it, the drag moves the
            // part into a different form.
            Assert.Equal(dragCancel, a.FindForm() == form);
        }
    }

    [Fact]
    public void UserActionsAreStillSeenAfterAClose()
    {
        using (Form form = Ui.ShowForm())
        {
            DockableWorkSpace ws = Workspace(form, new DockingManager(), "a", "b", "c");
            Control b = ws.Windows["b"], c = ws.Windows["c"];
            // Closing a first checks that the caption clicks on the remaining windows still raise
            // both events.
            ws.Close(ws.Windows["a"]);
            object activated = null, closing = null;
            ws.SmartPartActivated += (s, e) => activated = e.SmartPart;
            ws.SmartPartClosing += (s, e) => closing = e.SmartPart;
            Ui.Click(Caption(c), new Point(30, 10));
            Assert.Same(c, activated);
            Ui.Click(Caption(b), new Point(Caption(b).Width - 10, 10));
            Assert.Same(b, closing);
        }
    }

    [Fact]
    public void MdiChildShowsInAChildFormOfTheHost()
    {
        using (Form form = new Form { IsMdiContainer = true })
        {
            form.Show();
            DockableWorkSpace ws = Workspace(form, new DockingManager(), "a");
            UserControl m = Part("m");
            // An MDI child part goes into its own child form under the MDI container, and closing
            // the part removes that child form.
            ws.Show(m, new DockingSmartPartInfo { IsMDIChild = true });
            Assert.Same(form, m.FindForm().MdiParent);
            Assert.True(m.Visible);
            ws.Close(m);
            Assert.Empty(form.MdiChildren);
        }
    }

    private static UserControl Part(string name)
    {
        UserControl part = new UserControl { Name = name };
        // The TextBox gives the part a child that can take focus, which the focus test relies on.
        part.Controls.Add(new TextBox());
        return part;
    }

    private static DockableWorkSpace Workspace(Form form, DockingManager manager, params string[] names)
    {
        DockableWorkSpace ws = new DockableWorkSpace(manager, form);
        foreach (string name in names)
            ws.Show(Part(name), new DockingSmartPartInfo { Title = name, Width = 100 });
        return ws;
    }

    private static Control Host(Control part)
    {
        // The part sits one level inside the docked window, so the window is two parents up.
        return part.Parent.Parent;
    }

    private static Control Caption(Control part)
    {
        // The host's first top-docked child is taken to be the caption bar.
        return Host(part).Controls.Cast<Control>().First(c => c.Dock == DockStyle.Top);
    }

    /// <summary>Presses the mouse on the caption and moves it away, as a user's drag does.</summary>
    private static void Drag(Control caption)
    {
        // OnMouseDown and OnMouseMove are protected, so they are reached through reflection. The
        // press is at (30,10) with the left button, and the move goes to (60,40) with the button
        // still held.
        MethodInfo down = typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic);
        MethodInfo move = typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic);
        down.Invoke(caption, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 30, 10, 0) });
        move.Invoke(caption, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 60, 40, 0) });
        // Pumping lets any work queued by the drag finish before the part's form is checked.
        Ui.Pump();
    }
}

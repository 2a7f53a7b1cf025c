/*
 * Tests a workspace that puts each shown part into its own MDI child of a given main form, with
 * the children shown as tabs by the workspace's Manager. Each test opens a host form from Ui and
 * attaches a workspace through Attach, which also records every activated part in the shared
 * activated list. The tests then call Show, Activate, Hide and Close, or close the child form
 * directly. The assertions read state through Windows, which maps a part to its child form, and
 * through Strip, which reaches the tab control hosting that form.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Syncfusion.CAB.WinForms;
using Syncfusion.CAB.WinForms.SmartPartInfos;
using Syncfusion.CAB.WinForms.WorkSpaces;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

public class TabbedMDIManagerWorkspaceTests
{
    /// <summary>
    /// Filled in activation order by the handler that Attach installs. xUnit builds a new instance
    /// of the test class for each test, so each test starts with an empty list.
    /// </summary>
    private readonly List<object> activated = new List<object>();

    /// <summary>
    /// Subscribes before any Show, so the activation caused by the very first Show is recorded as
    /// well.
    /// </summary>
    private TabbedMDIManagerWorkspace Attach(Form form)
    {
        TabbedMDIManagerWorkspace ws = new TabbedMDIManagerWorkspace(form);
        ws.SmartPartActivated += (s, e) => activated.Add(e.SmartPart);
        return ws;
    }

    /// <summary>
    /// Goes from the part to its child form through Windows, then to the tab host the manager keeps
    /// for that form. In these tests all children share one strip, so the strip fetched for a also
    /// holds b's tab.
    /// </summary>
    private static TabControlAdv Strip(TabbedMDIManagerWorkspace ws, Control part)
    {
        return ws.Manager.GetTabHostFromForm(ws.Windows[part]).MDITabPanel;
    }

    [Fact]
    public void ShowsEachPartInAnMdiChildShownAsATab()
    {
        using (Form main = Ui.ShowForm())
        {
            TabbedMDIManagerWorkspace ws = Attach(main);
            UserControl a = new UserControl(), b = new UserControl();
            // Title, Location and MaximizeBox apply only to a's form. ShowCloseButton is a
            // manager-wide setting, and the later Show of b with default info overrides it, so the
            // test expects false.
            ws.Show(a, new TabbedMDIManagerSmartPartInfo { Title = "Alpha", Location = new Point(30, 40), MaximizeBox = false, ShowCloseButton = true });
            ws.Show(b, new TabbedMDIManagerSmartPartInfo { Title = "Beta" });
            Form fa = ws.Windows[a], fb = ws.Windows[b];
            Assert.Same(main, fa.MdiParent);
            Assert.Same(fa, a.Parent);
            Assert.Equal(DockStyle.Fill, a.Dock);
            Assert.Equal("Alpha", fa.Text);
            Assert.Equal(new Point(30, 40), fa.Location);
            Assert.False(fa.MaximizeBox);
            // b's info leaves MaximizeBox unset, so b's form keeps the Form default of true.
            Assert.True(fb.MaximizeBox);
            Assert.False(ws.Manager.ShowCloseButton);
            Assert.True(ws.Manager.AllowTabGroupCustomizing);
            TabControlAdv strip = Strip(ws, a);
            // The part shown last owns the selected tab and the active MDI child.
            Assert.Equal("Beta", strip.SelectedTab.Text);
            Assert.Same(fb, main.ActiveMdiChild);
            // Each Show raises SmartPartActivated once for its part, in the order the parts were
            // shown.
            Assert.Equal(new object[] { a, b }, activated);

            // A click near the strip's left edge lands on the first tab, Alpha. The test expects
            // this to activate a's form and make a the workspace's active part.
            Ui.Click(strip, new Point(4, 10));
            Assert.Same(fa, main.ActiveMdiChild);
            Assert.Same(a, ws.ActiveSmartPart);
            ws.Activate(b);
            Assert.Same(fb, main.ActiveMdiChild);
            Assert.Same(b, ws.ActiveSmartPart);
            // Hiding keeps b's form and tab but makes both invisible. The tab stays at index 1, so
            // indexes into TabPages do not shift.
            ws.Hide(b);
            Assert.False(fb.Visible);
            Assert.False(strip.TabPages[1].TabVisible);

            // Closing disposes both the part and its form, drops the part from SmartParts and
            // removes its tab, which moves Beta to index 0.
            ws.Close(a);
            Assert.True(a.IsDisposed);
            Assert.True(fa.IsDisposed);
            Assert.Equal(new object[] { b }, ws.SmartParts);
            Assert.Equal("Beta", strip.TabPages[0].Text);
            Assert.Equal(1, strip.TabPages.Count);
        }
    }

    [Fact]
    public void FormIsSizedToThePartOrToTheInfo()
    {
        using (Form main = Ui.ShowForm())
        {
            TabbedMDIManagerWorkspace ws = Attach(main);
            UserControl a = new UserControl { Size = new Size(300, 200) }, b = new UserControl();
            ws.Show(a, new TabbedMDIManagerSmartPartInfo());
            ws.Show(b, new TabbedMDIManagerSmartPartInfo { Width = 400, Height = 250 });
            // With no Width or Height in the info, the form is sized from the part: the 300x200
            // part yields a 300x220 form.
            Assert.Equal(new Size(300, 220), ws.Windows[a].Size);
            // An explicit Width and Height in the info set the form size directly, whatever the
            // part's size.
            Assert.Equal(new Size(400, 250), ws.Windows[b].Size);
        }
    }

    [Fact]
    public void TabSettingsApplyFromTheSecondChildOn()
    {
        using (Form main = Ui.ShowForm())
        {
            TabbedMDIManagerWorkspace ws = Attach(main);
            UserControl a = new UserControl(), b = new UserControl();
            // The same info object is passed to both Shows.
            TabbedMDIManagerSmartPartInfo info = new TabbedMDIManagerSmartPartInfo { TabAlignment = TabAlignment.Bottom, TextAlignment = StringAlignment.Far, TabGap = 6 };
            ws.Show(a, info);
            TabControlAdv strip = Strip(ws, a);
            // After the first child the strip still has its defaults, Top alignment and a gap of
            // 0. The info's tab settings take effect only once the second child is shown.
            Assert.Equal(TabAlignment.Top, strip.Alignment);
            Assert.Equal(0, strip.TabGap);
            ws.Show(b, info);
            Assert.Equal(TabAlignment.Bottom, strip.Alignment);
            Assert.Equal(StringAlignment.Far, strip.TextAlignment);
            Assert.Equal(6, strip.TabGap);
        }
    }

    [Fact]
    public void UserClosingTheFormAsksAndACancelKeepsIt()
    {
        using (Form main = Ui.ShowForm())
        {
            TabbedMDIManagerWorkspace ws = Attach(main);
            List<object> closing = new List<object>();
            bool cancel = true;
            // Records every closing request and cancels it while cancel is true, so the same form
            // can be closed twice with different outcomes.
            ws.SmartPartClosing += (s, e) => { closing.Add(e.SmartPart); e.Cancel = cancel; };
            UserControl a = new UserControl();
            ws.Show(a, new TabbedMDIManagerSmartPartInfo { Title = "A" });
            Form fa = ws.Windows[a];
            // Closing the child form itself, as a user would, goes through SmartPartClosing. The
            // cancel leaves the form visible, the part undisposed and still registered.
            fa.Close();
            Assert.True(fa.Visible);
            Assert.False(a.IsDisposed);
            Assert.Equal(new object[] { a }, ws.SmartParts);

            cancel = false;
            fa.Close();
            // Both attempts raised SmartPartClosing for a. The second, uncancelled one disposes
            // the part and empties both SmartParts and Windows.
            Assert.Equal(new object[] { a, a }, closing);
            Assert.True(a.IsDisposed);
            Assert.Empty(ws.SmartParts);
            Assert.Empty(ws.Windows);
        }
    }

    [Fact]
    public void PartDisposedElsewhereIsClosed()
    {
        using (Form main = Ui.ShowForm())
        {
            TabbedMDIManagerWorkspace ws = Attach(main);
            UserControl a = new UserControl();
            ws.Show(a, new TabbedMDIManagerSmartPartInfo());
            Form fa = ws.Windows[a];
            ws.Activate(a);
            // Disposing the part directly rather than through the workspace still disposes its
            // form, removes it from both collections and clears ActiveSmartPart, which the
            // Activate above had set.
            a.Dispose();
            Assert.True(fa.IsDisposed);
            Assert.Empty(ws.SmartParts);
            Assert.Empty(ws.Windows);
            Assert.Null(ws.ActiveSmartPart);
        }
    }

    [Fact]
    public void ShowWithoutInfoUsesRegisteredOrLastInfoAndKeepsTitle()
    {
        using (Form main = Ui.ShowForm())
        {
            TabbedMDIManagerWorkspace ws = Attach(main);
            WorkItem workItem = new WorkItem();
            // Adding the workspace to a WorkItem lets a Show without info find the info registered
            // for that part in the WorkItem.
            workItem.Items.Add(ws);
            UserControl registered = new UserControl(), plain = new UserControl();
            workItem.RegisterSmartPartInfo(registered, new TabbedMDIManagerSmartPartInfo { Title = "Registered", Width = 350 });
            ws.Show(registered);
            // plain has no registered info, so it is shown with the last info used, the one
            // registered for the other part. Both the title and the width of 350 carry over.
            ws.Show(plain);
            Assert.Equal("Registered", ws.Windows[plain].Text);
            Assert.Equal(350, ws.Windows[plain].Width);

            // Showing a part that is already shown does not retitle its form, but it does make the
            // part active again.
            ws.Show(plain, new TabbedMDIManagerSmartPartInfo { Title = "Renamed" });
            Assert.Equal("Registered", ws.Windows[plain].Text);
            Assert.Same(plain, ws.ActiveSmartPart);
        }
    }

    [Fact]
    public void SyncShowAppliesMergedDefaultsOrConvertsPlainInfo()
    {
        using (Form main = Ui.ShowForm())
        {
            TabbedMDIManagerWorkspace ws = Attach(main);
            UserControl a = new UserControl(), b = new UserControl(), c = new UserControl();
            // a's info sets MaximizeBox false and ShowCloseButton true, which the two sync Shows
            // below either take as merged defaults or ignore.
            ws.Show(a, new TabbedMDIManagerSmartPartInfo { Title = "A", MaximizeBox = false, ShowCloseButton = true });
            ((ISyncWorkspaceExtender)ws).Show(b, new TabbedMDIManagerSmartPartInfo { Title = "B" }, true);
            // With the flag true, b keeps its own title while its unset settings come from a's
            // earlier info: MaximizeBox false and ShowCloseButton true.
            Assert.Equal("B", ws.Windows[b].Text);
            Assert.False(ws.Windows[b].MaximizeBox);
            Assert.True(ws.Manager.ShowCloseButton);
            ((ISyncWorkspaceExtender)ws).Show(c, new SmartPartInfo("C", ""), false);
            // With the flag false, a plain SmartPartInfo is converted: its title is kept and the
            // other settings fall back to their defaults. So MaximizeBox is true and the manager's
            // close button goes back to false.
            Assert.Equal("C", ws.Windows[c].Text);
            Assert.True(ws.Windows[c].MaximizeBox);
            Assert.False(ws.Manager.ShowCloseButton);
        }
    }
}

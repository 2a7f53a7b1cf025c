/*
 * Tests a workspace control that shows each part on its own task page and maps each part to its
 * page through Pages. Each test docks the workspace in a host form from Ui and shows parts with
 * XPTaskPaneSmartPartInfo. The assertions read the page titles in order through Titles, along with
 * the selected page and the active part. Navigation is driven by clicks on the pane header at Back
 * or at Forward, which move the selection to the previous or next page. Page wraps a part in a
 * named task page, so a test can put pages in the container before showing the form and check how
 * the workspace takes them over.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Syncfusion.CAB.WinForms;
using Syncfusion.CAB.WinForms.SmartPartInfos;
using Syncfusion.CAB.WinForms.WorkSpaces;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

public class XPTaskPaneWorkspaceTests
{
    // The pane's header carries the back arrow at its left end and the forward arrow at its right.
    private static readonly Point Back = new Point(10, 10);

    /// <summary>
    /// Measured from the workspace's current right edge, so it is computed on each call after the
    /// form has laid out the pane.
    /// </summary>
    private static Point Forward(XPTaskPaneWorkspace ws)
    {
        return new Point(ws.Width - 12, 10);
    }

    /// <summary>
    /// Returns the page titles in the pane's current order, ready to compare with an expected list.
    /// </summary>
    private static string[] Titles(XPTaskPaneWorkspace ws)
    {
        return ws.TaskPages.Select(p => p.Title).ToArray();
    }

    /// <summary>
    /// Builds a named page whose only control is the part. The tests expect the name to become the
    /// title of the adopted page.
    /// </summary>
    private static XPTaskPage Page(string name, Control part)
    {
        XPTaskPage page = new XPTaskPage { Name = name };
        page.Controls.Add(part);
        return page;
    }

    [Fact]
    public void ShowsPartsAsPagesAndActivatesThePageTheUserSelects()
    {
        XPTaskPaneWorkspace ws = new XPTaskPaneWorkspace { Dock = DockStyle.Fill };
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl a = new UserControl(), b = new UserControl();
            ws.Show(a, new XPTaskPaneSmartPartInfo("One"));
            // The visual style in b's info applies to the whole pane, not just to b's page.
            ws.Show(b, new XPTaskPaneSmartPartInfo { Title = "Two", VisualStyle = VisualStyle.Office2007 });
            Assert.Equal(new[] { "One", "Two" }, Titles(ws));
            // The part shown last is selected, and each part is docked to fill its page.
            Assert.Same(ws.Pages[b], ws.SelectedPage);
            Assert.Same(ws.Pages[a], a.Parent);
            Assert.Equal(DockStyle.Fill, a.Dock);
            Assert.Equal(VisualStyle.Office2007, ws.VisualStyle);
            Assert.True(b.Visible);

            // Subscribed after both Shows, so only the activation caused by the user's navigation
            // is recorded.
            List<object> activated = new List<object>();
            ws.SmartPartActivated += (s, e) => activated.Add(e.SmartPart);
            // Back moves from Two to One, which activates a and raises SmartPartActivated exactly
            // once.
            Ui.Click(ws, Back);
            Assert.Same(ws.Pages[a], ws.SelectedPage);
            Assert.True(a.Visible);
            Assert.Same(a, ws.ActiveSmartPart);
            Assert.Equal(new object[] { a }, activated);

            // Close removes the page from TaskPages and the part's entry from Pages.
            ws.Close(a);
            Assert.Equal(new[] { "Two" }, Titles(ws));
            Assert.False(ws.Pages.ContainsKey(a));
        }
    }

    [Fact]
    public void PagesGoFirstAndSelectedOrLastAndAShowAgainKeepsTitleAndPlace()
    {
        XPTaskPaneWorkspace ws = new XPTaskPaneWorkspace { Dock = DockStyle.Fill };
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl a = new UserControl(), b = new UserControl(), c = new UserControl();
            ws.Show(a, new XPTaskPaneSmartPartInfo("A"));
            // Beginning puts B ahead of A and selects it. C has no position set and is appended
            // last.
            ws.Show(b, new XPTaskPaneSmartPartInfo { Title = "B", TaskPagePosition = TaskPagePosition.Beginning });
            Assert.Same(ws.Pages[b], ws.SelectedPage);
            ws.Show(c, new XPTaskPaneSmartPartInfo { Title = "C", Office2007ColorScheme = Office2007Theme.Black });
            Assert.Equal(new[] { "B", "A", "C" }, Titles(ws));
            Assert.Equal(Office2007Theme.Black, ws.Office2007ColorScheme);

            // Showing b again ignores the new title and the End position, so order and titles stay
            // as they were. b still becomes active and selected.
            ws.Show(b, new XPTaskPaneSmartPartInfo { Title = "Other", TaskPagePosition = TaskPagePosition.End });
            Assert.Equal(new[] { "B", "A", "C" }, Titles(ws));
            Assert.Same(b, ws.ActiveSmartPart);
            Assert.Same(ws.Pages[b], ws.SelectedPage);

            // Unlike a repeated Show, ApplySmartPartInfo does change the title of an existing
            // page.
            ws.ApplySmartPartInfo(a, new XPTaskPaneSmartPartInfo("Applied"));
            Assert.Equal("Applied", ws.Pages[a].Title);
        }
    }

    [Fact]
    public void ShowWithoutInfoUsesTheRegisteredInfoElseTheLastOneAndPersistedShowsMergeDefaults()
    {
        XPTaskPaneWorkspace ws = new XPTaskPaneWorkspace { Dock = DockStyle.Fill };
        WorkItem workItem = new WorkItem();
        workItem.Items.Add(ws);
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl a = new UserControl(), b = new UserControl(), c = new UserControl(), d = new UserControl();
            workItem.RegisterSmartPartInfo(a, new XPTaskPaneSmartPartInfo { Title = "Registered", TaskPagePosition = TaskPagePosition.Beginning });
            ws.Show(a);
            ws.Show(b, new XPTaskPaneSmartPartInfo("Last"));
            // c has no registered info, so it reuses the last info passed in, b's, and appends a
            // second "Last" page.
            ws.Show(c);
            // The merged defaults keep the Beginning position of the registered info.
            ((ISyncWorkspaceExtender)ws).Show(d, new XPTaskPaneSmartPartInfo("Own"), true);
            // The order builds up as follows: after a it is Registered; b appended gives
            // Registered, Last; c gives Registered, Last, Last; d placed at the front gives Own,
            // Registered, Last, Last. So c's page ends up at index 3.
            Assert.Equal(new[] { "Own", "Registered", "Last", "Last" }, Titles(ws));
            Assert.Same(ws.Pages[c], ws.TaskPages[3]);
        }
    }

    [Fact]
    public void HideSelectsThePreviousShownPageElseTheNextAndActivateShowsItAgain()
    {
        XPTaskPaneWorkspace ws = new XPTaskPaneWorkspace { Dock = DockStyle.Fill };
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl a = new UserControl(), b = new UserControl(), c = new UserControl();
            ws.Show(a, new XPTaskPaneSmartPartInfo("A"));
            ws.Show(b, new XPTaskPaneSmartPartInfo("B"));
            ws.Show(c, new XPTaskPaneSmartPartInfo("C"));

            // Hiding b leaves the selected c in place. Hiding c then selects the previous shown
            // page, skipping the hidden b, and lands on a, which also becomes active.
            ws.Hide(b);
            ws.Hide(c);
            Assert.False(ws.Pages[b].Visible);
            Assert.False(ws.Pages[c].Visible);
            Assert.Same(ws.Pages[a], ws.SelectedPage);
            Assert.Same(a, ws.ActiveSmartPart);

            // Activate makes the hidden c visible and selected again. Hiding a afterwards leaves c
            // selected, and hidden pages stay in TaskPages, so the count is still 3.
            ws.Activate(c);
            ws.Hide(a);
            Assert.Same(ws.Pages[c], ws.SelectedPage);
            Assert.True(c.Visible);
            Assert.Equal(3, ws.TaskPages.Length);

            // Activating the hidden b shows its page again and selects it.
            ws.Activate(b);
            Assert.Same(ws.Pages[b], ws.SelectedPage);
            Assert.True(b.Visible);
        }
    }

    [Fact]
    public void CloseRemovesThePageAndSelectsANeighbourAndDisposalCloses()
    {
        XPTaskPaneWorkspace ws = new XPTaskPaneWorkspace { Dock = DockStyle.Fill };
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl a = new UserControl(), b = new UserControl(), c = new UserControl();
            ws.Show(a, new XPTaskPaneSmartPartInfo("A"));
            ws.Show(b, new XPTaskPaneSmartPartInfo("B"));
            ws.Show(c, new XPTaskPaneSmartPartInfo("C"));
            // Cancels the closing only for b, so b's Close is refused and its page stays.
            ws.SmartPartClosing += (s, e) => e.Cancel = e.SmartPart == b;

            ws.Close(b);
            Assert.Equal(3, ws.TaskPages.Length);
            // Closing c, the selected last page, moves the selection to its neighbour b, which
            // becomes the active part.
            ws.Close(c);
            Assert.Equal(new[] { "A", "B" }, Titles(ws));
            Assert.Same(ws.Pages[b], ws.SelectedPage);
            Assert.Same(b, ws.ActiveSmartPart);

            // Disposing a outside the workspace removes its page and drops a from SmartParts.
            a.Dispose();
            Assert.Equal(new[] { "B" }, Titles(ws));
            Assert.Equal(new object[] { b }, ws.SmartParts);
        }
    }

    [Fact]
    public void PagesPlacedBeforeShowingAreAdoptedOnceAndTheUserSelectingAnUnknownPageShowsIt()
    {
        XPTaskPaneWorkspace ws = new XPTaskPaneWorkspace { Dock = DockStyle.Fill };
        UserControl a = new UserControl(), b = new UserControl(), c = new UserControl();
        // Pages placed in the container before the form is shown are adopted as parts once it is
        // shown. Each page's Name becomes its title, and the last page is selected.
        ws.TaskPanePageContainer.Controls.Add(Page("first", a));
        ws.TaskPanePageContainer.Controls.Add(Page("second", b));
        using (Form form = Ui.ShowForm(ws))
        {
            Assert.Equal(new object[] { a, b }, ws.SmartParts);
            Assert.Equal(new[] { "first", "second" }, Titles(ws));
            Assert.Same(ws.Pages[b], ws.SelectedPage);

            // A page added after the form is shown is adopted when the user moves forward to it. c
            // stays on its own page, is activated once, and appears only once in SmartParts.
            ws.TaskPanePageContainer.Controls.Add(Page("third", c));
            List<object> activated = new List<object>();
            ws.SmartPartActivated += (s, e) => activated.Add(e.SmartPart);
            Ui.Click(ws, Forward(ws));
            Assert.Equal(new object[] { a, b, c }, ws.SmartParts);
            Assert.Same(ws.Pages[c], c.Parent);
            Assert.Equal(new object[] { c }, activated);
            Assert.Same(c, ws.ActiveSmartPart);
        }
    }
}

/*
 * Exercises TabControlAdvWorkspace, which holds each part on its own TabPageAdv, found through
 * Pages, and applies TabControlAdvSmartPartInfo settings to the tab and the control. Unlike the
 * other test classes, the workspace and an activation log are fields, and the constructor
 * subscribes to SmartPartActivated before anything is shown. ShowParts shows fresh parts titled in
 * order, and TabTexts reads the captions in TabPages order. The tests cover where tabs are placed
 * and which is selected, which tab a Hide or Close selects next, and info from a provider, a
 * registration or the last Show. They also cover persisted Shows and pages placed beforehand.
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

public class TabControlAdvWorkspaceTests
{
    /// <summary>
    /// xUnit makes a new instance of the class for every test, so each test starts with its own
    /// workspace and an empty log.
    /// </summary>
    private readonly TabControlAdvWorkspace ws = new TabControlAdvWorkspace { Dock = DockStyle.Fill };
    private readonly List<object> activated = new List<object>();

    public TabControlAdvWorkspaceTests()
    {
        ws.SmartPartActivated += (s, e) => activated.Add(e.SmartPart);
    }

    /// <summary>
    /// Each info carries only a Title, so no tab is asked to be activated and every tab is appended
    /// at the end.
    /// </summary>
    private UserControl[] ShowParts(params string[] titles)
    {
        UserControl[] parts = new UserControl[titles.Length];
        for (int i = 0; i < titles.Length; i++)
        {
            parts[i] = new UserControl();
            ws.Show(parts[i], new TabControlAdvSmartPartInfo { Title = titles[i] });
        }
        return parts;
    }

    private string[] TabTexts()
    {
        List<string> texts = new List<string>();
        foreach (TabPageAdv page in ws.TabPages)
            texts.Add(page.Text);
        return texts.ToArray();
    }

    [Fact]
    public void ShowsActivatesHidesAndClosesPartsAsTabs()
    {
        using (Ui.ShowForm(ws))
        {
            UserControl a = new UserControl(), b = new UserControl(), c = new UserControl();
            // a and b are appended while c, with Position Beginning, goes first, giving Gamma,
            // Alpha, Beta; b's ActivateTab and then c's insertion each select their tab, so the
            // log reads b, c.
            ws.Show(a, new TabControlAdvSmartPartInfo { Title = "Alpha", HotTrack = true, TabGap = 5, Alignment = TabAlignment.Bottom });
            ws.Show(b, new TabControlAdvSmartPartInfo { Title = "Beta", ActivateTab = true });
            ws.Show(c, new TabControlAdvSmartPartInfo { Title = "Gamma", Position = TabPosition.Beginning, MultiLine = true });
            Assert.Equal(new[] { "Gamma", "Alpha", "Beta" }, TabTexts());
            Assert.Same(ws.Pages[c], ws.SelectedTab);
            Assert.Same(ws.Pages[a], a.Parent);
            Assert.Equal(DockStyle.Fill, a.Dock);
            Assert.Equal(new object[] { b, c }, activated);
            // HotTrack is false again after the later infos, while a's Alignment and TabGap still
            // hold.
            Assert.False(ws.HotTrack);
            Assert.True(ws.Multiline);
            Assert.Equal(TabAlignment.Bottom, ws.Alignment);
            Assert.Equal(5, ws.TabGap);

            ws.Activate(a);
            Assert.Same(ws.Pages[a], ws.SelectedTab);
            Assert.Same(a, ws.ActiveSmartPart);
            // Hiding the selected a hides its tab and selects c.
            ws.Hide(a);
            Assert.False(ws.Pages[a].TabVisible);
            Assert.Same(ws.Pages[c], ws.SelectedTab);
            ws.Close(b);
            Assert.Equal(new[] { "Gamma", "Alpha" }, TabTexts());
            Assert.DoesNotContain(b, ws.SmartParts);

            ws.Activate(a);
            activated.Clear();
            // With Alignment Bottom the tabs sit at the foot of the control; a click at (4, Height
            // - 10) hits the first tab, c's, and this user selection is logged once.
            Ui.Click(ws, new Point(4, ws.Height - 10));
            Assert.Same(ws.Pages[c], ws.SelectedTab);
            Assert.Equal(new object[] { c }, activated);
            Assert.Same(c, ws.ActiveSmartPart);
        }
    }

    [Fact]
    public void EndAddsWithoutSelectingUnlessActivateTab()
    {
        using (Ui.ShowForm(ws))
        {
            // Plain Shows leave the first tab, A, selected.
            UserControl[] parts = ShowParts("A", "B");
            Assert.Same(ws.Pages[parts[0]], ws.SelectedTab);
            UserControl c = new UserControl();
            ws.Show(c, new TabControlAdvSmartPartInfo { Title = "C", ActivateTab = true });
            Assert.Equal(new[] { "A", "B", "C" }, TabTexts());
            Assert.Same(ws.Pages[c], ws.SelectedTab);
            Assert.Equal(new object[] { c }, activated);
        }
    }

    [Theory]
    [InlineData(2, new[] { 2 }, 1)]          // the nearest visible tab to the left
    [InlineData(0, new[] { 0 }, 2)]          // none to the left: the rightmost visible tab
    [InlineData(2, new[] { 0, 1, 2 }, -1)]   // none visible: no active part
    public void HideSelectsAnotherVisibleTab(int active, int[] hidden, int expected)
    {
        using (Ui.ShowForm(ws))
        {
            UserControl[] parts = ShowParts("A", "B", "C");
            ws.Activate(parts[active]);
            foreach (int i in hidden)
                ws.Hide(parts[i]);
            // The part hidden last is no longer visible; when all are hidden there is no active
            // part.
            Assert.False(parts[hidden[hidden.Length - 1]].Visible);
            if (expected < 0)
            {
                Assert.Null(ws.ActiveSmartPart);
            }
            else
            {
                // Hide keeps every tab in TabPages, so the selected index equals the part's index.
                Assert.Equal(expected, ws.SelectedIndex);
                Assert.Same(parts[expected], ws.ActiveSmartPart);
            }
        }
    }

    [Fact]
    public void ClosingTheSelectedTabActivatesItsNeighbour()
    {
        using (Ui.ShowForm(ws))
        {
            UserControl[] parts = ShowParts("A", "B", "C", "D");
            ws.Activate(parts[2]);
            activated.Clear();
            // Closing the selected C activates B, its left neighbour.
            ws.Close(parts[2]);
            Assert.Same(parts[1], ws.ActiveSmartPart);
            Assert.Same(ws.Pages[parts[1]], ws.SelectedTab);

            // D is not selected, so closing it keeps B selected.
            ws.Close(parts[3]);
            Assert.Same(ws.Pages[parts[1]], ws.SelectedTab);
            Assert.Same(parts[1], ws.ActiveSmartPart);
            // The log stays empty through both closes, so a neighbour activated by Close is not
            // reported through SmartPartActivated.
            Assert.Empty(activated);

            // Disposing B closes it, leaving only A, which becomes active.
            parts[1].Dispose();
            Assert.Equal(new object[] { parts[0] }, ws.SmartParts);
            Assert.Equal(new[] { "A" }, TabTexts());
            Assert.Same(parts[0], ws.ActiveSmartPart);

            // The neighbour right of the closed tab is the one displayed.
            UserControl e = ShowParts("E")[0];
            // E is the neighbour right of A and is selected and visible after A closes.
            ws.Close(parts[0]);
            Assert.Same(ws.Pages[e], ws.SelectedTab);
            Assert.True(e.Visible);
        }
    }

    [Fact]
    public void ApplySmartPartInfoAtBeginningReportsNoActivation()
    {
        using (Ui.ShowForm(ws))
        {
            UserControl[] parts = ShowParts("A", "B");
            ws.Activate(parts[1]);
            activated.Clear();
            // Moving the selected tab to the beginning and retitling it keeps it selected, turns
            // HotTrack on and logs no activation.
            ws.ApplySmartPartInfo(parts[1], new TabControlAdvSmartPartInfo { Title = "B2", Position = TabPosition.Beginning, HotTrack = true });
            Assert.Equal(new[] { "B2", "A" }, TabTexts());
            Assert.Same(ws.Pages[parts[1]], ws.SelectedTab);
            Assert.True(ws.HotTrack);
            Assert.Empty(activated);
        }
    }

    /// <summary>
    /// Answers only requests for the plain SmartPartInfo type, with the title Own, and returns null
    /// for any other type.
    /// </summary>
    private class Provider : UserControl, ISmartPartInfoProvider
    {
        public ISmartPartInfo GetSmartPartInfo(System.Type type)
        {
            return type == typeof(SmartPartInfo) ? new SmartPartInfo("Own", "") : null;
        }
    }

    [Fact]
    public void ShowWithoutInfoUsesRegisteredOrLastInfo()
    {
        using (Ui.ShowForm(ws))
        {
            WorkItem workItem = new WorkItem();
            // Adding the workspace to a WorkItem makes infos registered there apply to its parts.
            workItem.Items.Add(ws);
            UserControl registered = new UserControl(), plain = new UserControl();
            workItem.RegisterSmartPartInfo(registered, new TabControlAdvSmartPartInfo { Title = "Registered", HotTrack = true });
            // The provider's info gives Own, registered uses its registered info, and plain reuses
            // that last info, so it also reads Registered with HotTrack on.
            ws.Show(new Provider());
            ws.Show(registered);
            ws.Show(plain);
            Assert.Equal(new[] { "Own", "Registered", "Registered" }, TabTexts());
            Assert.True(ws.HotTrack);

            // Showing a part that is already shown keeps its caption and only activates it.
            ws.Show(plain, new TabControlAdvSmartPartInfo { Title = "Renamed" });
            Assert.Equal("Registered", ws.Pages[plain].Text);
            Assert.Same(plain, ws.ActiveSmartPart);
        }
    }

    [Fact]
    public void SyncShowAppliesMergedDefaultsOrConvertsPlainInfo()
    {
        using (Ui.ShowForm(ws))
        {
            ShowParts("A");
            // B's info turns HotTrack on and sets TabGap to 7.
            ws.Show(new UserControl(), new TabControlAdvSmartPartInfo { Title = "B", HotTrack = true, TabGap = 7 });
            UserControl c = new UserControl(), d = new UserControl();
            ((ISyncWorkspaceExtender)ws).Show(c, new TabControlAdvSmartPartInfo { Title = "C" }, true);
            Assert.True(ws.HotTrack);
            Assert.Equal(7, ws.TabGap);
            ((ISyncWorkspaceExtender)ws).Show(d, new SmartPartInfo("D", ""), false);
            Assert.False(ws.HotTrack);
            Assert.Equal(new[] { "A", "B", "C", "D" }, TabTexts());
        }
    }

    [Fact]
    public void PagesPlacedBeforeShowingAreAdoptedOnce()
    {
        // The page holding placed is added to TabPages before the form shows; the first Show
        // adopts placed as a part ahead of a, mapped in Pages to that same page.
        UserControl placed = new UserControl();
        TabPageAdv page = new TabPageAdv();
        page.Controls.Add(placed);
        ws.TabPages.Add(page);
        using (Ui.ShowForm(ws))
        {
            UserControl a = ShowParts("A")[0];
            Assert.Equal(new object[] { placed, a }, ws.SmartParts);
            Assert.Same(page, ws.Pages[placed]);
        }
    }
}

/*
 * Exercises GroupBarWorkspace, which shows each part as a group bar item whose Client is the part,
 * taking item text, padding and header settings from GroupBarSmartPartInfo. Tests show parts, then
 * check GroupBarItems, SelectedItem, ActiveSmartPart and part visibility, and act as the user by
 * clicking item headers through Ui.Click. Activations subscribes to SmartPartActivated so a test
 * can assert which parts were reported and in what order. Other tests cover the fallback and
 * numbering of item text, the choice of info when none is given, and how Hide, Close and disposal
 * pick the next item.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Syncfusion.CAB.WinForms;
using Syncfusion.CAB.WinForms.SmartPartInfos;
using Syncfusion.CAB.WinForms.WorkSpaces;
using Xunit;

public class GroupBarWorkspaceTests
{
    // Headers are 22 high (the info's GroupBarItemHeight) inside the workspace's padding of 7;
    // the headers up to the selected item sit at the top, the others at the bottom.
    private static readonly Point FirstHeader = new Point(20, 10);

    private static UserControl Part(string name)
    {
        return new UserControl { Name = name };
    }

    /// <summary>
    /// Only activations raised after this call are recorded; the list is returned live and fills as
    /// the event fires.
    /// </summary>
    private static List<object> Activations(GroupBarWorkspace ws)
    {
        List<object> activated = new List<object>();
        ws.SmartPartActivated += (s, e) => activated.Add(e.SmartPart);
        return activated;
    }

    [Fact]
    public void ShowsPartsAsItemsAndReportsTheUsersSelection()
    {
        GroupBarWorkspace ws = new GroupBarWorkspace { Dock = DockStyle.Fill };
        using (Form form = Ui.ShowForm(ws))
        {
            // Unnamed, as parts made in code often are.
            UserControl a = new UserControl(), b = new UserControl();
            // a's info sets only its own item's text, colour and padding. b's HeaderHeight of 30
            // becomes the workspace-wide HeaderHeight, and its ActiveGroupBarItem selects item 1,
            // leaving a hidden.
            ws.Show(a, new GroupBarSmartPartInfo { Title = "Mail", HeaderBackColor = Color.Navy, Padding = 3 });
            ws.Show(b, new GroupBarSmartPartInfo { Title = "Notes", HeaderHeight = 30, ActiveGroupBarItem = true });
            Assert.Equal(2, ws.GroupBarItems.Count);
            Assert.Same(b, ws.GroupBarItems[1].Client);
            Assert.Equal("Mail", ws.GroupBarItems[0].Text);
            Assert.Equal(3, ws.GroupBarItems[0].Padding);
            Assert.Equal(30, ws.HeaderHeight);
            Assert.Equal(1, ws.SelectedItem);
            Assert.Same(b, ws.ActiveSmartPart);
            Assert.True(b.Visible);
            Assert.False(a.Visible);

            List<object> activated = Activations(ws);
            // Clicking the first header selects item 0, shows a and raises exactly one activation,
            // for a.
            Ui.Click(ws, FirstHeader);
            Assert.Equal(0, ws.SelectedItem);
            Assert.True(a.Visible);
            Assert.Equal(new object[] { a }, activated);

            // Close removes both a's item and its control, leaving b as the only part.
            ws.Close(a);
            Assert.Equal(1, ws.GroupBarItems.Count);
            Assert.False(ws.Controls.Contains(a));
            Assert.Equal(new object[] { b }, ws.SmartParts);
        }
    }

    [Fact]
    public void UserSelectionAfterEitherKindOfShowRaisesOneActivation()
    {
        GroupBarWorkspace ws = new GroupBarWorkspace { Dock = DockStyle.Fill };
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl a = Part("a"), b = Part("b"), c = Part("c");
            ws.Show(a, new GroupBarSmartPartInfo());
            ws.Show(b, new GroupBarSmartPartInfo());
            List<object> activated = Activations(ws);
            // Plain Shows leave the first item selected, so b's header is at the bottom.
            Ui.Click(ws, new Point(20, ws.DisplayRectangle.Bottom - 11));
            Assert.Equal(new object[] { b }, activated);

            // A Show that activates its item selects through OnActivate, which attaches the
            // selection handler itself.
            ws.Show(c, new GroupBarSmartPartInfo { ActiveGroupBarItem = true });
            activated.Clear();
            // Exactly one activation, for a, is logged, so the handler attached through OnActivate
            // does not double the report.
            Ui.Click(ws, FirstHeader);
            Assert.Equal(new object[] { a }, activated);
        }
    }

    [Fact]
    public void ItemTextComesFromTitleThenBarTextThenNumbersAfterTheLastNumberedItem()
    {
        GroupBarWorkspace ws = new GroupBarWorkspace { Dock = DockStyle.Fill };
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl a = Part("a"), b = Part("b"), c = Part("c"), d = Part("d"), e = Part("e");
            // Text rules traced: a has both Title and BarDisplayText, and Title wins; b has only
            // BarDisplayText; c has neither and gets GroupBarItem0, as no numbered item exists
            // yet; d's title GroupBarItem7 is used as given; e follows the last number, 7, and
            // gets GroupBarItem8.
            ws.Show(a, new GroupBarSmartPartInfo { Title = "Title", BarDisplayText = "Bar" });
            ws.Show(b, new GroupBarSmartPartInfo { BarDisplayText = "Bar" });
            ws.Show(c, new GroupBarSmartPartInfo());
            ws.Show(d, new GroupBarSmartPartInfo { Title = "GroupBarItem7" });
            ws.Show(e, new GroupBarSmartPartInfo());
            string[] texts = new string[5];
            for (int i = 0; i < 5; i++)
                texts[i] = ws.GroupBarItems[i].Text;
            Assert.Equal(new[] { "Title", "Bar", "GroupBarItem0", "GroupBarItem7", "GroupBarItem8" }, texts);

            // Showing a part again keeps its text and activates it; applying info retitles it.
            ws.Show(a, new GroupBarSmartPartInfo { Title = "Other" });
            Assert.Equal("Title", ws.GroupBarItems[0].Text);
            Assert.Same(a, ws.ActiveSmartPart);
            ws.ApplySmartPartInfo(b, new GroupBarSmartPartInfo { Title = "Applied" });
            Assert.Equal("Applied", ws.GroupBarItems[1].Text);
        }
    }

    [Fact]
    public void ShowWithoutInfoUsesTheRegisteredInfoElseTheLastOneAndPersistedShowsMergeDefaults()
    {
        GroupBarWorkspace ws = new GroupBarWorkspace { Dock = DockStyle.Fill };
        // The workspace is added to a WorkItem so that infos registered there through
        // RegisterSmartPartInfo apply to its parts.
        WorkItem workItem = new WorkItem();
        workItem.Items.Add(ws);
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl a = Part("a"), b = Part("b"), c = Part("c"), d = Part("d");
            // a is registered with a plain SmartPartInfo rather than a GroupBarSmartPartInfo; its
            // title still becomes a's item text.
            workItem.RegisterSmartPartInfo(a, new SmartPartInfo("Registered", ""));
            ws.Show(a);
            ws.Show(b, new GroupBarSmartPartInfo { BarDisplayText = "Last", HeaderHeight = 40 });
            // c has neither a registered nor a given info, so b's info is reused and c's item
            // reads Last.
            ws.Show(c);
            ((ISyncWorkspaceExtender)ws).Show(d, new GroupBarSmartPartInfo { BarDisplayText = "Own" }, true);
            Assert.Equal("Registered", ws.GroupBarItems[0].Text);
            Assert.Equal("Last", ws.GroupBarItems[2].Text);
            // The merged defaults hold the registered title, which wins over the bar text.
            Assert.Equal("Registered", ws.GroupBarItems[3].Text);
            Assert.Equal(40, ws.HeaderHeight);
        }
    }

    [Fact]
    public void HideHidesTheItemAndActivationOrSelectionFromCodeBringsItBack()
    {
        GroupBarWorkspace ws = new GroupBarWorkspace { Dock = DockStyle.Fill };
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl a = Part("a"), b = Part("b"), c = Part("c");
            ws.Show(a, new GroupBarSmartPartInfo());
            ws.Show(b, new GroupBarSmartPartInfo());
            ws.Show(c, new GroupBarSmartPartInfo { ActiveGroupBarItem = true });

            // With ActiveGroupBarItem the previous visible item is activated.
            ws.Hide(c);
            Assert.False(ws.GroupBarItems[2].Visible);
            Assert.False(c.Visible);
            Assert.Same(b, ws.ActiveSmartPart);
            Assert.True(b.Visible);
            // Hiding a, which is not active, leaves b active; hidden parts stay in SmartParts in
            // the order they were shown.
            ws.Hide(a);
            Assert.Same(b, ws.ActiveSmartPart);
            Assert.Equal(new object[] { a, b, c }, ws.SmartParts);
            // The last visible item stays hidden: there is none to activate.
            ws.Hide(b);
            Assert.False(ws.GroupBarItems[1].Visible);
            Assert.False(b.Visible);

            // Activate makes c's hidden item visible again and selects it at index 2.
            ws.Activate(c);
            Assert.True(ws.GroupBarItems[2].Visible);
            Assert.Equal(2, ws.SelectedItem);
            Assert.True(c.Visible);

            // Setting SelectedItem from code does the same for a: its item is shown and a becomes
            // active.
            ws.SelectedItem = 0;
            Assert.True(ws.GroupBarItems[0].Visible);
            Assert.True(a.Visible);
            Assert.Same(a, ws.ActiveSmartPart);
        }
    }

    [Fact]
    public void CloseRemovesTheItemAndActivatesANeighbourAndDisposalCloses()
    {
        GroupBarWorkspace ws = new GroupBarWorkspace { Dock = DockStyle.Fill };
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl a = Part("a"), b = Part("b"), c = Part("c");
            ws.Show(a, new GroupBarSmartPartInfo());
            ws.Show(b, new GroupBarSmartPartInfo());
            ws.Show(c, new GroupBarSmartPartInfo { ActiveGroupBarItem = true });
            List<object> closing = new List<object>();
            // Every closing request is logged, and only the close of a is cancelled.
            ws.SmartPartClosing += (s, e) => { closing.Add(e.SmartPart); e.Cancel = e.SmartPart == a; };

            // The close of a is cancelled, so all three items remain.
            ws.Close(a);
            Assert.Equal(3, ws.GroupBarItems.Count);

            // Closing the active c removes its item and control and activates its neighbour b.
            ws.Close(c);
            Assert.Equal(2, ws.GroupBarItems.Count);
            Assert.False(ws.Controls.Contains(c));
            Assert.Same(b, ws.ActiveSmartPart);
            Assert.True(b.Visible);

            // Disposing b closes it as well, yet the log holds only a and c, so disposal removes
            // the item without raising SmartPartClosing.
            b.Dispose();
            Assert.Equal(1, ws.GroupBarItems.Count);
            Assert.Same(a, ws.GroupBarItems[0].Client);
            Assert.Equal(new object[] { a }, ws.SmartParts);
            Assert.Equal(new object[] { a, c }, closing);
        }
    }
}

/*
 * Exercises SplitContainerAdvWorkspace, which puts each part in Panel1 or Panel2 according to the
 * PanelSide of its SplitContainerAdvSmartPartInfo and applies the info's splitter, orientation,
 * style and collapse settings to the container. Info builds such an info with a side and a
 * splitter distance, which defaults to 150. The tests check each part's parent panel and dock, and
 * read splitter values through a SplitContainer cast. They also check which info is chosen when
 * none is given, and which part of a panel becomes active after Hide, Close or disposal.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Syncfusion.CAB.WinForms;
using Syncfusion.CAB.WinForms.SmartPartInfos;
using Syncfusion.CAB.WinForms.WorkSpaces;
using Syncfusion.Windows.Forms.Tools.Enums;
using Xunit;

public class SplitContainerAdvWorkspaceTests
{
    /// <summary>
    /// Answers with its Info field only when that field is an instance of the requested type,
    /// otherwise with null.
    /// </summary>
    private class InfoPart : UserControl, ISmartPartInfoProvider
    {
        public ISmartPartInfo Info;

        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            return smartPartInfoType.IsInstanceOfType(Info) ? Info : null;
        }
    }

    private static SplitContainerAdvSmartPartInfo Info(PanelSide side, int distance = 150)
    {
        return new SplitContainerAdvSmartPartInfo(side) { SplitterDistance = distance };
    }

    [Fact]
    public void ShowsPartsInTheirPanelsAndClosesThem()
    {
        SplitContainerAdvWorkspace ws = new SplitContainerAdvWorkspace { Dock = DockStyle.Fill };
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl right = new UserControl(), left = new UserControl();
            // right goes to Panel2 at distance 300. left's info, built with a dock and a style,
            // gives DockStyle.Top and Office2007, after which SplitterDistance reads 150.
            ws.Show(right, Info(PanelSide.Right, 300));
            ws.Show(left, new SplitContainerAdvSmartPartInfo(PanelSide.Left, DockStyle.Top, Style.Office2007));
            Assert.Same(ws.Panel2, right.Parent);
            Assert.Same(ws.Panel1, left.Parent);
            Assert.Equal(DockStyle.Fill, right.Dock);
            Assert.Equal(DockStyle.Top, left.Dock);
            Assert.Equal(Style.Office2007, ws.Style);
            Assert.Equal(150, ((SplitContainer)ws).SplitterDistance);
            Assert.Same(left, ws.ActiveSmartPart);
            // Close disposes the part, empties Panel1 and drops the part from SmartParts.
            ws.Close(left);
            Assert.True(left.IsDisposed);
            Assert.Empty(ws.Panel1.Controls);
            Assert.Equal(new object[] { right }, ws.SmartParts);
        }
    }

    [Fact]
    public void PlainShowAppliesItsOwnInfoAndPersistedShowTheMergedInfo()
    {
        SplitContainerAdvWorkspace ws = new SplitContainerAdvWorkspace { Dock = DockStyle.Fill };
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl v1 = new UserControl(), v2 = new UserControl(), v3 = new UserControl();
            ws.Show(v1, Info(PanelSide.Right, 300));
            ws.Show(v2, Info(PanelSide.Left));
            Assert.Same(ws.Panel1, v2.Parent);
            Assert.Equal(150, ((SplitContainer)ws).SplitterDistance);
            ((ISyncWorkspaceExtender)ws).Show(v3, Info(PanelSide.Left), true);
            Assert.Same(ws.Panel2, v3.Parent);
            Assert.Equal(300, ((SplitContainer)ws).SplitterDistance);
        }
    }

    [Fact]
    public void AppliesTheSplitterAndPanelSettingsOfTheInfo()
    {
        SplitContainerAdvWorkspace ws = new SplitContainerAdvWorkspace { Dock = DockStyle.Fill };
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl v = new UserControl();
            // Each splitter and panel setting given here is read back from the workspace below.
            ws.Show(v, new SplitContainerAdvSmartPartInfo(PanelSide.Left)
            {
                Orientation = Orientation.Horizontal, SplitterDistance = 200, SplitterWidth = 9,
                SplitterIncrement = 5, IsSplitterFixed = true, Panel2Collapsed = true
            });
            Assert.Equal(Orientation.Horizontal, ws.Orientation);
            Assert.Equal(200, ((SplitContainer)ws).SplitterDistance);
            Assert.Equal(9, ws.SplitterWidth);
            Assert.Equal(5, ws.SplitterIncrement);
            Assert.True(ws.IsSplitterFixed);
            Assert.True(ws.Panel2Collapsed);
            // An orientation left unset keeps the last one given; a distance too large is no error.
            ws.ApplySmartPartInfo(v, new SplitContainerAdvSmartPartInfo(PanelSide.Right) { SplitterDistance = 5000 });
            // The new side moves the part from Panel1 to Panel2 of the same container.
            Assert.Same(ws.Panel2, v.Parent);
            Assert.Equal(Orientation.Horizontal, ws.Orientation);
            // Panel2Collapsed is false again after an info that left it unset.
            Assert.False(ws.Panel2Collapsed);
        }
    }

    [Fact]
    public void ShowWithoutInfoUsesTheRegisteredOrTheLastInfo()
    {
        SplitContainerAdvWorkspace ws = new SplitContainerAdvWorkspace { Dock = DockStyle.Fill };
        using (Form form = Ui.ShowForm(ws))
        {
            InfoPart provided = new InfoPart { Info = Info(PanelSide.Right, 250) };
            UserControl plain = new UserControl();
            // provided hands over its own info through InfoPart, placing it in Panel2 with a
            // distance of 250.
            ws.Show(provided);
            Assert.Same(ws.Panel2, provided.Parent);
            Assert.Equal(250, ((SplitContainer)ws).SplitterDistance);
            // plain has no info, so it follows the last one into Panel2 and becomes active.
            ws.Show(plain);
            Assert.Same(ws.Panel2, plain.Parent);
            Assert.Same(plain, ws.ActiveSmartPart);
        }
    }

    [Fact]
    public void HideAndCloseActivateTheNextVisiblePartOfThePanel()
    {
        SplitContainerAdvWorkspace ws = new SplitContainerAdvWorkspace { Dock = DockStyle.Fill };
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl a = new UserControl(), b = new UserControl(), c = new UserControl(), other = new UserControl();
            ws.Show(a, Info(PanelSide.Left));
            ws.Show(b, Info(PanelSide.Left));
            ws.Show(c, Info(PanelSide.Left));
            ws.Show(other, Info(PanelSide.Right));
            // Hiding c in Panel1 makes a active; other, in Panel2, is not picked.
            ws.Hide(c);
            Assert.False(c.Visible);
            Assert.Same(a, ws.ActiveSmartPart);
            // Closing a activates b, the remaining part of Panel1.
            ws.Close(a);
            Assert.Same(b, ws.ActiveSmartPart);
            ws.Hide(b);
            Assert.False(b.Visible);
            // Activate shows c again and moves it to index 0 of Panel1's controls.
            ws.Activate(c);
            Assert.True(c.Visible);
            Assert.Equal(0, ws.Panel1.Controls.IndexOf(c));
            // Disposing c removes it; SmartParts keeps the hidden b and other, in the order they
            // were shown.
            c.Dispose();
            Assert.Equal(new object[] { b, other }, ws.SmartParts);
        }
    }
}

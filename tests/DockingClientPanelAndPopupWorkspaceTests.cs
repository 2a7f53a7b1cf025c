/*
 * Runs the same xUnit theories against two workspaces, PopupWorkspace and
 * DockingClientPanelWorkspace, which the popup flag picks through Workspace and pairs with the
 * matching info type through Info. Each test hosts the workspace with Ui.ShowForm inside a using
 * block and drives it only through IWorkspace or ISyncWorkspaceExtender. It then checks child
 * controls, colours, the order of SmartParts and ActiveSmartPart. The tests pin down how colours
 * carry over between Show calls, how Hide, Activate and Close move the active part, and how
 * children added directly or disposed elsewhere are tracked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Syncfusion.CAB.WinForms;
using Syncfusion.CAB.WinForms.SmartPartInfos;
using Syncfusion.CAB.WinForms.WorkSpaces;
using Xunit;

// Each test runs on both workspaces: popup false is the DockingClientPanelWorkspace.
public class DockingClientPanelAndPopupWorkspaceTests
{
    /// <summary>
    /// Supplies its own info: GetSmartPartInfo returns the Info field only when it is an instance
    /// of the requested type, and null for any other request.
    /// </summary>
    private class InfoPart : UserControl, ISmartPartInfoProvider
    {
        public ISmartPartInfo Info;

        public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
        {
            return smartPartInfoType.IsInstanceOfType(Info) ? Info : null;
        }
    }

    /// <summary>
    /// Both workspaces are controls that also implement IWorkspace; the cast to Control gives the
    /// conditional one type, and callers cast the result back to IWorkspace.
    /// </summary>
    private static Control Workspace(bool popup)
    {
        return popup ? (Control)new PopupWorkspace() : new DockingClientPanelWorkspace();
    }

    /// <summary>
    /// Builds the info type each workspace reads with the same two colours, so one set of theory
    /// arguments serves either workspace.
    /// </summary>
    private static ISmartPartInfo Info(bool popup, Color back, Color fore)
    {
        if (popup)
            return new PopupSmartPartInfo { BGColor = back, FGColor = fore };
        return new DockingClientPanelSmartPartInfo { BGColor = back, FGColor = fore };
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ShowsPartsFillingTheContainerWithTheInfosColours(bool popup)
    {
        Control ws = Workspace(popup);
        IWorkspace workspace = (IWorkspace)ws;
        using (Form form = Ui.ShowForm(ws))
        {
            // Unnamed, as parts made in code often are.
            UserControl a = new UserControl(), b = new UserControl();
            // The colours of each info are applied to the workspace itself, not to the part, so
            // after b is shown the workspace shows Blue and Yellow.
            workspace.Show(a, Info(popup, Color.Red, Color.White));
            workspace.Show(b, Info(popup, Color.Blue, Color.Yellow));
            Assert.Equal(DockStyle.Fill, b.Dock);
            Assert.Equal(Color.Blue, ws.BackColor);
            Assert.Equal(Color.Yellow, ws.ForeColor);
            // In WinForms index 0 of Controls is the front of the z-order, so b at index 0 means
            // the last part shown is on top.
            Assert.Same(b, ws.Controls[0]);
            Assert.Same(b, workspace.ActiveSmartPart);
            // Hiding the active b makes the earlier part, a, active; Activate then both shows b
            // and brings it back to index 0.
            workspace.Hide(b);
            Assert.False(b.Visible);
            Assert.Same(a, workspace.ActiveSmartPart);
            workspace.Activate(b);
            Assert.True(b.Visible);
            Assert.Same(b, ws.Controls[0]);
            // Close takes b out of the controls and out of SmartParts, leaving a as the only and
            // active part.
            workspace.Close(b);
            Assert.False(ws.Controls.Contains(b));
            Assert.Equal(new object[] { a }, workspace.SmartParts);
            Assert.Same(a, workspace.ActiveSmartPart);
        }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void PersistedShowAppliesTheColoursMergedFromEarlierInfos(bool popup)
    {
        Control ws = Workspace(popup);
        IWorkspace workspace = (IWorkspace)ws;
        using (Form form = Ui.ShowForm(ws))
        {
            workspace.Show(new UserControl { Name = "a" }, Info(popup, Color.Red, Color.White));
            // b's info carries Color.Empty for both colours; after this plain Show the workspace's
            // BackColor equals the form's, so an empty back colour leaves it inheriting from the
            // parent.
            workspace.Show(new UserControl { Name = "b" }, Info(popup, Color.Empty, Color.Empty));
            Assert.Equal(form.BackColor, ws.BackColor);
            ((ISyncWorkspaceExtender)ws).Show(new UserControl { Name = "c" }, Info(popup, Color.Empty, Color.Empty), true);
            Assert.Equal(Color.Red, ws.BackColor);
            Assert.Equal(Color.White, ws.ForeColor);
        }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ShowWithoutInfoUsesTheRegisteredOrTheLastInfo(bool popup)
    {
        Control ws = Workspace(popup);
        IWorkspace workspace = (IWorkspace)ws;
        using (Form form = Ui.ShowForm(ws))
        {
            // InfoPart hands over its own Green and Black info, so a Show without an info still
            // applies colours.
            workspace.Show(new InfoPart { Name = "a", Info = Info(popup, Color.Green, Color.Black) });
            Assert.Equal(Color.Green, ws.BackColor);
            // The colour is reset by hand so the next assertion proves that Show applies Green
            // again rather than keeping the current colour.
            ws.BackColor = Color.White;
            UserControl plain = new UserControl { Name = "b" };
            // plain has no info of its own, so the info used last, a's Green, is applied again.
            workspace.Show(plain);
            Assert.Equal(Color.Green, ws.BackColor);
            Assert.Same(plain, workspace.ActiveSmartPart);
        }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void AdoptsAChildPlacedBeforeShowingOnce(bool popup)
    {
        Control ws = Workspace(popup);
        IWorkspace workspace = (IWorkspace)ws;
        // The child is added before the workspace is shown in a form; once shown, the workspace
        // has adopted it as its only part, made it active and docked it to fill.
        UserControl placed = new UserControl { Name = "placed" };
        ws.Controls.Add(placed);
        using (Form form = Ui.ShowForm(ws))
        {
            Assert.Equal(new object[] { placed }, workspace.SmartParts);
            Assert.Same(placed, workspace.ActiveSmartPart);
            Assert.Equal(DockStyle.Fill, placed.Dock);
            // Applying info to an adopted part changes the colours without adding the part a
            // second time.
            workspace.ApplySmartPartInfo(placed, Info(popup, Color.Green, Color.Black));
            Assert.Equal(Color.Green, ws.BackColor);
            Assert.Single(workspace.SmartParts);

            // A child placed later under a shown part's name is adopted once too.
            UserControl late = new UserControl { Name = "placed" };
            ws.Controls.Add(late);
            // After two calls late appears in SmartParts only once, after placed.
            workspace.ApplySmartPartInfo(placed, Info(popup, Color.Green, Color.Black));
            workspace.ApplySmartPartInfo(placed, Info(popup, Color.Green, Color.Black));
            Assert.Equal(new object[] { placed, late }, workspace.SmartParts);
            // Disposing placed, with no Close call, still drops it from SmartParts and leaves
            // late.
            placed.Dispose();
            Assert.Equal(new object[] { late }, workspace.SmartParts);
        }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void APartDisposedElsewhereIsClosedAndItsNameCanBeShownAgain(bool popup)
    {
        Control ws = Workspace(popup);
        IWorkspace workspace = (IWorkspace)ws;
        using (Form form = Ui.ShowForm(ws))
        {
            UserControl first = new UserControl { Name = "view" }, other = new UserControl { Name = "other" };
            workspace.Show(other, Info(popup, Color.Red, Color.White));
            workspace.Show(first, Info(popup, Color.Red, Color.White));
            // first is disposed directly, not closed, and the workspace still removes it from
            // SmartParts.
            first.Dispose();
            Assert.Equal(new object[] { other }, workspace.SmartParts);
            // A new part with the same name "view" is shown normally: it becomes a child of the
            // workspace and is visible, so the disposed part's name no longer blocks it.
            UserControl again = new UserControl { Name = "view" };
            workspace.Show(again, Info(popup, Color.Red, Color.White));
            Assert.Same(ws, again.Parent);
            Assert.True(again.Visible);
        }
    }
}

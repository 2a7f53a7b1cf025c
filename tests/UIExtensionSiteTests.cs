/*
 * Checks how UI extension sites registered on a WorkItem place elements into container controls
 * and take them out again. The containers are bar managers, bars and menu items, status bars and
 * their panels, the ribbon, tree views and task bars. Each test runs inside TestProgram.Run, which
 * supplies a WorkItem and a form. A site is registered under a name for a container, elements are
 * added through that name, and an added element can itself be registered as a new site, so nesting
 * is built one level at a time. Removal is checked at every level, and the last tests cover
 * elements that no site or adapter factory accepts.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.UIElements;
using Syncfusion.CAB.WinForms.UIElements;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xunit;

public class UIExtensionSiteTests
{
    [Fact]
    public void MenuSitesPlaceBarsAndItemsAndRemoveTakesThemOut()
    {
        TestProgram.Run((workItem, form) =>
        {
            BarManager manager = new BarManager(form);
            Bar bar = new Bar(manager, "Main");
            ParentBarItem file = new ParentBarItem("File");
            BarItem first = new BarItem("First"), open = new BarItem("Open"), loose = new BarItem("Loose");
            UIExtensionSiteCollection sites = workItem.UIExtensionSites;
            // Each later site is registered on the element just added, so the chain built is
            // manager, bar, parent item, then plain item.
            sites.RegisterSite("Bars", manager);
            sites["Bars"].Add(bar);
            sites.RegisterSite("Main", bar);
            sites["Main"].Add(first);
            sites["Main"].Add(file);
            sites.RegisterSite("File", file);
            sites["File"].Add(open);
            // open is a plain BarItem, not a parent item, yet it can still be registered as a site
            // and take further items.
            sites.RegisterSite("Item", open);
            sites["Item"].Add(loose);
            // Lets pending UI messages run before the assertions read the bars and the form's main
            // menu strip.
            Ui.Pump();

            Assert.Equal(new object[] { bar }, manager.Bars.Cast<object>());
            Assert.Equal(new object[] { first, file }, bar.Items.Cast<object>());
            Assert.Equal(new object[] { open }, file.Items.Cast<object>());
            // A BarItem site puts the item in the manager's list once, and nowhere else.
            Assert.Equal(new object[] { first, file, open, loose }, manager.Items.Cast<object>());
            // Only the bar's top-level items appear on the form's main menu strip, in order. The
            // nested Open item does not.
            Assert.Equal(new[] { "First", "File" }, form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));

            // Items are removed innermost first. Each Remove takes the item out of both its
            // container and the manager's list, leaving only file.
            sites["Item"].Remove(loose);
            sites["File"].Remove(open);
            sites["Main"].Remove(first);
            Assert.Empty(file.Items);
            Assert.Equal(new object[] { file }, bar.Items.Cast<object>());
            Assert.Equal(new object[] { file }, manager.Items.Cast<object>());
            // Removing the bar empties the manager's Bars and detaches the form's main menu strip
            // from its parent.
            sites["Bars"].Remove(bar);
            Assert.Equal(0, manager.Bars.Count);
            Assert.Null(form.MainMenuStrip.Parent);
        });
    }

    [Fact]
    public void StatusBarAndPanelSitesTakeControlsAsChildren()
    {
        TestProgram.Run((workItem, form) =>
        {
            StatusBarAdv statusBar = new StatusBarAdv();
            StatusBarAdvPanel panel = new StatusBarAdvPanel();
            // The panel is placed inside the status bar before each of them is registered as a
            // separate site.
            statusBar.Controls.Add(panel);
            form.Controls.Add(statusBar);
            workItem.UIExtensionSites.RegisterSite("Status", statusBar);
            workItem.UIExtensionSites.RegisterSite("Panel", panel);
            Label label = new Label(), inPanel = new Label();
            // A control added through either site becomes a direct child of that site's control,
            // and Remove sets Parent back to null.
            workItem.UIExtensionSites["Status"].Add(label);
            workItem.UIExtensionSites["Panel"].Add(inPanel);
            Assert.Same(statusBar, label.Parent);
            Assert.Same(panel, inPanel.Parent);

            workItem.UIExtensionSites["Status"].Remove(label);
            workItem.UIExtensionSites["Panel"].Remove(inPanel);
            Assert.Null(label.Parent);
            Assert.Null(inPanel.Parent);
        });
    }

    [Fact]
    public void RibbonSitesTakeMainItemsAndToolStrips()
    {
        TestProgram.Run((workItem, form) =>
        {
            RibbonControlAdv ribbon = new RibbonControlAdv();
            RibbonPanel ribbonPanel = new RibbonPanel();
            ribbon.Controls.Add(ribbonPanel);
            form.Controls.Add(ribbon);
            workItem.UIExtensionSites.RegisterSite("Ribbon", ribbon);
            workItem.UIExtensionSites.RegisterSite("RibbonPanel", ribbonPanel);
            ToolStripButton home = new ToolStripButton("Home"), view = new ToolStripButton("View");
            ToolStripEx strip = new ToolStripEx();
            // Items added to the ribbon site go into the header's MainItems in the order they were
            // added. A ToolStripEx added to the ribbon panel's site becomes a child control of the
            // panel.
            workItem.UIExtensionSites["Ribbon"].Add(home);
            workItem.UIExtensionSites["Ribbon"].Add(view);
            workItem.UIExtensionSites["RibbonPanel"].Add(strip);
            Assert.Equal(new[] { home, view }, ribbon.Header.MainItems.Cast<ToolStripItem>());
            Assert.Same(ribbonPanel, strip.Parent);

            // Removing view leaves home alone in MainItems.
            workItem.UIExtensionSites["Ribbon"].Remove(view);
            workItem.UIExtensionSites["RibbonPanel"].Remove(strip);
            Assert.Equal(new[] { home }, ribbon.Header.MainItems.Cast<ToolStripItem>());
            Assert.Null(strip.Parent);
        });
    }

    [Fact]
    public void TreeSitesAddTopLevelAndChildNodes()
    {
        TestProgram.Run((workItem, form) =>
        {
            TreeViewAdv tree = new TreeViewAdv { Dock = DockStyle.Fill };
            form.Controls.Add(tree);
            workItem.UIExtensionSites.RegisterSite("Tree", tree);
            TreeNodeAdv top = new TreeNodeAdv("Top"), child = new TreeNodeAdv("Child");
            // Nodes added to the tree site become children of its Root, which the tree exposes
            // through Nodes. A node registered as a site takes further nodes as its own children.
            workItem.UIExtensionSites["Tree"].Add(top);
            workItem.UIExtensionSites.RegisterSite("Top", top);
            workItem.UIExtensionSites["Top"].Add(child);
            Assert.Same(tree.Root, top.Parent);
            Assert.Same(top, child.Parent);
            Assert.Equal(new[] { "Top" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("Child", tree.Nodes[0].Nodes[0].Text);

            // Removing the child first and then the top node leaves the root, top and the tree's
            // Nodes all empty.
            workItem.UIExtensionSites["Top"].Remove(child);
            workItem.UIExtensionSites["Tree"].Remove(top);
            Assert.Equal(0, tree.Root.Nodes.Count);
            Assert.Equal(0, top.Nodes.Count);
            Assert.Equal(0, tree.Nodes.Count);
        });
    }

    [Fact]
    public void TaskBarSitesTakeBoxesItemsAndPanels()
    {
        TestProgram.Run((workItem, form) =>
        {
            XPTaskBar taskBar = new XPTaskBar { Dock = DockStyle.Fill };
            form.Controls.Add(taskBar);
            workItem.UIExtensionSites.RegisterSite("TaskBar", taskBar);
            XPTaskBarBox box = new XPTaskBarBox { Text = "Tasks" };
            // A box added to the task bar site becomes a child control of the task bar. Once the
            // box is itself a site, it takes task items into Items and panels as child controls.
            workItem.UIExtensionSites["TaskBar"].Add(box);
            workItem.UIExtensionSites.RegisterSite("Box", box);
            XPTaskBarItem item = new XPTaskBarItem("Do it");
            Panel panel = new Panel { Height = 40 }, last = new Panel { Height = 60 };
            workItem.UIExtensionSites["Box"].Add(item);
            workItem.UIExtensionSites["Box"].Add(panel);
            workItem.UIExtensionSites["Box"].Add(last);
            Assert.Same(taskBar, box.Parent);
            Assert.Same(item, box.Items[0]);
            Assert.Same(box, panel.Parent);
            // PreferredChildPanelHeight follows the last panel added, 60 rather than the first
            // panel's 40, and that panel keeps its own height.
            Assert.Equal(60, box.PreferredChildPanelHeight);
            Assert.Equal(60, last.Height);

            // Remove handles each kind of element: the item leaves Items, and the panel and the
            // box each lose their parent.
            workItem.UIExtensionSites["Box"].Remove(item);
            workItem.UIExtensionSites["Box"].Remove(panel);
            workItem.UIExtensionSites["TaskBar"].Remove(box);
            Assert.Equal(0, box.Items.Count);
            Assert.Null(panel.Parent);
            Assert.Null(box.Parent);
        });
    }

    /// <summary>
    /// Derives from the task item type that a box site accepts, so the test can check that the site
    /// matches exact types only.
    /// </summary>
    private class LinkItem : XPTaskBarItem
    {
        public LinkItem() : base("Link") { }
    }

    [Fact]
    public void TaskBarBoxRefusesSubclassesOfTheTypesItTakes()
    {
        TestProgram.Run((workItem, form) =>
        {
            XPTaskBar taskBar = new XPTaskBar();
            XPTaskBarBox box = new XPTaskBarBox();
            taskBar.Controls.Add(box);
            workItem.UIExtensionSites.RegisterSite("Box", box);
            // Both a derived item and a FlowLayoutPanel, which derives from Panel and is passed as
            // Control, throw ArgumentException, and neither reaches the box.
            Assert.Throws<ArgumentException>(() => workItem.UIExtensionSites["Box"].Add(new LinkItem()));
            Assert.Throws<ArgumentException>(() => workItem.UIExtensionSites["Box"].Add<Control>(new FlowLayoutPanel()));
            Assert.Equal(0, box.Items.Count);
            Assert.Empty(box.Controls);
        });
    }

    [Fact]
    public void FactoriesRefuseAnElementTheyDoNotSupport()
    {
        // A plain Button belongs to none of the element families these factories cover.
        IUIElementAdapterFactory[] factories =
        {
            new XPMenusUIAdapterFactory(), new TreeViewUIAdapterFactory(), new StatusBarAdvUIAdapterFactory(),
            new RibbonControlItemAdapterFactory(), new XPTaskBarItemAdapterFactory()
        };
        foreach (IUIElementAdapterFactory factory in factories)
        {
            Assert.False(factory.Supports(new Button()));
            // Asking a factory for an adapter anyway throws ArgumentException.
            Assert.Throws<ArgumentException>(() => factory.GetAdapter(new Button()));
        }
        // Registering a site on a Button throws ArgumentException as well.
        TestProgram.Run((workItem, form) =>
            Assert.Throws<ArgumentException>(() => workItem.UIExtensionSites.RegisterSite("Button", new Button())));
    }
}

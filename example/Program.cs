/*
 * Starts a sample Windows Forms shell with a tabbed workspace, a dockable workspace, a main menu
 * bar and a status bar. AfterShellCreated takes the main form and the WorkItem from the
 * ShellContext and adds both workspaces to the form and to the WorkItem. It registers the bars and
 * the status bar as UI extension sites, then hooks three commands before loading the menus from
 * menus.xml. Both show commands build a new numbered view through NewView.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Syncfusion.CAB.WinForms;
using Syncfusion.CAB.WinForms.MenuConfig;
using Syncfusion.CAB.WinForms.SmartPartInfos;
using Syncfusion.CAB.WinForms.WorkSpaces;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Example
{
    /// <summary>The shell: an application context around the main form.</summary>
    public class ShellContext : ApplicationContext
    {
        public ShellContext()
        {
            MainForm = new Form { Text = "Workspaces example", Size = new Size(800, 600) };
        }

        [ServiceDependency]
        public WorkItem WorkItem { get; set; }
    }

    public class Program : SyncApplicationContextApplication<WorkItem, ShellContext>
    {
        /// <summary>
        /// Counts the views made so far. Tabbed and docked views share this counter, so after one
        /// tabbed view the next docked view is titled Docked 2.
        /// </summary>
        private int views;

        [STAThread]
        public static void Main()
        {
            new Program().Run();
        }

        /// <summary>Registers the menu bar and status bar as sites, adds the workspaces and loads the menus.</summary>
        protected override void AfterShellCreated()
        {
            Form form = Shell.MainForm;
            WorkItem workItem = Shell.WorkItem;

            TabControlAdvWorkspace tabs = new TabControlAdvWorkspace { Dock = DockStyle.Fill };
            form.Controls.Add(tabs);
            workItem.Items.Add(tabs);
            DockableWorkSpace docking = new DockableWorkSpace(new DockingManager(), form);
            workItem.Items.Add(docking);

            BarManager barManager = new BarManager(form);
            Bar mainMenu = new Bar(barManager, "MainMenu");
            workItem.UIExtensionSites.RegisterSite("Bars", barManager);
            workItem.UIExtensionSites["Bars"].Add(mainMenu);
            workItem.UIExtensionSites.RegisterSite("MainMenu", mainMenu);
            StatusBarAdv statusBar = new StatusBarAdv();
            form.Controls.Add(statusBar);
            workItem.UIExtensionSites.RegisterSite("StatusBar", statusBar);
            workItem.UIExtensionSites["StatusBar"].Add(new Label { Text = "Ready", AutoSize = true });

            // NewView() is evaluated before the title string is built, so the title uses the count
            // it has just raised. The first tabbed view is named View1, and both its tab title and
            // its label read 1.
            workItem.Commands["ShowTabbedView"].ExecuteAction += (s, e) =>
                tabs.Show(NewView(), new TabControlAdvSmartPartInfo { Title = "View " + views, ActivateTab = true });
            workItem.Commands["ShowDockedView"].ExecuteAction += (s, e) =>
                docking.Show(NewView(), new DockingSmartPartInfo { Title = "Docked " + views, DockStyle = DockingStyle.Right, Width = 200 });
            workItem.Commands["Exit"].ExecuteAction += (s, e) => form.Close();
            BarItemUIBuilder.LoadFromConfig(workItem, "menus.xml");
        }

        private Control NewView()
        {
            views++;
            UserControl view = new UserControl { Name = "View" + views };
            view.Controls.Add(new Label { Text = "This is view " + views, AutoSize = true, Location = new Point(10, 10) });
            return view;
        }
    }
}

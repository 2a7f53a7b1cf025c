/*
 * Each test runs inside TestProgram.Run, so its body executes in the message loop of a shown form
 * and gets the program's WorkItem. A test takes a command from workItem.Commands by name, binds
 * controls to it either directly on the Command or through CommandHelper, then drives user actions
 * and counts ExecuteAction runs. It also checks that each bound control's Enabled follows the
 * command's Status. Invokers puts one of each library control on the form and keeps a matching
 * user action for each, so a single pass over UserActions exercises every bound control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Syncfusion.CAB.WinForms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xunit;

public class CommandTests
{
    /// <summary>A menu item, a tree node, a task-bar item and a ribbon shown on the form, each with a user action.</summary>
    private class Invokers
    {
        /// <summary>
        /// Other is bound by AddTo but never put on a bar or the form, and it has no user action,
        /// so it only shows up in Enabled.
        /// </summary>
        internal BarItem BarItem = new BarItem("Run"), Other = new BarItem("Other");
        internal TreeNodeAdv Node = new TreeNodeAdv("Run");
        internal XPTaskBarItem TaskItem = new XPTaskBarItem("Run");
        internal RibbonControlAdv Ribbon = new RibbonControlAdv { Dock = DockStyle.Bottom };
        internal Action[] UserActions;

        internal Invokers(Form form)
        {
            BarManager manager = new BarManager(form);
            Bar bar = new Bar(manager, "Main");
            manager.Bars.Add(bar);
            manager.Items.Add(BarItem);
            bar.Items.Add(BarItem);
            TreeViewAdv tree = new TreeViewAdv { Dock = DockStyle.Left };
            tree.Root.Nodes.Add(Node);
            XPTaskBarBox box = new XPTaskBarBox { Width = 150 };
            box.Items.Add(TaskItem);
            XPTaskBar taskBar = new XPTaskBar { Dock = DockStyle.Right };
            taskBar.Controls.Add(box);
            form.Controls.AddRange(new Control[] { tree, taskBar, Ribbon });
            // The user actions are built only after the form has been pumped, and they read
            // positions such as the node's Bounds only when they are called.
            Ui.Pump();
            // There are four actions, one for each shown invoker and in field order. A full pass
            // therefore runs a bound command four times, not five. The tree click lands 2 pixels
            // inside the first node's bounds.
            UserActions = new Action[]
            {
                () => form.MainMenuStrip.Items[0].PerformClick(),
                () => Ui.Click(tree, new Point(tree.Nodes[0].Bounds.X + 2, tree.Nodes[0].Bounds.Y + 2)),
                () => Ui.Click(box, new Point(20, 30)),
                () => Ui.Click(Ribbon, new Point(50, 60))
            };
        }

        /// <summary>
        /// The ribbon is bound through MouseClick and the others through Click, so any
        /// RemoveInvoker call must name the same event.
        /// </summary>
        internal void AddTo(Command command)
        {
            command.AddInvoker(BarItem, "Click");
            command.AddInvoker(Other, "Click");
            command.AddInvoker(Node, "Click");
            command.AddInvoker(TaskItem, "Click");
            command.AddInvoker(Ribbon, "MouseClick");
        }

        /// <summary>
        /// The order matches AddTo: BarItem, Other, Node, TaskItem, Ribbon. Because of that, new
        /// bool[5] means that all five are off.
        /// </summary>
        internal bool[] Enabled
        {
            get { return new[] { BarItem.Enabled, Other.Enabled, Node.Enabled, TaskItem.Enabled, Ribbon.Enabled }; }
        }
    }

    [Fact]
    public void EachInvokerRunsItsCommandAndFollowsItsStatus()
    {
        TestProgram.Run((workItem, form) =>
        {
            Invokers invokers = new Invokers(form);
            Command command = workItem.Commands["Run"];
            int runs = 0;
            command.ExecuteAction += (s, e) => runs++;
            invokers.AddTo(command);
            foreach (Action userAction in invokers.UserActions)
                userAction();
            Assert.Equal(4, runs);

            // Disabled and Unavailable both switch all five invokers off, and only Enabled
            // switches them back on, including the unshown Other.
            command.Status = CommandStatus.Disabled;
            Assert.Equal(new bool[5], invokers.Enabled);
            command.Status = CommandStatus.Enabled;
            Assert.Equal(new[] { true, true, true, true, true }, invokers.Enabled);
            command.Status = CommandStatus.Unavailable;
            Assert.Equal(new bool[5], invokers.Enabled);
        });
    }

    [Fact]
    public void ADisabledCommandDoesNotRunAndARemovedInvokerNoLongerRunsIt()
    {
        TestProgram.Run((workItem, form) =>
        {
            Invokers invokers = new Invokers(form);
            Command command = workItem.Commands["Run"];
            int runs = 0;
            command.ExecuteAction += (s, e) => runs++;
            invokers.AddTo(command);
            command.Status = CommandStatus.Disabled;
            // The item is enabled again by hand, so its Click fires and reaches the command.
            invokers.BarItem.Enabled = true;
            invokers.BarItem.PerformClick();
            // Although Click fires, the command is still Disabled, so ExecuteAction does not run
            // and the count stays 0.
            Assert.Equal(0, runs);

            command.Status = CommandStatus.Enabled;
            // The status is Enabled again before the removals, so it is the unbinding alone that
            // keeps the next pass at zero runs.
            command.RemoveInvoker(invokers.BarItem, "Click");
            command.RemoveInvoker(invokers.Node, "Click");
            command.RemoveInvoker(invokers.TaskItem, "Click");
            command.RemoveInvoker(invokers.Ribbon, "MouseClick");
            foreach (Action userAction in invokers.UserActions)
                userAction();
            Assert.Equal(0, runs);
        });
    }

    [Fact]
    public void CommandHelperBindsInvokersThatFollowTheStatusUnbindsAndSetsStatus()
    {
        TestProgram.Run((workItem, form) =>
        {
            Button button = new Button();
            ToolStrip strip = new ToolStrip();
            ToolStripButton stripButton = new ToolStripButton("Save");
            strip.Items.Add(stripButton);
            form.Controls.AddRange(new Control[] { button, strip });
            int runs = 0;
            workItem.Commands["Save"].ExecuteAction += (s, e) => runs++;

            // The status is set before any invoker exists, and the newly added button and strip
            // button start disabled, as the next asserts show.
            CommandHelper.SetStatus(workItem, "Save", false);
            // No event name is given here, and PerformClick, which raises Click, is what runs the
            // command afterwards.
            CommandHelper.AddInvoker(workItem, "Save", button, stripButton);
            Assert.False(button.Enabled);
            Assert.False(stripButton.Enabled);
            CommandHelper.SetStatus(workItem, "Save", CommandStatus.Enabled);
            Assert.Equal(CommandStatus.Enabled, workItem.Commands["Save"].Status);
            Assert.True(button.Enabled);
            Assert.True(stripButton.Enabled);

            button.PerformClick();
            stripButton.PerformClick();
            Assert.Equal(2, runs);
            // Both invokers are unbound in one call, so the clicks that follow leave the count at
            // 2.
            CommandHelper.RemoveInvoker(workItem, "Save", button, stripButton);
            button.PerformClick();
            stripButton.PerformClick();
            Assert.Equal(2, runs);

            // The event is named explicitly as MouseClick. PerformClick does not raise MouseClick,
            // so the test uses a mouse click at (5,5) inside the button.
            CommandHelper.AddInvoker(workItem, "Save", "MouseClick", button);
            Ui.Click(button, new Point(5, 5));
            Assert.Equal(3, runs);
        });
    }

    [Fact]
    public void AnUnknownCommandNameIsMadeOnFirstUse()
    {
        TestProgram.Run((workItem, form) =>
        {
            Button button = new Button();
            form.Controls.Add(button);
            // "New" has not been used before, and binding to it leaves the button enabled. The
            // handler added afterwards still runs because Commands["New"] returns that same
            // command.
            CommandHelper.AddInvoker(workItem, "New", button);
            Assert.True(button.Enabled);
            int runs = 0;
            workItem.Commands["New"].ExecuteAction += (s, e) => runs++;
            button.PerformClick();
            Assert.Equal(1, runs);
            // SetStatus also works on a name that has never been used before.
            CommandHelper.SetStatus(workItem, "Other", false);
            Assert.Equal(CommandStatus.Disabled, workItem.Commands["Other"].Status);
        });
    }
}

using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Syncfusion.CAB.WinForms;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xunit;

/// <summary>The shell of the test program: its main form, and the WorkItem it is given.</summary>
public class TestShell : ApplicationContext
{
    public TestShell()
    {
        MainForm = new Form { Size = new System.Drawing.Size(800, 600) };
    }

    [ServiceDependency]
    public WorkItem WorkItem { get; set; }
}

/// <summary>
/// A program built on the application base, as the example is. Once its main form is shown, the
/// body runs inside the message loop with the shell's WorkItem and form; then the form closes,
/// which ends the loop and Run.
/// </summary>
public class TestProgram : SyncApplicationContextApplication<WorkItem, TestShell>
{
    private readonly Action<WorkItem, Form> body;
    private Exception error;

    private TestProgram(Action<WorkItem, Form> body)
    {
        this.body = body;
    }

    internal TestShell TheShell { get { return Shell; } }

    internal static TestProgram Run(Action<WorkItem, Form> body)
    {
        TestProgram program = new TestProgram(body);
        program.Run();
        if (program.error != null)
            ExceptionDispatchInfo.Capture(program.error).Throw();
        return program;
    }

    protected override void AfterShellCreated()
    {
        Form form = Shell.MainForm;
        form.Shown += (s, e) =>
        {
            try { body(Shell.WorkItem, form); }
            catch (Exception ex) { error = ex; }
            form.Close();
        };
    }
}

public class ApplicationTests
{
    [Fact]
    public void ProgramGetsItsWorkItemAndTheLibrarysAdaptersAndRunsUntilTheShellEnds()
    {
        BarItem open = new BarItem("Open");
        int runs = 0;
        Bar menu = null;
        TestProgram program = TestProgram.Run((workItem, form) =>
        {
            BarManager manager = new BarManager(form);
            menu = new Bar(manager, "Menu");
            workItem.UIExtensionSites.RegisterSite("Bars", manager);
            workItem.UIExtensionSites["Bars"].Add(menu);
            workItem.UIExtensionSites.RegisterSite("Menu", menu);
            workItem.UIExtensionSites["Menu"].Add(open);
            workItem.Commands["Open"].ExecuteAction += (s, e) => runs++;
            workItem.Commands["Open"].AddInvoker(open, "Click");
            Ui.Pump();
            // The user picks the item in the form's menu bar.
            form.MainMenuStrip.Items[0].PerformClick();
        });
        Assert.Same(program.RootWorkItem, program.TheShell.WorkItem);
        Assert.Equal(new object[] { open }, menu.Items.Cast<object>());
        Assert.Equal(1, runs);
    }
}

using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Syncfusion.CAB.WinForms.Commands;
using Syncfusion.CAB.WinForms.UIElements;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Syncfusion.CAB.WinForms
{
    /// <summary>
    /// Provides the base of applications whose shell is an <see cref="ApplicationContext"/>: Run creates
    /// the root WorkItem and the shell, and registers the library's UI adapter factories and command
    /// adapters with the WorkItem.
    /// </summary>
    /// <typeparam name="TWorkItem">The type of the root WorkItem.</typeparam>
    /// <typeparam name="TShell">The type of the shell application context.</typeparam>
    public abstract class SyncWindowsFormsApplicationBase<TWorkItem, TShell> : WorkItemApplication<TWorkItem>
        where TWorkItem : WorkItem, new()
        where TShell : ApplicationContext
    {
        private TShell shell;

        /// <summary>
        /// Gets the shell application context.
        /// </summary>
        protected TShell Shell
        {
            get { return shell; }
        }

        /// <summary>
        /// Registers the library's adapters with the root WorkItem, then creates the shell through it,
        /// so that the shell's [ServiceDependency] properties are set.
        /// </summary>
        protected override void CreateShell()
        {
            RootWorkItem.AdapterFactoryCatalog.RegisterFactory(new XPMenusUIAdapterFactory());
            RootWorkItem.AdapterFactoryCatalog.RegisterFactory(new TreeViewUIAdapterFactory());
            RootWorkItem.AdapterFactoryCatalog.RegisterFactory(new StatusBarAdvUIAdapterFactory());
            RootWorkItem.AdapterFactoryCatalog.RegisterFactory(new RibbonControlItemAdapterFactory());
            RootWorkItem.AdapterFactoryCatalog.RegisterFactory(new XPTaskBarItemAdapterFactory());

            RootWorkItem.CommandAdapterMap.Register(typeof(BarItem), typeof(BarItemCommandAdapter));
            RootWorkItem.CommandAdapterMap.Register(typeof(TreeNodeAdv), typeof(TreeNodeCommandAdapter));
            RootWorkItem.CommandAdapterMap.Register(typeof(XPTaskBarItem), typeof(XPTaskBarCommandAdapter));
            RootWorkItem.CommandAdapterMap.Register(typeof(RibbonControlAdv), typeof(RibbonControlCommandAdapter));

            shell = RootWorkItem.Items.AddNew<TShell>();
        }
    }
}

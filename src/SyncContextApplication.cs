using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.Utility;

namespace Syncfusion.CAB.WinForms
{
    /// <summary>
    /// Provides a base class for <see cref="System.Windows.Forms"/>. applications.
    /// </summary>
    /// <typeparam name="TWorkItem">
    /// The <see cref="Microsoft.Practices.CompositeUI.WorkItem"/> type that the application has as its entry point
    /// </typeparam>
    /// <typeparam name="TShell">
    /// The <see cref="System.Windows.Forms.ApplicationContext"/> type that provides an application context for the
    /// Windows Forms application. 
    /// </typeparam>
    public class SyncApplicationContextApplication<TWorkItem, TShell> :
        SyncWindowsFormsApplicationBase<TWorkItem, TShell>
        where TWorkItem : WorkItem, new()
        where TShell : ApplicationContext
    {
        /// <summary>
        /// Runs this <see cref="SyncApplicationContextApplication{TWorkItem, TShell}"/> instance.
        /// </summary>      
        protected override void Start()
        {
            // Blocks on the message loop until the shell context exits.
            Application.Run(Shell);
        }
    }
}

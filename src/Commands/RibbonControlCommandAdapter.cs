using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.Utility;
using Microsoft.Practices.CompositeUI.WinForms;
using Syncfusion.Windows.Forms.Tools;

namespace Syncfusion.CAB.WinForms.Commands
{
    /// <summary>
    /// A <see cref="Command"/> adapter to link component events to the WorkItem or
    /// Application <see cref="CommandCollection"/> object.
    /// </summary>
    /// <threadsafety static="true" instance="false" />
    public class RibbonControlCommandAdapter : EventCommandAdapter<RibbonControlAdv>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonControlCommandAdapter"/> class.
        /// </summary>
        public RibbonControlCommandAdapter()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonControlCommandAdapter"/> class.
        /// </summary>
        /// <param name="ribbonControlAdv">The ribbon control.</param>
        /// <param name="eventName">The name of the event wired to the <see cref="Command"/> command.</param>
        public RibbonControlCommandAdapter(RibbonControlAdv ribbonControlAdv, string eventName)
            : base(ribbonControlAdv, eventName)
        {
        }

        /// <summary>
        /// Called when the command the adapter is wired to changes; enables each ribbon control only while the command is enabled.
        /// </summary>
        /// <param name="command">The changed command.</param>
        protected override void OnCommandChanged(Command command)
        {
            base.OnCommandChanged(command);
            // Runs after the base handling, so the enabled state set here is the one that applies
            // to every ribbon control wired to the command.
            foreach (var pair in Invokers)
            {
                // Every invoker is enabled only when the status is exactly Enabled; any other
                // status, Disabled or Unavailable alike, disables it.
                pair.Key.Enabled = (command.Status == CommandStatus.Enabled);
            }
        }
    }
}

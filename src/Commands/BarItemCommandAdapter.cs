using Microsoft.Practices.CompositeUI.Commands;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Syncfusion.CAB.WinForms.Commands
{
    /// <summary>
    /// Implementation of a command adapter that hooks up a <see cref="BarItem"/>.
    /// </summary>
    public class BarItemCommandAdapter : EventCommandAdapter<BarItem>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BarItemCommandAdapter"/> class.
        /// </summary>
        public BarItemCommandAdapter()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BarItemCommandAdapter"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="eventName">Name of the event.</param>
        public BarItemCommandAdapter(BarItem item, string eventName)
            : base(item, eventName)
        {}

        /// <summary>
        /// Called when the command is changed.
        /// </summary>
        /// <param name="command">The command.</param>
        protected override void OnCommandChanged(Command command)
        {
            base.OnCommandChanged(command);
            // Every BarItem hooked to this command follows its status, not only the one that
            // raised the change.
            foreach (BarItem item in Invokers.Keys)
            {
                item.Enabled = command.Status == CommandStatus.Enabled;
            }
        }
    }
}

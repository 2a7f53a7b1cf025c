using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using System.Windows.Forms;

namespace Syncfusion.CAB.WinForms
{
    /// <summary>
    /// Helper class to perform commands related operations.
    /// </summary>
    public static class CommandHelper
    {
        /// <summary>
        /// Adds the specified invoker(s) with the default event name (Click) of the specified command.
        /// </summary>
        /// <param name="workItem">The work item containing the command.</param>
        /// <param name="commandName">The name of the command for which an invoker is to be added.</param>
        /// <param name="items">A params array of invoker components.</param>
        public static void AddInvoker(WorkItem workItem, string commandName, params object[] items)
        {
            AddInvoker(workItem, commandName, "Click", items);
        }

        /// <summary>
        /// Adds the specified invoker(s) with the specified event of the specified command.
        /// </summary>
        /// <param name="workItem">The work item containing the command.</param>
        /// <param name="commandName">The name of the command for which an invoker is to be added.</param>
        /// <param name="eventName">The name of the event to hook.</param>
        /// <param name="items">A params array of invoker components.</param>
        public static void AddInvoker(WorkItem workItem, string commandName, string eventName, params object[] items)
        {
            // The enabled state is copied once, when the invoker is added. Later status changes
            // are not pushed to these controls by this helper.
            bool enabled = workItem.Commands[commandName].Status == CommandStatus.Enabled;
            // An item that is both a Control and a ToolStripItem would be handled twice; each
            // check is independent.
            foreach (object item in items)
            {
                // The indexer creates the command if the name is new, so an unknown name yields a
                // command in its default status rather than an error.
                workItem.Commands[commandName].AddInvoker(item, eventName);
                if (item is Control)
                {
                    ((Control)item).Enabled = enabled;
                }
                if (item is ToolStripItem)
                {
                    ((ToolStripItem)item).Enabled = enabled;
                }
            }
        }

        /// <summary>
        /// Removes the specified invoker(s) from the invokers list of the specified command
        /// that are hooking the Click event.
        /// </summary>
        /// <param name="workItem">The work item containing the command.</param>
        /// <param name="commandName">The name of the command that should not be invoked
        /// anymore by the components.</param>
        /// <param name="items">A params array of invoker components.</param>
        public static void RemoveInvoker(WorkItem workItem, string commandName, params object[] items)
        {
            RemoveInvoker(workItem, commandName, "Click", items);
        }
        /// <summary>
        /// Removes the specified invoker(s) from the invokers list of the specified command
        /// that are hooking up the specified event.
        /// </summary>
        /// <param name="workItem">The work item containing the command.</param>
        /// <param name="commandName">The name of the command that should not be invoked
        /// anymore by the components.</param>
        /// <param name="eventName">The name of the event to remove.</param>
        /// <param name="items">A params array of invoker components.</param>
        public static void RemoveInvoker(WorkItem workItem, string commandName, string eventName, params object[] items)
        {
            foreach (object item in items)
            {
                workItem.Commands[commandName].RemoveInvoker(item, eventName);
            }
        }

        /// <summary>
        /// Sets the status of the command with the specified name.
        /// </summary>
        /// <param name="workItem">The running workitem.</param>
        /// <param name="commandName">The command name.</param>
        /// <param name="enabled">If set to <c>true</c>, the status of the command is set to CommandStatus.Enabled.
        /// Otherwise, the command status is set to CommandStatus.Disabled. Note that only a command with a status
        /// of CommandStatus.Enabled can be invoked or executed.</param>
        public static void SetStatus(WorkItem workItem, string commandName, bool enabled)
        {
            CommandStatus status = enabled ? CommandStatus.Enabled : CommandStatus.Disabled;
            SetStatus(workItem, commandName, status);
        }

        /// <summary>
        /// Sets the status of the command with the specified name.
        /// </summary>
        /// <param name="workItem">The running workitem.</param>
        /// <param name="commandName">The command name.</param>
        /// <param name="status">New command status.</param>
        /// <remarks>Note that only a command with a status
        /// of CommandStatus.Enabled can be invoked or executed.</remarks>
        public static void SetStatus(WorkItem workItem, string commandName, CommandStatus status)
        {
            workItem.Commands[commandName].Status = status;
        }
    }
}

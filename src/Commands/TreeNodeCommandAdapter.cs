using System.Windows.Forms;

using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.UIElements;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Syncfusion.CAB.WinForms.Commands
{
    /// <summary>
    /// Binds a tree node event to a command and mirrors the command's status on the node.
    /// </summary>
    public class TreeNodeCommandAdapter : EventCommandAdapter<TreeNodeAdv>
    {
        public TreeNodeCommandAdapter()
            : base()
        {
        }

        public TreeNodeCommandAdapter(TreeNodeAdv treeNodeAdv, string eventName) : base(treeNodeAdv, eventName)
        {
        }


        /// <summary>
        /// When overridden in a derived class, gets notified that the associated <see cref="Command"/>
        /// status has changed.
        /// </summary>
        /// <param name="command">The associated command.</param>
        protected override void OnCommandChanged(Command command)
        {
            base.OnCommandChanged(command);

            // Visible/Enabled is ok for controls
            foreach (var pair in Invokers)
            {
                // Nodes are disabled for every status other than Enabled, including Disabled and
                // Unavailable.
                pair.Key.Enabled = command.Status == CommandStatus.Enabled;
            }
        }
    }

}

using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.Commands;
using Syncfusion.Windows.Forms.Tools;

namespace Syncfusion.CAB.WinForms.Commands
{
	/// <summary>
	/// Command adapter that enables or disables <see cref="XPTaskBarItem"/> invokers according to the command status.
	/// </summary>
	public class XPTaskBarCommandAdapter : EventCommandAdapter<XPTaskBarItem>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="XPTaskBarCommandAdapter"/> class.
		/// </summary>
		public XPTaskBarCommandAdapter()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="XPTaskBarCommandAdapter"/> class.
		/// </summary>
		/// <param name="item">The XPTaskBarItem.</param>
		/// <param name="eventName">Name of the event.</param>
		public XPTaskBarCommandAdapter(XPTaskBarItem item, string eventName)
			: base(item, eventName)
		{
		}


		/// <summary>
		/// Updates the enabled state of the invokers when the command changes.
		/// </summary>
		/// <param name="command">The command that changed.</param>
		protected override void OnCommandChanged(Command command)
		{
			// The base update runs first, then every registered item is synced to the command.
			base.OnCommandChanged(command);
			// All invokers share one command, so each item gets the same state regardless of which
			// event it was bound to.
			foreach (KeyValuePair<XPTaskBarItem, List<string>> invoker in Invokers)
			{
				// Any status other than Enabled, including Disabled and Unavailable, disables the
				// item; there is no separate hidden state here.
				invoker.Key.Enabled = command.Status == CommandStatus.Enabled;
			}
		}
	}
}

using System.Collections.Generic;
using Syncfusion.Windows.Forms.Tools;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.Utility;

namespace Syncfusion.CAB.WinForms.UIElements
{
	/// <summary>
	/// This class controls the items in a <see cref="RibbonPanel"/>
	/// </summary>
	public class RibbonPanelItemCollectionAdapter : UIElementAdapter<ToolStripEx>
	{
		/// <summary>
		/// The ribbon panel instance
		/// </summary>
		private RibbonPanel ribbonPanel;

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonPanelItemCollectionAdapter"/> class.
		/// </summary>
		/// <param name="ribbonPanel">The ribbonPanel.</param>
		public RibbonPanelItemCollectionAdapter(RibbonPanel ribbonPanel)
		{
			// The panel is kept for the adapter's lifetime; every added tool strip becomes a child
			// control of this one panel.
			this.ribbonPanel = ribbonPanel;
		}

		/// <summary>
		/// Adds the specified UI element.
		/// </summary>
		/// <param name="uiElement">The UI element.</param>
		/// <returns>UI Element being added.</returns>
		protected override ToolStripEx Add(ToolStripEx uiElement)
		{
			Guard.ArgumentNotNull(uiElement, "uiElement");
			// Adding to the panel's Controls reparents the strip, so a strip already hosted
			// elsewhere leaves its old parent.
			ribbonPanel.Controls.Add(uiElement);
			return uiElement;
		}

		/// <summary>
		/// Removes the specified UI element.
		/// </summary>
		/// <param name="uiElement">The UI element.</param>
		protected override void Remove(ToolStripEx uiElement)
		{
			Guard.ArgumentNotNull(uiElement, "uiElement");
			// Removing a strip that was never added leaves the panel unchanged.
			ribbonPanel.Controls.Remove(uiElement);
		}
	}
}

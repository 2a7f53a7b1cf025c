namespace Syncfusion.CAB.WinForms.UIElements
{
	using System;
	using System.Collections.Generic;
	using Microsoft.Practices.CompositeUI.SmartParts;
	using Microsoft.Practices.CompositeUI.UIElements;
    using System.Windows.Forms;
    using Microsoft.Practices.CompositeUI.Utility;
	using Syncfusion.Windows.Forms.Tools;

	/// <summary>
	/// UI Adapter Class for StatusBarAdvPanel.
	/// </summary>
	/// <devdoc>
	/// It derives from Microsoft.Practices.CompositeUI.UIElements.UIElementAdapter generic class,
	/// which contains all the basic add and remove functionality.
	/// Controls are added to and removed from the hosted StatusBarAdvPanel.
	/// </devdoc>
	public class StatusBarAdvPanelUIAdapter : UIElementAdapter<Control>
	{
        private StatusBarAdvPanel statusBarAdvPanel;

        /// <summary>
        /// The constructor method.
        /// </summary>
        /// <param name="uiElement">Instance of StatusBarAdvPanel control 
        /// this UI Adapter will work with.</param>
        /// <exception cref="ArgumentNullException">When <paramref name="uiElement"/> is a null reference.
        /// </exception>
        public StatusBarAdvPanelUIAdapter(StatusBarAdvPanel uiElement)
        {
            // A null panel is rejected up front. This is why Add and Remove can dereference the
            // field without checks.
            Guard.ArgumentNotNull(uiElement, "uiElement");
            this.statusBarAdvPanel = uiElement;
        }

        /// <summary>
        /// Adds the specified <see cref="Control"/> to the UI element.
        /// </summary>
        /// <param name="uiElement">The <see cref="Control"/>
        /// to be added as a UI element.</param>
        /// <returns>The passed <see cref="Control"/> added to the UI element</returns>
        protected override Control Add(Control uiElement)
        {
            // The same control is returned so the UIElementAdapter base can track it and later
            // pass that instance to Remove.
            this.statusBarAdvPanel.Controls.Add(uiElement);
            return uiElement;
        }

        /// <summary>
        /// Removes this <see cref="Control"/> from the UI element.
        /// </summary>
        /// <param name="uiElement">The <see cref="Control"/>
        /// to be removed from the UI element.</param>
        protected override void Remove(Control uiElement)
        {
            // Removal is skipped while the panel is being disposed, because disposal is already
            // tearing down its child controls. The control is then left to that disposal and not
            // detached here.
            if (!this.statusBarAdvPanel.Disposing)
                this.statusBarAdvPanel.Controls.Remove(uiElement);
        }
	}
}

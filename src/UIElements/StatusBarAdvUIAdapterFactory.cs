using System;
using Microsoft.Practices.CompositeUI.UIElements;
using Syncfusion.Windows.Forms.Tools;
using Microsoft.Practices.CompositeUI.Utility;
using Microsoft.Practices.CompositeUI.Commands;

namespace Syncfusion.CAB.WinForms.UIElements
{
    /// <summary>
    /// Adopts a Statusbar as a UIElementAdapter by providing 
    /// "Command" support for buttons.
    /// </summary>
    public class StatusBarAdvUIAdapterFactory : IUIElementAdapterFactory
    {
        #region IUIElementAdapterFactory Members
        /// <summary>
        /// Gets the adapter for the given UI element.
        /// </summary>
        /// <param name="uiElement">The UI element.</param>
        /// <returns>The ready-to-use UI element adapter.</returns>
        public IUIElementAdapter GetAdapter(object uiElement)
        {
            // Returns a bar adapter or a panel adapter. Any other type, including null, throws, so
            // callers should check Supports first.
            if (uiElement is StatusBarAdv )
                return new StatusBarAdvUIAdapter((StatusBarAdv)uiElement);
            else if (uiElement is StatusBarAdvPanel )
                return new StatusBarAdvPanelUIAdapter((StatusBarAdvPanel)uiElement ); 
            else
                throw new ArgumentException("uiElement");
        }

        /// <summary>
        /// Returns true if an adapter is available for the given UI element.
        /// </summary>
        /// <param name="uiElement">The UI element.</param>
        /// <returns><b>true</b> or <b>false</b>.</returns>
        public bool Supports(object uiElement)
        {
            // Must accept exactly the types GetAdapter handles.
            return (uiElement is StatusBarAdv) || (uiElement is StatusBarAdvPanel ); 
        }
        #endregion
    }
}

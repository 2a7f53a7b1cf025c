using System;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.Utility;
using Syncfusion.Windows.Forms.Tools;

namespace Syncfusion.CAB.WinForms.UIElements
{
    /// <summary>
    /// Adopts a Ribbon bar items as a UIElementAdapter by providing
    /// "Command" support for buttons.
    /// </summary>
    public class RibbonControlItemAdapterFactory : IUIElementAdapterFactory
    {
        #region IUIElementAdapterFactory Members

        /// <summary>
        /// Gets the adapter for the given UI element.
        /// </summary>
        /// <param name="uiElement">The UI element.</param>
        /// <returns>The ready-to-use UI element adapter.</returns>
        public IUIElementAdapter GetAdapter(object uiElement)
        {
            // A null element throws here, before the type checks.
            Guard.ArgumentNotNull(uiElement, "uiElement");
           
            // Whole ribbon and a single panel get different collection adapters; any other type
            // throws.
            if(uiElement is RibbonControlAdv)
                return new RibbonControlItemCollectionAdapter(uiElement as RibbonControlAdv);
            else if (uiElement is RibbonPanel)
                return new RibbonPanelItemCollectionAdapter(uiElement as RibbonPanel);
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
            if(uiElement is RibbonControlAdv)
                return true;
            else if (uiElement is RibbonPanel)
                return true;
            else
                return false;
           
        }

        #endregion
    }
}

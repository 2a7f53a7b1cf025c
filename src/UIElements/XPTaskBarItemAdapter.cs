/*
 * Adapts a Syncfusion XPTaskBar, or one XPTaskBarBox inside it, so composite UI code can add and
 * remove boxes, items and panels through IUIElementAdapter. The factory picks the constructor from
 * the target's type. The adapter then routes each element by its type: boxes go into the task
 * bar's controls, items into the box's Items, and panels into the box's controls.
 */
using System;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.Utility;
using Syncfusion.Windows.Forms.Tools;

namespace Syncfusion.CAB.WinForms.UIElements
{
    public class XPTaskBarItemCollectionAdapter : IUIElementAdapter
    {
        private XPTaskBar xpTaskBar;
        private XPTaskBarBox xpTaskBarBox;

        public XPTaskBarItemCollectionAdapter(XPTaskBar xpTaskBar)
        {
            Guard.ArgumentNotNull(xpTaskBar, "xpTaskBar");

            this.xpTaskBar = xpTaskBar;
        }

        public XPTaskBarItemCollectionAdapter(XPTaskBarBox xpTaskBarBox)
        {
            Guard.ArgumentNotNull(xpTaskBarBox, "xpTaskBarBox");

            // A box's Parent becomes the task bar, so boxes added through this adapter go in
            // beside the given box.
            this.xpTaskBar = xpTaskBarBox.Parent;
            this.xpTaskBarBox = xpTaskBarBox;
        }

        #region IUIElementAdapter Members

        public object Add(object uiElement)
        {
            Guard.ArgumentNotNull(uiElement, "uiElement");

            ThrowArgumentExceptionIfTypeNotSupported(uiElement);
            if (uiElement is XPTaskBarBox)
                ((System.Windows.Forms.Control)xpTaskBar).Controls.Add((System.Windows.Forms.Control)(uiElement as XPTaskBarBox));
            else if (uiElement is XPTaskBarItem)
                xpTaskBarBox.Items.Add(uiElement);
            else if (uiElement is System.Windows.Forms.Panel)
            {
                ((System.Windows.Forms.Control)xpTaskBarBox).Controls.Add(uiElement as System.Windows.Forms.Control);
                // The box takes the panel's current height as its preferred child panel height,
                // and each panel added later replaces this value.
                xpTaskBarBox.PreferredChildPanelHeight = ((System.Windows.Forms.Panel)uiElement).Height;
 
            }

            return uiElement;
        }
        
        public void Remove(object uiElement)
        {
            Guard.ArgumentNotNull(uiElement, "uiElement");

            ThrowArgumentExceptionIfTypeNotSupported(uiElement);
            if (uiElement is XPTaskBarBox)
                ((System.Windows.Forms.Control)xpTaskBar).Controls.Remove((System.Windows.Forms.Control)(uiElement as XPTaskBarBox));
            else if (uiElement is XPTaskBarItem)
                xpTaskBarBox.Items.Remove(uiElement);
            else if (uiElement is System.Windows.Forms.Panel)
                ((System.Windows.Forms.Control)xpTaskBarBox).Controls.Remove(uiElement as System.Windows.Forms.Control);
        }
        #endregion

        /// <summary>
        /// Compares exact runtime types, so subclasses of the three supported types are rejected
        /// here, even though the is checks in Add and Remove would match them.
        /// </summary>
        private static void ThrowArgumentExceptionIfTypeNotSupported(object uiElement)
        {
            Type type = uiElement.GetType();
            if (type != typeof(XPTaskBarBox) && type != typeof(XPTaskBarItem) && type != typeof(System.Windows.Forms.Panel))
            {
                throw new ArgumentException("uiElement");
            }
        }
    }

    public class XPTaskBarItemAdapterFactory : IUIElementAdapterFactory
    {
        /// <summary>
        /// The target's type picks the constructor, and a box also gives the adapter its parent
        /// task bar. Other types throw, the same ones Supports answers false for, apart from null,
        /// which the guard rejects first.
        /// </summary>
        public IUIElementAdapter GetAdapter(object uiElement)
        {
            Guard.ArgumentNotNull(uiElement, "uiElement");
            if (uiElement is XPTaskBar)
                return new XPTaskBarItemCollectionAdapter(uiElement as XPTaskBar);
            else if (uiElement is XPTaskBarBox)
                return new XPTaskBarItemCollectionAdapter(uiElement as XPTaskBarBox);
            else
                throw new ArgumentException("uiElement");
        }

        public bool Supports(object uiElement)
        {
            return (uiElement is XPTaskBar || uiElement is XPTaskBarBox);
        }
    }
}

using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.Utility;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace Syncfusion.CAB.WinForms.UIElements
{
    /// <summary>
    /// Represents a ribbon control header adapter to be used with <see cref="UIElementCollection"/>.
    /// </summary>
    public class RibbonControlItemCollectionAdapter : UIElementAdapter<ToolStripItem>
    {
        RibbonControlAdv ribbonControlAdv;

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonControlItemCollectionAdapter"/> class.
        /// </summary>
        /// <param name="ribbonControlAdv">The ribbon control adv.</param>
        public RibbonControlItemCollectionAdapter(RibbonControlAdv ribbonControlAdv)
        {
            this.ribbonControlAdv = ribbonControlAdv;
        }

        /// <summary>
        /// Indicates when an element it added to the collection.
        /// </summary>
        /// <remarks>Called before the logical add on the collection.</remarks>
        /// <param name="uiElement">The element being added.</param>
        protected override ToolStripItem Add(ToolStripItem uiElement)
        {
            Guard.ArgumentNotNull(uiElement, "uiElement");
            ribbonControlAdv.Header.AddMainItem(uiElement);
            return uiElement;
        }

        /// <summary>
        /// Indicates when a element is removed from the collection.
        /// </summary>
        /// <remarks>Called before the logical remove on the collection.</remarks>
        /// <param name="uiElement">The element being removed.</param>
        protected override void Remove(ToolStripItem uiElement)
        {
            Guard.ArgumentNotNull(uiElement, "uiElement");
            // The index is counted by hand because MainItems is removed from by position.
            int foundIndex = 0;
            foreach (ToolStripItem item in ribbonControlAdv.Header.MainItems)
            {
                if (item == uiElement)
                {
                    // Breaking straight after RemoveAt stops the foreach from continuing over a
                    // collection it has just modified. Only the first matching item is removed,
                    // and an absent item is ignored.
                    ribbonControlAdv.Header.MainItems.RemoveAt(foundIndex);
                    break;
                }
                foundIndex++;
            }
        }
    }
}

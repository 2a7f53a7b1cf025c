using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.Utility;
using Syncfusion.Windows.Forms.Tools;
using System.Windows.Forms;

namespace Syncfusion.CAB.WinForms.UIElements
{
    /// <summary>
    /// Represents a statusbaradv adapter to be used
    /// with <see cref="UIElementCollection"/>. 
    /// </summary>
    public class StatusBarAdvUIAdapter : UIElementAdapter<Control>
    {
        StatusBarAdv statusbaradv;

        /// <summary>
        /// Initializes a new instance of the <see cref="StatusBarAdvUIAdapter"/> class.
        /// </summary>
        /// <param name="uiElement">The ui element.</param>
        public StatusBarAdvUIAdapter(Control uiElement)
        {
            Guard.ArgumentNotNull(uiElement, "uiElement");
            // An element that is not a StatusBarAdv throws InvalidCastException here, when the
            // adapter is built rather than on first use.
            statusbaradv = (StatusBarAdv)uiElement;
        }

        /// <summary>
        /// Gets the underlying <see cref="StatusBarAdv"/> instance.
        /// </summary>
        /// <value>The associated <see cref="StatusBarAdv"/> instance.</value>
        protected StatusBarAdv StatusBarAdv
        {
            get { return statusbaradv; }
        }

        /// <summary>
        /// Indicates when an element it added to the collection.
        /// </summary>
        /// <remarks>Called before the logical add on
        /// the collection.</remarks>
        /// <param name="uiElement">The element being added.</param>
        protected override Control Add(Control uiElement)
        {
            statusbaradv.Controls.Add(uiElement);
            return uiElement;

        }

        /// <summary>
        /// Indicates when an element is removed from the collection.
        /// </summary>
        /// <remarks>Called before the logical remove
        /// on the collection.</remarks>
        /// <param name="uiElement">The element being removed.</param>
        protected override void Remove(Control uiElement)
        {
            // Removal is skipped while the status bar is disposing, because its child controls are
            // being torn down anyway.
            if (!statusbaradv.Disposing)
                statusbaradv.Controls.Remove(uiElement);
        }
    }
}

using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.Utility;
using System;
using Syncfusion.Windows.Forms.Tools;

namespace Syncfusion.CAB.WinForms.UIElements
{
	/// <summary>
	/// Represents an adapter factory that constructs node adapters for the Syncfusion TreeView control family.
	/// </summary>
	public class TreeViewUIAdapterFactory : IUIElementAdapterFactory
	{
		/// <summary>
		/// Returns the Syncfusion specific UI adapter for a supported host element.
		/// </summary>
		/// <param name="uiElement">The element to return the adapter for.</param>
		/// <returns>A Syncfusion specific UI adapter based on the host element.</returns>
		public IUIElementAdapter GetAdapter( object uiElement )
		{
			Guard.ArgumentNotNull( uiElement, "uiElement" );

            // A whole tree maps to an adapter over its Root node, so views added to the tree
            // become top-level nodes.
            if (uiElement is TreeViewAdv)
            {
                return new TreeNodeAdvCollectionUIAdapter((TreeViewAdv)uiElement, ((TreeViewAdv)uiElement).Root);
            }            

            // Checked after TreeViewAdv; the two types are tested separately, so order only
            // matters if one ever derives from the other.
            if (uiElement is TreeNodeAdv)
            {
                return new TreeNodeAdvUIAdapter((TreeNodeAdv)uiElement);
            }
            
            // Reached only for elements Supports rejects; callers are expected to check Supports
            // first.
            throw new ArgumentException("uiElement");
		}

		/// <summary>
		/// Returns a value indicating if the given element is supported by this adapter type.
		/// </summary>
        /// <param name="uiElement">The element to inspect for support.</param>
		/// <returns><see langword="true"/> if supported, otherwise <see langword="false"/>.</returns>
		public bool	Supports( object uiElement )
		{
			// Must accept exactly the types GetAdapter handles, or GetAdapter throws for an
			// element this reports as supported.
			return uiElement is TreeViewAdv || 
                uiElement is TreeNodeAdv;
		}
	}
}

using System;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.Utility;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Syncfusion.CAB.WinForms.UIElements
{
	/// <summary>
	/// Represents a factory of UI element adapters that is capable of creating an adapter that can adapt Syncfusion XP Menus toolkit classes to the <see cref="IUIElementAdapter"/>
	/// </summary>
	public class XPMenusUIAdapterFactory : IUIElementAdapterFactory
	{
		/// <summary>
		/// Returns an <see cref="IUIElementAdapter"/> that implements manipulation semantics suitable for the object passed.
		/// </summary>
		/// <param name="uiElement"><see cref="BarManager"/>, <see cref="Bar"/>, <see cref="ParentBarItem"/> and <see cref="BarItem"/> know here.</param>
		/// <returns>XAdapter for Items Collection.</returns>
		public IUIElementAdapter GetAdapter(object uiElement) {	
			Guard.ArgumentNotNull(uiElement,"uiElement");  
			
			// Checks run from most to least specific type, so a value matching several branches
			// gets the first adapter; ParentBarItem is tested before BarItem for that reason.
			if (uiElement is BarManager)
				return new BarsUIAdapter(((BarManager)uiElement).Bars);
			if (uiElement is Bar)
				return new BarItemsCollectionUIAdapter(((Bar)uiElement).Manager,((Bar)uiElement).Items);
			if (uiElement is ParentBarItem)
				return new BarItemsCollectionUIAdapter(((ParentBarItem)uiElement).Manager,((ParentBarItem)uiElement).Items);
			// A plain BarItem has no child collection, so its adapter works on the manager's own
			// item list.
			if (uiElement is BarItem)
				return new BarItemsCollectionUIAdapter(((BarItem)uiElement).Manager,((BarItem)uiElement).Manager.Items);
			
			// Reached for any type that Supports reports false for; Supports must list exactly the
			// types handled above.
			throw new ArgumentException("uiElement");
		}
        		
		/// <summary>
		/// Returns whether the UI element adapter factory instance supports a particular UI element.
		/// </summary>
		/// <param name="uiElement"><see cref="BarManager"/>, <see cref="Bar"/>, <see cref="ParentBarItem"/> and <see cref="BarItem"/> know here.</param>
		/// <returns>Returns Boolean value.</returns>
		public bool Supports(object uiElement) {
			return uiElement is BarManager || uiElement is Bar || uiElement is ParentBarItem || uiElement is BarItem;
		}
	}
}

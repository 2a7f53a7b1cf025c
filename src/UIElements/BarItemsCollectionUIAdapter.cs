using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.Utility;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Syncfusion.CAB.WinForms.UIElements
{
	/// <summary>
	/// Represents XP Style collection UIAdapter
	/// </summary>
	public class BarItemsCollectionUIAdapter : UIElementAdapter<BarItem>
	{
		#region Private variables
		private BarItems barItems;
		private BarManager barManager;
		#endregion			
		/// <summary>
		/// Performs the initialization on BarItemsCollectionUIAdapter
		/// </summary>
		/// <param name="barManager"></param>
		/// <param name="barItems"></param>
		public BarItemsCollectionUIAdapter(BarManager barManager, BarItems barItems)
		{
			Guard.ArgumentNotNull(barManager,"barManager");
			Guard.ArgumentNotNull(barItems,"barItems");
			
			this.barItems=barItems;
			this.barManager=barManager;
			
		}
        		
		/// <summary>
		/// Adds an UIElement to the collection it adapts.
		/// </summary>
		/// <param name="uiElement">The item added</param>
		/// <returns>Returns the recently added item</returns>
		protected override BarItem Add(BarItem uiElement)
		{		
			Guard.ArgumentNotNull(uiElement,"uiElement");
			
			bool addToManager=true;
			// When the adapted collection is the manager's own list, inserting again would add the
			// item twice.
			if(barManager.Items==this.barItems)
			{
				addToManager=false;
			}
			// Every item is registered with the manager first, then placed in the bar or parent
			// collection at its end.
			barManager.Items.Add(uiElement);
			if(addToManager)this.barItems.Insert(this.barItems.Count,uiElement);
			return uiElement;
		}
        		
		/// <summary>
		/// Removes an UIElement from the collection it adapts.
		/// </summary>
		/// <param name="uiElement">The Item to be removed</param>
		protected override void Remove(BarItem uiElement)
		{
			Guard.ArgumentNotNull(uiElement,"uiElement");
			
			// The item leaves the adapted collection first, then the manager; when both are the
			// same list the second removal finds nothing more to remove.
			this.barItems.Remove(uiElement);
			if(barManager!=null && barManager.Items!=null)barManager.Items.Remove(uiElement);			
		}
		/// <summary>
		/// Gets and sets the BarItems object
		/// </summary>
		protected BarItems BarItems
		{
			get{return this.barItems;}
			set{this.barItems=value;}
		}
        
		/// <summary>
		/// Gets and sets the BarManager object
		/// </summary>
		protected BarManager BarManager
		{
			get{return this.barManager;}
			set{this.barManager=value;}
		}
	}
}

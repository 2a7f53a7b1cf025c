/*
 * Lets the CompositeUI UI-element machinery add and remove Bar elements by forwarding each call to
 * a wrapped Bars collection.
 */
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Utility;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.UIElements;

using Syncfusion.CAB.WinForms.SmartPartInfos;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Syncfusion.CAB.WinForms.UIElements
{
	public class BarsUIAdapter : UIElementAdapter<Bar>
	{
		private Bars bars;

		/// <summary>
		/// The constructor rejects a null collection through Guard, but the protected
		/// BarsCollection setter can later swap the target without that check.
		/// </summary>
		public BarsUIAdapter(Bars bars)
		{			
			Guard.ArgumentNotNull(bars, "bars");
			this.bars = bars;
		}		
    
		protected override Bar Add(Bar uiElement)
		{
			this.bars.Add(uiElement);
			return uiElement;
		}

		protected override void Remove(Bar uiElement)
		{
			this.bars.Remove(uiElement);
		}

		protected Bars BarsCollection
		{
			set{bars = value;}
			get{return bars;}
		}
	}
}

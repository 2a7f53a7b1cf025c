/*
 * Stores the appearance and layout settings for a smart part shown in a GroupBar, such as icons,
 * texts, border and header colours, fonts, heights and stack mode, on top of the base
 * SmartPartInfo. Each setting lives in a private field whose default is set where the field is
 * declared. Each property has a ShouldSerializeX method that reports whether the value differs
 * from that default, and a ResetX method that puts the default back. Designer serializers and
 * property grids find these methods by their names through reflection. The field initializer, the
 * ShouldSerialize comparison and the Reset value must agree, so that unchanged settings are left
 * out of the generated code.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using Syncfusion.Windows.Forms;

using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.CompositeUI.SmartParts;

namespace Syncfusion.CAB.WinForms.SmartPartInfos
{
	/// <summary>
	/// This class contains GroupBar properties
	/// </summary>
	public class GroupBarSmartPartInfo : SmartPartInfo
	{
		/// <summary>
		/// Defaults to false; ShouldSerializeActiveGroupBarItem returns the flag itself, so the
		/// setting is written out only when it is true.
		/// </summary>
		bool m_bActiveGroupBarItem=false;
        public bool ActiveGroupBarItem
		{
			get
			{
				return m_bActiveGroupBarItem;
			}
			set
			{
				m_bActiveGroupBarItem=value;
			}
		}
		protected bool ShouldSerializeActiveGroupBarItem()
		{
			return m_bActiveGroupBarItem;
		}
		protected void ResetActiveGroupBarItem()
		{
			m_bActiveGroupBarItem=false;
		}
		/// <summary>
		/// Defaults to true, so the serialize check is inverted: only a false value counts as
		/// changed and gets written out.
		/// </summary>
		bool m_bBarHighlight=true;
        public bool BarHighLighting
		{
			get
			{
				return m_bBarHighlight;
			}
			set
			{
				m_bBarHighlight=value;
			}
		}
		protected bool ShouldSerializeBarHighLighting()
		{
			return !m_bBarHighlight;
		}
		protected void ResetBarHighLighting()
		{
			m_bBarHighlight=true;
		}
		/// <summary>
		/// Zero means no padding; any other value counts as changed, and that includes negative
		/// values because the setter does no range check.
		/// </summary>
		int m_padding=0;
        public int Padding
		{
			get
			{
				return m_padding;
			}
			set
			{
				m_padding=value;
			}
		}
		protected bool ShouldSerializePadding()
		{
			return !(m_padding==0);
		}
		protected void ResetPadding()
		{
			m_padding=0;
		}
	
		/// <summary>
		/// Null means no icon; any assigned Icon is serialized, and ResetBarIcon only drops the
		/// reference without disposing the icon.
		/// </summary>
		Icon m_barIcon=null;
        public Icon BarIcon
		{
			get
			{
				return m_barIcon;
			}
			set
			{
				m_barIcon=value;
			}
		}
		protected bool ShouldSerializeBarIcon()
		{
			return !(m_barIcon==null);
		}
		protected void ResetBarIcon()
		{
			m_barIcon=null;
		}
		/// <summary>
		/// Starts as an empty string; because the check compares against String.Empty, a null
		/// assigned through the setter also counts as changed and is serialized.
		/// </summary>
		String m_barText="";
        public string BarDisplayText
		{
			get
			{
				return m_barText;
			}
			set
			{
				m_barText=value;
			}
		}
		protected bool ShouldSerializeBarDisplayText()
		{
			return m_barText!=String.Empty;
		}
		protected void ResetBarDisplayText()
		{
			m_barText=String.Empty;
		}
		/// <summary>
		/// These are the backing flags for StackMode and StackModeWithChevron, both false by
		/// default and serialized only when true, which matches their DefaultValue(false)
		/// attributes.
		/// </summary>
		bool m_bShowStack=false;
		bool m_bShowStackChevron=false;
		[System.ComponentModel.DefaultValue(false)]
		public bool StackModeWithChevron
		{
			get{return m_bShowStackChevron;}
			set{m_bShowStackChevron=value;}		
		}
        protected bool ShouldSerializeStackModeWithChevron()
		{
			return m_bShowStackChevron;
		}
		protected void ResetStackModeWithChevron()
		{
			m_bShowStackChevron=false;
		}
		[Category("Layout")]
		[System.ComponentModel.DefaultValue(false)]
		public bool StackMode
		{
			get{return m_bShowStack;}
			set{m_bShowStack=value;}		
		}
        protected bool ShouldSerializeStackMode()
		{
			return m_bShowStack;
		}
		protected void ResetStackMode()
		{
			m_bShowStack=false;
		}
		Icon m_navigationPaneIcon=null;
		[Category("Layout")]
		public Icon NavigationPaneIcon
		{
			get
			{
				return m_navigationPaneIcon;
			}
			set
			{
				m_navigationPaneIcon=value;
			}
		}
		protected bool ShouldSerializeNavigationPaneIcon()
		{
			return !( m_navigationPaneIcon== null);
		}
		protected void ResetNavigationPaneIcon()
		{
			m_navigationPaneIcon= null;
		}
		/// <summary>
		/// new Color() is the same value as Color.Empty, so all four border colours start equal to
		/// their reset value and are not serialized until one of them is set.
		/// </summary>
		Color m_topBorderColor=new Color();
		[Category("Layout")]
		public Color TopBorderColor
		{
			get{return m_topBorderColor;}
			set{m_topBorderColor=value;}
		}
		protected bool ShouldSerializeTopBorderColor()
		{
			return m_topBorderColor!=Color.Empty;
		}
		protected void ResetTopBorderColor()
		{
			m_topBorderColor=Color.Empty;
		}
		Color m_bottomBorderColor=new Color();
		[Category("Layout")]
		public Color BottomBorderColor
		{
			get{return m_bottomBorderColor;}
			set{m_bottomBorderColor=value;}
		}
		protected bool ShouldSerializeBottomBorderColor()
		{
			return m_bottomBorderColor!=Color.Empty;
		}
		protected void ResetBottomBorderColor()
		{
			m_bottomBorderColor=Color.Empty;
		}
		Color m_leftBorderColor=new Color();
		[Category("Layout")]
		public Color LeftBorderColor
		{
			get{return m_leftBorderColor;}
			set{m_leftBorderColor=value;}
		}
		protected bool ShouldSerializeLeftBorderColor()
		{
			return m_leftBorderColor!=Color.Empty;
		}
		protected void ResetLeftBorderColor()
		{
			m_leftBorderColor=Color.Empty;
		}
		Color m_rightBorderColor=new Color();
		[Category("Layout")]
		public Color RightBorderColor
		{
			get{return m_rightBorderColor;}
			set{m_rightBorderColor=value;}
		}
		protected bool ShouldSerializeRightBorderColor()
		{
			return m_rightBorderColor!=Color.Empty;
		}
		protected void ResetRightBorderColor()
		{
			m_rightBorderColor=Color.Empty;
		}
		VisualStyle m_style=VisualStyle.Default;
		[Category("Appearance")]
		public VisualStyle VisualStyle
		{
			set{m_style=value;}
			get{return m_style;}
		}
		protected bool ShouldSerializeVisualStyle()
		{
			return !(m_style==VisualStyle.Default);
		}
		protected void ResetVisualStyle()
		{
			m_style=VisualStyle.Default;
		}
		/// <summary>
		/// The literal 22 appears in the initializer, the DefaultValue attribute,
		/// ShouldSerializeGroupBarItemHeight and ResetGroupBarItemHeight, so changing the default
		/// means changing all four together; HeaderHeight's 26 follows the same pattern.
		/// </summary>
		int m_GroupBarItemHeight=22;
		
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(22)]
		public int GroupBarItemHeight
		{
			set{m_GroupBarItemHeight=value;}
			get{return m_GroupBarItemHeight;}
		}

        
		protected bool ShouldSerializeGroupBarItemHeight()
		{
			return m_GroupBarItemHeight!=22;
		}
		protected void ResetGroupBarItemHeight()
		{
			m_GroupBarItemHeight=22;
		}
		Office2007Theme m_Office2007Theme=Office2007Theme.Blue;
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.DefaultValue(Office2007Theme.Blue)]
		public Office2007Theme Office2007Theme
		{
			set{m_Office2007Theme=value;}
			get{return m_Office2007Theme;}
		}

		protected bool ShouldSerializeOffice2007Theme()
		{
			return m_Office2007Theme!=Office2007Theme.Blue;
		}

		protected void ResetOffice2007Theme()
		{
			m_Office2007Theme=Office2007Theme.Blue;
		}

		int m_HeaderHeight=26;
		[System.ComponentModel.DefaultValue(26)]
		[System.ComponentModel.Category("Appearance")]
		public int HeaderHeight
		{
			set{m_HeaderHeight=value;}
			get{return m_HeaderHeight;}
		}
		protected bool ShouldSerializeHeaderHeight()
		{
			return m_HeaderHeight!=26;
		}
		protected void ResetHeaderHeight()
		{
			m_HeaderHeight=26;
		}
		/// <summary>
		/// Color equality compares how a colour was created as well as its ARGB value, so a colour
		/// built with FromArgb that matches ControlDark's shade still counts as changed and is
		/// serialized.
		/// </summary>
		Color m_HeaderBackColor=SystemColors.ControlDark;
		[System.ComponentModel.Category("Appearance")]
		public Color HeaderBackColor
		{
			set{m_HeaderBackColor=value;}
			get{return m_HeaderBackColor;}
		}
		protected bool ShouldSerializeHeaderBackColor()
		{
			return m_HeaderBackColor!=SystemColors.ControlDark;
		}
		protected void ResetHeaderBackColor()
		{
			m_HeaderBackColor=SystemColors.ControlDark;
		}
		Color m_HeaderForeColor=Color.White;
		[System.ComponentModel.Category("Appearance")]
		public Color HeaderForeColor
		{
			set{m_HeaderForeColor=value;}
			get{return m_HeaderForeColor;}
		}
		protected bool ShouldSerializeHeaderForeColor()
		{
			return m_HeaderForeColor!=Color.White;
		}
		protected void ResetHeaderForeColor()
		{
			m_HeaderForeColor=Color.White;
		}
		/// <summary>
		/// Null means no font of its own has been assigned; both font properties are serialized
		/// only once an instance is set.
		/// </summary>
		Font m_Font=null;
		[System.ComponentModel.Category("Appearance")]
		public Font Font
		{
			set{m_Font=value;}
			get{return m_Font;}
		}
		protected bool ShouldSerializeFont()
		{
			return m_Font!=null;
		}
		protected void ResetFont()
		{
			m_Font=null;
		}
		Font m_HeaderFont=null;
		[System.ComponentModel.Category("Appearance")]
		public Font HeaderFont
		{
			set{m_HeaderFont=value;}
			get{return m_HeaderFont;}
		}
		protected bool ShouldSerializeHeaderFont()
		{
			return m_HeaderFont!=null;
		}
		protected void ResetHeaderFont()
		{
			m_HeaderFont=null;
		}
		/// <summary>
		/// Description and Title are inherited from SmartPartInfo; these pairs give them the same
		/// pattern, treating the empty string as the default and resetting to it.
		/// </summary>
		protected bool ShouldSerializeDescription()
		{
			return this.Description!=string.Empty;
		}
		protected void ResetDescription()
		{
			this.Description=string.Empty;
		}
		protected bool ShouldSerializeTitle()
		{
			return this.Title!=string.Empty;
		}
		protected void ResetTitle()
		{
			this.Title=string.Empty;
		}

	}
}

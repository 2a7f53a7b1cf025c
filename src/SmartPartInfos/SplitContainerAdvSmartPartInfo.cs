/*
 * Holds the layout settings a smart part asks for when it is shown in a split container: which
 * panel side, panel minimum sizes and collapse flags, splitter distance, increment, width and
 * lock, and optional dock style, style and orientation. Each property is paired with
 * ShouldSerializeX and ResetX methods, the WinForms designer convention, so only values that
 * differ from their defaults are persisted and Reset restores the default. The class only stores
 * values and does not check them.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using Syncfusion.Windows.Forms.Tools.Enums;

namespace Syncfusion.CAB.WinForms.SmartPartInfos
{
	public class SplitContainerAdvSmartPartInfo : SmartPartInfo
	{
		#region Private fields

		/// <summary>
		/// Nullable settings: null means "not specified", so ShouldSerialize reports them only when
		/// a value is set and Reset returns them to null.
		/// </summary>
		private DockStyle? m_DockStyle;
		private Syncfusion.Windows.Forms.Tools.Enums.Style? m_Style;
		private Orientation? m_Orientation;

		/// <summary>
		/// These defaults are repeated in the DefaultValue attributes and the ShouldSerialize and
		/// Reset methods below; change all three together, or the designer will persist or reset to
		/// a mismatched value.
		/// </summary>
		private PanelSide m_PanelSide = PanelSide.Left;
		private int m_Panel1MinSize = 25;
		private int m_Panel2MinSize = 25;
		private bool m_Panel1Collapsed = false;
		private bool m_Panel2Collapsed = false;
		private int m_SplitterDistance = 150;
		private int m_SplitterIncrement = 1;
		private int m_SplitterWidth = 7;
		private bool m_IsSplitterFixed = false;

		#endregion 

		#region Constructors

		public SplitContainerAdvSmartPartInfo() { }
		/// <summary>
		/// Sets only the panel side; every other setting keeps its field default, and the nullable
		/// ones stay null.
		/// </summary>
		public SplitContainerAdvSmartPartInfo(PanelSide panelSide)
		{
			m_PanelSide = panelSide;
		}
		/// <summary>
		/// Orientation is left null here and can only be set through its property.
		/// </summary>
		public SplitContainerAdvSmartPartInfo(PanelSide panelSide, DockStyle dockStyle, Syncfusion.Windows.Forms.Tools.Enums.Style style)
		{
			m_PanelSide = panelSide;
			m_DockStyle = dockStyle;
			m_Style = style;
		}

		#endregion 

		#region Public & Protected Properties

		public bool IsSplitterFixed
		{
			set { m_IsSplitterFixed = value; }
			get { return m_IsSplitterFixed; }
		}
		/// <summary>
		/// A bool with default false, so returning the flag itself means only true is persisted.
		/// </summary>
		protected bool ShouldSerializeIsSplitterFixed() { return m_IsSplitterFixed; }
		protected void ResetIsSplitterFixed() { m_IsSplitterFixed = false; }


		/// <summary>
		/// No range check is made, so zero or negative sizes are stored as given.
		/// </summary>
		[System.ComponentModel.DefaultValue(25)]
		public int Panel1MinSize
		{
			set { m_Panel1MinSize = value; }
			get { return m_Panel1MinSize; }
		}
		/// <summary>
		/// Example: a stored 25 returns false and is not written; 40 returns true.
		/// </summary>
		protected bool ShouldSerializePanel1MinSize() { return (m_Panel1MinSize != 25); }
		protected void ResetPanel1MinSize() { m_Panel1MinSize = 25; }

		[System.ComponentModel.DefaultValue(25)]
		public int Panel2MinSize
		{
			set { m_Panel2MinSize = value; }
			get { return m_Panel2MinSize; }
		}
		protected bool ShouldSerializePanel2MinSize() { return (m_Panel2MinSize != 25); }
		protected void ResetPanel2MinSize() { m_Panel2MinSize = 25; }

		public Orientation? Orientation
		{
			set { m_Orientation = value; }
			get { return m_Orientation; }
		}
		protected bool ShouldSerializeOrientation() { return m_Orientation.HasValue; }
		protected void ResetOrientation() { m_Orientation = null; }


		public bool Panel1Collapsed
		{
			set { m_Panel1Collapsed = value; }
			get { return m_Panel1Collapsed; }
		}
		protected bool ShouldSerializePanel1Collapsed() { return m_Panel1Collapsed; }
		protected void ResetPanel1Collapsed() { m_Panel1Collapsed = false; }

		public bool Panel2Collapsed
		{
			set { m_Panel2Collapsed = value; }
			get { return m_Panel2Collapsed; }
		}
		protected bool ShouldSerializePanel2Collapsed() { return m_Panel2Collapsed; }
		protected void ResetPanel2Collapsed() { m_Panel2Collapsed = false; }

		[System.ComponentModel.DefaultValue(150)]
		public int SplitterDistance
		{
			set { m_SplitterDistance = value; }
			get { return m_SplitterDistance; }
		}
		protected bool ShouldSerializeSplitterDistance() { return (m_SplitterDistance != 150); }
		protected void ResetSplitterDistance() { m_SplitterDistance = 150; }

		[System.ComponentModel.DefaultValue(1)]
		public int SplitterIncrement
		{
			set { m_SplitterIncrement = value; }
			get { return m_SplitterIncrement; }
		}
		protected bool ShouldSerializeSplitterIncrement() { return (m_SplitterIncrement != 1); }
		protected void ResetSplitterIncrement() { m_SplitterIncrement = 1; }

		[System.ComponentModel.DefaultValue(7)]
		public int SplitterWidth
		{
			set { m_SplitterWidth = value; }
			get { return m_SplitterWidth; }
		}
		protected bool ShouldSerializeSplitterWidth() { return (m_SplitterWidth != 7); }
		protected void ResetSplitterWidth() { m_SplitterWidth = 7; }

		/// <summary>
		/// Left is the default, matching the field initializer and ResetPanelSide.
		/// </summary>
		[System.ComponentModel.Category("Position")]
		public PanelSide PanelSide
		{
			set { m_PanelSide = value; }
			get { return m_PanelSide; }
		}
		protected bool ShouldSerializePanelSide() { return (m_PanelSide != PanelSide.Left); }
		protected void ResetPanelSide() { m_PanelSide = PanelSide.Left; }

		[System.ComponentModel.Category("Layout")]
		public DockStyle? DockStyle
		{
			set { m_DockStyle = value; }
			get { return m_DockStyle; }
		}
		protected bool ShouldSerializeDockStyle() { return m_DockStyle.HasValue; }
		protected void ResetDockStyle() { m_DockStyle = null; }

		[System.ComponentModel.Category("Layout")]
		public Syncfusion.Windows.Forms.Tools.Enums.Style? Style
		{
			set { m_Style = value; }
			get { return m_Style; }
		}
		protected bool ShouldSerializeStyle() { return m_Style.HasValue; }
		protected void ResetStyle() { m_Style = null; }

		/// <summary>
		/// The new keyword hides the base members of the same name, so the designer finds these
		/// versions on this type; Description is persisted only when it differs from string.Empty.
		/// </summary>
		protected new bool ShouldSerializeDescription() { return (base.Description != string.Empty); }
		protected new void ResetDescription() { base.Description = string.Empty; }
		protected new bool ShouldSerializeTitle() { return (base.Title != string.Empty); }
		protected new void ResetTitle() { base.Title = string.Empty; }

		#endregion
	}
}

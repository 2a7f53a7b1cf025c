/*
 * Holds tab-related layout and behavior options for a smart part, plus TabPrimitiveInfo, which
 * pairs a TabPrimitive with a flag. Boolean options start false and persist only when true.
 * Nullable and reference-typed options use null for "not specified" and persist whenever a value
 * is present. Position and TabPrimitiveHostAlignment persist only when they differ from End and
 * TopRight. The ShouldSerialize/Reset pairs are matched to properties by name, so renaming a
 * property requires renaming both methods.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Microsoft.Practices.CompositeUI.Utility;
using Microsoft.Practices.CompositeUI.Commands;
using System.Security.Permissions;
using Syncfusion.Windows.Forms.Tools;
using Microsoft.Practices.CompositeUI.SmartParts;


namespace Syncfusion.CAB.WinForms.SmartPartInfos
{
	/// <summary>
	/// Holds extra metadata about the smart part.
	/// </summary>
    public class TabControlAdvSmartPartInfo : SmartPartInfo
	{
        #region Fields

        private bool m_HotTrack = false;
        private bool m_LabelEdit = false;
        private bool m_ShowScroll = false;
        private bool m_FocusOnTabClick = false;
        private bool m_ThemesEnabled = false;
        private bool m_UserMoveTabs = false;
        private bool m_KeepSelectedTabInFrontRow = false;
        private bool m_RotateTextWhenVertical = false;
        private bool m_RotateTabsWhenRTL = false;
        private bool m_MultiLine = false;
        private bool m_VSLikeScrollButton = false;
        /// <summary>
        /// Unlike most flags here, ActivateTab has no DefaultValue attribute, so
        /// ShouldSerializeActivateTab alone decides whether it is written.
        /// </summary>
        private bool activateTab = false;
        /// <summary>
        /// The nullable fields use null to mean the option was not specified, as opposed to a
        /// concrete value such as a gap of 0.
        /// </summary>
        private int? m_TabGap = null;
        /// <summary>
        /// End is the default position, and ShouldSerializePosition and ResetPosition compare
        /// against and restore this same value.
        /// </summary>
        private TabPosition position = TabPosition.End;
        /// <summary>
        /// Holds a Type rather than an instance, and null means no style type was given.
        /// </summary>
        private Type m_TabStyle = null;
        private System.Windows.Forms.TabAlignment? m_Alignment = null;
        private ScrollIncrement? m_ScrollIncrement = null;
        private TabSizeMode? m_SizeMode = null;
        /// <summary>
        /// Null means no primitives were supplied, but an empty array is still non-null and is
        /// therefore serialized.
        /// </summary>
        private TabPrimitiveInfo[] m_TabPrimitiveInfo = null;
        private bool m_TabPrimitiveVisible = false;
        /// <summary>
        /// TopRight is the default host alignment, mirrored by
        /// ShouldSerializeTabPrimitiveHostAlignment and ResetTabPrimitiveHostAlignment.
        /// </summary>
        private TabPrimitiveHostAlignment m_TabPrimitiveHostAlignment = TabPrimitiveHostAlignment.TopRight;
                
        #endregion

        #region Properties

        [Category("Behavior")]
        public bool ActivateTab
        {
            get { return activateTab; }
            set { activateTab = value; }
        }
        protected bool ShouldSerializeActivateTab() { return activateTab; }
        protected void ResetActivateTab() { activateTab = false; }

        [Category("Appearance")]
        public TabPosition Position
        {
            get { return position; }
            set { position = value; }
        }
        /// <summary>
        /// Any position other than End is written out, and ResetPosition puts End back.
        /// </summary>
        protected bool ShouldSerializePosition() { return position != TabPosition.End; }
        protected void ResetPosition() { position = TabPosition.End; }

        [Category("Behavior")]
        [DefaultValue(false)]
        public bool HotTrack
        {
            get { return m_HotTrack; }
            set { m_HotTrack = value; }
        }
        protected bool ShouldSerializeHotTrack() { return m_HotTrack; }
        protected void ResetHotTrack() { m_HotTrack = false; }

        [DefaultValue(false)]
        [Category("Behavior")]
        public bool LabelEdit
        {
            get { return m_LabelEdit; }
            set { m_LabelEdit = value; }
        }
        protected bool ShouldSerializeLabelEdit() { return m_LabelEdit; }
        protected void ResetLabelEdit() { m_LabelEdit = false; }

        [Category("Behavior")]
        [DefaultValue(false)]
        public bool ShowScroll
        {
            get { return m_ShowScroll; }
            set { m_ShowScroll = value; }
        }
        protected bool ShouldSerializeShowScroll() { return m_ShowScroll; }
        protected void ResetShowScroll() { m_ShowScroll = false; }


        [DefaultValue(false)]
        [Category("Behavior")]
        public bool FocusOnTabClick
        {
            get { return m_FocusOnTabClick; }
            set { m_FocusOnTabClick = value; }
        }
        protected bool ShouldSerializeFocusOnTabClick() { return m_FocusOnTabClick; }
        protected void ResetFocusOnTabClick() { m_FocusOnTabClick = false; }

        [DefaultValue(false)]
        [Category("Appearance")]
        public bool ThemesEnabled
        {
            get { return m_ThemesEnabled; }
            set { m_ThemesEnabled = value; }
        }
        protected bool ShouldSerializeThemesEnabled() { return m_ThemesEnabled; }
        protected void ResetThemesEnabled() { m_ThemesEnabled = false; }

        [DefaultValue(false)]
        [Category("Behavior")]
        public bool UserMoveTabs
        {
            get { return m_UserMoveTabs; }
            set { m_UserMoveTabs = value; }
        }
        protected bool ShouldSerializeUserMoveTabs() { return m_UserMoveTabs; }
        protected void ResetUserMoveTabs() { m_UserMoveTabs = false; }


        [DefaultValue(false)]
        [Category("Behavior")]
        public bool KeepSelectedTabInFrontRow
        {
            get { return m_KeepSelectedTabInFrontRow; }
            set { m_KeepSelectedTabInFrontRow = value; }
        }
        protected bool ShouldSerializeKeepSelectedTabInFrontRow() { return m_KeepSelectedTabInFrontRow; }
        protected void ResetKeepSelectedTabInFrontRow() { m_KeepSelectedTabInFrontRow = false; }

        [Category("Appearance")]
        [DefaultValue(false)]
        public bool RotateTextWhenVertical
        {
            get { return m_RotateTextWhenVertical; }
            set { m_RotateTextWhenVertical = value; }
        }
        protected bool ShouldSerializeRotateTextWhenVertical() { return m_RotateTextWhenVertical; }
        protected void ResetRotateTextWhenVertical() { m_RotateTextWhenVertical = false; }

        [Category("Appearance")]
        [DefaultValue(false)]
        public bool RotateTabsWhenRTL
        {
            get { return m_RotateTabsWhenRTL; }
            set { m_RotateTabsWhenRTL = value; }
        }
        protected bool ShouldSerializeRotateTabsWhenRTL() { return m_RotateTabsWhenRTL; }
        protected void ResetRotateTabsWhenRTL() { m_RotateTabsWhenRTL = false; }


        [DefaultValue(false)]
        [Category("Appearance")]
        public bool MultiLine
        {
            get { return m_MultiLine; }
            set { m_MultiLine = value; }
        }
        protected bool ShouldSerializeMultiLine() { return m_MultiLine; }
        protected void ResetMultiLine() { m_MultiLine = false; }

        [Category("Appearance")]
        [DefaultValue(false)]
        public bool VSLikeScrollButton
        {
            get { return m_VSLikeScrollButton; }
            set { m_VSLikeScrollButton = value; }
        }
        protected bool ShouldSerializeVSLikeScrollButton() { return m_VSLikeScrollButton; }
        protected void ResetVSLikeScrollButton() { m_VSLikeScrollButton = false; }

        [Category("Appearance")]        
        public int? TabGap
        {
            get { return m_TabGap; }
            set { m_TabGap = value; }
        }
        /// <summary>
        /// A TabGap of 0 has a value and is serialized, and only null is skipped, so Reset returns
        /// to null rather than to 0.
        /// </summary>
        protected bool ShouldSerializeTabGap() { return m_TabGap.HasValue; }
        protected void ResetTabGap() { m_TabGap = null; }


        [Category("Appearance")]        
        public Type TabStyle
        {
            get { return m_TabStyle; }
            set { m_TabStyle = value; }
        }
        /// <summary>
        /// Any assigned Type is persisted, and Reset clears it back to null.
        /// </summary>
        protected bool ShouldSerializeTabStyle() { return m_TabStyle != null; }
        protected void ResetTabStyle() { m_TabStyle = null; }                

        [Category("Appearance")]
        public System.Windows.Forms.TabAlignment? Alignment
        {
            get { return m_Alignment; }
            set { m_Alignment = value; }
        }
        /// <summary>
        /// The same HasValue pattern applies to Alignment, ScrollIncrement and SizeMode: any set
        /// enum value is written, including the first member of the enum.
        /// </summary>
        protected bool ShouldSerializeAlignment() { return m_Alignment.HasValue; }
        protected void ResetAlignment() { m_Alignment = null; }                

        [Category("Behavior")]       
        public ScrollIncrement? ScrollIncrement
        {
            get { return m_ScrollIncrement; }
            set { m_ScrollIncrement = value; }
        }
        protected bool ShouldSerializeScrollIncrement() { return m_ScrollIncrement.HasValue; }
        protected void ResetScrollIncrement() { m_ScrollIncrement = null; }


        [Category("Behavior")]        
        public TabSizeMode? SizeMode
        {
            get { return m_SizeMode; }
            set { m_SizeMode = value; }
        }
        protected bool ShouldSerializeSizeMode() { return m_SizeMode.HasValue;}
        protected void ResetSizeMode() { m_SizeMode = null; }

        /// <summary>
        /// The getter and setter pass the array reference through directly, so changes made to its
        /// elements after assignment are visible through this property.
        /// </summary>
        public TabPrimitiveInfo[] TabPrimitives
        {
            get { return m_TabPrimitiveInfo; }
            set { m_TabPrimitiveInfo = value; }
        }
        protected bool ShouldSerializeTabPrimitives() { return m_TabPrimitiveInfo != null; }
        protected void ResetTabPrimitives() { m_TabPrimitiveInfo = null; }


        /// <summary>
        /// TabPrimitiveVisible is independent of TabPrimitives: it can be true while the array is
        /// null, and each is persisted on its own.
        /// </summary>
        [DefaultValue(false)]
        public bool TabPrimitiveVisible
        {
            get { return m_TabPrimitiveVisible; }
            set { m_TabPrimitiveVisible = value; }
        }
        protected bool ShouldSerializeTabPrimitiveVisible() { return m_TabPrimitiveVisible; }
        protected void ResetTabPrimitiveVisible() { m_TabPrimitiveVisible = false; }

        public TabPrimitiveHostAlignment TabPrimitiveHostAlignment
        {
            get { return m_TabPrimitiveHostAlignment; }
            set { m_TabPrimitiveHostAlignment = value; }
        }
        protected bool ShouldSerializeTabPrimitiveHostAlignment() { return m_TabPrimitiveHostAlignment != TabPrimitiveHostAlignment.TopRight; }
        protected void ResetTabPrimitiveHostAlignment() { m_TabPrimitiveHostAlignment = TabPrimitiveHostAlignment.TopRight; }

        /// <summary>
        /// Only string.Empty is treated as the default, so a null Description counts as set and is
        /// serialized.
        /// </summary>
        protected new bool ShouldSerializeDescription() { return Description != string.Empty; }
        protected new void ResetDescription() { Description = string.Empty; }

        protected new bool ShouldSerializeTitle() { return Title != string.Empty; }
        protected new void ResetTitle() { Title = string.Empty; }

        #endregion		
	}

    /// <summary>
    /// Pairs a TabPrimitive with a UseInTab flag. Both values are fixed by the constructor and
    /// exposed through get-only properties, so there are no Reset methods. UseInTab is persisted
    /// only when true, and TabPrimitive only when non-null.
    /// </summary>
    public class TabPrimitiveInfo
    {

        #region Fields
        private bool m_UseInTab;
        private TabPrimitive m_TabPrimitive;
        #endregion

        #region Properties
        public bool UseInTab
        {
            get { return m_UseInTab; }
        }
        protected bool ShouldSerializeUseInTab() { return m_UseInTab; }

        public TabPrimitive TabPrimitive
        {
            get { return m_TabPrimitive; }
        }
        protected bool ShouldSerializeTabPrimitive() { return m_TabPrimitive != null; }
        #endregion

        #region Constructors
        /// <summary>
        /// A null tabPrimitive is stored as given, and ShouldSerializeTabPrimitive then reports
        /// false for that entry.
        /// </summary>
        public TabPrimitiveInfo(bool useInTab, TabPrimitive tabPrimitive)
        {
            m_UseInTab = useInTab;
            m_TabPrimitive = tabPrimitive;
        }

        #endregion
    }
}

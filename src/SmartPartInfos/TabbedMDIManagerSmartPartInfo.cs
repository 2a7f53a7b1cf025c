namespace Syncfusion.CAB.WinForms.SmartPartInfos
{
    using System;
    using System.Drawing;
    using System.Drawing.Design;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using Syncfusion.Windows.Forms.Tools;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using Microsoft.Practices.CompositeUI.SmartParts;

    /// <summary>
    /// Meta-information about a TabbedMDIManager-based Smart Part (view).
    /// </summary>
    public class TabbedMDIManagerSmartPartInfo : SmartPartInfo
	{
        /// <summary>
        /// Backing field for TabGap. It has no initializer, so it starts at 0, which is the value
        /// ShouldSerializeTabGap and ResetTabGap treat as the default.
        /// </summary>
        private int m_TabGap;

        /// <summary>
        /// Initializes an empty instance of the <see cref="TabbedMDIManagerSmartPartInfo"/> class.
        /// </summary>
        public TabbedMDIManagerSmartPartInfo ()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TabbedMDIManagerSmartPartInfo"/> class.
        /// </summary>
        /// <param name="TabStyle">Type of the tab style for TabbedMDIManager.
        /// </param>
        public TabbedMDIManagerSmartPartInfo (Type TabStyle) : base()
        {
            // Only the tab renderer type is set here. Every other setting keeps its field
            // initializer, so this instance differs from the parameterless one only in TabStyle.
            m_TabStyle = TabStyle;
        }

        /// <summary>
        /// These initializers are the defaults that the ShouldSerialize and Reset methods below
        /// compare against or restore. If one changes here, the matching method and the
        /// DefaultValue attribute must change with it, or the designer will write or drop the wrong
        /// values.
        /// </summary>
        private bool controlBox = true;
        private bool maximizeButton = true;
        private bool minimizeButton = true;
        /// <summary>
        /// A height or width of 0 means no size was given. ShouldSerializeHeight and
        /// ShouldSerializeWidth only emit nonzero values.
        /// </summary>
        private int height = 0;
        private int width = 0;
        /// <summary>
        /// A new Point is (0,0), the same as Point.Empty, so ShouldSerializeLocation leaves a
        /// location that was never set out of the serialized output.
        /// </summary>
        private System.Drawing.Point location = new Point();
        private System.Drawing.Icon icon = null;
        /// <summary>
        /// The default renderer is stored as a Type, not an instance. ShouldSerializeTabStyle
        /// compares by reference against this same typeof value.
        /// </summary>
        private Type m_TabStyle = typeof(TabRendererWhidbey);
        private bool m_ThemesEnabled = false;
        private bool m_ShowCloseButton = false;
        private bool m_UseIconsInTab = false;
        private bool m_CloseOnMouseMiddleClick = false;
        private bool m_CloseButtonVisible = false;
        private bool m_Visible = true;
        private bool m_DropDownButtonVisible =  true;
        private bool m_AllowTabGroupCustomizing = true;
        private TabAlignment m_TabAlignment = TabAlignment.Top;
        private StringAlignment m_TextAlignment = StringAlignment.Center;

        #region Public Properties

        /// <summary>
        /// Gets or sets the Location of the view.
        /// </summary>
        /// <value>The Location of the view.</value>
        [Category("Layout")]
        [DefaultValue(null)]
        public System.Drawing.Point Location
        {
            get
            {
                return location;
            }
            set
            {
                location = value;
            }
        }
        /// <summary>
        /// Determines whether the location property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeLocation()
        {
            // The designer and PropertyGrid find the ShouldSerializeX and ResetX pairs by
            // reflection, using the property name. Renaming a property without renaming its pair
            // silently disables both. Here, an explicit location of (0,0) cannot be told apart
            // from an unset one, so it is never serialized.
            return location != Point.Empty;
        }
        /// <summary>
        /// Resets the Location property to its default value.
        /// </summary>
        protected void ResetLocation()
        {
            location = Point.Empty;
        }

        /// <summary>
        /// Gets or sets the Icon of the view.
        /// </summary>
        /// <value>The Icon of the view.</value>
        [DefaultValue(null)]
        [Category("Layout")]
        public System.Drawing.Icon Icon
        {
            get
            {
                return icon;
            }
            set
            {
                icon = value;
            }
        }
        /// <summary>
        /// Determines whether the Icon property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeIcon()
        {
            // Icon has no other default. Any assigned icon is serialized and null is not.
            return icon != null;
        }
        /// <summary>
        /// Resets the Icon property to its default value.
        /// </summary>
        protected void ResetIcon()
        {
            icon = null;
        }

        /// <summary>
        /// Gets or sets the Width of the view.
        /// </summary>
        /// <value>The Width of the view.</value>
        [Category("Layout")]
        [DefaultValue(0)]
        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }
        /// <summary>
        /// Determines whether the Width property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeWidth()
        {
            return width != 0;
        }
        /// <summary>
        /// Resets the Width property to its default value.
        /// </summary>
        protected void ResetWidth()
        {
            width = 0;
        }

        /// <summary>
        /// Gets or sets the Height of the view.
        /// </summary>
        /// <value>The Height of the view.</value>
        [Category("Layout")]
        [DefaultValue(0)]
        public int Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }
        /// <summary>
        /// Determines whether the Height property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeHeight()
        {
            return height != 0;
        }
        /// <summary>
        /// Resets the Height property to its default value.
        /// </summary>
        protected void ResetHeight()
        {
            height = 0;
        }

        /// <summary>
        /// Gets or sets the MinimizeBox of the TabbedMDIManager.
        /// </summary>
        /// <value>The MinimizeBox of the TabbedMDIManager.</value>
        [DefaultValue(true)]
        [Category("Layout")]
        public bool MinimizeBox
        {
            get
            {
                return minimizeButton;
            }
            set
            {
                minimizeButton = value;
            }
        }
        /// <summary>
        /// Determines whether the MinimizeBox property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeMinimizeBox()
        {
            // The three window-button flags default to true, so only a false value is written. For
            // example, MinimizeBox = false serializes and true is omitted.
            return !minimizeButton;
        }
        /// <summary>
        /// Resets the MinimizeBox property to its default value.
        /// </summary>
        protected void ResetMinimizeBox()
        {
            minimizeButton = true;
        }

        /// <summary>
        /// Gets or sets the MaximizeBox of the TabbedMDIManager.
        /// </summary>
        /// <value>The MaximizeBox of the TabbedMDIManager.</value>
        [DefaultValue(true)]
        [Category("Layout")]
        public bool MaximizeBox
        {
            get
            {
                return maximizeButton;
            }
            set
            {
                maximizeButton = value;
            }
        }
        /// <summary>
        /// Determines whether the MaximizeBox property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeMaximizeBox()
        {
            return !maximizeButton;
        }
        /// <summary>
        /// Resets the MaximizeBox property to its default value.
        /// </summary>
        protected void ResetMaximizeBox()
        {
            maximizeButton = true;
        }

        /// <summary>
        /// Gets or sets the ControlBox of the TabbedMDIManager.
        /// </summary>
        /// <value>The ControlBox of the TabbedMDIManager.</value>
        [Category("Layout")]
        [DefaultValue(true)]
        public bool ControlBox
        {
            get
            {
                return controlBox;
            }
            set
            {
                controlBox = value;
            }
        }
        /// <summary>
        /// Determines whether the ControlBox property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeControlBox()
        {
            return !controlBox;
        }
        /// <summary>
        /// Resets the ControlBox property to its default value.
        /// </summary>
        protected void ResetControlBox()
        {
            controlBox = true;
        }

        /// <summary>
        /// Gets or sets the TabStyle of the TabbedMDIManager.
        /// </summary>
        /// <value>The TabStyle of the TabbedMDIManager.</value>
        [Category("Layout")]
        [DefaultValue(typeof(TabRendererWhidbey))]
        public Type TabStyle
        {
            get
            {
                return m_TabStyle;
            }
            set
            {
                m_TabStyle = value;
            }
        }
        /// <summary>
        /// Determines whether the TabStyle property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeTabStyle()
        {
            // Any renderer type other than the default one is serialized. Assigning null also
            // counts as different from the default, so null would be serialized as well.
            return m_TabStyle != typeof(TabRendererWhidbey);
        }
        /// <summary>
        /// Resets the TabStyle property to its default value.
        /// </summary>
        protected void ResetTabStyle()
        {
            m_TabStyle = typeof(TabRendererWhidbey);
        }

        /// <summary>
        /// Gets or sets ThemesEnabled of the TabbedMDIManager.
        /// </summary>
        /// <value>ThemesEnabled of the TabbedMDIManager.</value>
        [Category("Layout")]
        [DefaultValue(false)]
        public bool ThemesEnabled
        {
            get
            {
                return m_ThemesEnabled;
            }
            set
            {
                m_ThemesEnabled = value;
            }
        }
        /// <summary>
        /// Determines whether the ThemesEnabled property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeThemesEnabled()
        {
            // For flags whose default is false, the flag itself is the answer: true is written and
            // false is omitted.
            return m_ThemesEnabled;
        }
        /// <summary>
        /// Resets the ThemesEnabled property to its default value.
        /// </summary>
        protected void ResetThemesEnabled()
        {
            m_ThemesEnabled = false;
        }

        /// <summary>
        /// Gets or sets Tab Alignment of the TabbedMDIManager.
        /// </summary>
        /// <value>Tab Alignment of the TabbedMDIManager.</value>
        [Category("Layout")]
        [DefaultValue(TabAlignment.Top)]
        public TabAlignment TabAlignment
        {
            get
            {
                return m_TabAlignment;
            }
            set
            {
                m_TabAlignment = value;
            }
        }
        /// <summary>
        /// Determines whether the TabAlignment property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeTabAlignment()
        {
            // Only a non-Top alignment is written. For example, TabAlignment.Bottom serializes and
            // Top does not.
            return m_TabAlignment != TabAlignment.Top;
        }
        /// <summary>
        /// Resets the TabAlignment property to its default value.
        /// </summary>
        protected void ResetTabAlignment()
        {
            m_TabAlignment = TabAlignment.Top;
        }

        /// <summary>
        /// Gets or sets ShowCloseButton of the TabbedMDIManager.
        /// </summary>
        /// <value>ShowCloseButton of the TabbedMDIManager.</value>
        [Category("Layout")]
        [DefaultValue(false)]
        public bool ShowCloseButton
        {
            get
            {
                return m_ShowCloseButton;
            }
            set
            {
                m_ShowCloseButton = value;
            }
        }
        /// <summary>
        /// Determines whether the ShowCloseButton property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeShowCloseButton()
        {
            return m_ShowCloseButton;
        }
        /// <summary>
        /// Resets the ShowCloseButton property to its default value.
        /// </summary>
        protected void ResetShowCloseButton()
        {
            m_ShowCloseButton = false;
        }

        /// <summary>
        /// Gets or sets DropDownButtonVisible of the TabbedMDIManager.
        /// </summary>
        /// <value>DropDownButtonVisible of the TabbedMDIManager.</value>
        [Category("Layout")]
        [DefaultValue(true)]
        public bool DropDownButtonVisible
        {
            get
            {
                return m_DropDownButtonVisible;
            }
            set
            {
                m_DropDownButtonVisible = value;
            }
        }
        /// <summary>
        /// Determines whether the DropDownButtonVisible property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeDropDownButtonVisible()
        {
            // This flag defaults to true, so it is serialized only when it is turned off.
            return !m_DropDownButtonVisible;
        }
        /// <summary>
        /// Resets the DropDownButtonVisible property to its default value.
        /// </summary>
        protected void ResetDropDownButtonVisible()
        {
            m_DropDownButtonVisible = true;
        }

   
        /// <summary>
        /// Gets or sets UseIconsInTab of the TabbedMDIManager.
        /// </summary>
        /// <value>UseIconsInTab of the TabbedMDIManager.</value>
        [Category("Layout")]
        [DefaultValue(false)]
        public bool UseIconsInTab
        {
            get
            {
                return m_UseIconsInTab;
            }
            set
            {
                m_UseIconsInTab = value;
            }
        }
        /// <summary>
        /// Determines whether the UseIconsInTab property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeUseIconsInTab()
        {
            return m_UseIconsInTab;
        }
        /// <summary>
        /// Resets the UseIconsInTab property to its default value.
        /// </summary>
        protected void ResetUseIconsInTab()
        {
            m_UseIconsInTab = false;
        }

        /// <summary>
        /// Gets or sets CloseOnMouseMiddleClick of the TabbedMDIManager.
        /// </summary>
        /// <value>CloseOnMouseMiddleClick of the TabbedMDIManager.</value>
        [Category("Layout")]
        [DefaultValue(false)]
        public bool CloseOnMouseMiddleClick
        {
            get
            {
                return m_CloseOnMouseMiddleClick;
            }
            set
            {
                m_CloseOnMouseMiddleClick = value;
            }
        }
        /// <summary>
        /// Determines whether the CloseOnMouseMiddleClick property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeCloseOnMouseMiddleClick()
        {
            return m_CloseOnMouseMiddleClick;
        }
        /// <summary>
        /// Resets the CloseOnMouseMiddleClick property to its default value.
        /// </summary>
        protected void ResetCloseOnMouseMiddleClick()
        {
            m_CloseOnMouseMiddleClick = false;
        }
        /// <summary>
        /// Gets or sets TextAlignment of the TabbedMDIManager.
        /// </summary>
        /// <value>TextAlignment of the TabbedMDIManager.</value>
        [Category("Layout")]
        [DefaultValue(StringAlignment.Center)]
        public StringAlignment TextAlignment
        {
            get
            {
                return m_TextAlignment;
            }
            set
            {
                m_TextAlignment = value;
            }
        }
        /// <summary>
        /// Determines whether the TextAlignment property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeTextAlignment()
        {
            // Center is the default, so only Near or Far is written.
            return m_TextAlignment != StringAlignment.Center;
        }
        /// <summary>
        /// Resets the TextAlignment property to its default value.
        /// </summary>
        protected void ResetTextAlignment()
        {
            m_TextAlignment = StringAlignment.Center;
        }

        /// <summary>
        /// Gets or sets TabGap of the TabbedMDIManager.
        /// </summary>
        /// <value>TabGap of the TabbedMDIManager.</value>
        [Category("Layout")]
        public int TabGap
        {
            // TabGap has no DefaultValue attribute. The ShouldSerializeTabGap and ResetTabGap pair
            // alone decides that 0 counts as the default.
            get
            {
                return m_TabGap;
            }
            set
            {
                m_TabGap = value;
            }
        }
        /// <summary>
        /// Determines whether the TabGap property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeTabGap()
        {
            return m_TabGap != 0;
        }
        /// <summary>
        /// Resets the TabGap property to its default value.
        /// </summary>
        protected void ResetTabGap()
        {
            m_TabGap = 0;
        }

        /// <summary>
        /// Gets or sets CloseButtonVisible of the TabbedMDIManager.
        /// </summary>
        /// <value>CloseButtonVisible of the TabbedMDIManager.</value>
        [Category("Layout")]
        [DefaultValue(false)]
        public bool CloseButtonVisible
        {
            get
            {
                return m_CloseButtonVisible;
            }
            set
            {
                m_CloseButtonVisible = value;
            }
        }
        /// <summary>
        /// Determines whether the CloseButtonVisible property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeCloseButtonVisible()
        {
            return m_CloseButtonVisible;
        }
        /// <summary>
        /// Resets the CloseButtonVisible property to its default value.
        /// </summary>
        protected void ResetCloseButtonVisible()
        {
            m_CloseButtonVisible = false;
        }


        /// <summary>
        /// Visible defaults to true. Only a hidden state, false, is serialized, and ResetVisible
        /// restores true.
        /// </summary>
        [Category("Layout")]
        [DefaultValue(true)]
        public bool Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                m_Visible = value;
            }
        }
        /// <summary>
        /// Determines whether the Visible property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeVisible()
        {
            return !m_Visible;
        }
        /// <summary>
        /// Resets the Visible property to its default value.
        /// </summary>
        protected void ResetVisible()
        {
            m_Visible = true;
        }
        /// <summary>
        /// Gets or sets AllowTabGroupCustomizing of the TabbedMDIManager.
        /// </summary>
        /// <value>AllowTabGroupCustomizing of the TabbedMDIManager.</value>
        [Category("Layout")]
        [DefaultValue(true)]
        public bool AllowTabGroupCustomizing
        {
            get
            {
                return m_AllowTabGroupCustomizing;
            }
            set
            {
                m_AllowTabGroupCustomizing = value;
            }
        }
        /// <summary>
        /// Determines whether the AllowTabGroupCustomizing property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeAllowTabGroupCustomizing()
        {
            return !m_AllowTabGroupCustomizing;
        }
        /// <summary>
        /// Resets the AllowTabGroupCustomizing property to its default value.
        /// </summary>
        protected void ResetAllowTabGroupCustomizing()
        {
            m_AllowTabGroupCustomizing = true;
        }

		#region Hides the properties
		/// <summary>
		/// These members control how the designer serializes and resets the Title and Description
		/// inherited from SmartPartInfo, with the empty string treated as their default. A null
		/// value is not equal to string.Empty, so a null value is reported as needing
		/// serialization.
		/// </summary>
		protected bool ShouldSerializeDescription()
		{
			return this.Description != string.Empty;
		}

		protected void ResetDescription()
		{
			this.Description = string.Empty;
		}

		/// <summary>
		/// Title follows the same rule as Description: it is written only when it differs from
		/// string.Empty.
		/// </summary>
		protected bool ShouldSerializeTitle()
		{
			return this.Title != string.Empty;
		}

		protected void ResetTitle()
		{
			this.Title = string.Empty;
		}
		#endregion
        #endregion
    }
}

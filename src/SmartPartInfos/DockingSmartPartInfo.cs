namespace Syncfusion.CAB.WinForms.SmartPartInfos
{
    using System.Drawing.Design;
    using System.ComponentModel;
    using System.Windows.Forms.Design;
    using System.Windows.Forms;
    using System.ComponentModel.Design;
    using System.Windows.Forms.VisualStyles;
    using Syncfusion.Windows.Forms.Tools;
    using Syncfusion.Windows.Forms;
    using Microsoft.Practices.CompositeUI.SmartParts;
    using Microsoft.Practices.CompositeUI;
    using CaptionButton = Syncfusion.Windows.Forms.Tools.CaptionButton;

    public class DockingSmartPartInfo : SmartPartInfo
    {
        /// <summary>
        /// New-ing an enum yields its zero value. That zero value is the default the
        /// ShouldSerialize methods below test against with new DockLabelAlignmentStyle() and new
        /// DockingStyle().
        /// </summary>
        private DockLabelAlignmentStyle _labelAlignment = new DockLabelAlignmentStyle();
        private DockingStyle _dockStyle = new DockingStyle();
        /// <summary>
        /// Bottom is the tab alignment default. ShouldSerializeDockTabAlignmentStyle and
        /// ResetDockTabAlignmentStyle both use this same value.
        /// </summary>
        private DockTabAlignmentStyle dockTabAlignmentStyle = DockTabAlignmentStyle.Bottom;
        /// <summary>
        /// A null parent name means no parent was named. ShouldSerializeParentName only writes
        /// non-null names, so an empty string is still serialized.
        /// </summary>
        private string parentName = null;
        private bool autoHideOnLoad = false;
        private bool m_FloatOnLoad = false;

        public DockingSmartPartInfo()
        {

        }

        public DockingSmartPartInfo(string title, string description) : base(title, description)
        {

        }

        /// <summary>
        /// This chains to the title and description constructor first, then overrides the two
        /// layout defaults. Both passed values replace the enum zero values set by the field
        /// initializers.
        /// </summary>
        public DockingSmartPartInfo(string title, string description, DockLabelAlignmentStyle dockLabelAlignment, DockingStyle dockStyle)
            : this(title, description)
        {
            _labelAlignment = dockLabelAlignment;
            _dockStyle = dockStyle;
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the label alignment of the view.
        /// </summary>
        /// <value>The label alignment of the view.</value>
        [Category("Layout")]
        public DockLabelAlignmentStyle LabelAlignment
        {
            get
            {
                return this._labelAlignment;
            }
            set
            {
                this._labelAlignment = value;
            }
        }
        /// <summary>
        /// Determines whether the label property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeLabelAlignment()
        {
            // The value is serialized whenever it differs from the enum's zero value, which is the
            // initial value of the field.
            return this._labelAlignment != new DockLabelAlignmentStyle();
        }
        /// <summary>
        /// Resets the LabelAlignment property to its default value.
        /// </summary>

        protected void ResetLabelAlignment()
        {
            this._labelAlignment = DockLabelAlignmentStyle.Top;
        }

        /// <summary>
        /// Gets or sets the Dock Style of the view.
        /// </summary>
        /// <value>The Dock Style of the view.</value>
        [Category("Layout")]
        public DockingStyle DockStyle
        {
            get
            {
                return this._dockStyle;
            }
            set
            {
                this._dockStyle = value;
            }

        }
        /// <summary>
        /// Determines whether the DockStyle property should be serialized.
        /// </summary>

        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeDockStyle()
        {
            // The enum's zero value is the default. ResetDockStyle restores exactly that value, so
            // ShouldSerializeDockStyle is false right after a reset.
            return this._dockStyle != new DockingStyle();
        }
        /// <summary>
        /// Resets the DockStyle property to its default value.
        /// </summary>
        protected void ResetDockStyle()
        {
            this._dockStyle = new DockingStyle();
        }

        /// <summary>
        /// Gets or sets the DockTabAlignmentStyle of the view.
        /// </summary>
        /// <value>The DockTabAlignmentStyle of the view.</value>
        [Category("Layout")]
        public DockTabAlignmentStyle DockTabAlignmentStyle
        {
            get
            {
                return this.dockTabAlignmentStyle;
            }
            set
            {
                this.dockTabAlignmentStyle = value;
            }

        }
        /// <summary>
        /// Determines whether the DockTabAlignmentStyle property should be serialized.

        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeDockTabAlignmentStyle()
        {
            return this.dockTabAlignmentStyle != DockTabAlignmentStyle.Bottom;
        }
        /// <summary>
        /// Resets the DockTabAlignmentStyle property to its default value.
        /// </summary>
        protected void ResetDockTabAlignmentStyle()
        {
            this.dockTabAlignmentStyle = DockTabAlignmentStyle.Bottom;
        }


        /// <summary>
        /// Gets or sets the parent of the view.
        /// </summary>
        /// <value>The Parent of the view.</value>
        public string ParentName
        {
            get
            {
                return this.parentName;
            }
            set
            {
                this.parentName = value;
            }
        }
        /// <summary>
        /// Determines whether the Parent property should be serialized.

        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeParentName()
        {
            return this.parentName != null;
        }
        /// <summary>
        /// Resets the parent property to its default value.
        /// </summary>
        protected void ResetParentName()
        {
            this.parentName = null;
        }
        /// <summary>
        /// Gets or sets the autohide value of the view.
        /// </summary>
        /// <value>The autohide of the view.</value>
        [Category("Layout")]
        public bool AutoHideOnLoad
        {
            get
            {
                return this.autoHideOnLoad;
            }
            set
            {
                this.autoHideOnLoad = value;
            }
        }
        /// <summary>
        /// Determines whether the autohide property should be serialized.

        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeAutoHideOnLoad()
        {
            return this.autoHideOnLoad;
        }
        /// <summary>
        /// Resets the autohide property to its default value.
        /// </summary>
        protected void ResetAutoHideOnLoad()
        {
            this.autoHideOnLoad = false;
        }

        /// <summary>
        /// Gets or sets the FloatOnLoad property.
        /// </summary>
        /// <value>FloatOnLoad value of the view.</value>
        [Category("Layout")]
        public bool FloatOnLoad
        {
            get
            {
                return this.m_FloatOnLoad;
            }
            set
            {
                this.m_FloatOnLoad = value;
            }
        }
        /// <summary>
        /// Determines whether the FloatOnLoad property should be serialized.

        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeFloatOnLoad()
        {
            return this.m_FloatOnLoad;
        }
        /// <summary>
        /// Resets the FloatOnLoad property to its default value.
        /// </summary>
        protected void ResetFloatOnLoad()
        {
            this.m_FloatOnLoad = false;
        }

        /// <summary>
        /// Height and width have no initializers and so start at 0. The value 0 means no explicit
        /// size and is never serialized.
        /// </summary>
        private int height;
        /// <summary>
        /// Gets or sets the Height property.
        /// </summary>
        /// <value>Height value of the view.</value>
        [Category("Layout")]
        public int Height
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
            }
        }
        /// <summary>
        /// Determines whether the Height property should be serialized.

        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeHeight()
        {
            return this.height != 0;
        }
        /// <summary>
        /// Resets the Height property to its default value.
        /// </summary>
        protected void ResetHeight()
        {
            this.height = 0;
        }
                
        private int width;
        /// <summary>
        /// Gets or sets the Width property.
        /// </summary>
        /// <value>Width value of the view.</value>
        [Category("Layout")]
        public int Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }
        /// <summary>
        /// Determines whether the Width property should be serialized.

        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeWidth()
        {
            return this.width != 0;
        }
        /// <summary>
        /// Resets the Width property to its default value.
        /// </summary>
        protected void ResetWidth()
        {
            this.width = 0;
        }
        /// <summary>
        /// Image index 0 is treated as the default and is not written, so an explicit index of 0
        /// cannot be told apart from an unset one.
        /// </summary>
        private int m_ImageIndex = 0;
        /// <summary>
        /// Gets or sets ImageIndex property.
        /// </summary>
        /// <value>ImageIndex of the view.</value>
        public int ImageIndex
        {
            get
            {
                return this.m_ImageIndex;
            }
            set
            {
                this.m_ImageIndex = value;
            }
        }
        /// <summary>
        /// Determines whether the ImageIndex property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeImageIndex()
        {
            return this.m_ImageIndex != 0;
        }
        /// <summary>
        /// Resets the ImageIndex property to its default value.
        /// </summary>
        protected void ResetImageIndex()
        {
            this.m_ImageIndex = 0;
        }

        /// <summary>
        /// Null means no caption buttons are configured. Any array, including an empty one, is
        /// serialized.
        /// </summary>
        private CaptionButtonInfo[] m_CaptionButtonInfo = null;
        /// <summary>
        /// Gets or sets CaptionButtonInfo property.
        /// </summary>
        /// <value>Dock CaptionButtons of the view.</value>
        public CaptionButtonInfo[] CaptionButtonInfo
        {
            get
            {
                return this.m_CaptionButtonInfo;
            }
            set
            {
                this.m_CaptionButtonInfo = value;
            }
        }
        /// <summary>
        /// Determines whether the CaptionButtonInfo property should be serialized.
        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeCaptionButtonInfo()
        {
            return this.m_CaptionButtonInfo != null;
        }
        /// <summary>
        /// Resets the CaptionButtonInfo property to its default value.
        /// </summary>
        protected void ResetCaptionButtonInfo()
        {
            this.m_CaptionButtonInfo = null;
        }

        /// <summary>
        /// The nullable type lets null mean "not specified" rather than forcing one particular
        /// VisualStyle. Only a value that has been set is serialized.
        /// </summary>
        private VisualStyle? m_VisualStyle;
        /// <summary>
        /// Gets or sets the VisualStyle property.
        /// </summary>
        /// <value>VisualStyle for the view.</value>
        [Category("Layout")]
        public VisualStyle? VisualStyle
        {
            get
            {
                return this.m_VisualStyle;
            }
            set
            {
                this.m_VisualStyle = value;
            }
        }
        /// <summary>
        /// Determines whether the VisualStyle property should be serialized.

        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeVisualStyle()
        {
            return this.m_VisualStyle.HasValue;
        }
        /// <summary>
        /// Resets the VisualStyle property to its default value.
        /// </summary>
        protected void ResetVisualStyle()
        {
            this.m_VisualStyle = null;
        }


        /// <summary>
        /// As with VisualStyle, null means not specified. ShouldSerializeOffice2007Theme checks
        /// HasValue and ignores the DefaultValue attribute, so any assigned theme is written,
        /// including the one named in the attribute.
        /// </summary>
        private Office2007Theme? m_Office2007Theme;
        /// <summary>
        /// Gets or sets the Office2007Theme property.
        /// </summary>
        /// <value>Office2007Theme for the view.</value>
        [Category("Layout")]
        [DefaultValue(Office2007ColorScheme.Blue)]
        public Office2007Theme? Office2007Theme
        {
            get
            {
                return this.m_Office2007Theme;
            }
            set
            {
                this.m_Office2007Theme = value;
            }
        }
        /// <summary>
        /// Determines whether the Office2007Theme property should be serialized.

        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeOffice2007Theme()
        {
            return this.m_Office2007Theme.HasValue;
        }
        /// <summary>
        /// Resets the Office2007Theme property to its default value.
        /// </summary>
        protected void ResetOffice2007Theme()
        {
            this.m_Office2007Theme = null;
        }

        private bool m_DragCancel = false;
        /// <summary>
        /// Gets or sets DragCancel property.
        /// </summary>
        /// <value>DragCancel property for the view.</value>
        [Category("Layout")]
        [DefaultValue(false)]
        public bool DragCancel
        {
            get
            {
                return this.m_DragCancel;
            }
            set
            {
                this.m_DragCancel = value;
            }
        }
        /// <summary>
        /// Determines whether the DragCancel property should be serialized.

        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeDragCancel()
        {
            return this.m_DragCancel;
        }
        /// <summary>
        /// Resets the DragCancel property to its default value.
        /// </summary>
        protected void ResetDragCancel()
        {
            this.m_DragCancel = false;
        }

        private bool m_FreezeResizing = false;
        /// <summary>
        /// Gets or sets FreezeResizing property.
        /// </summary>
        /// <value>FreezeResizing property for the view.</value>
        [Category("Layout")]
        [DefaultValue(false)]
        public bool FreezeResizing
        {
            get
            {
                return this.m_FreezeResizing;
            }
            set
            {
                this.m_FreezeResizing = value;
            }
        }
        /// <summary>
        /// Determines whether the FreezeResizing property should be serialized.

        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeFreezeResizing()
        {
            return this.m_FreezeResizing;
        }
        /// <summary>
        /// Resets the FreezeResizing property to its default value.
        /// </summary>
        protected void ResetFreezeResizing()
        {
            this.m_FreezeResizing = false;
        }

        /// <summary>
        /// The remaining flags default to false and are serialized only when true.
        /// </summary>
        private bool isMDIChild = false;
        /// <summary>
        /// Gets or sets the IsMDIChild property.
        /// </summary>
        /// <value>IsMDIChild property for the view.</value>
        public bool IsMDIChild
        {
            get
            {
                return this.isMDIChild;
            }
            set
            {
                this.isMDIChild = value;
            }
        }
        /// <summary>
        /// Determines whether the IsMDIChild property should be serialized.

        /// </summary>
        /// <returns>True if the property should be serialized, false otherwise.</returns>
        protected bool ShouldSerializeIsMDIChild()
        {
            return this.isMDIChild;
        }
        /// <summary>
        /// Resets the IsMDIChild property to its default value.
        /// </summary>
        protected void ResetIsMDIChild()
        {
            this.isMDIChild = false;
        }

        #region Hides the properties
        protected bool ShouldSerializeDescription()
        {
            return this.Description != string.Empty;
        }

        protected void ResetDescription()
        {
            this.Description = string.Empty;
        }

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

    /// <summary>
    /// An immutable pair. Both values are fixed in the constructor, and the properties have no
    /// setters. To change a button, replace the whole CaptionButtonInfo element in the array.
    /// </summary>
    public class CaptionButtonInfo
    {
        private bool m_UseCaptionButton;
        private CaptionButton m_CaptionButton;
        public bool UseCaptionButton
        {
            get
            {
                return this.m_UseCaptionButton;
            }
        }
        protected bool ShouldSerializeUseCaptionButton()
        {
            return this.m_UseCaptionButton;
        }
        public CaptionButton CaptionButton
        {
            get
            {
                return this.m_CaptionButton;
            }
        }
        protected bool ShouldSerializeCaptionButton()
        {
            // A null button is left out of serialization, while UseCaptionButton is written only
            // when true.
            return this.m_CaptionButton != null;
        }
        public CaptionButtonInfo(bool useCaptionButton, CaptionButton captionButton)
        {
            this.m_UseCaptionButton = useCaptionButton;
            this.m_CaptionButton = captionButton;
        }
    }
}

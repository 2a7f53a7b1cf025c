using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using System.ComponentModel;
using Syncfusion.Windows.Forms;

namespace Syncfusion.CAB.WinForms.SmartPartInfos
{
    /// <summary>
    /// Defines the appearance and other characteristics of a XPStyle smart part.
    /// </summary>
    public class XPTaskPaneSmartPartInfo : SmartPartInfo
    {

        #region Fields

        /// <summary>
        /// End is the default; it matches the DefaultValue attribute and the ShouldSerialize
        /// method.
        /// </summary>
        private TaskPagePosition m_Position = TaskPagePosition.End;
        /// <summary>
        /// Null means "not set", so only explicitly chosen styles are serialized.
        /// </summary>
        private VisualStyle? m_VisualStyle;

        private Syncfusion.Windows.Forms.Office2007Theme? m_office2007Theme;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance  of the XPTaskPaneSmartPartInfo class.
        /// </summary>
        public XPTaskPaneSmartPartInfo()
        {
        }

        /// <summary>
        /// Initializes a new instance of the XPTaskPaneSmartPartInfo class by a title.
        /// </summary>
        /// <param name="title">The title that appears in the navigation component for the item.</param>
        public XPTaskPaneSmartPartInfo(string title)
        {
            Title = title;
        }



        #endregion

        #region Properties
        #region Public Properties

        /// <summary>
        /// Gets or sets the task page postion .
        /// </summary>
        [Category("Position"), DefaultValue(TaskPagePosition.End)]
        public TaskPagePosition TaskPagePosition
        {
            get { return this.m_Position; }
            set { this.m_Position = value; }
        }
        /// <summary>
        /// Designer serialization writes the position only when it differs from End.
        /// </summary>
        protected bool ShouldSerializeTaskPagePosition()
        {
            return this.m_Position != TaskPagePosition.End;
        }
        /// <summary>
        /// Resets the task page position to End.
        /// </summary>
        protected void ResetTaskPagePosition()
        {
            this.m_Position = TaskPagePosition.End;
        }
        /// <summary>
        /// Gets or sets the VisualStyle .
        /// </summary>
        [Category("Appearance")]
        public VisualStyle? VisualStyle
        {
            get { return this.m_VisualStyle; }
            set { this.m_VisualStyle = value; }
        }
        protected bool ShouldSerializeVisualStyle()
        {
            return this.m_VisualStyle != null;
        }
        protected void ResetVisualStyle()
        {
            this.m_VisualStyle = null;
        }

        /// <summary>
        /// Gets or sets the Office2007ColorScheme .
        /// </summary>
        [Category("Appearance")]
        public Office2007Theme? Office2007ColorScheme
        {
            get { return this.m_office2007Theme; }
            set { this.m_office2007Theme = value; }
        }
         protected bool ShouldSerializeOffice2007ColorScheme()
        {
            return this.m_office2007Theme != null;
        }
        protected void ResetOffice2007ColorScheme()
        {
            this.m_office2007Theme = null;
        }

        /// <summary>
        /// An empty description or title is treated as the default and is not serialized.
        /// </summary>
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
}

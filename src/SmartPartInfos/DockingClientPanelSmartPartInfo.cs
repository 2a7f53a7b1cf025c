using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.SmartParts;
using System.ComponentModel;
using System.Drawing;

namespace Syncfusion.CAB.WinForms.SmartPartInfos
{
    /// <summary>
    /// Defines the appearance and other characteristics of a Split view.
    /// </summary>
    public class DockingClientPanelSmartPartInfo : SmartPartInfo
    {
        
        /// <summary>
        /// Color.Empty marks a color as unset; only set colors are serialized and applied.
        /// </summary>
        private Color m_bgColor = Color.Empty;
        private Color m_fgColor = Color.Empty;
 
        /// <summary>
        /// Initializes a new instance  of the DockingClientPanelSmartPartInfo class.
        /// </summary>
        public DockingClientPanelSmartPartInfo() : base() 
        {
        }



        #region Public Properties

        /// <summary>
        /// Gets or sets the Background color .
        /// </summary>
        public Color BGColor
        {
            get { return this.m_bgColor; }
            set { this.m_bgColor = value; }
        }
        protected bool ShouldSerializeBGColor()
        {
            return this.m_bgColor != Color.Empty;
        }

        protected void ResetBGColor()
        {
            this.m_bgColor = Color.Empty;
        }

        /// <summary>
        /// Gets or sets the Fore color .
        /// </summary>
        public Color FGColor
        {
            get { return this.m_fgColor; }
            set { this.m_fgColor = value; }
        }
        protected bool ShouldSerializeFGColor()
        {
            return this.m_fgColor != Color.Empty;
        }

        protected void ResetFGColor()
        {
            this.m_fgColor = Color.Empty;
        }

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
    }
}

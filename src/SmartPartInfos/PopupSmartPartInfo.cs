/*
 * Stores optional foreground and background colors alongside the inherited smart part metadata.
 * Each property has a ShouldSerialize/Reset pair, matched by name under the designer convention,
 * so only values that differ from their defaults are persisted. Color.Empty marks a color as
 * unset.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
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
    public class PopupSmartPartInfo : SmartPartInfo
	{

        #region Fields

        /// <summary>
        /// Color.Empty means no background color was chosen, and the ShouldSerialize and Reset
        /// methods for both colors treat it as the default.
        /// </summary>
        Color m_bgColor = Color.Empty;
        Color m_fgColor = Color.Empty;
        #endregion

        #region Properties

        public Color BGColor
        {
            get { return m_bgColor; }
            set { m_bgColor = value; }
        }
        protected bool ShouldSerializeBGColor() { return m_bgColor != Color.Empty; }
        protected void ResetBGColor() { m_bgColor = Color.Empty; }

        public Color FGColor
        {
            get { return m_fgColor; }
            set { m_fgColor = value; }
        }
        protected bool ShouldSerializeFGColor() { return m_fgColor != Color.Empty; }
        protected void ResetFGColor() { m_fgColor = Color.Empty; }

        /// <summary>
        /// A null Description is not equal to string.Empty, so it counts as set and would be
        /// serialized, while Reset stores the empty string rather than null.
        /// </summary>
        protected new bool ShouldSerializeDescription() { return Description != string.Empty; }
        protected new void ResetDescription() { Description = string.Empty; }

        protected new bool ShouldSerializeTitle() { return Title != string.Empty; }
        protected new void ResetTitle() { Title = string.Empty; }

        #endregion

    }
}

using Microsoft.Practices.CompositeUI.SmartParts;

namespace Syncfusion.CAB.WinForms.SmartPartInfos
{
    /// <summary>
    /// PanelSide values.
    /// </summary>
    public enum PanelSide
    {
        /// <summary>
        /// The PanelSide to use on the left.
        /// </summary>
        Left,

        /// <summary>
        /// The PanelSide to use on the right.
        /// </summary>
        Right
    }
}

namespace Syncfusion.CAB.WinForms.SmartPartInfos
{
    using System;
    using Microsoft.Practices.CompositeUI.SmartParts;
    using System.Windows.Forms;

    /// <summary>
    /// Enum to specify tab page position in the tab control.
    /// </summary>
    public enum TabPosition
    {
        /// <summary>
        /// Position the tab page in the beginning of the tab control.
        /// </summary>
        Beginning,

        /// <summary>
        /// Position the tab page in the end of the tab control.
        /// </summary>
        End
    }
}

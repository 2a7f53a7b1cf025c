namespace Syncfusion.CAB.WinForms.SmartPartInfos
{
    using System;
    using Microsoft.Practices.CompositeUI.SmartParts;
    using System.Windows.Forms;

    /// <summary>
    /// Enum to specify task page position in the task panel.
    /// </summary>
    public enum TaskPagePosition
    {
        /// <summary>
        /// Position the task page in the beginning of the task panel.
        /// </summary>
        Beginning,

        /// <summary>
        /// Position the task page in the end of the task panel.
        /// </summary>
        End
    }
}

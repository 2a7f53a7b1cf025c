using Microsoft.Practices.CompositeUI.UIElements;
using Syncfusion.Windows.Forms.Tools;

namespace Syncfusion.CAB.WinForms.UIElements
{
    /// <summary>
	/// Represents an adapter for a <see cref="TreeNodeAdv"/>.
	/// </summary>
	public class TreeNodeAdvUIAdapter : TreeNodeAdvCollectionUIAdapter
	{
        /// <summary>
        /// The node's TreeView must already be set, or the base constructor's null check throws.
        /// </summary>
        public TreeNodeAdvUIAdapter(TreeNodeAdv treeNodeAdv)
            : base(treeNodeAdv.TreeView, treeNodeAdv)
        {
        }
	}
}

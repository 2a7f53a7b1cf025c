/*
 * Adapts a parent TreeNodeAdv so that UI elements registered through the adapter are added to and
 * removed from that node's child collection. The TreeViewAdv passed to the constructor is kept for
 * subclasses through the protected TreeViewAdv property. Add and Remove touch only the parent
 * node.
 */
using Microsoft.Practices.CompositeUI.UIElements;
using Microsoft.Practices.CompositeUI.Utility;
using Syncfusion.Windows.Forms.Tools;

namespace Syncfusion.CAB.WinForms.UIElements
{
    /// <summary>
	/// Represents an adapter that adds new node to TreeViewAdv node.
	/// </summary>
    public class TreeNodeAdvCollectionUIAdapter : UIElementAdapter<TreeNodeAdv>
    {
        private TreeViewAdv treeViewAdv;
        private TreeNodeAdv treeNodeAdv;

        public TreeNodeAdvCollectionUIAdapter(TreeViewAdv treeViewAdv, TreeNodeAdv treeNodeAdv)
        {
            // Both references are required, and a null for either is rejected before any field is
            // set.
            Guard.ArgumentNotNull(treeViewAdv, "treeViewAdv");
            Guard.ArgumentNotNull(treeNodeAdv, "treeNodeAdv");

            this.treeViewAdv = treeViewAdv;
            this.treeNodeAdv = treeNodeAdv;
        }

        /// <summary>
        /// Returns the same node it received, after adding it to the parent's Nodes.
        /// </summary>
        protected override TreeNodeAdv Add(TreeNodeAdv uiElement)
        {
            Guard.ArgumentNotNull(uiElement, "uiElement");

            treeNodeAdv.Nodes.Add(uiElement);
            return uiElement;
        }

        protected override void Remove(TreeNodeAdv uiElement)
        {
            // Null is rejected before the parent's Nodes collection is touched.
            Guard.ArgumentNotNull(uiElement, "uiElement");

            treeNodeAdv.Nodes.Remove(uiElement);
        }

        protected TreeViewAdv TreeViewAdv
        {
            get { return this.treeViewAdv; }
        }
        
    }
}

using System.Windows.Forms;

namespace Garverio.Mobile.UserInterface
{
    /// <summary>
    /// TreeView that raises NodeMouseClick with the Garverio event arguments (the Compact Framework
    /// TreeView has no NodeMouseClick).
    /// </summary>
    public class EnhancedTreeView : TreeView
    {
        public new event TreeNodeMouseClickEventHandler NodeMouseClick;

        protected override void OnNodeMouseClick(System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            if (NodeMouseClick != null)
                NodeMouseClick(this, new TreeNodeMouseClickEventArgs(e.Node, e.Button, e.Clicks, e.X, e.Y));
        }
    }
}

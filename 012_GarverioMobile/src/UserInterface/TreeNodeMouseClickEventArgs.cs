/*
 * Provides mouse-event data that also names a tree node, extending MouseEventArgs with a settable
 * Node.
 */
namespace Garverio.Mobile.UserInterface
{
    using System.Windows.Forms;

    /// <devdoc>
    ///    <para>Provides data for a mouse click on a <see cref='System.Windows.Forms.TreeNode'/>.</para>
    /// </devdoc>
    public class TreeNodeMouseClickEventArgs : MouseEventArgs
    {

		private TreeNode nodeValue;

		/// <devdoc>
		/// <para>Initializes a new instance of the <see cref='TreeNodeMouseClickEventArgs'/> class.</para>
		/// </devdoc>
		public TreeNodeMouseClickEventArgs(TreeNode node, MouseButtons button, int clicks, int x, int y) : base(button, clicks, x, y, 0)
		{
			// The base receives a wheel delta of 0, so Delta is always 0 for these arguments.
			nodeValue = node;

		}

		/// <devdoc>
		///     The node that was clicked.
		/// </devdoc>
		public TreeNode Node
		{
			get
			{
				return nodeValue;
			}
			set
			{
				   nodeValue = value;
			}
		}

		/// <devdoc>
		///     <para>Converts the node text, button, X and Y values to <see langword='String'/> and displays 
		///       them.</para>
		/// </devdoc>
		public override string ToString()
		{
			// Node must be set, since reading Text from a null node throws NullReferenceException.
			return string.Format("TreeNodeMouseClickEventArgs\r\n\tNode: {0}\r\n\tButton: {1}\r\n\tX: {2}\r\n\tY: {3}", 
				nodeValue.Text, 
				this.Button.ToString(), 
				this.X, 
				this.Y);
		}
	}
}

/*
 * Handler signature for a change of the focused tree node.
 */
namespace ZenmeMex.Common
{
    public delegate void FocusedTreeNodeChangedEventHandler(object sender, FocusedTreeNodeChangedEventArgs e);
}

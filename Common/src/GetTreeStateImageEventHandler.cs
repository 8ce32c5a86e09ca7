/*
 * Handler signature for requesting a tree node's state image.
 */
namespace ZenmeMex.Common
{
    public delegate void GetTreeStateImageEventHandler(object sender, GetTreeStateImageEventArgs e);
}

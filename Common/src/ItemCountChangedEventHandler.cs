/*
 * Handler signature for notifications that the item count changed.
 */
namespace ZenmeMex.Common
{
    public delegate void ItemCountChangedEventHandler(object sender, ItemCountChangedEventArgs e);
}

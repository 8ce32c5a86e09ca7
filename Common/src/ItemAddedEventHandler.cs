/*
 * Handler signature for item-added notifications that carry ItemAddedArgs.
 */
namespace ZenmeMex.Common
{
    public delegate void ItemAddedEventHandler(object sender, ItemAddedArgs e);
}

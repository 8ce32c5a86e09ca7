/*
 * Lists two add modes for items: AddItem is 0 and SubItem is 1.
 */
namespace ZenmeMex.Common
{
    public enum AddItemAction
    {
        AddItem = 0,
        SubItem = 1
    }
}

/*
 * Placement of the size grip: Default, Left or Right.
 */
namespace ZenmeMex.Common
{
    public enum PopupContainerFormSizeGripPosition
    {
        Default = 0,
        Left    = 1,
        Right   = 2
    }
}

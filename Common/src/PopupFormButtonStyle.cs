/*
 * Popup form buttons: a close button, OK and Cancel, or none.
 */
namespace ZenmeMex.Common
{
    public enum PopupFormButtonStyle
    {
        CloseButton  = 0,
        OkCancelButton = 1,
        None = 2
    }
}

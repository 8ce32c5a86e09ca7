/*
 * Handler signature for the before-click event, which carries PopupButtonClickEventArgs.
 */
namespace ZenmeMex.Common
{
    public delegate void BeforePopupButtonClickEventHandler(object sender, PopupButtonClickEventArgs e);
}

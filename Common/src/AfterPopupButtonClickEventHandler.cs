/*
 * Handler signature for the after-click event, which carries a click result.
 */
namespace ZenmeMex.Common
{
    public delegate void AfterPopupButtonClickEventHandler(object sender, PopupButtonClickResultEventArgs e);
}

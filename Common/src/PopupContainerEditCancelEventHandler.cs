/*
 * Handler signature for cancelable popup container edit events.
 */
namespace ZenmeMex.Common
{
    public delegate void PopupContainerEditCancelEventHandler(object sender, PopupContainerEditCancelEventArgs e);
}

/*
 * Handler signature for custom head button events.
 */
namespace ZenmeMex.Common
{
    public delegate void CustomHeadButtonEventHandler(object sender, CustomHeadButtonEventArgs e);
}

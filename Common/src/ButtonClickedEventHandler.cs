/*
 * Handler signature for button clicks that carry ButtonClickedEventArgs.
 */
namespace ZenmeMex.Common
{
    public delegate void ButtonClickedEventHandler(object sender, ButtonClickedEventArgs e);
}

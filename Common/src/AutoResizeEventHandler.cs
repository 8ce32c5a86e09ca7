/*
 * Handler signature for auto-resize notifications that carry AutoResizeEventArgs.
 */
namespace ZenmeMex.Common
{
    public delegate void AutoResizeEventHandler(object sender, AutoResizeEventArgs e);
}

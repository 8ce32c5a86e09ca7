/*
 * Void delegate signature for selection-change events carrying SelectionChangedArgs.
 */
namespace ZenmeMex.Common
{
    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedArgs e);
}

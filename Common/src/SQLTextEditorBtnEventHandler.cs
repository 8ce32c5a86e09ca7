/*
 * Parameterless void delegate for SQL text editor button events.
 */
namespace ZenmeMex.Common
{
    public delegate void SQLTextEditorBtnEventHandler();
}

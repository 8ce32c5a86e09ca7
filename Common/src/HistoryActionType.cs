/*
 * History entry kinds: a focus change or a list change.
 */
namespace ZenmeMex.Common
{
    public enum HistoryActionType
    {
        ChangeFocus = 0,
        ChangeList  = 1
    }
}

/*
 * Unlike the other handlers, this takes no sender, only a row handle, a column index and an action
 * name.
 */
namespace ZenmeMex.Common
{
    public delegate void QA_FireActionEventHandler(int aRowHandle, int aColumnIndex, string aAction);
}

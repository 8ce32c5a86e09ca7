/*
 * Lists the actions a link can trigger; Unknow is zero, so an unset field holds it.
 */
namespace ZenmeMex.SQLSvr.Business.Common
{
    public enum HtmlLinkActions
    {
        Unknow = 0,
        SelectOperation,
        ExcludingDeleted,
        ExcludingInserted,
        SelectOperCount,
        SelectObjCount,
        SelectEstRows,
        SelectEstRowsAvgRowsSize,
        NestedLoopsEstRows,
    }
}

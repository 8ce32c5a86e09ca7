/*
 * Actions a UI takes on lab sessions and scenarios, with None first.
 */
namespace ZenmeMex.SQLSvr.Common
{
    public enum TLabSessionAndScenarioUIAction
    {
        None, Add, Load, Delete, Modify, Clear,
        ClearAllRecords, ClearFirstRecord,
        View,
    }
}

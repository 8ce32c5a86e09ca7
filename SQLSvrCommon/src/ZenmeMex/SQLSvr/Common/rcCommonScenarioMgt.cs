/*
 * Declares two plain enums: BindVarOwnerIDType and three-state EnumIdxAdvOptionState.
 */
namespace ZenmeMex.SQLSvr.Common
{
    public enum BindVarOwnerIDType
    {
        ScenarioID,
        TempTableID
    }

    public enum EnumIdxAdvOptionState
    {
        NONE,
        ON,
        OFF
    }
}

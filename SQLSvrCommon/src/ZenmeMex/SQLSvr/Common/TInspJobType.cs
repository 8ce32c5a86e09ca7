/*
 * Inspection job kinds: Snapshot or Monitor, with NotAssigned as the default.
 */
namespace ZenmeMex.SQLSvr.Common
{
    public enum TInspJobType
    {
        NotAssigned,
        Snapshot,
        Monitor
    }
}

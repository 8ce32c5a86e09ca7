/*
 * Inspection job states; NOTAssigned is -1, so Blank, at value 0, is the default.
 */
namespace ZenmeMex.SQLSvr.Common
{
    public enum TInspJobStatus
    {
        NOTAssigned = -1,
        Blank = 0,
        WaitingForInspect,
        Inspecting,
        Error,
        Aborted,
        Completed,
        PreparingSQL,
        Terminating,
        InQuenetoInspect,
    }
}

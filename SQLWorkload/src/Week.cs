/*
 * Two enums of scheduling choices. None comes first, so it is the value 0 that a default field of
 * either type holds.
 */
namespace ZenmeMex.SQLWorkload
{
    public enum Week
    {
        None,
        First,
        Second,
        Third,
        Fourth,
        Last
    }

    public enum WindowsScheduleMode
    {
        None,
        Daily,
        Weekly,
        Monthly,
        Once,
        Startup,
        Logon,
        Idle,
        // Used by Optimize Indexes (017).
        SqlProfilerOverride,
    }
}

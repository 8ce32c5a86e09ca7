namespace ZenmeMex.Common
{
    /// <summary>
    /// None is 4, not zero, so an unassigned field holds Rewrite rather than None.
    /// </summary>
    public enum LabModeInPlan
    {
        Rewrite         = 0,
        PlanControl     = 1,
        PlanExplorer    = 2,
        CustomTestRun   = 3,
        None            = 4
    }
}

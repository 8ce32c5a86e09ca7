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
        None            = 4,
        // Named by ucExplainPlan.SetLabModeForPanelMessage; no member above stands for them.
        Rewriter        = 5,
        SQLAdvisor      = 6,
        Rewriter1       = 7
    }
}

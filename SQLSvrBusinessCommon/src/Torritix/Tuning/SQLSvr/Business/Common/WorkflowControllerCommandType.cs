namespace Torritix.Tuning.SQLSvr.Business.Common
{
    /// <summary>
    /// Define Command type in Workflow Controller
    /// </summary>
    public enum WorkflowControllerCommandType
    {
        /// <summary>
        /// Initial state
        /// </summary>
        None,

        /// <summary>
        /// terminate Workflow controller
        /// </summary>
        Program_Terminate,

        /// <summary>
        /// Set InQueueExecution
        /// </summary>
        Program_Check_Working,

        /// <summary>
        /// Check if setting is modified
        /// </summary>
        Program_Check_Modified,

        /// <summary>
        /// Update the setting from main client
        /// </summary>
        Program_UpdateCS_Setting,

        /// <summary>
        /// Open Optimizer Only
        /// </summary>
        OpenOptimizeSQLOnly,

        /// <summary>
        /// Send To Lab
        /// </summary>
        SendToLab,

        /// <summary>
        /// Send to SQL Rewrite
        /// </summary>
        SendToLabRewrite,

        /// <summary>
        /// Plan Control
        /// </summary>
        SendToLabPlanControl,

        /// <summary>
        /// Optimize SQL In SQL Rewrite From Scanner
        /// </summary>
        OptimizeSQLInSQLRewriteFromScanner,

        /// <summary>
        /// Optimize SQL In SQL Rewrite From Optimize Indexes
        /// </summary>
        OptimizeSQLInSQLRewriteFromOptimizeIndexes,

        /// <summary>
        /// Optimize SQL In SQL Rewrite From FindSQL
        /// </summary>
        OptimizeSQLInSQLRewriteFromFindSQL,

        /// <summary>
        /// Optimize SQL In SQL Rewrite From ManagePlanGuides
        /// </summary>
        OptimizeSQLInSQLRewriteFromManagePlanGuides,

        /// <summary>
        /// Optimize SQL In Plan Control From Scanner
        /// </summary>
        OptimizeSQLInPlanControlFromScanner,

        /// <summary>
        /// Optimize SQL In Plan Control From Optimize Indexes
        /// </summary>
        OptimizeSQLInPlanControlFromOptimizeIndexes,

        /// <summary>
        /// Optimize SQL In Plan Control From FindSQL
        /// </summary>
        OptimizeSQLInPlanControlFromFindSQL,

        /// <summary>
        /// Optimize SQL In Plan Control From ManagePlanGuides
        /// </summary>
        OptimizeSQLInPlanControlFromManagePlanGuides,

        /// <summary>
        /// Optimize Indexes From Outside
        /// </summary>
        OptimizeIndexesFromOutside,

        /// <summary>
        /// Optimize Indexes From Scanner
        /// </summary>
        OptimizeIndexesFromScanner,

        /// <summary>
        /// Optimize Indexes From FindSQL
        /// </summary>
        OptimizeIndexesFromFindSQL,

        /// <summary>
        /// Manage PlanGuides From OptimizeSQL
        /// </summary>
        ManagePlanGuidesFromOptimizeSQL,

        /// <summary>
        /// OpenPreferencesWindow_QueueExeCriteria
        /// </summary>
        OpenPreferencesWindow_QueueExeCriteria,

        /// <summary>
        /// OpenPreferencesWindow_OptimizeOptimizeIL
        /// </summary>
        OpenPreferencesWindow_OptimizeOptimizeIL,

        /// <summary>
        /// OpenPreferencesWindow_OptimizeIndexIL
        /// </summary>
        OpenPreferencesWindow_OptimizeIndexIL,

        /// <summary>
        /// OpenPreferencesWindow_OptimizePlanControlIL
        /// </summary>
        OpenPreferencesWindow_OptimizePlanControlIL,

        /// <summary>
        /// OpenPreferencesWindow_ParameterizedPlanControl
        /// </summary>
        OpenPreferencesWindow_ParameterizedPlanControl,

        /// <summary>
        /// GlobalSearch
        /// </summary>
        GlobalSearch,

        /// <summary>
        /// GotoSQLOptimizerCommunity
        /// </summary>
        GotoSQLOptimizerCommunity,
        
        /// <summary>
        /// GotoToadWorld
        /// </summary>
        GotoToadWorld
    }
}

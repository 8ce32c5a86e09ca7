/*
 * Declares an enum whose members carry no explicit values, so C# numbers them from zero in
 * declaration order and each member's integer value depends only on its position in the list.
 */
using System;

namespace ZenmeMex.Common.DebugLog
{
    #region LogCategory Enum
    /// <summary>
    /// Inserting or reordering members shifts the integer value of every member after the change,
    /// while appending at the end keeps all existing values the same.
    /// </summary>
    public enum LogCategory
    {
        /// <summary>
        /// As the first member this has value 0.
        /// </summary>
        OutlineManagerController,
        OutlineManagerUserControl,
        OutlineManagerEng,
        SQLabController,
        SQLabUserControl,
        SQLabEng,
        CrossIdxController,
        CrossIdxUserControl,
        CrossIdxEng,
        /// <summary>
        /// Main is the tenth member, so it has value 9.
        /// </summary>
        Main,        
        ConnectionProfile,
        ConnectionManager,
        ConnectionEngine,
        DBAccessHelper,
        GroupManager,
        Preferences,
        ScannerController,
        ScannerUserControl,
        ScannerEng,
        InspectorCommon,
        InspectorController,
        InspectorUserControl,
        InspectorEngine,
        PVTCommon,
        PVTController,
        PVTUserControl,
        PVTEngine,
        Optimizer,
        PlanChangeAnalyzerController,
        PlanChangeAnalyzerUserInferface,
        OptimizationQueueController,
        OptimizationQueueUserControl,
        MessageQueue,
        Dispatcher,
        BaseController,
        BaseUserControl,
        SupportBundle,
        LogMessage,
        ExplainPlan,
        QueueUserControl,
        QueueController,
        Common,
        ErrorHandler,
        QAIT,
        SqlCommon,
        OracleCommon,
        BMFProcessor,
        PRIVILIA,
        CopyData,
        Singleton,
        UserExperience,
        UIA,
        Impact,
        CustomUsageStatistics_SQLRewrite,
        CustomUsageStatistics_PlanControl,
        CustomUsageStatistics_OptimizeIndexes,
        CustomUsageStatistics_AnalyzeImpact,
        CustomUsageStatistics_BatchOptimize,
        CustomUsageStatistics_ScanSQL,
        /// <summary>
        /// This is the last of 60 members and has value 59.
        /// </summary>
        CustomUsageStatistics_InspectSGA,
        
    }
    #endregion  

}

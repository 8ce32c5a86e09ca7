using System.Collections.Generic;

namespace Torritix.Tuning.Common.Business.DebugLog
{
	/// <summary>
	/// Enumerates log category.
	/// </summary>
	public enum LogCategory
	{
        /// <summary>
        /// Outline Manager
        /// </summary>
        OutlineManagerController, OutlineManagerUserControl, OutlineManagerEng,
		/// <summary>
		/// SQL Lab
		/// </summary>
		SQLabController, SQLabUserControl, SQLabEng,
        /// <summary>
        /// Batch Optimizer
        /// </summary>
        CrossIdxController, CrossIdxUserControl, CrossIdxEng,
        /// <summary>
        /// Main
        /// </summary>
        Main,
        /// <summary>
        /// Connection Profile
        /// </summary>
        ConnectionProfile,
        /// <summary>
        /// Connection Manager
        /// </summary>
        ConnectionManager,
        /// <summary>
        /// Connection Engine
        /// </summary>
        ConnectionEngine,
        /// <summary>
        /// Database Access Helper
        /// </summary>
        DBAccessHelper,
        /// <summary>
        /// Group Manager
        /// </summary>
        GroupManager,
        /// <summary>
        /// Preferences
        /// </summary>
        Preferences,
        /// <summary>
        /// Scanner
        /// </summary>
        ScannerController, ScannerUserControl, ScannerEng,
        /// <summary>
        /// Inspector
        /// </summary>
        InspectorCommon, InspectorController, InspectorUserControl, InspectorEngine,
        /// <summary>
        /// PVT
        /// </summary>
        PVTCommon, PVTController, PVTUserControl, PVTEngine,
        /// <summary>
        /// Optimizer
        /// </summary>
        Optimizer,
        /// <summary>
        /// Plan Change Analyzer
        /// </summary>
        PlanChangeAnalyzerController, PlanChangeAnalyzerUserInferface,        
        /// <summary>
        /// PM Queue
        /// </summary>
        OptimizationQueueController, OptimizationQueueUserControl,
        /// <summary>
        /// Message Queue
        /// </summary>
        MessageQueue,
        /// <summary>
        /// Dispatcher
        /// </summary>
        Dispatcher,
        /// <summary>
        /// Base Controller
        /// </summary>
        BaseController,
        /// <summary>
        /// Base UserControl
        /// </summary>
        BaseUserControl,
        /// <summary>
        /// Support Bundle
        /// </summary>
        SupportBundle,
        /// <summary>
        /// Log Message
        /// </summary>
        LogMessage,
        /// <summary>
        /// Explain Plan
        /// </summary>
        ExplainPlan,
        /// <summary>
        /// All PM Queue
        /// </summary>
        QueueUserControl, QueueController,
        /// <summary>
        /// Common module
        /// </summary>
        Common, ErrorHandler,
        /// <summary>
        /// Values follow declaration order; insert only at the end if numbers are stored anywhere.
        /// </summary>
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
        FindSQL,
        Integration,
        /// <summary>
        /// The CustomUsageStatistics_ entries each cover one tracked feature.
        /// </summary>
        CustomUsageStatistics_SQLRewrite,
        CustomUsageStatistics_PlanControl,
        CustomUsageStatistics_OptimizeIndexes,
        CustomUsageStatistics_AnalyzeImpact,
        CustomUsageStatistics_BatchOptimize,
        CustomUsageStatistics_ScanSQL,
        CustomUsageStatistics_InspectSGA,
        CustomUsageStatistics_FindSQL
    };
}

// Module TuningCommon
// Sub Module Models TuningLog

namespace ZenmeMex.Common.Business.DebugLog
{   
	/// <summary> DebugLog Category .	
	/// </summary>
	public enum LogCategory
	{
		//OptimizerToolOutliner-[Module]-[Explanation with complete descriptive message]
		//OptimizerToolOutliner-[Date/Time]-[Machine Name]-[Process Name.Process ID]-[Thread ID]-[Module]-[Explanation with complete descriptive message]0
		OutlineManagerController,
		/// <summary>
		/// These members have no explicit values, so inserting one shifts the number of every later
		/// member. That matters wherever the numbers are stored.
		/// </summary>
		OutlineManagerUserControl,
		OutlineManagerEng,
		//OptimizerToolTuningLab-[Date/Time]-[Machine Name]-[Process Name.Process ID]-[Thread ID]-[Module]-[Explanation with complete descriptive message]1

		SQLabController,
		SQLabUserControl,
		SQLabEng,
		//CrossIdx(OptimizerToolOptimize)-[Date/Time]-[Machine Name]-[Process Name.Process ID]-[Thread ID]-[Module]-[Explanation with complete descriptive message]2

		CrossIdxController,
		CrossIdxUserControl,
		CrossIdxEng,
		//Common-[Date/Time]-[Machine Name]-[Process Name.Process ID]-[Thread ID]-[Module]-[Explanation with complete descriptive message]-------1

		Main,
		ConnectionProfile,
		ConnectionManager,
		ConnectionEngine,
		DBAccessHelper,
		GroupManager,
		Preferences,
		//Common-[Date/Time]-[Machine Name]-[Process Name.Process ID]-[Thread ID]-[Module]-[Explanation with complete descriptive message]-------2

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

		/// <summary>
		/// Common takes its number from its position after all the module categories, not from its
		/// name.
		/// </summary>
		Common,

		ErrorHandler,
		QAIT,
		SqlCommon,
		OracleCommon,

		BMFProcessor,
		PRIVILIA,
		CopyData, // OOPDataExchange
		Singleton,

        UserExperience,
		UIA,
		Impact,
        
		FindSQL,
		Integration,
        /// <summary>
        /// The usage statistics categories sit at the end. Appending new ones here keeps all
        /// earlier values unchanged.
        /// </summary>
        CustomUsageStatistics_SQLRewrite,
        CustomUsageStatistics_PlanControl,
		CustomUsageStatistics_OptimizeIndexes,
		CustomUsageStatistics_AnalyzeImpact,
		CustomUsageStatistics_BatchOptimize,
	    CustomUsageStatistics_ScanSQL,
	    CustomUsageStatistics_InspectSGA,
	    CustomUsageStatistics_FindSQL,
	    // Named by ZenmeMex.Common (009) callers; no member above stands for them.
	    Debug,
	    Error,
	    GlobalException,
	    TuningSuite,
	    Unknown,
	    // Named by ZenmeMex.Preferences (002) and ZenmeMex.Oracle.SQLab (011) callers.
	    Application,
	    ProductFu,
	    // Named by ZenmeMex.SQLWorkload (004) callers.
	    Information,
	    // Used by Optimize Indexes (017).
	    TUSER9, Warning,
		AIM,
		Failed_LoadSet,
	}
}

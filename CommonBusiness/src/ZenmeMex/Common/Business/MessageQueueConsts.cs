/*
 * Holds command names and complete XML replies for the message queue. Each reply either names one
 * module to open or reports completion.
 */
namespace ZenmeMex.Common.Business
{
	// Tuning.Queue.MessageQueue

	// This is the constant declaration for MessageQueues module.
	public static class MessageQueueConsts
	{
		/// <summary>
		/// This has the same text as DispatcherConsts.Status but is a separate constant.
		/// </summary>
		public const string Status = "Status";
		public const string RunScript = "RunScript";
		public const string OpenScript = "OpenScript";
		public const string AnalyzeObject = "AnalyzeObject";
		public const string RequestAction = "RequestAction";

		/// <summary>
		/// Each value is a whole element rather than a fragment. Several come in pairs whose module
		/// text differs only by a trailing MS, such as SQLLab and SQLLabMS.
		/// </summary>
		public const string OpenModuleCompleteOpenModule = "<OpenModule>Complete</OpenModule>";
		public const string OpenModuleUIAMSOpenModule = "<OpenModule>UIAMS</OpenModule>";
        public const string OpenModuleMgrPlanGuidesMSOpenModule = "<OpenModule>MgrPlanGuidesMS</OpenModule>";
        public const string OpenModuleSQLLabMSOpenModule = "<OpenModule>SQLLabMS</OpenModule>";
        public const string OpenModuleScannerMSOpenModule = "<OpenModule>ScannerMS</OpenModule>";
		public const string OpenModuleUIAOpenModule = "<OpenModule>UIA</OpenModule>";
		public const string OpenModuleQueueOpenModule = "<OpenModule>Queue</OpenModule>";
		public const string OpenModuleScannerOpenModule = "<OpenModule>Scanner</OpenModule>";
		public const string OpenModuleInspectorOpenModule = "<OpenModule>Inspector</OpenModule>";
		public const string OpenModuleAnalyzerOpenModule = "<OpenModule>Analyzer</OpenModule>";
		public const string OpenModuleOutlinesOpenModule = "<OpenModule>Outlines</OpenModule>";
		public const string OpenModuleSQLLabOpenModule = "<OpenModule>SQLLab</OpenModule>";
		public const string OpenModuleBatchOptimizerOpenModule = "<OpenModule>BatchOptimizer</OpenModule>";
	}
}

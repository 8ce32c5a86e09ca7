/*
 * String constants for the message queue: status and request names, script and object actions, and
 * complete one-element OpenModule replies.
 */
using System.Collections.Generic;

namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// The common const used in message queue.
    /// </summary>
    public static class MessageQueueConsts
    {
        /// <summary>
        /// Same value as DispatcherConsts.Status.
        /// </summary>
        public const string Status = "Status";
        /// <summary>
        /// These use the same words as the On-prefixed members of QAITReturnType, without the
        /// prefix.
        /// </summary>
        public const string RunScript = "RunScript";
        public const string OpenScript = "OpenScript";
        public const string AnalyzeObject = "AnalyzeObject";
        public const string RequestAction = "RequestAction";
        /// <summary>
        /// Each reply below is a whole element with its closing tag, so it can be sent or compared
        /// as is.
        /// </summary>
        public const string OpenModuleCompleteOpenModule = "<OpenModule>Complete</OpenModule>";
        /// <summary>
        /// Values ending in MS differ from the bare ones, for example "UIAMS" versus "UIA", so
        /// matching must use the full text.
        /// </summary>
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

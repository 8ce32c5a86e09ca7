/*
 * Support-related strings: a URL scheme, file search patterns, host names and e-mail addresses.
 */
namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// The const used when support.
    /// </summary>
    public static class SupportConsts
    {
        /// <summary>
        /// The host names below carry no scheme, so this prefix is what turns one into an http URL.
        /// </summary>
        public const string Http = "http://";
        /// <summary>
        /// Values with '*' are wildcard search filters, while Exe is a bare extension for comparing
        /// or appending.
        /// </summary>
        public const string Dll = "*.dll";
        public const string Exe = ".exe";
        public const string Search_Exe = "*.exe";
        public const string Web_SupportQuestCom = "support.vendor.example";
        public const string Web_SqloptimizerDB2InsideQuestCom = "sqloptimizerDB2.inside.legacy.example";
        public const string Web_SqloptimizersqlserverInsideQuestCom = "sqloptimizersqlserver.inside.legacy.example";
        public const string Web_SqloptimizeroracleInsideQuestCom = "sqloptimizeroracle.inside.legacy.example";
        public const string EMail_SupportQuestCom = "support@vendor.example";
        public const string EMail_Sqloptimizer_betaQuestCom = "sqloptimizer_beta@legacy.example";
        public const string EMail_SqloptimizerforsqlserverbetaQuestCom = "sqloptimizerforsqlserverbeta@legacy.example";
    }
}

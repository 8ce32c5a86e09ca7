/*
 * Holds relative folder names, each ending in a backslash, plus short display names for feature
 * areas.
 */
using ZenmeMex;

namespace ZenmeMex.Common
{
    public static class PathConst
    {
        /// <summary>
        /// The trailing backslash lets a file name be appended directly, so Directory_Logfiles +
        /// "app.log" gives logfiles\app.log. Path.Combine also accepts these names without doubling
        /// the separator.
        /// </summary>
        public const string Directory_AnalyzeImpactData  = @"Analyze Impact Data\";
        public const string Directory_BatchOptimizeSQLData = @"Batch Optimize SQL Data\";
        public const string Directory_FindSQLData = @"Find SQL Data\";
        public const string Directory_HomePage = @"Home Page\";
        public const string Directory_InspectSGAData = @"Inspect SGA Data\";
        public const string Directory_Logfiles = @"logfiles\";
        public const string Directory_ManagePlanGuidesData = @"Manage Plan Guides Data\";
        public const string Directory_OptimizeIndexesData = @"Optimize Indexes Data\";
        public const string Directory_OptimizeSQLData = @"Optimize SQL Data\";
        public const string Directory_ScanSQLData = @"Scan SQL Data\";
        public const string Directory_Welcome = @"Welcome\";
        public const string ASSISTANTFOLDER = @"Assistant\";
        public const string DATAFOLDER = @"DATA\";
        /// <summary>
        /// Written as a regular string, "\\" is the same single backslash that the verbatim @
        /// strings hold.
        /// </summary>
        public const string ExplainPlanPath = "ExplainPlan\\";
        public const string HELPFOLDER = @"Documentation\";
        public const string HTMLFOLDER = @"HTML\";
        public const string PRIVILEGESFOLDER = @"Privileges\";

        /// <summary>
        /// These are display names with spaces, not folder names, so they carry no backslash.
        /// </summary>
        public const string DescBatchOptimizer = "Batch Optimizer";
        public const string DescGlobalIndexing = "Global Indexing";
        public const string DescOutlineManager = "Outline Manager";
        public const string DescScanner        = "Scanner";
        public const string DescTuningLab      = "Tuning Lab";
    }
}

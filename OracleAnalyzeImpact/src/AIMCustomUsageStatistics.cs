// Written for the build: no copy came with the source (written from its caller, the progress page, on the model of
// Optimize Indexes' UIACustomUsageStatistics). The figures of an analysis sent with the usage statistics (to the
// telemetry stand-in): each method gives one name/value pair computed from CurrentSet and its first impact.
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeMex.SQLSvr.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    /// <summary>
    /// Every figure reads the static CurrentSet, which must be assigned before a method is called;
    /// each method returns a one-entry dictionary of display name to text, and a missing set,
    /// impact or summary gives 0 or an empty string instead of an exception.
    /// </summary>
    internal static class AIMCustomUsageStatistics
    {
        public static Set CurrentSet = null;

        private static Impact CurrentImpact
        {
            // Only the first impact counts; later impacts never enter any figure.
            get { return CurrentSet == null || CurrentSet.Impacts == null || CurrentSet.Impacts.Count == 0 ? null : CurrentSet.Impacts[0]; }
        }

        private static IDictionary<string, string> One(string aName, object aValue)
        {
            // Convert.ToString uses the current culture, so 12.5 may be sent as 12,5.
            return new Dictionary<string, string> { { aName, Convert.ToString(aValue) } };
        }

        private static int SQLCount
        {
            get { return CurrentSet == null || CurrentSet.SQLs == null ? 0 : CurrentSet.SQLs.Count; }
        }

        private static double Percent(double aPart, double aWhole)
        {
            // A zero whole gives 0 instead of NaN or infinity; results round to one decimal, e.g.
            // 1 of 3 gives 33.3.
            return aWhole == 0 ? 0 : Math.Round(aPart * 100 / aWhole, 1);
        }

        /// <summary>The improvement of a plan figure over the impact's SQL: (before - after) / before.</summary>
        private static double Improvement(Func<WorkloadSQL, double> aBefore, Func<WorkloadSQL, double> aAfter)
        {
            // The SQL list is copied once; no impact or no list gives an empty copy and so 0.
            List<WorkloadSQL> sqls = CurrentImpact == null || CurrentImpact.SQLs == null ? new List<WorkloadSQL>() : ((IEnumerable<WorkloadSQL>)CurrentImpact.SQLs).ToList();
            // Example: before values 200 and 50 with after values 150 and 50 give (250 - 200) /
            // 250 = 20.0; a worse plan gives a negative figure.
            return Percent(sqls.Sum(aBefore) - sqls.Sum(aAfter), sqls.Sum(aBefore));
        }

        private static int Summary(Func<ImpactSummary, int> aField)
        {
            // A missing impact or summary reads as 0, so percentages built on it read 0 as well.
            return CurrentImpact == null || CurrentImpact.Summary == null ? 0 : aField(CurrentImpact.Summary);
        }

        public static IDictionary<string, string> UsageStatistics_Custom_AnalyzeImpact_SQL_Workload_Size() { return One("SQL Workload Size", SQLCount); }
        /// <summary>
        /// SELECTs among the affected SQL, e.g. 30 of 40 gives 75.0.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_AnalyzeImpact_SELECT_Statements_Percentage() { return One("SELECT Statements Percentage", Percent(Summary(s => s.GetAffectedSQL(TSQLStatementType.Select)), Summary(s => s.AffectedSQL))); }
        public static IDictionary<string, string> UsageStatistics_Custom_AnalyzeImpact_Analyze_Type() { return One("Analyze Type", CurrentSet == null ? "" : CurrentSet.AnalyzeType.ToString()); }
        public static IDictionary<string, string> UsageStatistics_Custom_AnalyzeImpact_Impact_Analysis_Result_Summary() { return One("Impact Analysis Result Summary", CurrentImpact == null || CurrentImpact.Summary == null ? "" : CurrentImpact.Summary.Outcome().ToString()); }
        /// <summary>
        /// Affected over analyzed SQL, e.g. 5 of 20 gives 25.0.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Affected_SQL() { return One("Percentage of Affected SQL", Percent(Summary(s => s.AffectedSQL), Summary(s => s.AnalyzedSQL))); }
        public static IDictionary<string, string> UsageStatistics_Custom_AnalyzeImpact_Number_of_Indexes_Created() { return One("Number of Indexes Created", Summary(s => s.DefinedIndex)); }
        /// <summary>
        /// Indexes used over indexes defined, e.g. 3 of 4 gives 75.0.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Created_Index_Used() { return One("Percentage of Created Index Used", Percent(Summary(s => s.AffectedIndex), Summary(s => s.DefinedIndex))); }
        /// <summary>
        /// Counts the entries in SessionParametersNew; no set or no list gives 0.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_AnalyzeImpact_Number_of_Parameter_Changed() { return One("Number of Parameter Changed", CurrentSet == null || CurrentSet.SessionParametersNew == null ? 0 : CurrentSet.SessionParametersNew.Count); }
        /// <summary>
        /// Adds each difference entry's Counter, so one entry with Counter 5 counts as 5.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_AnalyzeImpact_Number_of_Different_Database_Parameters_Found() { return One("Number of Different Database Parameters Found", CurrentImpact == null || CurrentImpact.DBDifferenceSummary == null ? 0 : CurrentImpact.DBDifferenceSummary.Sum(c => c.Counter)); }
        public static IDictionary<string, string> UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_Cost() { return One("Percentage of Improvement on Cost", Improvement(s => s.PlanCost, s => s.ImprovedCost)); }
        public static IDictionary<string, string> UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_CPU() { return One("Percentage of Improvement on CPU", Improvement(s => s.PlanCPU, s => s.ImprovedCPU)); }
        public static IDictionary<string, string> UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_BufferGets() { return One("Percentage of Improvement on BufferGets", Improvement(s => s.PlanIO, s => s.ImprovedIO)); }
        public static IDictionary<string, string> UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_ElapsedTime() { return One("Percentage of Improvement on ElapsedTime", Improvement(s => s.PlanCost, s => s.ImprovedCost)); }
    }
}

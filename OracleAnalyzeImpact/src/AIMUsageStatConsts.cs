/*
 * Holds usage-statistics strings in repeated groups, each made of an "End - " marker, one or more
 * plain-text labels and a "Begin - " marker. Each marker is "Begin - " or "End - " followed by
 * "UsageStatistics_Custom_AnalyzeImpact_" and a suffix that matches the constant name, so the two
 * markers of a group share the same suffix text. The labels are sentences with spaces rather than
 * identifiers. All members are const, so callers in other assemblies keep their compiled copies of
 * the values until rebuilt.
 */
using System;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    /// <summary>
    /// In every group the End marker is declared first and the Begin marker last; the order does
    /// not change any value, but keeping it makes a missing half of a pair easy to spot.
    /// </summary>
    public static class AIMUsageStatConsts
    {
        /// <summary>
        /// Example of the pattern: the suffix
        /// "UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_BufferGets" follows
        /// "End - " here and "Begin - " two constants below, with the label "Percentage of
        /// Improvement on Buffer Gets" between them.
        /// </summary>
        public const string EndUsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_BufferGets= "End - UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_BufferGets";

        public const string PercentageOfImprovementOnBufferGets = "Percentage of Improvement on Buffer Gets";

        public const string BeginUsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_BufferGets= "Begin - UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_BufferGets";



        public const string EndUsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_ElapsedTime= "End - UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_ElapsedTime";

        public const string PercentageOfImprovementOnElapsedTime = "Percentage of Improvement on Elapsed Time";

        public const string BeginUsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_ElapsedTime= "Begin - UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_ElapsedTime";


        public const string EndUsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_Cost= "End - UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_Cost";

        public const string PercentageOfImprovementOnCost = "Percentage of Improvement on Cost";
        
        public const string BeginUsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_Cost= "Begin - UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_Cost";



        public const string EndUsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_CPU= "End - UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_CPU";

        public const string PercentageOfImprovementOnCPU = "Percentage of Improvement on CPU";
        
        public const string BeginUsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_CPU= "Begin - UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Improvement_on_CPU";




        public const string EndUsageStatistics_Custom_AnalyzeImpact_Number_of_Different_Database_Parameters_Found= "End - UsageStatistics_Custom_AnalyzeImpact_Number_of_Different_Database_Parameters_Found";

        /// <summary>
        /// Label capitalisation differs between groups: this label and the index and parameter
        /// counts are in sentence case, while the percentage labels capitalise each word.
        /// </summary>
        public const string NumberOfDifferentDatabaseParametersFound = "Number of different database parameters found";

        public const string BeginUsageStatistics_Custom_AnalyzeImpact_Number_of_Different_Database_Parameters_Found= "Begin - UsageStatistics_Custom_AnalyzeImpact_Number_of_Different_Database_Parameters_Found";



        public const string EndUsageStatistics_Custom_AnalyzeImpact_Percentage_of_Created_Index_Used= "End - UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Created_Index_Used";

        public const string PercentageOfCreatedIndexUsed = "Percentage of Created Index Used";

        public const string BeginUsageStatistics_Custom_AnalyzeImpact_Percentage_of_Created_Index_Used= "Begin - UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Created_Index_Used";




        public const string EndUsageStatistics_Custom_AnalyzeImpact_Percentage_of_Affected_SQL= "End - UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Affected_SQL";

        public const string PercentageOfAffectedSQL = "Percentage of Affected SQL";

        public const string BeginUsageStatistics_Custom_AnalyzeImpact_Percentage_of_Affected_SQL= "Begin - UsageStatistics_Custom_AnalyzeImpact_Percentage_of_Affected_SQL";




        public const string EndUsageStatistics_Custom_AnalyzeImpact_Number_of_Indexes_Created= "End - UsageStatistics_Custom_AnalyzeImpact_Number_of_Indexes_Created";

        public const string NumberOfIndexesCreated = "Number of indexes created";

        public const string BeginUsageStatistics_Custom_AnalyzeImpact_Number_of_Indexes_Created= "Begin - UsageStatistics_Custom_AnalyzeImpact_Number_of_Indexes_Created";



        /// <summary>
        /// The marker suffix reads "Number_of_Parameter_Changed" while the label reads "Number of
        /// parameters changed", so a text search for one spelling will not find the other.
        /// </summary>
        public const string EndUsageStatistics_Custom_AnalyzeImpact_Number_of_Parameter_Changed= "End - UsageStatistics_Custom_AnalyzeImpact_Number_of_Parameter_Changed";

        public const string NumberOfParametersChanged = "Number of parameters changed";

        public const string BeginUsageStatistics_Custom_AnalyzeImpact_Number_of_Parameter_Changed= "Begin - UsageStatistics_Custom_AnalyzeImpact_Number_of_Parameter_Changed";



        /// <summary>
        /// This group carries three outcome sentences and a heading label between its markers,
        /// instead of the single label the other groups hold.
        /// </summary>
        public const string EndUsageStatistics_Custom_AnalyzeImpact_Impact_Analysis_Result_Summary= "End - UsageStatistics_Custom_AnalyzeImpact_Impact_Analysis_Result_Summary";

        public const string ImpactAnalysisCompletedWithImpactedSQLWithStructureChangedFound = "Impact Analysis completed with Impacted SQL (with structure changed) found";

        public const string ImpactAnalysisCompletedWithNoValidSQLHavingStructureChange = "Impact Analysis completed with no valid SQL having structure change";

        public const string ImpactAnalysisCompletedWithNoImpactedSQLFound = "Impact Analysis completed with no impacted SQL found";

        public const string ImpactAnalysisResultSummary = "Impact Analysis Result Summary";

        public const string BeginUsageStatistics_Custom_AnalyzeImpact_Impact_Analysis_Result_Summary= "Begin - UsageStatistics_Custom_AnalyzeImpact_Impact_Analysis_Result_Summary";


        /// <summary>
        /// This group holds four analyze-type labels followed by the heading "Analyze Type"; the
        /// code links them to nothing, and their text differs from the AnalyzeType enum member
        /// names, for example "Parameter Change" against ParametersChanges.
        /// </summary>
        public const string EndUsageStatistics_Custom_AnalyzeImpact_Analyze_Type= "End - UsageStatistics_Custom_AnalyzeImpact_Analyze_Type";

        public const string ParameterChange = "Parameter Change";

        /// <summary>
        /// The value is "Additional Index(es)", with the plural written in parentheses, so it does
        /// not match the constant name letter for letter.
        /// </summary>
        public const string AdditionalIndexEs = "Additional Index(es)";

        public const string CompareDatabases = "Compare Databases";

        public const string Custom = "Custom";

        public const string AnalyzeType = "Analyze Type";
        
        public const string BeginUsageStatistics_Custom_AnalyzeImpact_Analyze_Type= "Begin - UsageStatistics_Custom_AnalyzeImpact_Analyze_Type";




        public const string EndUsageStatistics_Custom_AnalyzeImpact_SELECT_Statements_Percentage= "End - UsageStatistics_Custom_AnalyzeImpact_SELECT_Statements_Percentage";

        public const string SELECTStatementsPercentage = "SELECT statements percentage";

        public const string BeginUsageStatistics_Custom_AnalyzeImpact_SELECT_Statements_Percentage= "Begin - UsageStatistics_Custom_AnalyzeImpact_SELECT_Statements_Percentage";



        public const string EndUsageStatistics_Custom_AnalyzeImpact_SQL_Workload_Size= "End - UsageStatistics_Custom_AnalyzeImpact_SQL_Workload_Size";

        public const string SQLWorkloadSize = "SQL Workload Size";

        public const string BeginUsageStatistics_Custom_AnalyzeImpact_SQL_Workload_Size= "Begin - UsageStatistics_Custom_AnalyzeImpact_SQL_Workload_Size";
        
    }
}

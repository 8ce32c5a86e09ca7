/*
 * Collects the fixed texts of an execution plan report: section titles, suffixes that qualify some
 * titles, the plan hash prefix and the plan table's column headers. All of them are public const
 * strings. Other assemblies compile these values into their own code, so they must be rebuilt to
 * pick up a change.
 */
using System;

namespace ZenmeMex.Common
{
    public static  class DBMSXPlanConst
    {
        public const   string Title_SQL                         = "Explained SQL Statement";
        public const   string Title_Plan                        = "Plan";
        public const   string Title_Query_Block_Name            = "Query Block Name / Object Alias";
        public const   string Title_Outline_Data                = "Outline Data";
        public const   string Title_Peeked_Binds                = "Peeked Binds";
        public const   string Title_Predicate_Information       = "Predicate Information";
        public const   string Title_Column_Projection_Information = "Column Projection Information";
        public const   string Title_Remote_SQL_Information      = "Remote SQL Information";
        public const   string Title_Sql_Plan_Directive_information = "SQL Plan Directive Information";
        public const   string Title_PX_Variables                = "PX Variables";
        public const   string Title_Note                        = "Note";

        /// <summary>
        /// These suffixes are appended to a section title. Title_Predicate_Information +
        /// TitleSuffix_OpId gives "Predicate Information (identified by operation id)"; the
        /// suffix's leading space separates the two parts.
        /// </summary>
        public const   string TitleSuffix_OpId                  = " (identified by operation id)";
        public const   string TitleSuffix_Pos                   = " (identified by position)";

        /// <summary>
        /// The trailing colon and space let the hash number follow directly, as in "Plan hash
        /// value: 123".
        /// </summary>
        public const   string Content_PlanHashValue             = "Plan hash value: ";

        /// <summary>
        /// Fifteen column header texts follow, kept exactly as written, including spaces and
        /// symbols such as "Cost (%CPU)" and "TQ/Ins".
        /// </summary>
        public const   string PlanTableColumn_Id                = "Id";
        public const   string PlanTableColumn_Operation         = "Operation";
        public const   string PlanTableColumn_Name              = "Name";
        public const   string PlanTableColumn_Rows              = "Rows";
        public const   string PlanTableColumn_Bytes             = "Bytes";
        public const   string PlanTableColumn_TempSpc           = "TempSpc";
        public const   string PlanTableColumn_CostCPU           = "Cost (%CPU)";
        public const   string PlanTableColumn_Time              = "Time";
        public const   string PlanTableColumn_Pstart            = "Pstart";
        public const   string PlanTableColumn_Pstop             = "Pstop";
        public const   string PlanTableColumn_Inst              = "Inst";
        public const   string PlanTableColumn_TQIns             = "TQ/Ins";
        public const   string PlanTableColumn_TQ                = "TQ";
        public const   string PlanTableColumn_INOUT             = "IN-OUT";
        public const   string PlanTableColumn_PQDistrib         = "PQ Distrib";

        /// <summary>
        /// The two remote markers mirror each other, with R placed before or after the arrow.
        /// </summary>
        public const   string Remote_IN_OUT1                    = "R->";
        public const   string Remote_IN_OUT2                    = "->R";
    }
}

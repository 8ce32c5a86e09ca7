/*
 * Declares the enums used to classify queries, replacement actions, chart data and colours, and
 * the attributes that attach metadata to enum fields. Each CriteriaGraphData member carries a data
 * type, the Goal it belongs to and captions for screen, review and report use. Every attribute
 * class is limited to fields, allows at most one per field and is not inherited.
 */
using System;
using ZenmeMex.Common;

namespace ZenmeMex.SQLWorkload
{
    public enum SQLQueryType
    { 
        ClosedQuery,
        CachedQuery,
        AnalysisQuery,
        Unknown
    }
    public enum ExplainReplaceType
    {
        ReplaceByRecommended,
        RevertToCurrentReset,
        UndoAll,
        RebuildAll
    }
    public enum DataType
    {
        Number,
        Text
    }
    /// <summary>
    /// Members take implicit values by position starting at 0, so inserting one shifts every later
    /// value. SnapshotStat keys its Stat dictionary by this enum and has one property per member,
    /// so a new member also needs a matching property there. Only Time, CPU, IO and Cost map to a
    /// distinct Goal. The others share Goal.Execution or Goal.Workload, so a goal does not identify
    /// a single member.
    /// </summary>
    public enum CriteriaGraphData
    { 
        /// <summary>
        /// Caption uses underscores, while the review and report texts use spaces.
        /// </summary>
        [DataType(DataType.Number), Goal(Goal.Time), Caption("Elapsed_Time"), CaptionForReview ("Elapsed Time"), TempForReport("Elapsed Time")]
        Time,
        [DataType(DataType.Number), Goal(Goal.CPU), Caption("CPU_Time"), CaptionForReview ("CPU Time"), TempForReport("CPU Time")]
        CPU,
        [DataType(DataType.Number), Goal(Goal.IO), Caption("Logical_IO"), CaptionForReview ("Logical IO"), TempForReport("Logical IO")]
        IO,
        [DataType(DataType.Number), Goal(Goal.Cost), Caption("Cost"), CaptionForReview ("Cost"), TempForReport("Cost")]
        Cost,
        [DataType(DataType.Number), Goal(Goal.Execution), Caption("Writes"), CaptionForReview ("Writes"), TempForReport("Writes")]
        Writes,
        [DataType(DataType.Number), Goal(Goal.Execution), Caption("Physical_IO_Reads"), CaptionForReview ("Physical IO Reads"), TempForReport("Physical IO Reads")]
        Physical_Io_Reads,
        [DataType(DataType.Number), Goal(Goal.Execution), Caption("Physical_IO_Writes"), CaptionForReview ("Physical IO Writes"), TempForReport("Physical IO Writes")]
        Physical_Io_Writes,

        [DataType(DataType.Number), Goal(Goal.Execution), Caption("Total_Physical_Reads"), CaptionForReview ("Total Physical Reads"), TempForReport("Total Physical Reads")]
        Total_Physical_Reads,
        [DataType(DataType.Number), Goal(Goal.Execution), Caption("Total_Logical_Writes"), CaptionForReview ("Total Logical Writes"), TempForReport("Total Logical Writes")]
        Total_Logical_Writes,
  
        [DataType(DataType.Number), Goal(Goal.Execution), Caption("Disk_Reads"), CaptionForReview ("Disk Reads"), TempForReport("Disk Reads")]
        DiskReads,

        [DataType(DataType.Number), Goal(Goal.Execution), Caption("Direct_Writes"), CaptionForReview ("Direct Writes"), TempForReport("Direct Writes")]
        DirectWrites,
        [DataType(DataType.Number), Goal(Goal.Workload), Caption("Total_SQL"), CaptionForReview ("Total SQL"), TempForReport("Total SQL")]
        TotalSQL,
        /// <summary>
        /// The captions mark this value as a percentage rather than a count.
        /// </summary>
        [DataType(DataType.Number), Goal(Goal.Workload), Caption("Single_Use_SQL_(%)"), CaptionForReview ("Single Use SQL (%)"), TempForReport("Single Use SQL (%)")]
        SingleUseSQL,
		[DataType(DataType.Number), Goal(Goal.Workload), Caption("Num_SQL"), CaptionForReview ("Num SQL"), TempForReport("Num SQL")]
		NumSQL,
		[DataType(DataType.Number), Goal(Goal.Workload), Caption("Num_Select"), CaptionForReview ("Num Select"), TempForReport("Num Select")]
		NumSelect,
		[DataType(DataType.Number), Goal(Goal.Workload), Caption("Num_Insert"), CaptionForReview ("Num Insert"), TempForReport("Num Insert")]
		NumInsert,
		[DataType(DataType.Number), Goal(Goal.Workload), Caption("Num_Update"), CaptionForReview ("Num Update"), TempForReport("Num Update")]
		NumUpdate,
		[DataType(DataType.Number), Goal(Goal.Workload), Caption("Num_Delete"), CaptionForReview ("Num Delete"), TempForReport("Num Delete")]
		NumDelete,
		[DataType(DataType.Number), Goal(Goal.Workload), Caption("Num_Merge"), CaptionForReview ("Num Merge"), TempForReport("Num Merge")]
		NumMerge,
    }
    /// <summary>
    /// Colour roles for chart criteria; ColorArg pairs one of them with a Color.
    /// </summary>
    public enum CriteriaChartColorType
    { 
        Selected,
        Unselected,
        Saved,
        Recent,
        Empty
    }
    public enum AggregationType
    {
        SUM,
        AVG
    }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class DataTypeAttribute : Attribute
    {
        public DataTypeAttribute(DataType aDataType)
        {
            DataType = aDataType;
        }

        public DataType DataType;
    }
    /// <summary>
    /// Unlike the other attributes, the goal is exposed through a read-only property, so it cannot
    /// be changed after construction.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class GoalAttribute : Attribute
    {
        Goal FGoal;
        public GoalAttribute(Goal aGoal)
        {
            FGoal = aGoal;
        }
        public Goal Goal { get { return FGoal; } }
    }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class CaptionAttribute : Attribute
    {
        public CaptionAttribute(String caption)
        {
            Caption = caption;
        }

        public String Caption = null;
    }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class CaptionForReviewAttribute : Attribute
    {
        public CaptionForReviewAttribute(String caption)
        {
            CaptionForReview = caption;
        }

        public String CaptionForReview = null;
    }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class CaptionForReportAttribute : Attribute
    {
        public CaptionForReportAttribute(String caption)
        {
            CaptionForReport = caption;
        }

        public String CaptionForReport = null;
    }
    /// <summary>
    /// Stores its text in a field named CaptionForReport, the same name CaptionForReportAttribute
    /// uses. Code reading report captions therefore has to ask for this attribute type to get the
    /// texts set on CriteriaGraphData.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public class TempForReportAttribute : Attribute
    {
        public TempForReportAttribute(String caption)
        {
            CaptionForReport = caption;
        }

        public String CaptionForReport = null;
    }

}

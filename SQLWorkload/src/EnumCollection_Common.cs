using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZenmeMex.SQLWorkload
{
    /// <summary>
    /// Gives access to a single item's actual statistics, its cost and projection, and both
    /// timeslot views of its projections.
    /// </summary>
    public interface IHasPlanStatProjectionStat
    {
        TimeslotedStats Stat { get; }
        ProjectionStats CostAndProjection { get; }
        TimeslotedProjections ProjectionStats { get; }
        TimeslotedProjections PlanStatAsProjection { get; }
    }

    public enum AnalyzeLogCategory
    {
        None,
        Pre,
        Analyze,
        Post,
        Analysis,
        Environment,
        Summary,
    }

    public enum AnalyzeLogType
    {
        None,
        Message,
        Connect,
        Error,
    }
    public enum AnalyzeLogStatus
    {
        None,
        Done,
        Doing,
        Fail,
        Initial,
    }

    /// <summary>
    /// Enum values may be stored or compared by number. Adding a member in the middle shifts every
    /// value after it.
    /// </summary>
    public enum ChartDataType
    {
        None,
        Total,
        Scope,
        // Used by Optimize Indexes (017).
        PlanCacheCPUTime,
        // 017 names the day chart's two series again: the statistics chart (the total) and the SQL chart (the scope chosen);
        // 005's criteria page names the scope chosen DISPLAY, 017's restored criteria Dimension.
        Stat = Total, Sql = Scope, DISPLAY = Scope, Dimension = Scope,
    }//ChartDataType

    public enum ChartDataMatchType
    {
        None,
        Total,
        Criteria,
        Both,
        // Used by Optimize Indexes (017).
        AllMatch, ClearAll, CriteriaNotMatch, ExactValueMatch, FilterMatchOnly, Match, NotMatch, StartEndDateChange, TotalMatchOnly, UnSelect,
        // 017 names the same matches again where it asks for and fills the day chart: both criteria (the whole day's
        // data), the filtered criteria only (the SQL chart), the total only (the statistics chart).
        DataInitalized = AllMatch, Empty = AllMatch, Filtered = FilterMatchOnly, AfterCriteria = FilterMatchOnly, AfterCollect = TotalMatchOnly,
    }


    /// <summary>
    /// AWR, PA and SQLArea are Oracle sources, and the members starting with "SS" are SQL Server
    /// sources, matching the caption groups in ClassConsts.
    /// </summary>
    public enum CollectSource
    {
        None,
        AWR,
        PA,
        SQLArea,
        Manual,
        SSPA,
        SSSQLProfiler,
        SSPlanCache,
        SSSoSSE,
        // SQL Server Live Events source, read by 016's CriteriaUtil.
        LiveEvents,
        // Used by Optimize Indexes (017).
        AWRSQLCount, Invalid, NewSQL, PerfInsight, PerformanceAnalysisDatabase, SGA, SOSSQLExecStats, SQLProfile, ServerStat, TemplateFile, UserProfile,
        ExistingSQLWorkload,
        History,
        Plan,
        SQLSet,
        SQLTuningOrColSet,
        ScenarioAnalysis,
        Unknown,
        // Used by the Optimize Indexes report (017).
        StoredProcedure,
    }

    public enum CriteriaChartColorType
    {
        None,
        StatisticsTotal,
        StatisticsScope,
        SQLSummaryTotal,
        SQLSummaryScope,
        ProjectionOriginal,
        ProjectionBetter,
        ProjectionWorse,
        ProjectionSame,
    }

    public enum CriteriaChartType
    {
        None,
        Statistics,
        SQLCount,
        Projection,
    }

    /// <summary>
    /// Most members match an XML_ key in UtilConsts by name. Renaming a member breaks that match.
    /// </summary>
    public enum CriteriaGraphData
    {
        None,
        Cost,
        Writes,
        CPU,
        IO,
        Time,
        Balance,
        DiskReads,
        Physical_Io_Reads,
        DirectWrites,
        Physical_Io_Writes,
        TotalSQL,
        SingleUseSQL,
        NumSQL,
        NumSelect,
        NumInsert,
        NumUpdate,
        NumDelete,
        NumMerge,

        Total_Worker_Time,
        Total_Logical_Reads,
        Total_Elapsed_Time,
        Total_Physical_Reads,
        Total_Logical_Writes,
        PhysicalIO,
        // SQL Server values that 016's CriteriaUtil shows in the chart popups.
        AverageDuration_mus,
        SoSSEWaitTime,
        gSOA_SP,
        gSOA_SQL,
        gSOA_PREP,
        gSOA_sp_exec,
        gSOA_sp_cursor,
        // Used by Optimize Indexes (017).
        SGA_Schema_Instances, SGA_Shared_SQL_Instances,
        CompareHidden,
        CriteriaHidden,
    }

    public enum Goal
    {
        None,
        Cost,
        Balance,
        CPU,
        IO,
        Time,
        // Used by Optimize Indexes (017).
        gThreshold, Invalid,
    }

    public enum PlanStatStatus
    {
        None,
        HasCost,
        NoCost,
    }

    public enum PopupLabelsEntryType
    {
        None,
        NewLine,
        Scope,
        ScopeNewLine,
        Label,
        Value,
        BeginAlign,
        EndAlign,
    }

    /// <summary>
    /// The registry handlers load and save chart colours for each colour type. Custom colours
    /// travel as one string joined with UtilConsts.CustomColorSeparator.
    /// </summary>
    public delegate Color LoadColorFromRegHandler(CriteriaChartColorType type);

    public delegate string[] LoadCustomColorFromRegHandler(CriteriaChartColorType type);

    public delegate string OnGetFieldNameHandler(CriteriaGraphData arg);

    /// <summary>
    /// aFromStat chooses which statistics the tooltip entries are built from.
    /// </summary>
    public delegate List<PopupLabelsEntry> OnGetToolTipHandler(SnapshotStat arg, bool aFromStat);

    public enum PopupLabelStyle
    {
        Default,
        Title,
        Normal,
        Bold,
        Underline,
        Near,
        Far,
    }

    public enum ProjectionType
    {
        None,
        Cost,
        CPU,
        Time,
        IO,
        PhysicalIO,
        Balance,
    }

    public delegate void SaveColorToRegHandler(CriteriaChartColorType type, Color color);

    public delegate void SaveCustomColorToRegHandler(CriteriaChartColorType type, string colors);

    public enum SQLState
    {
        None,
        Valid,
        Invalid,
        HasPlan,
        NoPlan,
        ValidWithSQLConv,
        // Used by Optimize Indexes (017).
        NotValidated,
        Error,
        Revalidated,
    }

    /// <summary>
    /// Percent is the first member, so it is the default value.
    /// </summary>
    public enum SummaryChartMode
    {
        Percent,
        ActualValue,
        PlanStat,
        Workload,
    }

    public enum SystemIgnore
    {
        None,
        NotYetValidate,
        NotIgnored,
        Invalid,
        NoCost,
        SysTableOnly,
        // Used by Optimize Indexes (017).
        Duplicate, PAProcessed, SQLProfileProcessed,
        AfterAnalysis,
        NotDML,
        NotOracleSQL,
        SystemObject,
    }

    public enum UserIgnore
    {
        None,
        InUse,
        IgnoreByUser,
        // Used by Optimize Indexes (017).
        System,
    }

    public enum ViewStyle
    {
        None,
        PlanStat,
        ActualStat,
    }

    public delegate void delegate_DateChanged(DateTime aNewDate);

    public delegate object delegate_GetDataType();
}

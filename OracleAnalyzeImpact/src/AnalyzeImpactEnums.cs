/*
 * Declares the enumerations and string constants shared across the impact-analysis namespace:
 * index categories, processing requests with their Check counterparts, set states, state cases,
 * UI-to-UI messages, plan validation status and run mode. No logic lives here. Every enum starts
 * with None = 0, so a field left at its default reads as None. Some members take implicit values,
 * so inserting or reordering members can change the numbers that are stored or compared.
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public enum IndexCategory
    {
        None = 0,
        Current = 1,
        OtherRecommended = 2,
        Existing = 3,
        NonExisting = 4,
    }

    public enum Processing
    {
        None = 0,
        Collect = 1,
        LoadSet = 2, 
        LoadImpactSummary = 3,
        Abort = 4,
        AbortValidateSQL = 5,
        ManualScan = 6,
        DeleteSet = 7,
        ValidateSQL = 8,
        Analyze = 9,
        RemoveSQL = 10,
        RestartAnalyze = 11,
        ModifyCollectCriteria = 12,
        /// <summary>
        /// Nine of the twelve actions numbered 1 to 12 have a matching Check member from 13 onward.
        /// LoadSet, DeleteSet and ModifyCollectCriteria have none. Every value is explicit, so a
        /// new member needs its own unused number.
        /// </summary>
        CheckManualScan = 13,
        CheckProgress = 14,
        CheckCollect = 15,
        CheckAbort = 16,
        CheckAllowCloseSet = 17,
        CheckAllowRecoverCrash = 18,
        CheckValidateSQL = 19,
        CheckAbortValidateSQL = 20,
        CheckAbortCollectSQL = 21,
        CheckAnalyze = 22,
        CheckRemoveSQL = 23,
        CheckLoadImpactSummary = 24, 
        CheckRestartAnalyze = 25, 
        
    }

    public enum SetState
    {
        None = 0,
        SetupAnalyzeSetting = 1,
        SetupSource = 2,
        SetupCriteria = 3,
        SCSQLFilled = 4,
        SCErrorFillingSQL = 5,
        SCFillingSQL = 6,
        SCAbortingSQL = 7,
        SCAbortedSQL = 8,
        SCRestarted = 9,
        SCRestarting = 10,
        SCPlanFilled = 11, 
        SCFillingPlan = 12,
        SCPausedPlan = 13,
        SCPausingPlan = 14,
        SCErrorFillingPlan = 15,
        AIErrorAnalyze = 16,
        AIAnalyzing = 17,
        AIStoppingAnalyze = 18,
        AIStoppedAnalyze = 19,
        AIAnalyzed = 20,
        /// <summary>
        /// Members from here down have no explicit value, so they take 21 through 27 in declaration
        /// order: AnalyzeAnalysisNotStarted = 21, Unknown = 27. Inserting a member above any of
        /// them shifts every later value.
        /// </summary>
        AnalyzeAnalysisNotStarted,
        AnalyzeAnalysisStarted,
        AnalyzeAnalysisStarting,
        AnalyzeAnalysisStopping,
        Error,
        SCCollectingSQL,
        Unknown,
    }

    public enum StateCase
    {
        None = 0,
        StoppedCanStart = 2,
        StoppedCanSchedule = 3,
        BeginningOrEnding = 4,
        StartRunning = 5,
        ScheduleRunning = 6,
        ScheduleSleeping = 7,
        Ending = 8,
        EndBySchedule = 9,
        /// <summary>
        /// AbortedMustReset is declared out of order but keeps its explicit value 1, filling the
        /// gap between None and StoppedCanStart. Comparisons use the value, and Enum.GetValues
        /// sorts by value, so it comes back second.
        /// </summary>
        AbortedMustReset = 1,
        Error = 10,
        ErrorStillScheduling = 11,
    }

    /// <summary>
    /// Holds text constants rather than enum members, so matches against them are string
    /// comparisons. F and T are one-letter strings, not booleans.
    /// </summary>
    public static class TparaAIMConsts
    {
        public const string F = "F";
        public const string T = "T";
        public const string AIMImageModeSelectedValue = "AIM - Image Mode Selected Value";
    }

    /// <summary>
    /// Values run from 1 to 52 with no gaps, each assigned explicitly, so the next free number is
    /// 53.
    /// </summary>
    public enum UIToUI
    {
        None = 0,
        NewSet = 1,
        ShowUI = 2,
        SetCurrentSet = 3,
        Collect = 4,
        PreserveCollectCriteria = 5,
        OpenSet = 6,
        CanRecoverCrash = 7,
        CollectCriteriaStartingSource = 8,
        CollectCriteriaDefaultConnection = 9,
        SetupAnalyze = 10,
        IsCurrentPage = 11,
        SyncTab = 12,
        CurrentPageEndisable = 13,
        ResetCollect = 14,
        EnDisable = 15,
        BreadcrumbNavigate = 16,
        GetCurrentBreadcrumbTag = 17,
        DeleteSet = 18,
        CheckIfAnyOtherActiveSession = 19,
        GetConnectionForScan = 20,
        NotifySetDeleted = 21,
        GetDefaultImpactSessionName = 22,
        GetIndexScriptText = 23,
        ClearExtraColumnWhenStartCollectSQL = 24,
        LoadingImpactSummary = 25,
        LoadImpactIndexDetail = 26,
        LoadImpactSQLDetail = 27,
        LoadImpactSQLList = 28,
        LoadImpactIndexList = 29,
        MarkViewedImpact = 30,
        ValidateSetName = 31,
        EnsureCollectMidUIExists = 32,
        EnsureAdviseMidUIExists = 33,
        EnsureCollectCriteriaMidUIExists = 34,
        EnsureImpactDetailMidUIExists = 35,
        EnsureImpactProgressMidUIExists = 36,
        IsSetListOpen = 37,
        ValidateSQL = 38,
        ValidateSQLWaiting = 39,
        ModifyAdviseCriteria = 40, 
        Analyze = 41,
        AbortValidateSQL = 42,
        AbortCollectSQL = 43,
        ValidateAnalyzeSetting = 44,
        PrepareAddSQL = 45,
        CollectMoreSQL = 46,
        SetImpact = 47,
        GetProcessLogPage = 48,
        ReparentProcessLogToImpactDetailMidUI = 49,
        FinishAnalyze = 50,
        ImpactSQLListFilter = 51,
        ChangeValidateSQLConnection = 52
    }

    public enum ValidatePlanStatus
    {
        None = 0,
        Unwork=1,
        Validate=2,
        /// <summary>
        /// Idle_Done has no explicit value and so becomes 3, one above Validate = 2.
        /// </summary>
        Idle_Done,
    }

    /// <summary>
    /// None = 0 keeps a mode that was never set apart from an explicit Stopped.
    /// </summary>
    public enum RunMode
    {
        None = 0,
        Stopped = 1,
        Started = 2,
    }
}

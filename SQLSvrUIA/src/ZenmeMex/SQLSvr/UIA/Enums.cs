/*
 * Declares the enumerations the UIA layer shares: controller actions, UI commands and controls,
 * UI-to-UI messages, run modes and set states, processing kinds, tabs and a few option lists. None
 * of them sets explicit values, so each member's value is its position, starting at zero. Every
 * enum except TStatusBarID and ControllerAction begins with None, which makes default(T) equal
 * None for those types. Inserting a member anywhere but the end renumbers every member after it,
 * which changes any value that has been cast to a number.
 */
using System;

namespace ZenmeMex.SQLSvr.UIA
{
  /// <summary>
  /// First has value 0, so an unassigned TStatusBarID field reads as First rather than as an empty
  /// marker.
  /// </summary>
  public enum TStatusBarID { First, Second, Third }

  /// <summary>
  /// ControllerAction has no None member, so its zero value, and the value of any unassigned field
  /// of this type, is PromptQuit.
  /// </summary>
  public enum ControllerAction
  { PromptQuit, UpdateSetName, UpdateSetState,
    UpdateSetRunMode, UpdateConnectionProfile, UpdateSQLProfileSummary, FocusSet,
    DeleteSetSQLs, UpdateSQLCounters, UpdateSearchTime, NewSet_QAIT, CheckIfAllowDistachUI, DetachUI,
    PrepareUIAndLinkUpEngine,
    CheckIfAnyOtherActiveSession,
    NewSetForWorkflow, CloseAllOpenedSet, UpdateSetID,
    UpdateErrorMessage,
    UpdateCollectionCriteria
  }

  /// <summary>
  /// None is 0 and the default, so an unset StateCase matches none of the aborted, stopped, running
  /// or error cases.
  /// </summary>
  public enum StateCase {
    None,
    // ABORTED and cannot resume, need user intervention to reset
    AbortedMustReset, 
    StoppedCanStart,
    StoppedCanSchedule,
    BeginningOrEnding,  // start or scheduled runmode but in starting or pausing state
    StartRunning, 
    ScheduleRunning, ScheduleSleeping,
    Ending ,  // Start runmode & pausing
    EndBySchedule,
    Error, // set state in SCAborted
    ErrorStillScheduling
  }

  /// <summary>
  /// The trailing comments tag some commands with SetState group prefixes, such as SCFilling,
  /// TLFilling, ICFilling and GA.
  /// </summary>
  public enum UIACommand 
  { None,
    NewSet, LoadSet, 
    StartCollect, //SCFilling
    GetCriteriaValueList,
    GetCriteriaKeyValueList,
    GetPlanCacheDBStatistic, GetDayWorkload, UIAGetSQLPrilferGraph, GetAWRSummary, GetSGAGraph, GetSOSSEGraph, //TLFilling
    ModifyCollectCriteria,
    ModifySetName, DeleteSet, LoadSetList, Pause, Resume, GetSQLDetails, IgnoreSQLs, 
    ResetCollect, ResetResult, Scan, 
    ModifyAdviseCriteria, //ICFilling
    LoadGenSummary, LoadGenSQLDetail, //GA
    SetSchedule, //SCShedule
    UIReady, Linkup, //New UIA
    GetDDL,
    StartIndex, //GAGenetric
    StartSchedule,
    SchedulerStartIndex,
    WorkflowToSQLLab,
    GetFileGroupList,
    SaveGenUserData,
    LoadGenUserData,
    OpenLab,
    StopSchedule,
    ClearVirtualIndex,
    OpenSQLProfilerTraceObj,
    SaveUserData
  }

  public enum UIAControl { 
    None, 
    MainMid, Tab, Desc, CollectCriteria, SetList,
    Collect, Process,
    GenDetail, GenDetailIndex, GenDetailSummary, GenDetailSQL , AcceptIndex,
    ChooseSource, GenDetailIndexScript,
    ManualInput, ManualScan,
    WorkloadReport
  }

  public enum UIToUI
  {
    None, NewSet, ShowUI, SetCurrentSet, Collect, PreserveCollectCriteria, OpenSet,
    CanRecoverCrash, SetGenWithoutLoad, RefreshLatestGen, ViewGenDetailsFromGenDetail,
    CollectCriteriaStartingSource, IsCurrentPage,
    SyncTab, CurrentPageEndisable, ResetCollect, 
    ResetResult, EnDisable,
    BreadcrumbNavigate, GetCurrentBreadcrumbTag, DeleteSet,
    CheckIfAnyOtherActiveSession,
    GetConnectionForScan,
    MarkViewedGen,
    LoadGens, LoadingGenSummary, LoadGenIndexDetail, LoadGenSQLDetail, 
    LoadGenIndexList, LoadGenSQLList,
    GetCurrentSetConnection, 
    NotifySetDeleted, 
    GetDefaultWorkloadName, 
    GetIndexScriptText,
    ClearExtraColumnWhenStartCollectSQL,
    ValidateSetName,
    SetGen,ClearGen, 
    ReturnGens, 
    GenDetailPurged,
    EnsureCollectMidUIExists, EnsureGenDetailMidUIExists, EnsureAdviseMidUIExists,
    EnsureCollectCriteriaMidUIExists,
    IsSetListOpen,
    GetDatabaseForScan
  }

  public enum BreadCrumbItemSourceType
  { None,
    
    Index, SQL, OtherRecommandedIndex
  }

  public enum IndexCategory
  {
    None,

    Current,
    OtherRecommended,
    Existing,
    NonExisting
  }

  public enum Datatype
  {
    None,
    CollectCriteria,
    AdvancedOption, SQLs,  Gens,
    Schedule, 
    StopCondition, Goal, BestGen,
    UpdateRecentSortingDate, 
    TimeslotRefSQL,
    UserData
  }

  /// <summary>
  /// This enum is internal, so public members in other assemblies can't expose it, and it can't
  /// appear in a public signature here.
  /// </summary>
  internal enum ImproveItemType
  {
    None,
    NumSQL, NumAffectedSQL, Cost, CPU, IO, Time
  }

  /// <summary>
  /// Empty comes after Scheduled, so it takes value 4 and leaves None 0, Stopped 1, Started 2 and
  /// Scheduled 3 unchanged. The trailing comma is legal C#.
  /// </summary>
  public enum RunMode { None, Stopped, Started, Scheduled,
  // Used by Optimize Indexes (017).
  Empty, }

  /// <summary>
  /// Values run in declaration order: None 0, SetupSource 1, SetupCriteria 2, SCErrorFillingSQL 3,
  /// and so on. The SC, TL, IC and GA prefixes group related states, and Empty and SCBlank are
  /// placed after every other member.
  /// </summary>
  public enum SetState 
  { 
    None,

    // Setup a session, no plan input
    SetupSource,  // criteria source not yet decided
    SetupCriteria,   // collecting startin point

    // Collect, ignore sql and reset collection result use or state in SCStopped
    SCErrorFillingSQL, SCFillingSQL, SCAbortingSQL, SCAbortedSQL,
    SCRestarted, SCResettingCollect, SCResettingResult, SCErrorResetCollect, SCErrorResetResult,

    // State in SCFilling/TLFilling
    SCAllFilled,
    SCFillingPlan, SCPausedPlan, SCPausingPlan, SCErrorFillingPlan,
    SCScheduled, SCErrorFillingPlanStillScheduling,

    TLAllFilled,
    TLFillingTable, TLPausedTable, TLPausingTable, 
    TLErrorFillingTable, 
    TLErrorFillingTableStillScheduling,

    ICAllFilled,
    ICFillingIndexCandidates, ICPausedIndexCandidates, ICPausingIndexCandidates,
    ICErrorFillingIndexCandidates, ICErrorFillingIndexCandidatesStillScheduling,

    GAFillingIndexes, GAPausedIndexes, GAPausingIndexes, 
    GAErrorFillingIndexes, GAErrorFillingIndexesStillScheduling,
    // Used by Optimize Indexes (017).
    Empty, SCBlank,
  }

  public enum Processing
  { None,
    Collect, Advise, LoadSet, LoadGenSummary, Pause, ManualScan, DeleteSet,
    SQLProfilerRead,
    ModifyAdviseCriteria, ModifyCollectCriteria,
    CheckManualScan, CheckProgress, CheckCollect, CheckAdvise, CheckPause, CheckAllowCloseSet,
    CheckIfAskForDetachNeeded,
    CheckAllowRecoverCrash,
    CheckLoadingGens
  }

  public enum UIATab 
  { None,
    Home, SQL, Process, Result
  }

  /// <summary>
  /// None is 0 and the default, so it stands apart from the three explicit choices Auto, User and
  /// NoBitmap.
  /// </summary>
  public enum BitmapProbabilityType { None, Auto, User, NoBitmap }

  // GenTable
  public enum Projection
  {
    /// <summary>
    /// None is 0 and the default, so an unset Projection selects none of IO, CPU or ElapsedTime.
    /// </summary>
    None,
    IO, CPU, ElapsedTime
  }
}

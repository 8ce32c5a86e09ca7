/*
 * Converts between enum values used by the SQL workload tuning code and fixed strings, in both
 * directions, and builds the status, progress and error texts a UI shows for a Set. Most
 * conversions come in pairs: From or ArgumentFrom goes out and a To... method comes back. Both
 * sides of a pair name the same private constant, so a pair stays symmetric as long as both
 * switches list the same members. The To... parsers other than ToCollectSource fall back to a
 * None, Silent or Other member instead of throwing on text they do not recognize. The message
 * builders are layered. ToDisplayText and ToStateMessage give a fixed text for each SetState,
 * ToStatusMessage adds details from Progress, and StateMessage combines them with a StateCase to
 * fill four output texts.
 */
using System;
using System.Globalization;
using System.Threading;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLWorkload;
using Goal = Torritix.Tuning.SQLWorkload.Goal;

namespace Torritix.Tuning.SQLSvr.UIA
{
    public static class UIAString
    {
        /// <summary>
        /// Both the outbound and the inbound switch of a conversion pair read these constants.
        /// Editing a value therefore keeps the pair in step, but text produced earlier with the old
        /// value is no longer recognized.
        /// </summary>
        private const string Z_AutoDetect = "AutoDetect";
        /// <summary>
        /// Display texts for UserIgnore, which DisplayTextToIgnore reverses. They are kept separate
        /// from Z_IgnoreByUser and Z_None, which From(UserIgnore) and ToIgnore use.
        /// </summary>
        private const string Z_InUse = "In Use";
        private const string Z_MarkedAsIgnoreByUser = "Marked as Ignore by User";
        private const string Z_IgnoreByUser = "IgnoreByUser";
        private const string Z_NoBitmap = "NoBitmap";
        private const string Z_None = "None";
        private const string Z_Forever = "Forever";
        private const string Z_OccurCount = "OccurCount";
        private const string Z_EndDate = "EndDate";
        private const string Z_First = "First";
        private const string Z_Second = "Second";
        private const string Z_Third = "Third";
        private const string Z_Fourth = "Fourth";
        private const string Z_Last = "Last";
        private const string Z_User = "User";
        /// <summary>
        /// Schedule mode and week strings. From(Week), ArgumentFrom and ToWeek all share the week
        /// constants, so the three stay consistent.
        /// </summary>
        private const string Z_WS_DAILY = "DAILY";
        private const string Z_WS_WEEKLY = "WEEKLY";
        private const string Z_WS_MONTHLY = "MONTHLY";
        private const string Z_WS_ONSTART = "ONSTART";
        private const string Z_WS_ONLOGON = "ONLOGON";
        private const string Z_WS_ONIDLE = "ONIDLE";
        private const string Z_WS_ONCE = "ONCE";
        private const string Z_WS_FIRST = "FIRST";
        private const string Z_WS_SECOND = "SECOND";
        private const string Z_WS_THIRD = "THIRD";
        private const string Z_WS_FOURTH = "FOURTH";
        private const string Z_WS_LAST = "LAST";

        /// <summary>
        /// Public so callers can compare against the text ToSQLState returns for
        /// SQLState.NotValidated.
        /// </summary>
        public const string Z_NotValidated = "Not Validated";

        /// <summary>
        /// Command strings exchanged through From(UIACommand) and ToUIACommand. A constant's name
        /// does not always match its value; for example, Z_UIAOpenTraceObj holds
        /// UIAOpenSQLProfilerObj and Z_Linkup has no UIA prefix.
        /// </summary>
        private const string Z_UIReady = "UIReady";
        private const string Z_UIALoadIndexingResultUserData = "UIALoadIndexingResultUserData";
        private const string Z_UIASaveIndexingResultUserData = "UIASaveIndexingResultUserData";

        private const string Z_UIAGetFileGroupList = "UIAGetFileGroupList";
        private const string Z_UIAGetDDL = "UIAGetDDL";
        private const string Z_Linkup = "Linkup";
        private const string Z_UIASetSchedule = "UIASetSchedule";
        private const string Z_UIAStopSchedule = "UIAStopSchedule";
        private const string Z_UIALoadIndexingResultSQLDetail = "UIALoadIndexingResultSQLDetail";
        private const string Z_UIAIndexingResultSummary = "UIAIndexingResultSummary";
        private const string Z_UIAModifyAdviseCrit = "UIAModifyAdviseCrit";
        private const string Z_UIAScan = "UIAScan";
        private const string Z_UIAResetCollect = "UIAResetCollect";
        private const string Z_UIAResetResult = "UIAResetResult";
        private const string Z_UIASetSQLIgnore = "UIASetSQLIgnore";
        private const string Z_UIAStartSchedule = "UIAStartSchedule";
        private const string Z_UIASchedulerStartIndex = "UIASchedulerStartIndex";
        private const string Z_UIAStartIndex = "UIAStartIndex";
        private const string Z_UIAResume = "UIAResume";
        private const string Z_UIALoadSQLDetail = "UIALoadSQLDetail";
        private const string Z_UIALoadSetList = "UIALoadSetList";
        private const string Z_UIADeleteSet = "UIADeleteSet";
        private const string Z_UIAModifySetName = "UIAModifySetName";
        private const string Z_UIAModifyCollectCrit = "UIAModifyCollectCrit";
        private const string Z_UIAGetDayWorkload = "UIAGetDayWorkload";
        private const string Z_UIAGetAWRSummary = "UIAGetAWRSummary";
        private const string Z_UIAGetSGAGraph = "UIAGetSGAGraph";
        private const string Z_UIAGetSOSSEGraph = "UIAGetSOSSEGraph";
        private const string Z_UIAGetCriteriaKeyValueList = "UIAGetCriteriaKeyValueList";
        private const string Z_UIAGetCriteriaValueList = "UIAGetCriteriaValueList";
        private const string Z_UIAStartCollect = "UIAStartCollect";
        private const string Z_UIALoadSet = "UIALoadSet";
        private const string Z_UIANewSet = "UIANewSet";
        private const string Z_UIAClearVirtualIndex = "UIAClearVirtualIndex";
        private const string Z_UIAOpenTraceObj = "UIAOpenSQLProfilerObj";
        private const string Z_UIAGetSQLPrilferGraph = "UIAGetSQLPrilferGraph";
        private const string Z_UIAPlanCacheDBStatistic = "UIAPlanCacheDBStatistic";
        private const string Z_UIASaveUserData = "UIASaveUserData";

        public const string Z_Default = "<Default>";
        
        /// <summary>
        /// These public statics are read from rcUIA once, when the type is initialized. They are
        /// not readonly, so an assignment anywhere changes them for every later reader.
        /// </summary>
        public static string Z_DefaultNewWorkloadName = rcUIA.NewSQLWorkload;
        public static string Z_DefaultWorkloadName = rcUIA.SQLWorkload;


        public static string Z_WarnResetToModifyCriteria = rcUIA.YouAreAboutToResetTheSQLWorkloadToModifyCo;
        public static string Z_WarnRecollect = rcUIA.YouAreAboutToReCollectTheSQLWorkloadWithTh;
        public static string Z_Bitmap_Desc_Autodetect = rcUIA.AutoDetectAutomaticallyDistributeBasedOnTh;
        public static string Z_Bitmap_Desc_Userdefined = rcUIA.UserDefinedDistributeBasedOnMyInputOnTheNa;

        public static string Z_Bitmap_Desc_NoBitmapDoNotRecommendAnyBitmapIndexesForMe =
            rcUIA.NoBitmapDoNotRecommendAnyBitmapIndexesForM;

        /// <summary>
        /// Column names for index tables. C_TableColumn_IndexUniqueness holds Uniqueness, not
        /// IndexUniqueness.
        /// </summary>
        public const string C_TableColumn_IndexID = "IndexID";
        public const string C_TableColumn_IndexName = "IndexName";
        public const string C_TableColumn_IndexCategory = "IndexCategory";
        public const string C_TableColumn_IndexTable = "IndexTable";
        public const string C_TableColumn_IndexColumn = "IndexColumn";
        public const string C_TableColumn_IndexType = "IndexType";
        public const string C_TableColumn_IndexUniqueness = "Uniqueness";

        /// <summary>
        /// RTF fragments and format texts, read from rcUIA when the type is initialized.
        /// </summary>
        public static string Z_RTF_Linebreak = rcUIA.RTF_Linebreak;
        public static string Z_RTF_Plain_Pre = rcUIA.RTF_Plain_Pre;
        public static string Z_RTF_Plain_Post = rcUIA.RTF_Plain_Post;
        public static string Z_RTF_WhenImprovementReached = rcUIA.RTF_WhenImprovementReached;
        public static string Z_RTF_WhenNoFurtherImprovementFoundIn = rcUIA.RTF_WhenNoFurtherImprovementFoundIn;
        public static string Z_RTF_AfterSearchingFor = rcUIA.RTF_AfterSearchingFor;


        public static string Z_RTF_Format_SQLInWorkload = rcUIA.RTF_Format_SQLInWorkload;

        public static string Z_RTF_Format_SQLInWorkloadWithIgnore = rcUIA.RTF_Format_SQLInWorkloadWithIgnore;

        /// <summary>
        /// Returns the fixed command string for a command. Any member not listed, such as
        /// UIACommand.None, yields an empty string. Several strings differ from the member names:
        /// GetSQLDetails becomes UIALoadSQLDetail and LoadGenSummary becomes
        /// UIAIndexingResultSummary. For that reason ToString() on the enum would not produce these
        /// strings.
        /// </summary>
        public static string From(UIACommand aTLabUIActions)
        {
            // This mapping and ToUIACommand must be kept in step.
            switch (aTLabUIActions)
            {
                case UIACommand.NewSet:
                    return Z_UIANewSet;
                case UIACommand.LoadSet:
                    return Z_UIALoadSet;
                case UIACommand.StartCollect:
                    return Z_UIAStartCollect;
                case UIACommand.GetCriteriaValueList:
                    return Z_UIAGetCriteriaValueList;
                case UIACommand.GetCriteriaKeyValueList:
                    return Z_UIAGetCriteriaKeyValueList;
                case UIACommand.GetDayWorkload:
                    return Z_UIAGetDayWorkload;
                case UIACommand.GetAWRSummary:
                    return Z_UIAGetAWRSummary;
                case UIACommand.GetSGAGraph:
                    return Z_UIAGetSGAGraph;
                case UIACommand.GetSOSSEGraph:
                    return Z_UIAGetSOSSEGraph;
                case UIACommand.ModifyCollectCriteria:
                    return Z_UIAModifyCollectCrit;
                case UIACommand.ModifySetName:
                    return Z_UIAModifySetName;
                case UIACommand.DeleteSet:
                    return Z_UIADeleteSet;
                case UIACommand.LoadSetList:
                    return Z_UIALoadSetList;
                case UIACommand.GetSQLDetails:
                    return Z_UIALoadSQLDetail;
                case UIACommand.Resume:
                    return Z_UIAResume;
                case UIACommand.StartIndex:
                    return Z_UIAStartIndex;
                case UIACommand.StartSchedule:
                    return Z_UIAStartSchedule;
                case UIACommand.SchedulerStartIndex:
                    return Z_UIASchedulerStartIndex;
                case UIACommand.IgnoreSQLs:
                    return Z_UIASetSQLIgnore;
                case UIACommand.ResetCollect:
                    return Z_UIAResetCollect;
                case UIACommand.ResetResult:
                    return Z_UIAResetResult;
                case UIACommand.Scan:
                    return Z_UIAScan;
                case UIACommand.ModifyAdviseCriteria:
                    return Z_UIAModifyAdviseCrit;
                case UIACommand.LoadGenSummary:
                    return Z_UIAIndexingResultSummary;
                case UIACommand.LoadGenSQLDetail:
                    return Z_UIALoadIndexingResultSQLDetail;
                case UIACommand.SetSchedule:
                    return Z_UIASetSchedule;
                case UIACommand.Linkup:
                    return Z_Linkup;
                case UIACommand.GetDDL:
                    return Z_UIAGetDDL;
                case UIACommand.GetFileGroupList:
                    return Z_UIAGetFileGroupList;
                case UIACommand.SaveGenUserData:
                    return Z_UIASaveIndexingResultUserData;
                case UIACommand.LoadGenUserData:
                    return Z_UIALoadIndexingResultUserData;
                case UIACommand.UIReady:
                    return Z_UIReady;
                case UIACommand.StopSchedule:
                    return Z_UIAStopSchedule;
                case UIACommand.ClearVirtualIndex:
                    return Z_UIAClearVirtualIndex;
                case UIACommand.OpenSQLProfilerTraceObj:
                    return Z_UIAOpenTraceObj;
                case UIACommand.UIAGetSQLPrilferGraph:
                    return Z_UIAGetSQLPrilferGraph;
                case UIACommand.SaveUserData:
                    return Z_UIASaveUserData;
                case UIACommand.GetPlanCacheDBStatistic:
                    return Z_UIAPlanCacheDBStatistic;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "uianewset" or a string with trailing spaces
        /// gives UIACommand.None. Null and the empty string also give None, because a null string
        /// in a switch falls to default. Example: "UIAScan" gives Scan, and From(Scan) gives
        /// "UIAScan" back.
        /// </summary>
        public static UIACommand ToUIACommand(string str)
        {
            switch (str)
            {
                case Z_UIANewSet:
                    return UIACommand.NewSet;
                case Z_UIALoadSet:
                    return UIACommand.LoadSet;
                case Z_UIAStartCollect:
                    return UIACommand.StartCollect;
                case Z_UIAGetCriteriaValueList:
                    return UIACommand.GetCriteriaValueList;
                case Z_UIAGetCriteriaKeyValueList:
                    return UIACommand.GetCriteriaKeyValueList;
                case Z_UIAGetDayWorkload:
                    return UIACommand.GetDayWorkload;
                case Z_UIAGetAWRSummary:
                    return UIACommand.GetAWRSummary;
                case Z_UIAGetSGAGraph:
                    return UIACommand.GetSGAGraph;
                case Z_UIAGetSOSSEGraph:
                    return UIACommand.GetSOSSEGraph;
                case Z_UIAModifyCollectCrit:
                    return UIACommand.ModifyCollectCriteria;
                case Z_UIAModifySetName:
                    return UIACommand.ModifySetName;
                case Z_UIADeleteSet:
                    return UIACommand.DeleteSet;
                case Z_UIALoadSetList:
                    return UIACommand.LoadSetList;
                case Z_UIALoadSQLDetail:
                    return UIACommand.GetSQLDetails;
                case Z_UIAResume:
                    return UIACommand.Resume;
                case Z_UIAStartIndex:
                    return UIACommand.StartIndex;
                case Z_UIAStartSchedule:
                    return UIACommand.StartSchedule;
                case Z_UIASchedulerStartIndex:
                    return UIACommand.SchedulerStartIndex;
                case Z_UIASetSQLIgnore:
                    return UIACommand.IgnoreSQLs;
                case Z_UIAResetCollect:
                    return UIACommand.ResetCollect;
                case Z_UIAResetResult:
                    return UIACommand.ResetResult;
                case Z_UIAScan:
                    return UIACommand.Scan;
                case Z_UIAModifyAdviseCrit:
                    return UIACommand.ModifyAdviseCriteria;
                case Z_UIAIndexingResultSummary:
                    return UIACommand.LoadGenSummary;
                case Z_UIALoadIndexingResultSQLDetail:
                    return UIACommand.LoadGenSQLDetail;
                case Z_UIASetSchedule:
                    return UIACommand.SetSchedule;
                case Z_UIAStopSchedule:
                    return UIACommand.StopSchedule;
                case Z_Linkup:
                    return UIACommand.Linkup;
                case Z_UIAGetDDL:
                    return UIACommand.GetDDL;
                case Z_UIAGetFileGroupList:
                    return UIACommand.GetFileGroupList;
                case Z_UIASaveIndexingResultUserData:
                    return UIACommand.SaveGenUserData;
                case Z_UIALoadIndexingResultUserData:
                    return UIACommand.LoadGenUserData;
                case Z_UIReady:
                    return UIACommand.UIReady;
                case Z_UIAClearVirtualIndex:
                    return UIACommand.ClearVirtualIndex;
                case Z_UIAOpenTraceObj:
                    return UIACommand.OpenSQLProfilerTraceObj;
                case Z_UIAGetSQLPrilferGraph:
                    return UIACommand.UIAGetSQLPrilferGraph;
                case Z_UIASaveUserData:
                    return UIACommand.SaveUserData;
                case Z_UIAPlanCacheDBStatistic:
                    return UIACommand.GetPlanCacheDBStatistic;
                default:
                    return UIACommand.None;
            }
        }

        /// <summary>
        /// Unlisted members, including BitmapProbabilityType.None, give an empty string.
        /// ToBitmapProbabilityType maps that empty string back to None, so None also survives a
        /// round trip.
        /// </summary>
        public static string From(BitmapProbabilityType bitmapProbabilityType)
        {
            switch (bitmapProbabilityType)
            {
                case BitmapProbabilityType.Auto:
                    return Z_AutoDetect;
                case BitmapProbabilityType.User:
                    return Z_User;
                case BitmapProbabilityType.NoBitmap:
                    return Z_NoBitmap;
            }
            return string.Empty;
        }

        public static BitmapProbabilityType ToBitmapProbabilityType(string value)
        {
            switch (value)
            {
                case Z_AutoDetect:
                    return BitmapProbabilityType.Auto;
                case Z_User:
                    return BitmapProbabilityType.User;
                case Z_NoBitmap:
                    return BitmapProbabilityType.NoBitmap;
            }
            return BitmapProbabilityType.None;
        }

        /// <summary>
        /// These are display texts, not member names; "Has Plan" and Z_NotValidated contain spaces.
        /// ToSQLStatus parses member names, so it is not the inverse of this method. None and
        /// unlisted members give an empty string.
        /// </summary>
        public static string ToSQLState(SQLState aSQLState)
        {
            switch (aSQLState)
            {
                case SQLState.None:
                    return "";
                case SQLState.Valid:
                    return "Valid";
                case SQLState.Invalid:
                    return "Invalid";
                case SQLState.HasPlan:
                    return "Has Plan";
                case SQLState.NotValidated:
                    return Z_NotValidated;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Uses the enum member name, which ToCollectSource parses back. TextFrom gives the
        /// separate display text.
        /// </summary>
        public static string From(CollectSource aSource)
        {
            return aSource.ToString();
        }

        /// <summary>
        /// Every unlisted member, including WindowsScheduleMode.None, becomes ONCE. So
        /// ToWindowsScheduleMode(From(None)) gives Once, not None.
        /// </summary>
        public static string From(WindowsScheduleMode mode)
        {
            switch (mode)
            {
                case WindowsScheduleMode.Daily:
                    return Z_WS_DAILY;
                case WindowsScheduleMode.Weekly:
                    return Z_WS_WEEKLY;
                case WindowsScheduleMode.Monthly:
                    return Z_WS_MONTHLY;
                case WindowsScheduleMode.OnStart:
                    return Z_WS_ONSTART;
                case WindowsScheduleMode.OnLogon:
                    return Z_WS_ONLOGON;
                case WindowsScheduleMode.OnIdle:
                    return Z_WS_ONIDLE;
                default:
                    return Z_WS_ONCE;
            }
        }

        /// <summary>
        /// Unlisted members, including Week.None, become FIRST. ArgumentFrom maps the same five
        /// members but returns an empty string in that case.
        /// </summary>
        public static string From(Week wk)
        {
            switch (wk)
            {
                case Week.First:
                    return Z_WS_FIRST;
                case Week.Second:
                    return Z_WS_SECOND;
                case Week.Third:
                    return Z_WS_THIRD;
                case Week.Fourth:
                    return Z_WS_FOURTH;
                case Week.Last:
                    return Z_WS_LAST;
                default:
                    return Z_WS_FIRST;
            }
        }

        /// <summary>
        /// Only UserIgnore and None have strings. Any other member, such as Silent, gives an empty
        /// string, which ToIgnore reads back as Silent.
        /// </summary>
        public static string From(UserIgnore aSource)
        {
            switch (aSource)
            {
                case UserIgnore.UserIgnore:
                    return Z_IgnoreByUser;
                case UserIgnore.None:
                    return Z_None;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Uses the member name, which ToSystemIgnore parses back.
        /// </summary>
        public static string From(SystemIgnore aSource)
        {
            return aSource.ToString();
        }

        /// <summary>
        /// This parser has no fallback: an unknown name throws ArgumentException, and null throws
        /// ArgumentNullException. Enum.Parse is case-sensitive here. It also accepts a numeric
        /// string, giving that underlying value even if no member has it.
        /// </summary>
        public static CollectSource ToCollectSource(string value)
        {
            return (CollectSource) Enum.Parse(typeof (CollectSource), value);
        }

        /// <summary>
        /// Anything other than the two known strings, including null and the empty string, gives
        /// Silent rather than None.
        /// </summary>
        public static UserIgnore ToIgnore(string value)
        {
            switch (value)
            {
                case Z_IgnoreByUser:
                    return UserIgnore.UserIgnore;
                case Z_None:
                    return UserIgnore.None;
                default:
                    return UserIgnore.Silent;
            }
        }

        /// <summary>
        /// Null input raises ArgumentNullException. That exception derives from ArgumentException,
        /// so the catch covers it and null also yields SystemIgnore.None.
        /// </summary>
        public static SystemIgnore ToSystemIgnore(string value)
        {
            try
            {
                return (SystemIgnore) Enum.Parse(typeof (SystemIgnore), value);
            }
            catch (ArgumentException)
            {
            }

            return SystemIgnore.None;
        }


        /// <summary>
        /// Expects exact, case-sensitive member names such as "HasPlan". Unknown text and null both
        /// fall back to SQLState.None through the catch.
        /// </summary>
        public static SQLState ToSQLStatus(string value)
        {
            try
            {
                return (SQLState) Enum.Parse(typeof (SQLState), value);
            }
            catch (ArgumentException)
            {
            }
            return SQLState.None;
        }

        /// <summary>
        /// Same fallback as the other Enum.Parse wrappers: unknown text or null gives
        /// SetState.None.
        /// </summary>
        public static SetState ToState(string value)
        {
            try
            {
                return (SetState) Enum.Parse(typeof (SetState), value);
            }
            catch (ArgumentException)
            {
            }
            return SetState.None;
        }

        /// <summary>
        /// Collapses related states into one phrase per group; for example, all four paused states
        /// give "Index search is paused". Unlisted members leave retStr empty, exactly as None
        /// does. ToStateMessage reuses this method for the two reset-error states.
        /// </summary>
        public static string ToDisplayText(SetState aSetState)
        {
            string retStr = string.Empty;
            switch (aSetState)
            {
                case SetState.SCErrorFillingSQL:
                case SetState.SCErrorFillingPlan:
                case SetState.SCErrorFillingPlanStillScheduling:
                case SetState.TLErrorFillingTable:
                case SetState.TLErrorFillingTableStillScheduling:
                case SetState.ICErrorFillingIndexCandidates:
                case SetState.ICErrorFillingIndexCandidatesStillScheduling:
                case SetState.GAErrorFillingIndexes:
                case SetState.GAErrorFillingIndexesStillScheduling:
                    retStr = "Error occurred during index search";
                    break;
                case SetState.SCPausingPlan:
                case SetState.TLPausingTable:
                case SetState.ICPausingIndexCandidates:
                case SetState.GAPausingIndexes:
                    retStr = "Index search is pausing";
                    break;
                case SetState.SCPausedPlan:
                case SetState.TLPausedTable:
                case SetState.ICPausedIndexCandidates:
                case SetState.GAPausedIndexes:
                    retStr = "Index search is paused";
                    break;
                case SetState.SCAllFilled:
                    retStr = "Index search is ready to run";
                    break;
                case SetState.SCFillingSQL:
                case SetState.SCFillingPlan:
                case SetState.TLAllFilled:
                case SetState.TLFillingTable:
                case SetState.ICAllFilled:
                case SetState.ICFillingIndexCandidates:
                case SetState.GAFillingIndexes:
                    retStr = "Index search is running";
                    break;
                case SetState.SCScheduled:
                    retStr = "Scheduled index search";
                    break;
                case SetState.SCAbortedSQL:
                    retStr = "Aborted SQL collection";
                    break;
                case SetState.SCAbortingSQL:
                    retStr = "Aborting SQL collection";
                    break;
                case SetState.SetupCriteria:
                    retStr = "Setting up SQL collection criteria";
                    break;
                case SetState.SetupSource:
                    retStr = "Setting up SQL workload source";
                    break;
                case SetState.SCRestarted:
                    retStr = "Index search results cleared";
                    break;
                case SetState.SCErrorResetCollect:
                    retStr = "Error occurred while resetting collected SQL";
                    break;
                case SetState.SCErrorResetResult:
                    retStr = "Error occurred while reseting index search results";
                    break;
                case SetState.SCResettingCollect:
                    retStr = "Resetting collected SQL";
                    break;
                case SetState.SCResettingResult:
                    retStr = "Reseting index search results";
                    break;
                case SetState.None:
                    break;
            }
            return retStr;
        }

        /// <summary>
        /// Unknown text or null gives RunMode.None instead of an exception.
        /// </summary>
        public static RunMode ToRunMode(string value)
        {
            try
            {
                return (RunMode) Enum.Parse(typeof (RunMode), value);
            }
            catch (ArgumentException)
            {
            }
            return RunMode.None;
        }

        /// <summary>
        /// Reverses From(Week) and ArgumentFrom for the five named weeks. Unknown text gives
        /// Week.None.
        /// </summary>
        public static Week ToWeek(string value)
        {
            switch (value)
            {
                case Z_WS_FIRST:
                    return Week.First;
                case Z_WS_SECOND:
                    return Week.Second;
                case Z_WS_THIRD:
                    return Week.Third;
                case Z_WS_FOURTH:
                    return Week.Fourth;
                case Z_WS_LAST:
                    return Week.Last;
                default:
                    return Week.None;
            }
        }

        /// <summary>
        /// ONCE is matched explicitly, so only unrecognized text gives None. This differs from
        /// From(WindowsScheduleMode), which turns None into ONCE.
        /// </summary>
        public static WindowsScheduleMode ToWindowsScheduleMode(string value)
        {
            switch (value)
            {
                case Z_WS_DAILY:
                    return WindowsScheduleMode.Daily;
                case Z_WS_WEEKLY:
                    return WindowsScheduleMode.Weekly;
                case Z_WS_MONTHLY:
                    return WindowsScheduleMode.Monthly;
                case Z_WS_ONSTART:
                    return WindowsScheduleMode.OnStart;
                case Z_WS_ONLOGON:
                    return WindowsScheduleMode.OnLogon;
                case Z_WS_ONIDLE:
                    return WindowsScheduleMode.OnIdle;
                case Z_WS_ONCE:
                    return WindowsScheduleMode.Once;
                default:
                    return WindowsScheduleMode.None;
            }
        }

        /// <summary>
        /// Example: "UNIQUE" gives tUnique and "" gives tNormal. Null has no case and falls to
        /// default, giving tOther, as do lower-case spellings like "unique".
        /// </summary>
        public static TIndexType ToIndexType(string s)
        {
            switch (s)
            {
                case "UNIQUE":
                    return TIndexType.tUnique;
                case "BITMAP":
                    return TIndexType.tBitmap;
                case "":
                    return TIndexType.tNormal;
                default:
                    return TIndexType.tOther;
            }
        }

        /// <summary>
        /// Only the exact upper-case strings ASC and DESC are recognized. Anything else, including
        /// null, gives tColumnOrder_None.
        /// </summary>
        public static TColumnOrder ToColumnOrder(string s)
        {
            switch (s)
            {
                case "ASC":
                    return TColumnOrder.tAscend;
                case "DESC":
                    return TColumnOrder.tDecend;
                default:
                    return TColumnOrder.tColumnOrder_None;
            }
        }

        /// <summary>
        /// Splits source on SQLWorkloadString.Y_HYPHEN and returns the first two non-empty pieces,
        /// untrimmed. Empty pieces are dropped, so a leading or doubled separator does not shift
        /// the result. With fewer than two pieces both outputs stay null, and pieces after the
        /// second are ignored. A null source throws NullReferenceException at the Split call.
        /// </summary>
        public static void FromTimeIntervalString(string source, out string from, out string to)
        {
            from = null;
            to = null;
            string[] arr = source.Split(new[] {SQLWorkloadString.Y_HYPHEN}, StringSplitOptions.RemoveEmptyEntries);
            if (arr.Length >= 2)
            {
                from = arr[0];
                to = arr[1];
            }
        }

        /// <summary>
        /// Display names for sources, used only for showing text. Unlisted members give an empty
        /// string. From(CollectSource) gives the member name that ToCollectSource can parse back.
        /// </summary>
        public static string TextFrom(CollectSource aSource)
        {
            switch (aSource)
            {
                case CollectSource.SQLProfiler:
                    return "SQL Profiler";
                case CollectSource.PerformanceAnalysis:
                    return "PA";
                case CollectSource.PlanCache:
                    return "Plan Cache";
                case CollectSource.Manual:
                    return "Manual";
                case CollectSource.SOSSE:
                    return "SOSSE";
            }
            return String.Empty;
        }

        /// <summary>
        /// Silent and other unlisted members give empty text. DisplayTextToIgnore maps that empty
        /// text to Silent.
        /// </summary>
        public static string ToDisplayText(UserIgnore ignore)
        {
            switch (ignore)
            {
                case UserIgnore.None:
                    return Z_InUse;
                case UserIgnore.UserIgnore:
                    return Z_MarkedAsIgnoreByUser;
            }
            return String.Empty;
        }


        /// <summary>
        /// Reverses ToDisplayText(UserIgnore) for its two texts. Anything else, including null,
        /// gives Silent.
        /// </summary>
        public static UserIgnore DisplayTextToIgnore(string s)
        {
            switch (s)
            {
                case Z_InUse:
                    return UserIgnore.None;
                case Z_MarkedAsIgnoreByUser:
                    return UserIgnore.UserIgnore;
                default:
                    return UserIgnore.Silent;
            }
        }

        /// <summary>
        /// Same mapping as From(Week), except that unlisted members, including Week.None, give an
        /// empty string rather than FIRST.
        /// </summary>
        public static string ArgumentFrom(Week week)
        {
            switch (week)
            {
                case Week.First:
                    return Z_WS_FIRST;
                case Week.Second:
                    return Z_WS_SECOND;
                case Week.Third:
                    return Z_WS_THIRD;
                case Week.Fourth:
                    return Z_WS_FOURTH;
                case Week.Last:
                    return Z_WS_LAST;
                default:
                    return "";
            }
        }

        /// <summary>
        /// Uses the member name of the Goal aliased from Torritix.Tuning.SQLWorkload.
        /// </summary>
        public static string From(Goal goal)
        {
            return goal.ToString();
        }

        /// <summary>
        /// Compares only the calendar dates of nextStart and the local clock; the Kind of nextStart
        /// is not considered. A value later today gives just the short time. A value on any other
        /// day, past or future, gives the short date, a comma and a space, then the short time,
        /// both in the current thread culture's patterns.
        /// </summary>
        public static string DateTimeRelativeToNow(DateTime nextStart)
        {
            DateTimeFormatInfo dfinfo = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
            if (nextStart.Date == DateTime.Now.Date)
                return nextStart.ToShortTimeString();
            else
            {
                return String.Format("{0}, {1}", nextStart.ToShortDateString(), nextStart.ToShortTimeString());
            }
        }

        /// <summary>
        /// Texts used by StateMessage, read from rcUIA when the type is initialized.
        /// Z_IndexSearchProcessSleeping and Z_IndexSearchProcessScheduleRunningUntil are used as
        /// String.Format patterns with a relative time as the argument.
        /// </summary>
        private static string Z_IndexSearchNotRunningPressStartToRun = rcUIA.IndexSearchIsNotRunningPressStartToRun;
        private static string Z_IndexSearchNotRunningPressScheduleToRun = rcUIA.IndexSearchIsNotRunningPressScheduleToActi;
        private static string Z_SQLCollectionAbortedPressEditToReset = rcUIA.SQLCollectionHasBeenAbortedPressEditCriter;
        private static string Z_IndexSearchProcessStartRunning = rcUIA.IndexSearchIsRunningPressStopToPauseStop;
        private static string Z_IndexSearchProcessScheduleRunning = rcUIA.ScheduledIndexSearchIsRunning;
        private static string Z_IndexSearchProcessScheduleRunningUntil = rcUIA.ScheduledIndexSearchIsRunningUntilX0;
        private static string Z_IndexSearchProcessSleeping = rcUIA.IndexSearchScheduledToRunNextAtX0;
        private static string Z_IndexSearchProcessEndBySchedule = rcUIA.ScheduledIndexSearchHasReachedItsDefinedEn;
        /// <summary>
        /// A single space rather than an empty string. StateMessage tests the chosen text with
        /// IsNullOrEmpty, so BeginningOrEnding shows this blank text instead of falling through to
        /// ToStateMessage(set.State).
        /// </summary>
        private static string Z_BeginningOrEnding = " ";
        private static string Z_Stopping = rcUIA.Stopping;

        /// <summary>
        /// Returns a short text for each SetState. Pausing, paused and aborting states get their
        /// own phrase, error states are grouped by phase, and the two reset errors reuse
        /// ToDisplayText. Running and filled states, SCScheduled and any unlisted member give an
        /// empty string, leaving progress text to ToStatusMessage.
        /// </summary>
        public static string ToStateMessage(SetState state)
        {
            switch (state)
            {
                    #region StateCase.BeginningOrEnding

                case SetState.SCAbortingSQL:
                    return "Aborting SQL collection...";

                case SetState.SCAbortedSQL:
                    return "SQL collection aborted";

                case SetState.SCPausingPlan:
                    return "Pausing SQL validation...";

                case SetState.SCPausedPlan:
                    return "SQL validation paused";

                case SetState.TLPausingTable:
                    return "Pausing table data initialization...";

                case SetState.TLPausedTable:
                    return "Table data initialization paused";

                case SetState.ICPausingIndexCandidates:
                    return "Pausing index data initialization...";

                case SetState.ICPausedIndexCandidates:
                    return "Index data initialization paused";

                case SetState.GAPausingIndexes:
                    return "Pausing improvement search...";

                case SetState.GAPausedIndexes:
                    return "Improvement search paused";

                    #endregion

                    #region StateCase.Error

                // Each error group includes its StillScheduling variant. A set that failed but is
                // still scheduled therefore shows the same text as one that simply failed.
                case SetState.SCErrorFillingSQL:
                case SetState.SCErrorFillingPlan:
                case SetState.SCErrorFillingPlanStillScheduling:
                    return "Error encountered while collecting SQL";

                case SetState.SCErrorResetCollect:
                case SetState.SCErrorResetResult:
                    return ToDisplayText(state);

                case SetState.TLErrorFillingTable:
                case SetState.TLErrorFillingTableStillScheduling:
                    return "Error encountered while initializing table";

                case SetState.ICErrorFillingIndexCandidates:
                case SetState.ICErrorFillingIndexCandidatesStillScheduling:
                    return "Error encountered while initializing index";

                case SetState.GAErrorFillingIndexes:
                case SetState.GAErrorFillingIndexesStillScheduling:
                    return "Error encountered while searching for improvement";

                    #endregion

                    #region StateCase.Running

                // Running and filled states give an empty string here. Callers get text for them
                // from ToStatusMessage instead.
                case SetState.SCFillingSQL:
                case SetState.SCAllFilled:
                    return "";

                case SetState.SCFillingPlan:
                    return "";

                case SetState.TLAllFilled:
                    return "";

                case SetState.TLFillingTable:
                    return "";

                case SetState.ICAllFilled:
                    return "";

                case SetState.ICFillingIndexCandidates:
                    return "";

                case SetState.GAFillingIndexes:
                    return "";

                    #endregion
            }

            return "";
        }


        /// <summary>
        /// Works in two steps. First, the switch either returns ToStateMessage for abort, pause and
        /// plain error states, ignoring progress, or notes whether progress exists for running
        /// states and sets a fallback for three of them. Then progress.Type and progress.Stage pick
        /// a phase or percentage text. Example: GAFillingIndexes with null progress gives
        /// "Searching for improvement...". TLFillingTable with Type "GenTable" and Percent 40 gives
        /// "Initializing table data - 40% completed". Unlisted states, including the
        /// StillScheduling errors, give an empty string.
        /// </summary>
        public static string ToStatusMessage(SetState state, Progress progress)
        {
            bool hasProgress = false;
            string moreMessageText = "";

            #region SetState

            switch (state)
            {
                case SetState.SCErrorFillingSQL:
                case SetState.SCAbortingSQL:
                case SetState.SCAbortedSQL:

                case SetState.SCPausedPlan:
                case SetState.SCPausingPlan:
                case SetState.SCErrorFillingPlan:

                case SetState.TLPausedTable:
                case SetState.TLPausingTable:
                case SetState.TLErrorFillingTable:

                case SetState.ICPausedIndexCandidates:
                case SetState.ICPausingIndexCandidates:
                case SetState.ICErrorFillingIndexCandidates:

                case SetState.GAPausedIndexes:
                case SetState.GAPausingIndexes:
                case SetState.GAErrorFillingIndexes:
                    return ToStateMessage(state);

                case SetState.SCFillingSQL:
                case SetState.SCAllFilled:
                    hasProgress = (progress != null);
                    break;
                case SetState.SCFillingPlan:
                    hasProgress = (progress != null);
                    break;
                case SetState.TLAllFilled:
                    hasProgress = (progress != null);
                    break;
                case SetState.TLFillingTable:
                    hasProgress = (progress != null);
                    moreMessageText = "Initializing table data...";
                    break;
                case SetState.ICAllFilled:
                    hasProgress = (progress != null);
                    break;
                case SetState.ICFillingIndexCandidates:
                    hasProgress = (progress != null);
                    moreMessageText = "Initializing index data...";

                    break;
                case SetState.GAFillingIndexes:
                    hasProgress = (progress != null);
                    moreMessageText = "Searching for improvement...";
                    break;
            }

            #endregion

            // hasProgress is true only for the running states above with non-null progress, so no
            // other state reads progress here.
            if (progress != null)
            {
                if (hasProgress)
                {
                    // Type and Stage are matched as exact strings. An unknown Type leaves the
                    // switch and returns the fallback text. Inside Collect, an unknown Stage
                    // returns an empty string rather than the fallback.
                    switch (progress.Type)
                    {
                        case "Collect":
                            switch (progress.Stage)
                            {
                                case "Consolidating":
                                    return "Collecting SQL...";
                                case "Validating":
                                    return String.Format("Validating collected SQL - {0}% completed", progress.Percent);
                                default:
                                    return "";
                            }
                        case "GenTable":
                            return String.Format("Initializing table data - {0}% completed", progress.Percent);
                        case "IndexCandidate":
                            return String.Format("Initializing index data - {0}% completed", progress.Percent);
                        // For GA, any stage other than Done, including null, gives the same
                        // searching text; Done gives an empty string.
                        case "GA":
                            switch (progress.Stage)
                            {
                                case "Done":
                                    return "";
                            }
                            return "Searching for improvement...";
                    }
                }
            }
            return moreMessageText;
        }

        /// <summary>
        /// Null or empty text becomes end alone; otherwise end is appended only when it is missing.
        /// Example: ("Error encountered", ".") gives "Error encountered.", while "Done." stays
        /// unchanged. EndsWith with a string argument uses the current culture's comparison.
        /// </summary>
        public static string EnsureEndsWith(string text, string end)
        {
            text = String.IsNullOrEmpty(text) ? "" : text;
            if (!text.EndsWith(end))
            {
                text = text + end;
            }
            return text;
        }

        /// <summary>
        /// Fills four UI texts for set according to msgcase. All outputs start empty, so a null set
        /// leaves every output as an empty string. The first switch picks the main text for
        /// msgcase, and the second fills searchProgressText for the scheduling cases. If
        /// set.HasError(), the error branch fills processText, errorText and statusBarText and
        /// returns early, so ToStatusMessage is skipped. Otherwise processText comes from the
        /// chosen text, or from ToStateMessage when that text is empty, and statusBarText comes
        /// from ToStatusMessage with set.Progress.
        /// </summary>
        public static void StateMessage(Set set, StateCase msgcase, string strTryAgain,
                                        out string processText, out string searchProgressText, out string statusBarText, out string errorText)
        {
            string text = "";
            processText = "";
            searchProgressText = "";
            statusBarText = "";
            errorText = "";

            if (set != null)
            {
                switch (msgcase)
                {
                    case StateCase.AbortedMustReset:
                        text = Z_SQLCollectionAbortedPressEditToReset;
                        break;
                    case StateCase.StoppedCanStart:
                        text = Z_IndexSearchNotRunningPressStartToRun;
                        break;
                    case StateCase.StoppedCanSchedule:
                        text = Z_IndexSearchNotRunningPressScheduleToRun;
                        break;
                    case StateCase.StartRunning:
                        text = Z_IndexSearchProcessStartRunning;
                        break;
                    case StateCase.ScheduleRunning:
                        text = Z_IndexSearchProcessScheduleRunning;
                        break;
                    // The next start is shown only when SearchTime exists and NextStart differs
                    // from TSqlsvrCommon.DEFAULT_DATETIME, which is treated as "no time set".
                    // Otherwise the fixed text without a time is used. Example: a next start later
                    // today fills the pattern with just the short time.
                    case StateCase.ScheduleSleeping:
                        {
                            string tmpstr = "";
                            if (set.SearchTime != null)
                            {
                                if (set.SearchTime.NextStart != TSqlsvrCommon.DEFAULT_DATETIME)
                                {
                                    tmpstr = DateTimeRelativeToNow(set.SearchTime.NextStart);
                                }
                            }

                            if (!String.IsNullOrEmpty(tmpstr))
                            {
                                text = String.Format(Z_IndexSearchProcessSleeping, tmpstr);
                            }
                            else
                                text = String.Format("Index search scheduled to run.", tmpstr);
                            break;
                        }
                    case StateCase.EndBySchedule:
                        text = Z_IndexSearchProcessEndBySchedule;
                        break;
                    // Builds the same next-start text as ScheduleSleeping. A set that failed but
                    // keeps its schedule still shows when it runs next.
                    case StateCase.ErrorStillScheduling:
                        {
                            string tmpstr = "";
                            if (set.SearchTime != null)
                            {
                                if (set.SearchTime.NextStart != TSqlsvrCommon.DEFAULT_DATETIME)
                                {
                                    tmpstr = DateTimeRelativeToNow(set.SearchTime.NextStart);
                                }
                            }

                            if (!String.IsNullOrEmpty(tmpstr))
                            {
                                text = String.Format(Z_IndexSearchProcessSleeping, tmpstr);
                            }
                            else
                                text = String.Format("Index search scheduled to run.", tmpstr);
                            break;
                        }
                    case StateCase.BeginningOrEnding:
                        text = Z_BeginningOrEnding;
                        break;
                    case StateCase.Ending:
                        text = Z_Stopping;
                        break;
                }

                // This switch depends on msgcase alone. ScheduleRunning builds its own text from
                // CurrentStop instead of reusing text. Every case other than the three listed
                // clears searchProgressText.
                switch (msgcase)
                {
                    case StateCase.ScheduleSleeping:
                        searchProgressText = text;
                        break;
                    // Uses the "until" pattern only when CurrentStop is set, meaning it is not
                    // DEFAULT_DATETIME. Without SearchTime, or with the default stop, it falls
                    // back to the plain running text.
                    case StateCase.ScheduleRunning:
                        string temp;
                        if (set.SearchTime != null)
                        {
                            if (set.SearchTime.CurrentStop != TSqlsvrCommon.DEFAULT_DATETIME)
                            {
                                temp = String.Format(Z_IndexSearchProcessScheduleRunningUntil,
                                                     DateTimeRelativeToNow(set.SearchTime.CurrentStop));
                            }
                            else
                            {
                                temp = Z_IndexSearchProcessScheduleRunning;
                            }
                        }
                        else
                        {
                            temp = Z_IndexSearchProcessScheduleRunning;

                        }
                        searchProgressText = temp;
                        break;
                    case StateCase.ErrorStillScheduling:
                        searchProgressText = text;
                        break;
                    default:
                        searchProgressText = "";
                        break;
                }

                // UIAState.IsError decides whether set.State has a specific message from
                // ToStateMessage; otherwise a generic text is used. Either way a trailing period
                // is ensured, so "Error encountered" becomes "Error encountered.".
                if (set.HasError())
                {
                    if (UIAState.IsError(set.State))
                    {
                        errorText = ToStateMessage(set.State);
                    }
                    else
                    {
                        errorText = "Error encountered";
                    }

                    errorText = EnsureEndsWith(errorText, ".");
                    // Cases where the process is still active keep the chosen text in processText;
                    // every other case shows strTryAgain. Example: ErrorStillScheduling with an
                    // error gives processText strTryAgain, while searchProgressText keeps the
                    // next-start text.
                    switch (msgcase)
                    {
                        case StateCase.BeginningOrEnding:
                        case StateCase.StartRunning:
                        case StateCase.ScheduleRunning:
                        case StateCase.Ending:
                            processText = text;
                            break;
                        default:
                            processText = strTryAgain;
                            break;
                    }
                    statusBarText = errorText;
                    return;
                }
                else if (!String.IsNullOrEmpty(text))
                {
                    // The chosen text is used, with one exception. If the state is SCAllFilled and
                    // SQLCounters reports zero UsedSQL, rcUIA.IndexSearchIsNotRunningNoSQLUsed
                    // replaces it. A null SQLCounters leaves the chosen text.
                    processText = text;
                    if (set != null)
                    {
                        if (set.State == SetState.SCAllFilled)
                            if (set.SQLCounters != null)
                                if (set.SQLCounters.UsedSQL == 0)
                                {
                                    processText = rcUIA.IndexSearchIsNotRunningNoSQLUsed;
                                }
                    }
                }
                else
                {
                    // Reached when msgcase chose no text, for example a StateCase not listed in
                    // the first switch. The state's own short message is shown, which is empty for
                    // running states.
                    processText = ToStateMessage(set.State);
                }
                // Reached only outside the error branch. For running states the status bar shows
                // phase or percentage text from set.Progress, while processText keeps the case
                // text.
                statusBarText = ToStatusMessage(set.State, set.Progress);
                errorText = "";
            }
            return;
        }
    }
}

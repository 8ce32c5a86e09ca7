/*
 * Converts the program's enum values to and from fixed strings, and builds the user-facing text
 * for set states, progress and schedule times. Most parsers match exact, case-sensitive text and
 * fall back to a None-like member (or an empty string in the other direction) instead of throwing;
 * ToCollectSource is the exception and lets Enum.Parse throw. StateMessage is the one composite
 * routine: it reads a Set's state, schedule times, error flag and progress and fills four output
 * strings. To do this it calls DateTimeRelativeToNow, ToStateMessage, ToStatusMessage and
 * EnsureEndsWith. The localized texts it needs sit in static fields that are read from rcUIA once,
 * when the class is first used.
 */
using System;
using System.Globalization;
using System.Threading;

using ZenmeMex.Common;

using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

using ZenmeMex.SQLWorkload;
using ZenmeMex.SQLSvr.SQLWorkload;

namespace ZenmeMex.SQLSvr.UIA
{
   public static class UIAString
   {
      /// <summary>
      /// Each constant is both what a From method returns and what the matching To method compares
      /// against. Changing a value changes both sides, so text produced before the change would no
      /// longer parse back to the same member.
      /// </summary>
      const string Z_AutoDetect = "AutoDetect";
      /// <summary>
      /// These two are display texts: ToDisplayText(UserIgnore) produces them and
      /// DisplayTextToIgnore reads them. Z_IgnoreByUser and Z_None are the member-like names that
      /// From(UserIgnore) and ToIgnore exchange.
      /// </summary>
      const string Z_InUse = "In Use";
      const string Z_MarkedAsIgnoreByUser = "Marked as Ignore by User";
      const string Z_IgnoreByUser = "IgnoreByUser";
      const string Z_NoBitmap = "NoBitmap";
      const string Z_None = "None";

      const string Z_Forever = "Forever";
      const string Z_OccurCount = "OccurCount";
      const string Z_EndDate = "EndDate";

      const string Z_First = "First";
      const string Z_Second = "Second";
      const string Z_Third = "Third";
      const string Z_Fourth = "Fourth";
      const string Z_Last = "Last";

      /// <summary>
      /// Shared by From(BitmapProbabilityType) and ToBitmapProbabilityType for the User member.
      /// </summary>
      const string Z_User = "User";

      // Windows schedule
      const string Z_WS_DAILY = "DAILY";
      /// <summary>
      /// Upper-case schedule keywords. From(WindowsScheduleMode) emits them and
      /// ToWindowsScheduleMode matches them exactly, so "daily" in lower case gives
      /// WindowsScheduleMode.None.
      /// </summary>
      const string Z_WS_WEEKLY = "WEEKLY";
      const string Z_WS_MONTHLY = "MONTHLY";
      const string Z_WS_ONSTART = "ONSTART";
      const string Z_WS_ONLOGON = "ONLOGON";
      const string Z_WS_ONIDLE = "ONIDLE";
      const string Z_WS_ONCE = "ONCE";

      /// <summary>
      /// Upper-case week ordinals, shared by From(Week), ArgumentFrom and ToWeek.
      /// </summary>
      const string Z_WS_FIRST = "FIRST";
      const string Z_WS_SECOND = "SECOND";
      const string Z_WS_THIRD = "THIRD";
      const string Z_WS_FOURTH = "FOURTH";
      const string Z_WS_LAST = "LAST";

      /// <summary>
      /// Public because it is the text ToSQLState returns for SQLState.NotValidated.
      /// </summary>
      public const string Z_NotValidated = "Not Validated";

      /// <summary>
      /// Command names exchanged through From(UIACommand) and ToUIACommand. Every entry has to
      /// appear in both switches for a command to survive the round trip.
      /// </summary>
      const string Z_UIReady = "UIReady";
      const string Z_UIALoadIndexingResultUserData = "UIALoadIndexingResultUserData";
      const string Z_UIASaveIndexingResultUserData = "UIASaveIndexingResultUserData";
      const string Z_UIAGetFileGroupList = "UIAGetFileGroupList";
      const string Z_UIAGetDDL = "UIAGetDDL";
      const string Z_Linkup = "Linkup";
      const string Z_UIASetSchedule = "UIASetSchedule";
      const string Z_UIAStopSchedule = "UIAStopSchedule";

      const string Z_UIALoadIndexingResultSQLDetail = "UIALoadIndexingResultSQLDetail";
      const string Z_UIAIndexingResultSummary = "UIAIndexingResultSummary";

      const string Z_UIAModifyAdviseCrit = "UIAModifyAdviseCrit";
      const string Z_UIAScan = "UIAScan";
      const string Z_UIAResetCollect = "UIAResetCollect";
      const string Z_UIAResetResult = "UIAResetResult";
      const string Z_UIASetSQLIgnore = "UIASetSQLIgnore";
      const string Z_UIAStartSchedule = "UIAStartSchedule";
      const string Z_UIASchedulerStartIndex = "UIASchedulerStartIndex";
      const string Z_UIAStartIndex = "UIAStartIndex";
      const string Z_UIAResume = "UIAResume";
      const string Z_UIALoadSQLDetail = "UIALoadSQLDetail";
      const string Z_UIALoadSetList = "UIALoadSetList";
      const string Z_UIADeleteSet = "UIADeleteSet";
      const string Z_UIAModifySetName = "UIAModifySetName";
      const string Z_UIAModifyCollectCrit = "UIAModifyCollectCrit";
      const string Z_UIAGetDayWorkload = "UIAGetDayWorkload";
      const string Z_UIAGetAWRSummary = "UIAGetAWRSummary";
      const string Z_UIAGetSGAGraph = "UIAGetSGAGraph";
      const string Z_UIAGetSOSSEGraph = "UIAGetSOSSEGraph";
      const string Z_UIAGetCriteriaKeyValueList = "UIAGetCriteriaKeyValueList";
      const string Z_UIAGetCriteriaValueList = "UIAGetCriteriaValueList";
      const string Z_UIAStartCollect = "UIAStartCollect";
      const string Z_UIALoadSet = "UIALoadSet";
      const string Z_UIANewSet = "UIANewSet";
      const string Z_UIAClearVirtualIndex = "UIAClearVirtualIndex";
      /// <summary>
      /// The text sent for OpenSQLProfilerTraceObj is this value, which differs from the constant's
      /// name; matching is always done on the value.
      /// </summary>
      const string Z_UIAOpenTraceObj = "UIAOpenSQLProfilerObj";
      const string Z_UIAGetSQLPrilferGraph = "UIAGetSQLPrilferGraph";
      const string Z_UIAPlanCacheDBStatistic = "UIAPlanCacheDBStatistic";
      const string Z_UIASaveUserData = "UIASaveUserData";

      public const string Z_Default = "<Default>";

      /// <summary>
      /// Public column names for index tables; no method in this class reads them.
      /// </summary>
      public const string C_TableColumn_IndexID = "IndexID";
      public const string C_TableColumn_IndexName = "IndexName";
      public const string C_TableColumn_IndexCategory = "IndexCategory";
      public const string C_TableColumn_IndexTable = "IndexTable";
      public const string C_TableColumn_IndexColumn = "IndexColumn";
      public const string C_TableColumn_IndexType = "IndexType";
      public const string C_TableColumn_IndexUniqueness = "Uniqueness";

      #region Public member

      #region -- UIACommand ---
      /// <summary>
      /// Maps each listed command to its constant, for example GetSQLDetails gives
      /// "UIALoadSQLDetail". Every command listed here is also listed in ToUIACommand, so
      /// ToUIACommand(From(c)) returns c for each of them. An unlisted value, such as None, gives
      /// "". Adding a command means adding it to both switches.
      /// </summary>
      public static string From(UIACommand aTLabUIActions)
      {
         switch (aTLabUIActions)
         {
            case UIACommand.NewSet: return Z_UIANewSet;
            case UIACommand.LoadSet: return Z_UIALoadSet;
            case UIACommand.StartCollect: return Z_UIAStartCollect;
            case UIACommand.GetCriteriaValueList: return Z_UIAGetCriteriaValueList;
            case UIACommand.GetCriteriaKeyValueList: return Z_UIAGetCriteriaKeyValueList;
            case UIACommand.GetDayWorkload: return Z_UIAGetDayWorkload;
            case UIACommand.GetAWRSummary: return Z_UIAGetAWRSummary;
            case UIACommand.GetSGAGraph: return Z_UIAGetSGAGraph;
            case UIACommand.GetSOSSEGraph: return Z_UIAGetSOSSEGraph;
            case UIACommand.ModifyCollectCriteria: return Z_UIAModifyCollectCrit;
            case UIACommand.ModifySetName: return Z_UIAModifySetName;
            case UIACommand.DeleteSet: return Z_UIADeleteSet;
            case UIACommand.LoadSetList: return Z_UIALoadSetList;
            case UIACommand.GetSQLDetails: return Z_UIALoadSQLDetail;
            case UIACommand.Resume: return Z_UIAResume;
            case UIACommand.StartIndex: return Z_UIAStartIndex;
            case UIACommand.StartSchedule: return Z_UIAStartSchedule;
            case UIACommand.SchedulerStartIndex: return Z_UIASchedulerStartIndex;
            case UIACommand.IgnoreSQLs: return Z_UIASetSQLIgnore;
            case UIACommand.ResetCollect: return Z_UIAResetCollect;
            case UIACommand.ResetResult: return Z_UIAResetResult;
            case UIACommand.Scan: return Z_UIAScan;
            case UIACommand.ModifyAdviseCriteria: return Z_UIAModifyAdviseCrit;
            case UIACommand.LoadGenSummary: return Z_UIAIndexingResultSummary;
            case UIACommand.LoadGenSQLDetail: return Z_UIALoadIndexingResultSQLDetail;
            case UIACommand.SetSchedule: return Z_UIASetSchedule;
            case UIACommand.Linkup: return Z_Linkup;
            case UIACommand.GetDDL: return Z_UIAGetDDL;
            case UIACommand.GetFileGroupList: return Z_UIAGetFileGroupList;
            case UIACommand.SaveGenUserData: return Z_UIASaveIndexingResultUserData;
            case UIACommand.LoadGenUserData: return Z_UIALoadIndexingResultUserData;
            case UIACommand.UIReady: return Z_UIReady;
            case UIACommand.StopSchedule: return Z_UIAStopSchedule;
            case UIACommand.ClearVirtualIndex: return Z_UIAClearVirtualIndex;
            case UIACommand.OpenSQLProfilerTraceObj: return Z_UIAOpenTraceObj;
            case UIACommand.UIAGetSQLPrilferGraph: return Z_UIAGetSQLPrilferGraph;
            case UIACommand.SaveUserData: return Z_UIASaveUserData;
            case UIACommand.GetPlanCacheDBStatistic: return Z_UIAPlanCacheDBStatistic;
            default: return "";
         }
      }

      /// <summary>
      /// A C# string switch compares ordinally, so the match is exact and case-sensitive:
      /// "uianewset" gives None. A null or empty str also goes to the default and gives
      /// UIACommand.None rather than throwing.
      /// </summary>
      public static UIACommand ToUIACommand(string str)
      {
         switch (str)
         {
            case Z_UIANewSet: return UIACommand.NewSet;
            case Z_UIALoadSet: return UIACommand.LoadSet;
            case Z_UIAStartCollect: return UIACommand.StartCollect;
            case Z_UIAGetCriteriaValueList: return UIACommand.GetCriteriaValueList;
            case Z_UIAGetCriteriaKeyValueList: return UIACommand.GetCriteriaKeyValueList;
            case Z_UIAGetDayWorkload: return UIACommand.GetDayWorkload;
            case Z_UIAGetAWRSummary: return UIACommand.GetAWRSummary;
            case Z_UIAGetSGAGraph: return UIACommand.GetSGAGraph;
            case Z_UIAGetSOSSEGraph: return UIACommand.GetSOSSEGraph;
            case Z_UIAModifyCollectCrit: return UIACommand.ModifyCollectCriteria;
            case Z_UIAModifySetName: return UIACommand.ModifySetName;
            case Z_UIADeleteSet: return UIACommand.DeleteSet;
            case Z_UIALoadSetList: return UIACommand.LoadSetList;
            case Z_UIALoadSQLDetail: return UIACommand.GetSQLDetails;
            case Z_UIAResume: return UIACommand.Resume;
            case Z_UIAStartIndex: return UIACommand.StartIndex;
            case Z_UIAStartSchedule: return UIACommand.StartSchedule;
            case Z_UIASchedulerStartIndex: return UIACommand.SchedulerStartIndex;
            case Z_UIASetSQLIgnore: return UIACommand.IgnoreSQLs;
            case Z_UIAResetCollect: return UIACommand.ResetCollect;
            case Z_UIAResetResult: return UIACommand.ResetResult;
            case Z_UIAScan: return UIACommand.Scan;
            case Z_UIAModifyAdviseCrit: return UIACommand.ModifyAdviseCriteria;
            case Z_UIAIndexingResultSummary: return UIACommand.LoadGenSummary;
            case Z_UIALoadIndexingResultSQLDetail: return UIACommand.LoadGenSQLDetail;
            case Z_UIASetSchedule: return UIACommand.SetSchedule;
            case Z_UIAStopSchedule: return UIACommand.StopSchedule;
            case Z_Linkup: return UIACommand.Linkup;
            case Z_UIAGetDDL: return UIACommand.GetDDL;
            case Z_UIAGetFileGroupList: return UIACommand.GetFileGroupList;
            case Z_UIASaveIndexingResultUserData: return UIACommand.SaveGenUserData;
            case Z_UIALoadIndexingResultUserData: return UIACommand.LoadGenUserData;
            case Z_UIReady: return UIACommand.UIReady;
            case Z_UIAClearVirtualIndex: return UIACommand.ClearVirtualIndex;
            case Z_UIAOpenTraceObj: return UIACommand.OpenSQLProfilerTraceObj;
            case Z_UIAGetSQLPrilferGraph: return UIACommand.UIAGetSQLPrilferGraph;
            case Z_UIASaveUserData: return UIACommand.SaveUserData;
            case Z_UIAPlanCacheDBStatistic: return UIACommand.GetPlanCacheDBStatistic;
            default: return UIACommand.None;
         }
      }
      #endregion

      #region -- BitmapProbabilityTyp --
      /// <summary>
      /// Auto is written as "AutoDetect", not "Auto", and ToBitmapProbabilityType expects that
      /// spelling. Any other member, None included, gives string.Empty, which parses back to None.
      /// </summary>
      public static string From(BitmapProbabilityType bitmapProbabilityType)
      {
         switch (bitmapProbabilityType)
         {
            case BitmapProbabilityType.Auto: return Z_AutoDetect;
            case BitmapProbabilityType.User: return Z_User;
            case BitmapProbabilityType.NoBitmap: return Z_NoBitmap;
            default: return string.Empty;
         }
      }

      /// <summary>
      /// Only the three exact texts are recognised. null, "" or "Auto" fall through the switch and
      /// give None.
      /// </summary>
      public static BitmapProbabilityType ToBitmapProbabilityType(string value)
      {
         switch (value)
         {
            case Z_AutoDetect: return BitmapProbabilityType.Auto;
            case Z_User: return BitmapProbabilityType.User;
            case Z_NoBitmap: return BitmapProbabilityType.NoBitmap;
         }
         return BitmapProbabilityType.None;
      }

      /// <summary>
      /// Despite its name, this method produces display text and not a parseable name. HasPlan
      /// gives "Has Plan" and NotValidated gives "Not Validated", both with a space, so ToSQLStatus
      /// cannot read them back and returns None. None and any unlisted member give "".
      /// </summary>
      public static string ToSQLState(ZenmeMex.SQLWorkload.SQLState aSQLState)
      {
         switch (aSQLState)
         {
            case ZenmeMex.SQLWorkload.SQLState.None: return "";
            case ZenmeMex.SQLWorkload.SQLState.Valid: return "Valid";
            case ZenmeMex.SQLWorkload.SQLState.Invalid: return "Invalid";
            case ZenmeMex.SQLWorkload.SQLState.HasPlan: return "Has Plan";
            case ZenmeMex.SQLWorkload.SQLState.NotValidated: return Z_NotValidated;
            default: return "";
         }
      }
      #endregion

      #region -- CollectSource --
      /// <summary>
      /// Gives the enum member name, which ToCollectSource parses back. For a label to show the
      /// user, TextFrom is used instead.
      /// </summary>
      public static string From(CollectSource aSource)
      {
         return aSource.ToString();
      }      
      #endregion

      #region -- ScheduleMode ---
      /// <summary>
      /// The default branch returns "ONCE". As a result WindowsScheduleMode.None turns into "ONCE"
      /// and ToWindowsScheduleMode then gives Once, not None.
      /// </summary>
      public static string From(WindowsScheduleMode mode)
      {
         switch (mode)
         {
            case WindowsScheduleMode.Daily: return Z_WS_DAILY;
            case WindowsScheduleMode.Weekly: return Z_WS_WEEKLY;
            case WindowsScheduleMode.Monthly: return Z_WS_MONTHLY;
            case WindowsScheduleMode.Once: return Z_WS_ONCE;
            case WindowsScheduleMode.Startup: return Z_WS_ONSTART;
            case WindowsScheduleMode.Logon: return Z_WS_ONLOGON;
            case WindowsScheduleMode.Idle: return Z_WS_ONIDLE;
            default: return Z_WS_ONCE;
         }
      }
      #endregion

      #region -- Week ---
      /// <summary>
      /// An unlisted value, Week.None included, becomes "FIRST" and so parses back as Week.First.
      /// ArgumentFrom returns "" in that case instead.
      /// </summary>
      public static string From(Week wk)
      {
         switch (wk)
         {
            case Week.First: return Z_WS_FIRST;
            case Week.Second: return Z_WS_SECOND;
            case Week.Third: return Z_WS_THIRD;
            case Week.Fourth: return Z_WS_FOURTH;
            case Week.Last: return Z_WS_LAST;
            default: return Z_WS_FIRST;
         }
      }
      #endregion

      #region -- UserIgnore / SystemIgnore
      /// <summary>
      /// Only IgnoreByUser and None have texts here. Other members, such as InUse or System, give
      /// "", and ToIgnore("") then returns UserIgnore.System.
      /// </summary>
      public static string From(UserIgnore aSource)
      {
         switch (aSource)
         {
            case UserIgnore.IgnoreByUser: return Z_IgnoreByUser;
            case UserIgnore.None: return Z_None;
            default: return "";
         }
      }

      /// <summary>
      /// Gives the member name, which ToSystemIgnore parses back and maps to None on failure.
      /// </summary>
      public static string From(SystemIgnore aSource)
      {
         return aSource.ToString();
      }
      #endregion
      #endregion

      #region Parse String to enumeration
      public static CollectSource ToCollectSource(string value)
      {
         // Unlike the other parsers here, this one has no catch. An unknown name throws
         // ArgumentException and null throws ArgumentNullException. Enum.Parse is case-sensitive
         // in this overload, and it also accepts a numeric string, casting it even when no member
         // has that value.
         return (CollectSource)Enum.Parse(typeof(CollectSource), value);
      }

      /// <summary>
      /// Only "IgnoreByUser" and "None" are recognised. Any other text, null and "" included, gives
      /// UserIgnore.System.
      /// </summary>
      public static UserIgnore ToIgnore(string value)
      {
         switch (value)
         {
            case Z_IgnoreByUser: return UserIgnore.IgnoreByUser;
            case Z_None: return UserIgnore.None;
         }
         return UserIgnore.System;
      }

      public static SystemIgnore ToSystemIgnore(string value)
      {
         try
         {
            // Catching ArgumentException also covers null, because Enum.Parse throws
            // ArgumentNullException, which derives from it. Either way the result is
            // SystemIgnore.None.
            return (SystemIgnore)Enum.Parse(typeof(SystemIgnore), value);
         }
         catch (ArgumentException)
         {
            return SystemIgnore.None;
         }
      }

      /// <summary>
      /// An unknown name or null gives SQLState.None, which ToSQLState shows as blank.
      /// </summary>
      public static SQLState ToSQLStatus(string value)
      {
         try
         {
            // Matching is by exact member name. Display text from ToSQLState, such as "Has Plan",
            // contains a space and lands in the catch.
            return (SQLState)Enum.Parse(typeof(SQLState), value);
         }
         catch (ArgumentException)
         {
            return SQLState.None;
         }
      }

      /// <summary>
      /// Parses a SetState member name. An unknown name or null gives SetState.None through the
      /// same ArgumentException catch.
      /// </summary>
      public static SetState ToState(string value)
      {
         try
         {
            return (SetState)Enum.Parse(typeof(SetState), value);
         }
         catch (ArgumentException)
         {
            return SetState.None;
         }
      }

      /// <summary>
      /// Folds the phase-specific states (SC, TL, IC, GA prefixes) into one short phrase each. For
      /// example ICPausedIndexCandidates and GAPausedIndexes both show "Index search is paused".
      /// SCAllFilled reads "ready to run", while TLAllFilled and ICAllFilled count as running.
      /// ToStateMessage relies on this method for the two reset-error states.
      /// </summary>
      public static string ToDisplayText(SetState aSetState)
      {
         // Starts empty, so SetState.None and any state not listed return "".
         string lRet = string.Empty;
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
               lRet = "Error occurred during index search";
               break;
            case SetState.SCPausingPlan:
            case SetState.TLPausingTable:
            case SetState.ICPausingIndexCandidates:
            case SetState.GAPausingIndexes:
               lRet = "Index search is pausing";
               break;
            case SetState.SCPausedPlan:
            case SetState.TLPausedTable:
            case SetState.ICPausedIndexCandidates:
            case SetState.GAPausedIndexes:
               lRet = "Index search is paused";
               break;
            case SetState.SCAllFilled:
               lRet = "Index search is ready to run";
               break;
            case SetState.SCFillingSQL:
            case SetState.SCFillingPlan:
            case SetState.TLAllFilled:
            case SetState.TLFillingTable:
            case SetState.ICAllFilled:
            case SetState.ICFillingIndexCandidates:
            case SetState.GAFillingIndexes:
               lRet = "Index search is running";
               break;
            case SetState.SCScheduled:
               lRet = "Scheduled index search";
               break;
            case SetState.SCAbortedSQL:
               lRet = "Aborted SQL collection";
               break;
            case SetState.SCAbortingSQL:
               lRet = "Aborting SQL collection";
               break;
            case SetState.SetupCriteria:
               lRet = "Setting up SQL collection criteria";
               break;
            case SetState.SetupSource:
               lRet = "Setting up SQL workload source";
               break;
            case SetState.SCRestarted:
               lRet = "Index search results cleared";
               break;
            case SetState.SCErrorResetCollect:
               lRet = "Error occurred while resetting collected SQL";
               break;
            case SetState.SCErrorResetResult:
               lRet = "Error occurred while reseting index search results";
               break;
            case SetState.SCResettingCollect:
               lRet = "Resetting collected SQL";
               break;
            case SetState.SCResettingResult:
               lRet = "Reseting index search results";
               break;
         }
         return lRet;
      }

      /// <summary>
      /// Same pattern as ToState: an unknown name or null gives RunMode.None.
      /// </summary>
      public static RunMode ToRunMode(string value)
      {
         try
         {
            return (RunMode)Enum.Parse(typeof(RunMode), value);
         }
         catch (ArgumentException)
         {
            return RunMode.None;
         }
      }
      #endregion

      #region -- Week ---
      /// <summary>
      /// Accepts only the upper-case ordinals. "First" in mixed case, null or "" gives Week.None.
      /// </summary>
      public static Week ToWeek(string value)
      {
         switch (value)
         {
            case Z_WS_FIRST: return Week.First;
            case Z_WS_SECOND: return Week.Second;
            case Z_WS_THIRD: return Week.Third;
            case Z_WS_FOURTH: return Week.Fourth;
            case Z_WS_LAST: return Week.Last;
            default: return Week.None;
         }
      }
      #endregion

      #region -- ScheduleMode ---
      /// <summary>
      /// Reverses From(WindowsScheduleMode) for the seven keywords. Anything else gives None, so
      /// this side keeps None distinct even though From never emits text for it.
      /// </summary>
      public static WindowsScheduleMode ToWindowsScheduleMode(string value)
      {
         switch (value)
         {
            case Z_WS_DAILY: return WindowsScheduleMode.Daily;
            case Z_WS_WEEKLY: return WindowsScheduleMode.Weekly;
            case Z_WS_MONTHLY: return WindowsScheduleMode.Monthly;
            case Z_WS_ONSTART: return WindowsScheduleMode.Startup;
            case Z_WS_ONLOGON: return WindowsScheduleMode.Logon;
            case Z_WS_ONIDLE: return WindowsScheduleMode.Idle;
            case Z_WS_ONCE: return WindowsScheduleMode.Once;
            default: return WindowsScheduleMode.None;
         }
      }
      #endregion

      /// <summary>
      /// An empty string stands for a non-unique index. null does not match the "" case and gives
      /// DB_UNKNOWN, and so does lower-case "unique".
      /// </summary>
      public static TIndexType ToIndexType(string s)
      {
         switch (s)
         {
            case "UNIQUE": return TIndexType.DB_UNIQUE;
            case "BITMAP": return TIndexType.DB_BITMAP;
            case "": return TIndexType.DB_NOT_UNIQUE;
            default: return TIndexType.DB_UNKNOWN;
         }
      }

      /// <summary>
      /// Only exact "ASC" and "DESC" are recognised. Any other text, null included, gives Ignore.
      /// </summary>
      public static TColumnOrder ToColumnOrder(string s)
      {
         switch (s)
         {
            case "ASC": return TColumnOrder.Asc;
            case "DESC": return TColumnOrder.Desc;
            default: return TColumnOrder.Ignore;
         }
      }

      /// <summary>
      /// Splits source on SQLWorkloadString.Y_HYPHEN and returns the first two parts. Empty entries
      /// are dropped, so a leading, trailing or doubled separator still leaves just the real parts.
      /// Parts beyond the second are ignored. source must not be null, because Split is called on
      /// it directly.
      /// </summary>
      public static void FromTimeIntervalString(string source, out string from, out string to)
      {
         // Both outputs start as null, so with fewer than two parts the caller gets null for both
         // rather than a half-filled pair.
         from = null;
         to = null;
         string[] percentages = source.Split(new String[] { SQLWorkloadString.Y_HYPHEN }, StringSplitOptions.RemoveEmptyEntries);
         if (percentages.Length >= 2)
         {
            from = percentages[0];
            to = percentages[1];
         }
      }

      /// <summary>
      /// User-facing labels for collection sources, for example NewSQL shows as "Manual". A member
      /// not listed gives "".
      /// </summary>
      public static string TextFrom(ZenmeMex.SQLWorkload.CollectSource aSource)
      {
         switch (aSource)
         {
            case ZenmeMex.SQLWorkload.CollectSource.SSSQLProfiler: return "SQL Profiler";
            case ZenmeMex.SQLWorkload.CollectSource.SSPA: return "PA";
            case ZenmeMex.SQLWorkload.CollectSource.SSPlanCache: return "Plan Cache";
            case ZenmeMex.SQLWorkload.CollectSource.NewSQL: return "Manual";
            case ZenmeMex.SQLWorkload.CollectSource.SSSoSSE: return "SOSSE";
            default: return "";
         }
      }

      /// <summary>
      /// InUse and None both show as "In Use". DisplayTextToIgnore maps that text back to None, so
      /// InUse does not survive the round trip. System and other members give "".
      /// </summary>
      public static string ToDisplayText(ZenmeMex.SQLWorkload.UserIgnore ignore)
      {
         switch (ignore)
         {
            case ZenmeMex.SQLWorkload.UserIgnore.InUse:
            case ZenmeMex.SQLWorkload.UserIgnore.None: return Z_InUse;
            case ZenmeMex.SQLWorkload.UserIgnore.IgnoreByUser: return Z_MarkedAsIgnoreByUser;
            default: return "";
         }
      }

      /// <summary>
      /// Any text other than the two display strings, null included, gives UserIgnore.System.
      /// </summary>
      public static UserIgnore DisplayTextToIgnore(string s)
      {
         switch (s)
         {
            case Z_InUse: return ZenmeMex.SQLWorkload.UserIgnore.None;
            case Z_MarkedAsIgnoreByUser: return ZenmeMex.SQLWorkload.UserIgnore.IgnoreByUser;
            default: return ZenmeMex.SQLWorkload.UserIgnore.System;
         }
      }

      /// <summary>
      /// Same mapping as From(Week), except that an unlisted value gives "" instead of "FIRST".
      /// </summary>
      public static string ArgumentFrom(ZenmeMex.SQLWorkload.Week week)
      {
         switch (week)
         {
            case ZenmeMex.SQLWorkload.Week.First: return Z_WS_FIRST;
            case ZenmeMex.SQLWorkload.Week.Second: return Z_WS_SECOND;
            case ZenmeMex.SQLWorkload.Week.Third: return Z_WS_THIRD;
            case ZenmeMex.SQLWorkload.Week.Fourth: return Z_WS_FOURTH;
            case ZenmeMex.SQLWorkload.Week.Last: return Z_WS_LAST;
            default: return "";
         }
      }

      #region Informational String
      /// <summary>
      /// Gives the Goal member name unchanged.
      /// </summary>
      public static string From(Goal goal)
      {
         return goal.ToString();
      }

      /// <summary>
      /// Compares only the date parts of nextStart and the local DateTime.Now, with no time zone
      /// conversion. A time on today's date shows as the short time alone; any other day shows the
      /// short date, a comma and the short time. Both formats follow the current culture.
      /// </summary>
      public static string DateTimeRelativeToNow(DateTime nextStart)
      {
         DateTimeFormatInfo dtInfo = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;

         if (nextStart.Date == DateTime.Now.Date)
         {
            return nextStart.ToShortTimeString();
         }
         else
         {
            return string.Format("{0}, {1}", nextStart.ToShortDateString(), nextStart.ToShortTimeString());
         }
      }

      /// <summary>
      /// Gives a message for pausing, paused, aborting and error states. Running and filled states
      /// return "", so StateMessage shows no process text for them unless a head text was chosen.
      /// </summary>
      public static string ToStateMessage(SetState state)
      {
         switch (state)
         {
            case SetState.SCAbortingSQL: return "Aborting SQL collection...";
            case SetState.SCAbortedSQL: return "SQL collection aborted";
            case SetState.SCPausingPlan: return "Pausing SQL validation...";
            case SetState.SCPausedPlan: return "SQL validation paused";
            case SetState.TLPausingTable: return "Pausing table data initialization...";
            case SetState.TLPausedTable: return "Table data initialization paused";
            case SetState.ICPausingIndexCandidates: return "Pausing index data initialization...";
            case SetState.ICPausedIndexCandidates: return "Index data initialization paused";
            case SetState.GAPausingIndexes: return "Pausing improvement search...";
            case SetState.GAPausedIndexes: return "Improvement search paused";
            case SetState.SCErrorFillingSQL:
            case SetState.SCErrorFillingPlan:
            case SetState.SCErrorFillingPlanStillScheduling:
               return "Error encountered while collecting SQL";
            case SetState.SCErrorResetCollect:
            case SetState.SCErrorResetResult:
               // Reuses the reset-error wording from ToDisplayText(SetState), e.g.
               // SCErrorResetResult gives "Error occurred while reseting index search results".
               return UIAString.ToDisplayText(state);
            case SetState.TLErrorFillingTable:
            case SetState.TLErrorFillingTableStillScheduling:
               return "Error encountered while initializing table";
            case SetState.ICErrorFillingIndexCandidates:
            case SetState.ICErrorFillingIndexCandidatesStillScheduling:
               return "Error encountered while initializing index";
            case SetState.GAErrorFillingIndexes:
            case SetState.GAErrorFillingIndexesStillScheduling:
               return "Error encountered while searching for improvement";
            case SetState.SCFillingSQL:
            case SetState.SCAllFilled:
            case SetState.SCFillingPlan:
            case SetState.TLAllFilled:
            case SetState.TLFillingTable:
            case SetState.ICAllFilled:
            case SetState.ICFillingIndexCandidates:
            case SetState.GAFillingIndexes:
               return "";
            default: return "";
         }
      }

      /// <summary>
      /// Works in two steps. The first switch either returns the state message at once (pausing,
      /// paused, aborted or error states) or records whether progress applies and a fallback text.
      /// Once a progress-bearing state has a non-null progress, the text comes from progress.Type
      /// and progress.Stage, not from the state. Example: TLFillingTable with progress of Type
      /// "GenTable" and Percent 40 gives "Initializing table data - 40% completed"; with null
      /// progress it gives "Initializing table data...".
      /// </summary>
      public static string ToStatusMessage(SetState state, Progress progress)
      {
         bool hasProgress = false;
         string lastMessage = "";
         // StillScheduling error states and reset states are not listed here. They leave
         // hasProgress false and lastMessage empty, so this method returns "" for them.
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
            case SetState.SCFillingPlan:
            case SetState.TLAllFilled:
            case SetState.ICAllFilled:
               hasProgress = progress != null;
               break;
            case SetState.TLFillingTable:
               hasProgress = (progress != null);
               lastMessage = "Initializing table data...";
               break;
            case SetState.ICFillingIndexCandidates:
               hasProgress = (progress != null);
               lastMessage = "Initializing index data...";
               break;
            case SetState.GAFillingIndexes:
               hasProgress = (progress != null);
               lastMessage = "Searching for improvement...";
               break;
         }
         // An unknown Type leaves every inner case unmatched and falls through to lastMessage.
         // "Collect" with a stage other than the two named ones, and "GA" with Stage "Done",
         // return "" even when lastMessage is set.
         if (progress != null)
         {
            if (hasProgress)
            {
               switch (progress.Type)
               {
                  case "Collect":
                     switch (progress.Stage)
                     {
                        case "Consolidating": return "Collecting SQL...";
                        case "Validating":
                           return string.Format("Validating collected SQL - {0}% completed", progress.Percent);
                        default:
                           return "";
                     }
                  case "GenTable":
                     return string.Format("Initializing table data - {0}% completed", progress.Percent);
                  case "IndexCandidate":
                     return string.Format("Initializing index data - {0}% completed", progress.Percent);
                  case "GA":
                     switch (progress.Stage)
                     {
                        case "Done": return "";
                        default: return "Searching for improvement...";
                     }
               }
            }
         }
         return lastMessage;
      }
      #endregion

      #region -- Misc --
      /// <summary>
      /// A null or empty text becomes "", so (null, ".") gives "."; ("Done.", ".") comes back
      /// unchanged and ("Error encountered", ".") gains the dot. end must not be null, because
      /// EndsWith throws on null.
      /// </summary>
      public static string EnsureEndsWith(string text, string end)
      {
         text = String.IsNullOrEmpty(text) ? "" : text;
         if (!text.EndsWith(end))
            text += end;
         return text;
      }

      /// <summary>
      /// Fills four texts for one Set and one StateCase. All outputs start as "", so a null set
      /// leaves all of them empty. First a head text is chosen from msgcase; then
      /// searchProgressText is derived for the schedule cases; finally set.HasError() decides
      /// between the error texts and the normal texts. strTryAgain is supplied by the caller and
      /// used as processText for an error in a non-active case.
      /// </summary>
      public static void StateMessage(Set set, StateCase msgcase, string strTryAgain,
          out string processText, out string searchProgressText,
          out string statusBarText, out string errorText)
      {
         string head = "";
         processText = "";
         searchProgressText = "";
         statusBarText = "";
         errorText = "";
         if (set != null)
         {
            #region Case
            switch (msgcase)
            {
               case StateCase.AbortedMustReset:
                  head = Z_SQLCollectionAbortedPressEditToReset;
                  break;
               case StateCase.StoppedCanStart:
                  head = Z_IndexSearchNotRunningPressStartToRun;
                  break;
               case StateCase.StoppedCanSchedule:
                  head = Z_IndexSearchNotRunningPressScheduleToRun;
                  break;
               case StateCase.StartRunning:
                  head = Z_IndexSearchProcessStartRunning;
                  break;
               case StateCase.ScheduleRunning:
                  head = Z_IndexSearchProcessScheduleRunning;
                  break;
               case StateCase.ScheduleSleeping:
               case StateCase.ErrorStillScheduling:
                  {
                     // TSqlsvrCommon.DEFAULT_DATETIME marks an unset NextStart. In that case the
                     // relative time is skipped and a fixed sentence is used instead; that
                     // fallback has no placeholder, so nothing is inserted into it.
                     string nextStart = "";
                     if (set.SearchTime != null && set.SearchTime.NextStart != TSqlsvrCommon.DEFAULT_DATETIME)
                     {
                        nextStart = DateTimeRelativeToNow(set.SearchTime.NextStart);
                     }
                     if (!String.IsNullOrEmpty(nextStart))
                        head = String.Format(Z_IndexSearchProcessSleeping, nextStart);
                     else
                        head = String.Format("Index search scheduled to run.", nextStart);
                  }
                  break;
               case StateCase.EndBySchedule:
                  head = Z_IndexSearchProcessEndBySchedule;
                  break;
               case StateCase.BeginningOrEnding:
                  head = Z_BeginningOrEnding;
                  break;
               case StateCase.Ending:
                  head = Z_Stopping;
                  break;
            }
            #endregion

            #region Schedule States
            // ScheduleRunning shows the stop time when CurrentStop is set, formatted as argument 0
            // of the "until" text. Sleeping and error-still-scheduling reuse the head, and every
            // other case clears the text.
            switch (msgcase)
            {
               case StateCase.ScheduleRunning:
                  {
                     string tempnext = "";
                     if (set.SearchTime != null && set.SearchTime.CurrentStop != TSqlsvrCommon.DEFAULT_DATETIME)
                     {
                        tempnext = String.Format(Z_IndexSearchProcessScheduleRunningUntil, DateTimeRelativeToNow(set.SearchTime.CurrentStop));
                     }
                     else
                     {
                        tempnext = Z_IndexSearchProcessScheduleRunning;
                     }
                     searchProgressText = tempnext;
                  }
                  break;
               case StateCase.ScheduleSleeping:
               case StateCase.ErrorStillScheduling:
                  searchProgressText = head;
                  break;
               default:
                  searchProgressText = "";
                  break;
            }
            #endregion

            // When UIAState.IsError accepts the state, the specific message from ToStateMessage is
            // used. Otherwise a generic one is used. Either way the text is made to end with a
            // period, so GAErrorFillingIndexes gives "Error encountered while searching for
            // improvement.".
            if (set.HasError())
            {
               if (UIAState.IsError(set.State))
               {
                  errorText = UIAString.ToStateMessage(set.State);
               }
               else
               {
                  errorText = "Error encountered";
               }
               errorText = UIAString.EnsureEndsWith(errorText, ".");
               // In cases where work is running or stopping, the head stays as processText even
               // when there is an error. Every other case shows the caller's retry text.
               switch (msgcase)
               {
                  case StateCase.BeginningOrEnding:
                  case StateCase.StartRunning:
                  case StateCase.ScheduleRunning:
                  case StateCase.Ending:
                     processText = head;
                     break;
                  default:
                     processText = strTryAgain;
                     break;
               }
               statusBarText = errorText;
            }
            else
            {
               // The head wins whenever it is non-empty. An SCAllFilled set whose SQLCounters
               // report zero used SQL gets the no-SQL message instead, because a search over no
               // statements cannot run. With no head, the state message is used, which may itself
               // be "".
               if (!String.IsNullOrEmpty(head))
               {
                  processText = head;
                  if (set != null && set.State == SetState.SCAllFilled && set.SQLCounters != null && set.SQLCounters.UsedSQL == 0)
                  {
                     processText = rcUIA.IndexSearchIsNotRunningNoSQLUsed;
                  }
               }
               else
               {
                  processText = UIAString.ToStateMessage(set.State);
               }
               // The status bar shows progress text from the set's current Progress, even when
               // processText came from the head.
               statusBarText = UIAString.ToStatusMessage(set.State, set.Progress);
               errorText = "";
            }
         }
      }
      #endregion
      
      #region Z_ (rc)
      /// <summary>
      /// These fields are read from rcUIA once, when the class is initialised, and keep that text
      /// afterwards. The public ones are not readonly, so an assignment from any code changes the
      /// text for every later call.
      /// </summary>
      public static string Z_DefaultNewWorkloadName = rcUIA.NewSQLWorkload;

      public static string Z_DefaultWorkloadName = rcUIA.SQLWorkload;

      public static string Z_WarnResetToModifyCriteria = rcUIA.YouAreAboutToResetTheSQLWorkloadToModifyCo;
      public static string Z_WarnRecollect = rcUIA.YouAreAboutToReCollectTheSQLWorkloadWithTh;

      public static string Z_Bitmap_Desc_Autodetect = rcUIA.AutoDetectAutomaticallyDistributeBasedOnTh;
      public static string Z_Bitmap_Desc_Userdefined = rcUIA.UserDefinedDistributeBasedOnMyInputOnTheNa;
      public static string Z_Bitmap_Desc_NoBitmapDoNotRecommendAnyBitmapIndexesForMe = rcUIA.NoBitmapDoNotRecommendAnyBitmapIndexesForM;

      public static string Z_RTF_Linebreak = rcUIA.RTF_Linebreak;
      public static string Z_RTF_Plain_Pre = rcUIA.RTF_Plain_Pre;
      public static string Z_RTF_Plain_Post = rcUIA.RTF_Plain_Post;

      public static string Z_RTF_WhenImprovementReached = rcUIA.RTF_WhenImprovementReached;
      public static string Z_RTF_WhenNoFurtherImprovementFoundIn = rcUIA.RTF_WhenNoFurtherImprovementFoundIn;
      public static string Z_RTF_AfterSearchingFor = rcUIA.RTF_AfterSearchingFor;

      public static string Z_RTF_Format_SQLInWorkload = rcUIA.RTF_Format_SQLInWorkload;
      public static string Z_RTF_Format_SQLInWorkloadWithIgnore = rcUIA.RTF_Format_SQLInWorkloadWithIgnore;

      /// <summary>
      /// Private texts read only by StateMessage to build its head and schedule messages.
      /// </summary>
      static string Z_IndexSearchNotRunningPressStartToRun = rcUIA.IndexSearchIsNotRunningPressStartToRun;
      static string Z_IndexSearchNotRunningPressScheduleToRun = rcUIA.IndexSearchIsNotRunningPressScheduleToActi;
      static string Z_SQLCollectionAbortedPressEditToReset = rcUIA.SQLCollectionHasBeenAbortedPressEditCriter;

      static string Z_IndexSearchProcessStartRunning = rcUIA.IndexSearchIsRunningPressStopToPauseStop;
      static string Z_IndexSearchProcessScheduleRunning = rcUIA.ScheduledIndexSearchIsRunning;
      /// <summary>
      /// Format strings that take the output of DateTimeRelativeToNow as argument 0.
      /// </summary>
      static string Z_IndexSearchProcessScheduleRunningUntil = rcUIA.ScheduledIndexSearchIsRunningUntilX0;
      static string Z_IndexSearchProcessSleeping = rcUIA.IndexSearchScheduledToRunNextAtX0;
      static string Z_IndexSearchProcessEndBySchedule = rcUIA.ScheduledIndexSearchHasReachedItsDefinedEn;

      /// <summary>
      /// A single space rather than "", so StateMessage treats BeginningOrEnding as having a head.
      /// processText then becomes this blank instead of falling back to ToStateMessage.
      /// </summary>
      static string Z_BeginningOrEnding = " ";
      static string Z_Stopping = rcUIA.Stopping;
      #endregion
   }
}

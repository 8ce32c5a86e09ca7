/*
 * Converts between the analysis module's enum values and strings in both directions. Enum states
 * and categories become display text from rcAIM, or from rcAIM_TempForReport when a report flag is
 * set. Command values become fixed command-name strings. Raw strings are parsed back into enums,
 * falling back to each enum's None value when the input is null, empty or does not parse.
 * From(AIMCommand) is the only converter that throws, and it does so for an unmapped command.
 * ToStatusMessage builds on ToStateMessage and adds progress text while collection runs; every
 * member is static and keeps no state, so calls need no order.
 */
using System;
using ZenmeMex.Oracle.Common;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
	/// <summary>
	/// Must stay a static class because the DBDifferenceCategory and DBDifferenceSubCategory
	/// overloads of ToDisplayText are extension methods.
	/// </summary>
	public static class AIMString
	{
		#region Public Static Function To Convert
		/// <summary>
		/// Chooses a status-bar message for a set. Finished, error, aborting, aborted and paused
		/// states take their text from ToStateMessage. The two filling states produce text only
		/// from a non-null progress. Every other state yields an empty string.
		/// </summary>
		public static string ToStatusMessage(Set aSet, SetState state, Progress progress)
		{
			// Set only for the filling states, and only when progress exists; it keeps progress
			// text from overriding the messages of settled states.
			bool bConsiderProgress = false;
			string retVal = String.Empty;

			switch (state)
			{
				case SetState.SCSQLFilled:
				case SetState.SCErrorFillingSQL:
				case SetState.SCAbortingSQL:
				case SetState.SCAbortedSQL:
				case SetState.SCPlanFilled:
				case SetState.SCPausedPlan:
				case SetState.SCPausingPlan:
				case SetState.SCErrorFillingPlan:
					retVal = AIMString.ToStateMessage(aSet, state);
					break;
				case SetState.SCFillingSQL:
				case SetState.SCFillingPlan:
					bConsiderProgress = (progress != null);
					break;
			}

			if (progress != null &&
				bConsiderProgress)
			{
				// Only "Collect" progress is translated; other types or stages leave the result
				// empty. Example: state SCFillingPlan with Stage "Validating" and Percent 40
				// returns ValidatingCollectedSQL0Completed formatted with 40.
				switch (progress.Type)
				{
					case "Collect":
						switch (progress.Stage)
						{
							case "Consolidating":
								retVal = rcAIM.CollectingSQL;
								break;
							case "Validating":
								retVal = String.Format(rcAIM.ValidatingCollectedSQL0Completed,
									progress.Percent);
								break;
						}
						break;
				}
			}

			return retVal;
		}

		/// <summary>
		/// Returns an empty string for states that need no extra message, including any state not
		/// listed.
		/// </summary>
		public static string ToStateMessage(Set aSet, SetState state)
		{
			switch (state)
			{
				case SetState.SCAbortingSQL:
					return rcAIM.StateMsgAbortingSQLCollection;
				case SetState.SCAbortedSQL:
					return rcAIM.StateMsgSQLCollectionAborted;
				case SetState.SCPausingPlan:
					return rcAIM.StateMsgAbortingSQLValidation;
				case SetState.SCErrorFillingSQL:
				case SetState.SCErrorFillingPlan:
					return rcAIM.Z_ErrorWhileCollecting;
				case SetState.SCSQLFilled:
				case SetState.SCFillingSQL:
				case SetState.SCFillingPlan:
				case SetState.SCPausedPlan:
					return "";
				// Warns only when counters are present and UsedSQL is zero; null counters produce
				// no message. aSet is dereferenced only in this case, so callers may pass null for
				// other states.
				case SetState.SCPlanFilled:
					if ( aSet.SQLCounters != null)
					{
						if (aSet.SQLCounters.UsedSQL == 0)
						{
							return rcAIM.StateMsgNoValidSQLFound;
						}
					}
					return "";
				case SetState.AIErrorAnalyze:
					return rcAIM.StateMsgErrorOccuredDuringAnalyzingImpact;
                default:
                    return "";
			}
		}

		/// <summary>
		/// Null or empty input returns None before Enum.Parse is reached. Any name Enum.Parse
		/// rejects also becomes None. Parsing is case-sensitive, so "invalid" gives None while
		/// "Invalid" gives SystemIgnore.Invalid. A numeric string such as "7" parses to that number
		/// even if no member has it.
		/// </summary>
		public static SystemIgnore ToSystemIgnore(String value)
		{
			try
			{
				if (String.IsNullOrEmpty(value))
				{
					return SystemIgnore.None;
				}

				return (SystemIgnore)Enum.Parse(typeof(SystemIgnore),
						value);
			}
			catch (ArgumentException)
			{
				return SystemIgnore.None;
			}
		}

		/// <summary>
		/// Same fallback pattern as ToSystemIgnore: null, empty or unparsable text yields
		/// PlanStatStatus.None.
		/// </summary>
		public static PlanStatStatus ToPlanStatStatus(String value)
		{
			try
			{
				if (String.IsNullOrEmpty(value))
				{
					return PlanStatStatus.None;
				}

				return (PlanStatStatus)Enum.Parse(typeof(PlanStatStatus),
						value);
			}
			catch (ArgumentException)
			{
				return PlanStatStatus.None;
			}
		}

		/// <summary>
		/// Parses text into SQLState with the None fallback; ToSQLState below goes the other way,
		/// from SQLState to display text.
		/// </summary>
		public static SQLState ToSQLStatus(String value)
		{
			try
			{
				if (String.IsNullOrEmpty(value))
				{
					return SQLState.None;
				}

				return (SQLState)Enum.Parse(typeof(SQLState),
						value);
			}
			catch (ArgumentException)
			{
				return SQLState.None;
			}
		}

		/// <summary>
		/// None and any unlisted value both give an empty string, so a blank grid cell can mean
		/// either.
		/// </summary>
		public static string ToSQLState(SQLState aSQLState)
		{
			switch (aSQLState)
			{
				case SQLState.None:
					return "";
				case SQLState.Valid:
					return rcAIM.Valid;
				case SQLState.ValidWithSQLConv:
					return rcAIM.ValidWithConversion;
				case SQLState.Invalid:
					return rcAIM.Invalid;
				case SQLState.HasPlan:
					return rcAIM.HasPlan;
				case SQLState.NotValidated:
					return rcAIM.NotValidated;
			}
			return "";
		}

		/// <summary>
		/// Unlisted index types show as an empty string.
		/// </summary>
		public static string ToDisplayText(TIndexType t)
		{
			switch (t)
			{
				case TIndexType.Bitmap:
					return rcAIM.IdxTypeBitmap;
				case TIndexType.Unique:
					return rcAIM.IdxTypeUnique;
				case TIndexType.NonUnique:
					return rcAIM.IdxTypeNonUnique;
			}
			return "";
		}
		
		/// <summary>
		/// Values other than the two listed show as an empty string.
		/// </summary>
		public static string ToDisplayText(UserIgnore ignore)
		{
			switch (ignore)
			{
				case UserIgnore.InUse:
					return rcAIM.InUse;
				case UserIgnore.IgnoreByUser:
					return rcAIM.MarkedasIgnorebyUser;
			}
			return "";
		}

		/// <summary>
		/// Gives the short label for an analysis type; ToDisplayTextDetail gives the matching
		/// longer text. None or unlisted types give an empty string in both methods.
		/// </summary>
		public static string ToDisplayTextPrefix(AnalyzeType aAnalyzeType)
		{
			switch ( aAnalyzeType )
			{
				case AnalyzeType.Indexing:
					return rcAIM.IndexingChange;
				case AnalyzeType.DatabaseVersion:
					return rcAIM.CompareDatabases;
				case AnalyzeType.ParametersChanges:
					return rcAIM.ParameterChange;
				case AnalyzeType.Custom:
					return rcAIM.CustomScript;
			}

			return "";
		}

		public static string ToDisplayTextDetail(AnalyzeType aAnalyzeType)
		{
			switch (aAnalyzeType)
			{
				case AnalyzeType.Indexing:
					return rcAIM.IndexingChangeDetails;
				case AnalyzeType.DatabaseVersion:
					return rcAIM.CompareDatabasesDetails;
				case AnalyzeType.ParametersChanges:
					return rcAIM.ParameterChangeDetails;
				case AnalyzeType.Custom:
					return rcAIM.CustomScriptDetails;
			}

			return "";
		}

		/// <summary>
		/// As an extension method this can be called as c.ToDisplayText(). With the default
		/// aReportDisplay of false it reads rcAIM; passing true reads the same entry from
		/// rcAIM_TempForReport. Unlisted categories, such as None, give an empty string.
		/// </summary>
		public static string ToDisplayText(this DBDifferenceCategory c, bool aReportDisplay = false)
		{
			switch ( c )
			{
				case DBDifferenceCategory.Database:
					if (aReportDisplay)
					{
						return rcAIM_TempForReport.DBDiffCateDatabase;
					}
					else
					{
						return rcAIM.DBDiffCateDatabase;
					}
				case DBDifferenceCategory.Instance:
					if (aReportDisplay)
					{
						return rcAIM_TempForReport.Instance;
					}
					else
					{
						return rcAIM.Instance;
					}
				case DBDifferenceCategory.NLSParameters:
					if (aReportDisplay)
					{
						return rcAIM_TempForReport.DBDiffCateNLSParameters;
					}
					else
					{
						return rcAIM.DBDiffCateNLSParameters;
					}
				case DBDifferenceCategory.Option:
					if (aReportDisplay)
					{
						return rcAIM_TempForReport.DBDiffCateOption;
					}
					else
					{
						return rcAIM.DBDiffCateOption;
					}
				case DBDifferenceCategory.Parameters:
					if (aReportDisplay)
					{
						return rcAIM_TempForReport.DBDiffCateParameters;
					}
					else
					{
						return rcAIM.DBDiffCateParameters;
					}
				case DBDifferenceCategory.SGAInfo:
					if (aReportDisplay)
					{
						return rcAIM_TempForReport.DBDiffCateSGAInfo;
					}
					else
					{
						return rcAIM.DBDiffCateSGAInfo;
					}
				case DBDifferenceCategory.StatLevel:
					if (aReportDisplay)
					{
						return rcAIM_TempForReport.DBDiffCateStatisticsLevel;
					}
					else
					{
						return rcAIM.DBDiffCateStatisticsLevel;
					}
				case DBDifferenceCategory.Version:
					if (aReportDisplay)
					{
						return rcAIM_TempForReport.DBDiffCateVersion;
					}
					else
					{
						return rcAIM.DBDiffCateVersion;
					}
			}
			return "";
		}

		/// <summary>
		/// Only the three NLS subcategories have text; any other value gives an empty string. The
		/// rcAIM/rcAIM_TempForReport switch works the same as in the category overload.
		/// </summary>
		public static string ToDisplayText(this DBDifferenceSubCategory c, bool aReportDisplay = false)
		{
			switch ( c )
			{
				case DBDifferenceSubCategory.NLSParamDatabase:
					if (aReportDisplay)
					{
						return rcAIM_TempForReport.DBDiffSubCateNLSDatabase;
					}
					else
					{
						return rcAIM.DBDiffSubCateNLSDatabase;
					}
				case DBDifferenceSubCategory.NLSParamInstance:
					if (aReportDisplay)
					{
						return rcAIM_TempForReport.DBDiffSubCateNLSInstance;
					}
					else
					{
						return rcAIM.DBDiffSubCateNLSInstance;
					}
				case DBDifferenceSubCategory.NLSParamSession:
					if (aReportDisplay)
					{
						return rcAIM_TempForReport.DBDiffSubCateNLSSession;
					}
					else
					{
						return rcAIM.DBDiffSubCateNLSSession;
					}
			}
			return "";
		}

		/// <summary>
		/// Maps each command to its fixed name string; several names differ from the member name.
		/// For example, GetSQLDetails becomes "AIMLoadSQLDetail" and Analyze becomes
		/// "AIMStartAnalysis". A command with no case reaches the throw below, so each new
		/// AIMCommand member needs a case here.
		/// </summary>
		public static string From(AIMCommand aTLabUIActions)
		{
			switch (aTLabUIActions)
			{
				case AIMCommand.NewSet:
					return "AIMNewSet";
				case AIMCommand.LoadSet:
					return "AIMLoadSet";
				case AIMCommand.StartCollect:
					return "AIMStartCollect";
				case AIMCommand.ValidateSQL:
					return "AIMValidateSQL";
				case AIMCommand.GetCriteriaValueList:
					return "AIMGetCriteriaValueList";
				case AIMCommand.GetCriteriaKeyValueList:
					return "AIMGetCriteriaKeyValueList";
				case AIMCommand.GetDayWorkload:
					return "AIMGetDayWorkload";
				case AIMCommand.GetAWRSummary:
					return "AIMGetAWRSummary";
				case AIMCommand.GetSGAGraph:
					return "AIMGetSGAGraph";
				case AIMCommand.ModifyCollectCriteria:
					return "AIMModifyCollectCrit";
				case AIMCommand.ModifySetName:
					return "AIMModifySetName";
				case AIMCommand.DeleteSet:
					return "AIMDeleteSet";
				case AIMCommand.LoadSetList:
					return "AIMLoadSetList";
				case AIMCommand.GetSQLDetails:
					return "AIMLoadSQLDetail";
				case AIMCommand.Resume:
					return "AIMResume";
				case AIMCommand.Scan:
					return "AIMScan";
                case AIMCommand.GetDDL:
                    return "AIMGetDDL";
				case AIMCommand.GetTablespaceList:
					return "AIMGetTablespaceList";
				case AIMCommand.Analyze:
					return "AIMStartAnalysis";
				case AIMCommand.ModifyAdviseCriteria:
					return "AIMAnalyzeSettings";
				case AIMCommand.IgnoreSQLs:
					return "AIMSetSQLIgnore";
				case AIMCommand.NewIndex:
					return "AIMNewIndex";
				case AIMCommand.GetOutlineCategory:
					return "AIMGetOutlineCategory";
				case AIMCommand.RemoveSQL:
					return "AIMRemoveSQL";
				case AIMCommand.StopValidateSQL:
					return "AIMStopValidateSQL";
				case AIMCommand.CollectMoreSQL:
					return "AIMCollectMoreSQL";
				case AIMCommand.LoadImpactSummary:
					return "AIMLoadImpactSummary";
				case AIMCommand.LoadImpactSQLIndex:
					return "AIMLoadImpactSQLIndex";
				case AIMCommand.LoadImpactSQLDetail:
					return "AIMLoadImpactSQLDetail";
				case AIMCommand.LoadImpactDBDifference:
					return "AIMLoadImpactDBDifference";
				case AIMCommand.Rollback:
					return "AIMRollback";
				case AIMCommand.ResetAnalyze:
					return "AIMResetAnalyze";
				case AIMCommand.ResetCollect:
					return "AIMResetCollect";
			}

			throw new Exception(String.Format(rcAIM.AIMCommand_Exception, aTLabUIActions));
		}

		/// <summary>
		/// Uses the enum's own name, so ToState(From(s)) returns s.
		/// </summary>
		public static string From(SetState aSetState)
		{
			return aSetState.ToString();
		}

		/// <summary>
		/// Same fallback pattern: null, empty or unparsable text yields SetState.None.
		/// </summary>
		public static SetState ToState(string value)
		{
			try
			{
				if (string.IsNullOrEmpty(value))
				{
					return SetState.None;
				}

				return (SetState)System.Enum.Parse(typeof(SetState), value);
			}
			catch (System.ArgumentException)
			{
				return SetState.None;
			}
		}

		public static AnalyzeType ToAnalyzeType(string value)
		{
			try
			{
				if (string.IsNullOrEmpty(value))
				{
					return AnalyzeType.None;
				}

				return (AnalyzeType)System.Enum.Parse(typeof(AnalyzeType), value);
			}
			catch (System.ArgumentException)
			{
				return AnalyzeType.None;
			}
		}

		/// <summary>
		/// Inverse of ToAnalyzeType: the member name written here parses back to the same value.
		/// </summary>
		public static string From(AnalyzeType analyzeType)
		{
			return analyzeType.ToString();
		}

		/// <summary>
		/// Several states share one text. SCSQLFilled and SCPlanFilled both read as ready to run,
		/// and the three error states share a single error text. None and unlisted states give an
		/// empty string.
		/// </summary>
		public static string ToDisplayText(SetState aSetState)
		{
			string Result = string.Empty;

			switch (aSetState)
			{
				case SetState.SetupAnalyzeSetting:
					Result = rcAIM.SetStateSettingUpAnalyzeSetting;
					break;
				case SetState.SetupCriteria:
					Result = rcAIM.SetStateSettingUpSQLCollectionCriteria;
					break;
				case SetState.SetupSource:
					Result = rcAIM.SetStateSettingUpSQLWorkloadSource;
					break;
				case SetState.SCPausingPlan:
					Result = rcAIM.SetStateSQLCollectionIsPausing;
					break;
				case SetState.SCPausedPlan:
					Result = rcAIM.SetStateSQLCollectionIsPaused;
					break;
				case SetState.SCSQLFilled:
				case SetState.SCPlanFilled:
					Result = rcAIM.SetStateAnalysisIsReadyToRun;
					break;
				case SetState.SCFillingSQL:
				case SetState.SCFillingPlan:
					Result = rcAIM.SetStateSQLCollectionIsRunning;
					break;
				case SetState.SCAbortedSQL:
					Result = rcAIM.SetStateAbortedSQLCollection;
					break;
				case SetState.SCAbortingSQL:
					Result = rcAIM.SetStateAbortingSQLCollection;
					break;
				case SetState.SCRestarted:
					Result = rcAIM.SetStateSQLCollectionResultsCleared;
					break;
				case SetState.SCRestarting:
					Result = rcAIM.SetStateClearingIndexSearchResults;
					break;
				case SetState.AIAnalyzing:
					Result = rcAIM.SetStateAnalysisIsRunning;
					break;
				case SetState.AIStoppedAnalyze:
					Result = rcAIM.SetStateAnalysisIsStopped;
					break;
				case SetState.AIStoppingAnalyze:
					Result = rcAIM.SetStateAnalysisIsStopping;
					break;
				case SetState.AIAnalyzed:
					Result = rcAIM.SetStateAnalysisIsCompleted;
					break;
				case SetState.SCErrorFillingSQL:
				case SetState.SCErrorFillingPlan:
				case SetState.AIErrorAnalyze:
					Result = rcAIM.SetStateErrorOccurredDuringAnalyze;
					break;
			}

			return Result;
		}

		/// <summary>
		/// Same fallback pattern: null, empty or unparsable text yields RunMode.None.
		/// </summary>
		public static RunMode ToRunMode(string value)
		{
			try
			{
				if (string.IsNullOrEmpty(value))
				{
					return RunMode.None;
				}

				return (RunMode)System.Enum.Parse(typeof(RunMode), value);
			}
			catch (System.ArgumentException)
			{
				return RunMode.None;
			}
		}

		/// <summary>
		/// Same fallback pattern: null, empty or unparsable text yields ValidatePlanStatus.None.
		/// </summary>
		public static ValidatePlanStatus ToValidatePlanStatus(string value)
		{
			try
			{
				if (string.IsNullOrEmpty(value))
				{
					return ValidatePlanStatus.None;
				}

				return (ValidatePlanStatus)System.Enum.Parse(typeof(ValidatePlanStatus), value);
			}
			catch (System.ArgumentException)
			{
				return ValidatePlanStatus.None;
			}
		}

		/// <summary>
		/// Uses an exact, case-sensitive string switch instead of Enum.Parse. A null or unknown
		/// string falls to default and gives None without any exception.
		/// </summary>
		public static AnalyzeLogCategory ToAnalyzeLogCategory(string p)
		{
			switch (p)
			{
				case "Pre":
					return AnalyzeLogCategory.Pre;
				case "Analyze":
					return AnalyzeLogCategory.Analyze;
				case "Post":
					return AnalyzeLogCategory.Post;
				default:
					return AnalyzeLogCategory.None;
			}
		}

		/// <summary>
		/// Exact, case-sensitive match; anything else, including null, yields AnalyzeLogType.None.
		/// </summary>
		public static AnalyzeLogType ToAnalyzeLogType(string p)
		{
			switch (p)
			{
				case "Message":
					return AnalyzeLogType.Message;
				case "Connect":
					return AnalyzeLogType.Connect;
				case "Error":
					return AnalyzeLogType.Error;
				default:
					return AnalyzeLogType.None;
			}
		}

		/// <summary>
		/// Exact, case-sensitive match; anything else, including null, yields
		/// AnalyzeLogStatus.None.
		/// </summary>
		public static AnalyzeLogStatus ToAnalyzeLogStatus(string p)
		{
			switch (p)
			{
				case "Doing":
					return AnalyzeLogStatus.Doing;
				case "Done":
					return AnalyzeLogStatus.Done;
				case "Fail":
					return AnalyzeLogStatus.Fail;
				default:
					return AnalyzeLogStatus.None;
			}
		}

		/// <summary>
		/// Input names equal the member names, but the explicit switch keeps unknown or null input
		/// at None.
		/// </summary>
		public static DBDifferenceCategory ToDBDifferenceCategory(string s)
		{
			switch ( s )
			{
				case "Database":
					return DBDifferenceCategory.Database;
				case "Instance":
					return DBDifferenceCategory.Instance;
				case "NLSParameters":
					return DBDifferenceCategory.NLSParameters;
				case "Option":
					return DBDifferenceCategory.Option;
				case "Parameters":
					return DBDifferenceCategory.Parameters;
				case "SGAInfo":
					return DBDifferenceCategory.SGAInfo;
				case "StatLevel":
					return DBDifferenceCategory.StatLevel;
				case "Version":
					return DBDifferenceCategory.Version;
				default:
					return DBDifferenceCategory.None;
			}
		}

		/// <summary>
		/// Input names differ from the member names ("NLSDatabase" gives NLSParamDatabase), so
		/// Enum.Parse could not be used here.
		/// </summary>
		public static DBDifferenceSubCategory ToDBDifferenceSubCategory(string s)
		{
			switch ( s )
			{
				case "NLSDatabase":
					return DBDifferenceSubCategory.NLSParamDatabase;
				case "NLSInstance":
					return DBDifferenceSubCategory.NLSParamInstance;
				case "NLSSession":
					return DBDifferenceSubCategory.NLSParamSession;
				default:
					return DBDifferenceSubCategory.None;
			}
		}

		/// <summary>
		/// Maps "Old" to Before and "New" to After; any other text gives None.
		/// </summary>
		public static DBDifferenceType ToDBDifferenceType(string s)
		{
			switch ( s )
			{
				case "Old":
					return DBDifferenceType.Before;
				case "New":
					return DBDifferenceType.After;
				default:
					return DBDifferenceType.None;
			}
		}

		/// <summary>
		/// Invalid reuses the same rcAIM.Invalid text as SQLState.Invalid. None and unlisted values
		/// give an empty string.
		/// </summary>
		public static string ToDisplayText(SystemIgnore ignore)
		{
			switch (ignore)
			{
				case SystemIgnore.Invalid:
					return rcAIM.Invalid;
				case SystemIgnore.SysTableOnly:
					return rcAIM.SYSTableOrGlobalTempTableOnly;
				case SystemIgnore.None:
					return "";
			}
			return "";
		}

		/// <summary>
		/// str must not be null, because Trim is called on it. The trimmed text is matched
		/// case-sensitively, so " BYTES " matches while "bytes" does not; "Value" and "VALUE" share
		/// one entry. aReportDisplay picks rcAIM_TempForReport over rcAIM.
		/// </summary>
		public static string ToDBDiffereceColumnDisplayText(string str, bool aReportDisplay = false)
		{
			string s = str.Trim();

			switch (s)
			{
				case "Value":
				case "VALUE":
					if (aReportDisplay)
					{
						return rcAIM_TempForReport.DBDiff_Column_Value;
					}
					else
					{
						return rcAIM.DBDiff_Column_Value;
					}
				case "BYTES":
					if (aReportDisplay)
					{
						return rcAIM_TempForReport.DBDiff_Column_Bytes;
					}
					else
					{
						return rcAIM.DBDiff_Column_Bytes;
					}
				case "ACTIVATION_LEVEL":
					if (aReportDisplay)
					{
						return rcAIM_TempForReport.DBDiff_Column_ActivationLevel;
					}
					else
					{
						return rcAIM.DBDiff_Column_ActivationLevel;
					}
				case "SYSTEM_STATUS":
					if (aReportDisplay)
					{
						return rcAIM_TempForReport.DBDiff_Column_SystemStatus;
					}
					else
					{
						return rcAIM.DBDiff_Column_SystemStatus;
					}
				case "STATUS":
					if (aReportDisplay)
					{
						return rcAIM_TempForReport.DBDiff_Column_Status;
					}
					else
					{
						return rcAIM.DBDiff_Column_Status;
					}
				case "VERSION":
					if (aReportDisplay)
					{
						return rcAIM_TempForReport.DBDiff_Column_Version;
					}
					else
					{
						return rcAIM.DBDiff_Column_Version;
					}
				default:
					// Unknown column names come back as the original str, untrimmed, so the
					// caller's own spacing is kept.
					return str;
			}
		}
		#endregion
	}

}

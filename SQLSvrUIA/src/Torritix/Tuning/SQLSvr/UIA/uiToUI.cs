/*
 * Declares the code values and callback signatures that the tuning UI classes exchange: commands
 * offered to outside containers, internal control and tab identifiers, intent codes passed between
 * UI parts, and delegate types that carry a Set, a list of Sets, or a sender with EventArgs. None
 * of the enums sets explicit values, so each member's number is its position counted from zero.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenmeMex.Common;

namespace Torritix.Tuning.SQLSvr.UIA
{
	/// <summary>
	/// Commands
	/// These are exposed to external containers
	/// </summary>
	public enum UIACommand
	{
		/// <summary>
		/// Being first, None is 0 and so is the default value of any unassigned UIACommand; NewSet
		/// is 1, LoadSet 2 and StartCollect 3.
		/// </summary>
		None,
		NewSet,
		LoadSet,
		StartCollect,
		GetCriteriaValueList,
		GetCriteriaKeyValueList,
		GetPlanCacheDBStatistic,
		GetDayWorkload,
		UIAGetSQLPrilferGraph,
		GetAWRSummary,
		GetSGAGraph,
		GetSOSSEGraph,
		ModifyCollectCriteria,
		ModifySetName,
		DeleteSet,
		LoadSetList,
		Pause,
		Resume,
		GetSQLDetails,
		IgnoreSQLs,
		ResetCollect, // = reset collect UI
		ResetResult, // = reset result UI
		Scan,
		ModifyAdviseCriteria,
		LoadGenSummary,
		LoadGenSQLDetail,
		SetSchedule,
		UIReady,
		Linkup,
		GetDDL,
		StartIndex,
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
		/// <summary>
		/// Adding a command at the end keeps every existing number, while inserting one earlier
		/// shifts all the members after it up by one.
		/// </summary>
		SaveUserData
	}

	/// <summary>
	/// Controls
	/// These are not exposed to containers
	/// </summary>
	public enum UIAControl
	{
		None,
		MainMid,
		Tab,
		Desc,
		CollectCriteria,
		SetList,
		Collect,
		Process,
		GenDetail,
		GenDetailIndex,
		GenDetailSummary,
		GenDetailSQL,
		AcceptIndex,
		ChooseSource,
		GenDetailIndexScript,
		ManualInput,
		ManualScan,
		WorkloadReport
	}

	/// <summary>
	/// Tabs
	/// </summary>
	public enum UIATab
	{
		/// <summary>
		/// None is 0, so Home is 1 and Result is 4.
		/// </summary>
		None,
		Home,
		SQL,
		Process,
		Result
	}

	/// <summary>
	/// Intents...
	/// </summary>
	public enum UIToUI
	{
		None,
		NewSet,
		ShowUI,
		SetCurrentSet,
		Collect,
		PreserveCollectCriteria,
		OpenSet,
		CanRecoverCrash,
		SetGenWithoutLoad,
		RefreshLatestGen,
		ViewGenDetailsFromGenDetail,
		CollectCriteriaStartingSource,
		IsCurrentPage,
		SyncTab,
		CurrentPageEndisable,
		ResetCollect,
		ResetResult,
		EnDisable,
		BreadcrumbNavigate,
		GetCurrentBreadcrumbTag,
		DeleteSet,
		CheckIfAnyOtherActiveSession,
		GetConnectionForScan,
		MarkViewedGen,
		LoadGens,
		LoadingGenSummary,
		LoadGenIndexDetail,
		LoadGenSQLDetail,
		LoadGenIndexList,
		LoadGenSQLList,
		// Set command interfaces        
		GetCurrentSetConnection,
		NotifySetDeleted,
		// Gen detail
		GetDefaultWorkloadName,
		GetIndexScriptText,
		ClearExtraColumnWhenStartCollectSQL,
		ValidateSetName,
		SetGen,
		ClearGen,
		ReturnGens,
		GenDetailPurged,
		// UI
		EnsureCollectMidUIExists,
		EnsureGenDetailMidUIExists,
		EnsureAdviseMidUIExists,
		EnsureCollectCriteriaMidUIExists,
		IsSetListOpen,
		GetDatabaseForScan
	}

	/// <summary>
	/// General intent
	/// </summary>
	public delegate void delegate_GeneralProcSendSet(Set aSet);

	/// <summary>
	/// General intent
	/// </summary>
	public delegate bool delegate_GeneralProcSendSet_RtnBool(List<Set> aSets);

	/// <summary>
	/// General intent
	/// </summary>
	public delegate Set delegate_GetSQLDetails(Set aSet);
	/// <summary>
	/// Report Reg Has Changed
	/// </summary>   

	public delegate void delegate_ReportRegChange(object sender, EventArgs e);
}

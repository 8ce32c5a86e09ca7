/*
 * Builds single-entry dictionaries for custom usage statistics from static context fields that
 * other code sets: current set, active dashboard cell and active chart percentage. Each method
 * logs begin and end, then returns an empty dictionary when its context is missing or yields an
 * empty string.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL {
	using System;
	using System.Collections.Generic;
	using ZenmeMex.Common.Applications;
	using ZenmeMex.Common.Business.DebugLog;
	using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
	using ZenmeMex.SQLSvr.Domain.FindSQL;
	using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

	class FindSQLCustomUsageStatistics : TWpfUsageStatisticsCommon {
		/// <summary>
		/// Static state shared by both methods; it must be assigned before a call for that call to
		/// produce an entry.
		/// </summary>
		public static Set CurrentSet;
		public static DashboardCellBaseDataModel CurrentActiveDashboardCell;
		public static DashboardChartPercentageDataModel CurrentActiveChartPercentage;

		public static IDictionary<string, string> UsageStatistics_Custom_FindSQL_GoalType_SummaryView() {
			TBaseLogMessage.SendLog(LogCategory.CustomUsageStatistics_FindSQL, "Begin - UsageStatistics_Custom_FindSQL_ViewSourceType_Goal");

			Dictionary<string, string> lDict = new Dictionary<string, string>();
			string lKey = "Goal Type of Summary View";
			string lValue = string.Empty;

			// Only stat chart cells count; any other cell type leaves the value empty.
			if (CurrentSet != null && CurrentActiveDashboardCell != null && CurrentActiveDashboardCell is DashboardStatChartCellDataModel) {
				DashboardStatChartCellDataModel lCell = CurrentActiveDashboardCell as DashboardStatChartCellDataModel;
				// The value joins the display name of the set's source type and the cell's stat
				// name with " - ".
				lValue = FindSQLString.SourceTypeToDisplayName(CurrentSet.SSourceType) + " - " + lCell.DisplayStatName;
			}

			// Only the empty string is filtered; the caller gets either zero or one entry.
			if (lValue != string.Empty) {
				lDict.Add(lKey, lValue);
			}

			TBaseLogMessage.SendLog(LogCategory.CustomUsageStatistics_FindSQL, "End - UsageStatistics_Custom_FindSQL_ViewSourceType_Goal");
			return lDict;
		}

		public static IDictionary<string, string> UsageStatistics_Custom_FindSQL_ViewSQL_ByClassificationType() {
			TBaseLogMessage.SendLog(LogCategory.CustomUsageStatistics_FindSQL, "Begin - UsageStatistics_Custom_FindSQL_ViewSQL_ByClassificationType");

			Dictionary<string, string> lDict = new Dictionary<string, string>();
			string lKey = "View SQL by Classification Type";
			string lValue = string.Empty;

			if (CurrentActiveChartPercentage != null && CurrentActiveChartPercentage != null) {
				DashboardChartPercentageDataModel lChartDM = CurrentActiveChartPercentage;
				// The reported value is the chart slice's Argument; a null Argument passes the
				// later empty-string check and is stored as a null value.
				lValue = lChartDM.Argument;
			}

			if (lValue != string.Empty) {
				lDict.Add(lKey, lValue);
			}

			TBaseLogMessage.SendLog(LogCategory.CustomUsageStatistics_FindSQL, "End - UsageStatistics_Custom_FindSQL_ViewSQL_ByClassificationType");
			return lDict;
		}
	}
}

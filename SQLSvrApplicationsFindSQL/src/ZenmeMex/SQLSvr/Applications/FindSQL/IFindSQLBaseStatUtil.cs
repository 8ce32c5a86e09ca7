using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Business.Common.SQLWorkload;

namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
	/// <summary>
	/// Lookup lists and helpers for statistics, including average and total goal metrics.
	/// </summary>
	public interface IFindSQLBaseStatUtil
	{
		/// <summary>
		/// FullGoalList, AvgGoalList and TotalGoalList are read-only so callers cannot change the
		/// shared metric lists.
		/// </summary>
		ReadOnlyCollection<StatInfo> FullGoalList { get; }

		ReadOnlyCollection<StatInfo> AvgGoalList { get; }

		ReadOnlyCollection<StatInfo> TotalGoalList { get; }

		ReadOnlyCollection<string> AvgGoalNameList { get; }

		ReadOnlyCollection<string> TotalGoalNameList { get; }

		ReadOnlyCollection<string> StatisticsGourpNameList { get; }

		ReadOnlyCollection<string> StatisticsSecondGourpNameList { get; }

		/// <summary>
		/// Object represent Dmr Column Info
		/// </summary>
		BaseSQLWorkLoadColumnInfo ColumnInfo { get; }

		/// <summary>
		/// Get stat value according to stat name
		/// </summary>
		/// <param name="aStatList"></param>
		/// <param name="aStatName"></param>
		/// <returns></returns>
		double GetStatValue(List<StatInfo> aStatList, string aStatName);

		/// <summary>
		/// Get stat percentage according to stat name.
		/// </summary>
		/// <param name="aStatList"></param>
		/// <param name="aStatName"></param>
		/// <returns></returns>
		double GetStatPercentage(List<StatInfo> aStatList, string aStatName);

		/// <summary>
		/// aStatList is passed by ref, so an implementation may replace the caller's list rather
		/// than only change its items.
		/// </summary>
		void CalculateEachStatValue(ref List<StatInfo> aStatList, Dictionary<string, StatInfo> aStatDictionary, Dictionary<string, StatInfo> aServerStatsDictionary);

		/// <summary>
		/// Deep clone stat list.
		/// </summary>
		/// <param name="aStatList"></param>
		List<StatInfo> CloneStatList(List<StatInfo> aStatList);

		/// <summary>
		/// Returns the goals that can be compared against the given stat.
		/// </summary>
		List<StatInfo> GetComparedGoalList(StatInfo aStat);

		/// <summary>
		/// Same as GetComparedGoalList but leaves out the given stat itself.
		/// </summary>
		List<StatInfo> GetComparedGoalListExcludeCurrent(StatInfo aStat);

		List<string> GetComparedGoalNameList(StatInfo aStat);

		/// <summary>
		/// Judge if the stat is a calucuated average stat.
		/// </summary>
		/// <param name="aStat"></param>
		/// <returns></returns>
		bool IsAverageStat(StatInfo aStat);

		/// <summary>
		/// Counterpart of IsAverageStat for accumulated total stats.
		/// </summary>
		bool IsTotalStat(StatInfo aStat);

		/// <summary>
		/// Get index of stat.
		/// </summary>
		/// <param name="aStat"></param>
		/// <returns>specify -1 if failed</returns>
		int GetStatSourceIndex(StatInfo aStat);

		/// <summary>
		/// The properties below give the names of the result columns that hold location data.
		/// </summary>
		string DatabaseColumn { get; }

		string SchemaColumn { get; }

		string ObjectColumn { get; }

		string StartOffsetColumn { get; }

		string EndOffsetColumn { get; }

		/// <summary>
		/// Caption text for each percentage view type.
		/// </summary>
		Dictionary<PercentageViewType, string> PercentageCaptionList { get; }
	}
}

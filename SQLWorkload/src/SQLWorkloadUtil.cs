/*
 * Translates statistic and column names into ProjectionType, Goal and CriteriaGraphData values and
 * builds the ordered goal lists shown for the current database. In most methods
 * TCommon.DatabaseType chooses between an SQL Server branch and a branch for other databases. The
 * goal lists are lazy iterators, so the database type, the custom list callback and the
 * OnGetDebugBanlanceCost handler are read only when the caller enumerates them. Small helpers
 * cover time ranges, null-tolerant counts and putting a cost row in front of projection
 * statistics.
 */
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZenmeMex.SQLWorkload
{
public class SQLWorkloadUtil {
	/// <summary>
	/// Matching is exact and case-sensitive, and unknown names, including null, give None. Under
	/// SQL Server, physical reads map to PhysicalIO and logical reads map to IO. Every other
	/// database uses the second switch, where elapsed time maps to Time rather than Cost.
	/// </summary>
	public static ProjectionType ProjectionNameToGoal(string s)
	{
		if (ZenmeMex.Common.TCommon.DatabaseType == TDatabaseType.SQL_Server) {
			switch (s) {
				case "total_worker_time":
				case "Total worker time":
				case "Total work time":
				case "CPU_USED":
				case "CPU":
					return ProjectionType.CPU;
				case "total_elapsed_time":
				case "Total elapsed time":
				case "ELAPSED_TIME":
				case "Duration":
					return ProjectionType.Cost;
				case "total_physical_reads":
				case "Total physical reads":
				case "PHYSICAL_IO_READS":
					return ProjectionType.PhysicalIO;
				case "Reads":
				case "LOGICAL_READS":
					return ProjectionType.IO;
				default:
					return ProjectionType.None;
			}
		} else {
			switch (s) {
				case "ELAPSED_TIME":
				case "ELAPSED_TIME_DELTA":
					return ProjectionType.Time;
				case "CPU_TIME":
				case "CPU_USED":
				case "CPU_TIME_DELTA":
					return ProjectionType.CPU;
				case "BUFFER_GETS":
				case "BUFFER_GETS_DELTA":
				case "SESSION_LOGICAL_READS":
					return ProjectionType.IO;
				default:
					return ProjectionType.None;
			}
		}
	}


	/// <summary>
	/// Accepts the same names as ProjectionNameToGoal but returns a Goal; under SQL Server both
	/// physical and logical reads map to Goal.IO.
	/// </summary>
	public static Goal ProjectionNameToFactor(string s)
	{
		if (ZenmeMex.Common.TCommon.DatabaseType == TDatabaseType.SQL_Server) {
			switch (s) {
				case "total_worker_time":
				case "Total worker time":
				case "Total work time":
				case "CPU_USED":
				case "CPU":
					return Goal.CPU;
				case "total_elapsed_time":
				case "Total elapsed time":
				case "ELAPSED_TIME":
				case "Duration":
					return Goal.Cost;
				case "total_physical_reads":
				case "Total physical reads":
				case "PHYSICAL_IO_READS":
				case "LOGICAL_READS":
				case "Reads":
					return Goal.IO;
				default:
					return Goal.None;
			}
		} else {
			switch (s) {
				case "ELAPSED_TIME":
				case "ELAPSED_TIME_DELTA":
					return Goal.Time;
				case "CPU_TIME":
				case "CPU_USED":
				case "CPU_TIME_DELTA":
					return Goal.CPU;
				case "BUFFER_GETS":
				case "SESSION_LOGICAL_READS":
				case "BUFFER_GETS_DELTA":
					return Goal.IO;
				default:
					return Goal.None;
			}
		}
	}

	/// <summary>
	/// Goal values with no case here give None.
	/// </summary>
	public static CriteriaGraphData ToCriteriaGraphData(Goal goal) {
		switch (goal) {
			case Goal.Time:
				return CriteriaGraphData.Time;
			case Goal.Balance:
				return CriteriaGraphData.Balance;
			case Goal.CPU:
				return CriteriaGraphData.CPU;
			case Goal.IO:
				return CriteriaGraphData.IO;
			case Goal.Cost:
				return CriteriaGraphData.Cost;
			default:
				return CriteriaGraphData.None;
		}
	}

	/// <summary>
	/// Outside SQL Server, PhysicalIO is folded into IO, and Balance has no case there, so it gives
	/// None.
	/// </summary>
	public static CriteriaGraphData ToCriteriaGraphData(ProjectionType goal)
	{
		if (ZenmeMex.Common.TCommon.DatabaseType == TDatabaseType.SQL_Server) {
			switch (goal) {
				case ProjectionType.Cost:
					return CriteriaGraphData.Cost;
				case ProjectionType.CPU:
					return CriteriaGraphData.CPU;
				case ProjectionType.Time:
					return CriteriaGraphData.Time;
				case ProjectionType.IO:
					return CriteriaGraphData.IO;
				case ProjectionType.PhysicalIO:
					return CriteriaGraphData.PhysicalIO;
				case ProjectionType.Balance:
					return CriteriaGraphData.Balance;
				default:
					return CriteriaGraphData.None;
			}
		} else {
			switch (goal) {
				case ProjectionType.Cost:
					return CriteriaGraphData.Cost;
				case ProjectionType.CPU:
					return CriteriaGraphData.CPU;
				case ProjectionType.Time:
					return CriteriaGraphData.Time;
				case ProjectionType.IO:
				case ProjectionType.PhysicalIO:
					return CriteriaGraphData.IO;
				default:
					return CriteriaGraphData.None;
			}
		}
	}

	/// <summary>
	/// Oracle defers to OrderedGoalList, including any custom list; every other database gets
	/// Balance, Cost, IO, CPU in that order and ignores CustomGoalList.
	/// </summary>
	public static IEnumerable<Goal> GoalList(Func<IEnumerable<Goal>> CustomGoalList = null) {
		if (ZenmeMex.Common.TCommon.DatabaseType == TDatabaseType.Oracle) {
			foreach (Goal goal in OrderedGoalList(CustomGoalList)) {
				yield return goal;
			}
		} else {
			yield return Goal.Balance;
			yield return Goal.Cost;
			yield return Goal.IO;
			yield return Goal.CPU;
		}
	}

	/// <summary>
	/// For Oracle, a non-null CustomGoalList replaces the default order entirely. SQL Server
	/// appends Balance only when IsDebugBanlanceCost returns true at enumeration time. Any other
	/// database type yields nothing.
	/// </summary>
	public static IEnumerable<Goal> OrderedGoalList(Func<IEnumerable<Goal>> CustomGoalList = null) {
		switch (ZenmeMex.Common.TCommon.DatabaseType) {
			case TDatabaseType.Oracle:
				if (CustomGoalList != null) {
					foreach (Goal c in CustomGoalList()) {
						yield return c;
					}
				} else {
					yield return Goal.Cost;
					yield return Goal.IO;
					yield return Goal.CPU;
					yield return Goal.Time;
				}
				break;
			case TDatabaseType.SQL_Server:
				yield return Goal.Cost;
				yield return Goal.IO;
				yield return Goal.CPU;
				if (IsDebugBanlanceCost())
				{
					yield return Goal.Balance;
				}
				break;
		}
	}



	/// <summary>
	/// Under SQL Server, aGoal = CPU yields IO, Cost, Balance. Balance is yielded here without the
	/// IsDebugBanlanceCost check that OrderedGoalList applies. Database types other than Oracle and
	/// SQL Server yield nothing.
	/// </summary>
	public static IEnumerable<Goal> OtherGoal(Goal aGoal, Func<IEnumerable<Goal>> CustomGoalList = null) {
		switch (ZenmeMex.Common.TCommon.DatabaseType) {
			case TDatabaseType.Oracle:
				foreach (Goal c in OrderedGoalList(CustomGoalList)) {
					if (c != aGoal) {
						yield return c;
					}
				}

				break;
			case TDatabaseType.SQL_Server:
				if (aGoal != Goal.IO)
				{
					yield return Goal.IO;
				}
				if (aGoal != Goal.CPU)
				{
					yield return Goal.CPU;
				}
				if (aGoal != Goal.Cost)
				{
					yield return Goal.Cost;
				}
				if (aGoal != Goal.Balance)
				{
					yield return Goal.Balance;
				}
				break;
		}
	}

	/// <summary>
	/// Yields the 24 values listed below in fixed order and skips only aGoal, so passing Cost
	/// yields 23 values starting with Writes. A value not in the list, such as PhysicalIO, is never
	/// yielded and removes nothing.
	/// </summary>
	public static IEnumerable<CriteriaGraphData> AllCriteriaGraphDataEnumerable(CriteriaGraphData aGoal) {
		if (aGoal != CriteriaGraphData.Cost) {
			yield return CriteriaGraphData.Cost;
		}

		if (aGoal != CriteriaGraphData.Writes) {
			yield return CriteriaGraphData.Writes;
		}

		if (aGoal != CriteriaGraphData.CPU) {
			yield return CriteriaGraphData.CPU;
		}

		if (aGoal != CriteriaGraphData.IO) {
			yield return CriteriaGraphData.IO;
		}

		if (aGoal != CriteriaGraphData.Time) {
			yield return CriteriaGraphData.Time;
		}

		if (aGoal != CriteriaGraphData.Balance) {
			yield return CriteriaGraphData.Balance;
		}

		if (aGoal != CriteriaGraphData.DiskReads) {
			yield return CriteriaGraphData.DiskReads;
		}

		if (aGoal != CriteriaGraphData.Physical_Io_Reads) {
			yield return CriteriaGraphData.Physical_Io_Reads;
		}

		if (aGoal != CriteriaGraphData.DirectWrites) {
			yield return CriteriaGraphData.DirectWrites;
		}

		if (aGoal != CriteriaGraphData.Physical_Io_Writes) {
			yield return CriteriaGraphData.Physical_Io_Writes;
		}

		if (aGoal != CriteriaGraphData.TotalSQL) {
			yield return CriteriaGraphData.TotalSQL;
		}

		if (aGoal != CriteriaGraphData.SingleUseSQL) {
			yield return CriteriaGraphData.SingleUseSQL;
		}

		if (aGoal != CriteriaGraphData.NumSQL) {
			yield return CriteriaGraphData.NumSQL;
		}

		if (aGoal != CriteriaGraphData.NumSelect) {
			yield return CriteriaGraphData.NumSelect;
		}

		if (aGoal != CriteriaGraphData.NumInsert) {
			yield return CriteriaGraphData.NumInsert;
		}

		if (aGoal != CriteriaGraphData.NumUpdate) {
			yield return CriteriaGraphData.NumUpdate;
		}

		if (aGoal != CriteriaGraphData.NumDelete) {
			yield return CriteriaGraphData.NumDelete;
		}

		if (aGoal != CriteriaGraphData.NumMerge) {
			yield return CriteriaGraphData.NumMerge;
		}

		if (aGoal != CriteriaGraphData.Total_Worker_Time) {
			yield return CriteriaGraphData.Total_Worker_Time;
		}

		if (aGoal != CriteriaGraphData.Total_Logical_Reads) {
			yield return CriteriaGraphData.Total_Logical_Reads;
		}

		if (aGoal != CriteriaGraphData.Total_Elapsed_Time) {
			yield return CriteriaGraphData.Total_Elapsed_Time;
		}

		if (aGoal != CriteriaGraphData.Total_Physical_Reads) {
			yield return CriteriaGraphData.Total_Physical_Reads;
		}

		if (aGoal != CriteriaGraphData.Total_Logical_Writes) {
			yield return CriteriaGraphData.Total_Logical_Writes;
		}

		if (aGoal != CriteriaGraphData.None) {
			yield return CriteriaGraphData.None;
		}
	}

	public delegate bool OnGetDebugBanlanceCostHandler();
	public static event OnGetDebugBanlanceCostHandler OnGetDebugBanlanceCost;

	/// <summary>
	/// With no subscriber the result is false; with several, the multicast call returns the last
	/// handler's value.
	/// </summary>
	public static bool IsDebugBanlanceCost()
	{
		if (OnGetDebugBanlanceCost != null)
			return OnGetDebugBanlanceCost();

		return false;
	}

	/// <summary>
	/// Returns an end time that is not before startTime, optionally pulled to within one day of it.
	/// </summary>
	public static DateTime EnsureInFuture(DateTime startTime, DateTime endTime, bool CapWithinNextDay) {
		TimeSpan diff = endTime - startTime;
		//if end time is earlier than start time, use its time of day on the day after start
		if (diff.TotalDays < 0) {
			// Start at 22:00 on day D with end at 06:00 on day D gives a negative span, so the
			// result is 06:00 on day D+1; the end's own date is dropped even when it lies days
			// earlier.
			return startTime.Date.AddDays(1).AddTicks(endTime.TimeOfDay.Ticks);
		}
		else if(CapWithinNextDay && diff.TotalDays > 1) {
			// Only the fractional part of the span is kept: a 2.25-day difference gives frac 0.25,
			// so the result is startTime plus 6 hours. A span of exactly one day or less is
			// returned unchanged.
			double frac = diff.TotalDays - diff.Days;
			return startTime.AddDays(frac);
		}
		else {
			return endTime;
		}
	}

	/// <summary>
	/// A null list counts as zero.
	/// </summary>
	public static int GetElementCount(System.Collections.IList list)
	{
		if (list == null)
			return 0;

		return list.Count;
	}

	/// <summary>
	/// Returns null unless both inputs are non-null. Otherwise it builds a new collection whose
	/// first entry is a Cost row holding the goal statistics' original and projected cost, followed
	/// by every item of aPSS in order.
	/// </summary>
	public static ProjectionStats CombineCostAndProjection(GoalStat aGS, ProjectionStats aPSS)
	{
		ProjectionStats ret = null;
		if (aGS != null && aPSS != null) {
			ret = new ProjectionStats();
			ProjectionStat ps = new ProjectionStat();
			ps.ProjectionName = SQLWorkloadString.ToDisplayText(Goal.Cost);
			ps.ProjectionType = ProjectionType.Cost;
			ps.Factor = Goal.Cost;
			ps.Original = aGS.CostOriginal;
			ps.Project = aGS.CostFigure;
			ret.Add(ps);

			foreach (ProjectionStat item in aPSS) {
				ret.Add(item);
			}
		}
		return ret;
	}

}

}

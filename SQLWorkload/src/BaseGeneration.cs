/*
 * Carries the results of one tuning generation together with small settings holders:
 * SearchDuration and GenCounters record timing and per-kind counts, BaseGeneration keeps the
 * timesloted goal stats and projections, and WindowsSchedule holds schedule settings.
 * BaseGeneration's goal queries all read Stat.Total and fall back to
 * SQLWorkloadCommon.DEFAULT_NUMBER, or to false for IsBetter, when Stat has not been assigned, so
 * callers must tell that sentinel apart from a real ratio.
 */
using System;
using System.Collections.Generic;
using ZenmeMex.Common;

namespace ZenmeMex.SQLWorkload
{
	public class SearchDuration
	{
	    //The general search time for GA
	    public TimeSpan Total;
	    //Elapsed seconds towards current generation
	    public TimeSpan SinceLastImprove;
	    //Elapsed seconds for initialize what has recommanded
	    public TimeSpan InitializeTime;
	    //Indicates whether the generation search is started
	    public bool GAStarted;
	}

	/// <summary>
	/// Per-type improved counts are kept in a dictionary keyed by any object, compared by its
	/// Equals and GetHashCode. GetImprovedSQL reads 0 for a key never set, and SetImprovedSQL
	/// overwrites rather than adds, so a caller that counts must read, add and write back. A null
	/// key throws ArgumentNullException from the dictionary.
	/// </summary>
	public class GenCounters
	{
		Dictionary<object, int> FImprovedSQLPerType = new Dictionary<object, int>();
		public int GetImprovedSQL(object type)
		{
			if (FImprovedSQLPerType.ContainsKey(type))
				return FImprovedSQLPerType[type];
			else
				return 0;
		}
		public void SetImprovedSQL(object type, int value)
		{
			FImprovedSQLPerType[type] = value;
		}

		/// <summary>See also SQLCounters</summary>
		public int UsedSQL;
		public int ImprovedSQL;
		public int Index;
		public int IndexSingleBitmap;
		public int IndexSingleBTree;
		public int IndexCompositeBitmap;
		public int IndexCompositeBTree;

		public int IndexSingleClustered;
		public int IndexSingleNonClustered;
		public int IndexCompositeClustered;
		public int IndexCompositeNonClustered;

	}


	public class BaseGeneration : UniqueID, IHasPlanStatProjectionStat
	{
		string FID;
		public override String ID
		{
			get { return FID; }
			set { FID = value; }
		}

		TimeslotedStats FStat;
		public TimeslotedStats Stat
		{
			get { return FStat; }
			set { FStat = value; }
		}

		public double Improvement;
		public Goal Goal;

		TimeslotedProjections FPlanStatAsProjection;
		public TimeslotedProjections PlanStatAsProjection
		{
			get { return FPlanStatAsProjection; }
			set { FPlanStatAsProjection = value; }
		}
		TimeslotedProjections FProjectionStats;
		public TimeslotedProjections ProjectionStats
		{
			get { return FProjectionStats; }
			set { FProjectionStats = value; }
		}
		/// <summary>
		/// Returns null unless both Stat and ProjectionStats are assigned. Otherwise it hands their
		/// Total elements to SQLWorkloadUtil.CombineCostAndProjection; those elements stay null
		/// until a "Total" timeslot has been stored.
		/// </summary>
		public ProjectionStats CostAndProjection
		{
			get
			{
				if (this.Stat != null && this.ProjectionStats != null)
					return SQLWorkloadUtil.CombineCostAndProjection(this.Stat.Total, this.ProjectionStats.Total);
				return null;
			}
		}

		public bool DetailsPurged;
		public TimeSpan SearchDuration;
		public DateTime ResultTime;
		public GenCounters Counters;

        public TimeslotedRefIDs TimeslotedIndexIDs;

		public DateTime LastReviewedTime = SQLWorkloadCommon.DEFAULT_DATETIME;
		/// <summary>
		/// True as soon as LastReviewedTime holds anything other than the DEFAULT_DATETIME
		/// sentinel; assigning that sentinel back marks the generation unreviewed again.
		/// </summary>
		public Boolean Reviewed
		{
			get
			{
				Boolean value = false;
				if (this.LastReviewedTime != SQLWorkloadCommon.DEFAULT_DATETIME)
					value = true;
				return value;
			}
		}
		#region V8.6.4 Renew Tuning Test Framwork along with VSTO 10 (2011-01-28)
		public Double GetValue(Goal aGoal)
		{
			if (this.Stat != null)
				return this.Stat.Total.GetValue(aGoal);
			return SQLWorkloadCommon.DEFAULT_NUMBER;
		}
		public Double GetReduceValue(Goal aGoal)
		{
			if (this.Stat != null)
				return this.Stat.Total.GetReduceValue(aGoal);
			return SQLWorkloadCommon.DEFAULT_NUMBER;
		}
		public Double GetChangeValue(Goal aGoal)
		{
			if (this.Stat != null)
				return this.Stat.Total.GetChangeValue(aGoal);
			return SQLWorkloadCommon.DEFAULT_NUMBER;
		}
		public Boolean IsBetter(Goal aGoal)
		{
			if (this.Stat != null)
				return this.Stat.Total.IsBetter(aGoal);
			return false;
		}
		#endregion
		/// <summary>
		/// Fills the format string rcSQLWorkload.BaseGenDisplayname with ResultTime, converted by
		/// the current culture's default DateTime format.
		/// </summary>
		public String DisplayName()
		{
			return String.Format(rcSQLWorkload.BaseGenDisplayname, ResultTime.ToString());
		}

		public BaseGeneration() { }
	}

    /// <summary>
    /// Plain settings holder with no behaviour; Blank starts true for a new instance, while every
    /// other field keeps its type default.
    /// </summary>
    public class WindowsSchedule
    {
        public Boolean Blank = true;
        public Boolean Enable;
        public Boolean NoNext;
        public WindowsScheduleMode Mode;
        public String ErrorMessage;

        public DateTime StartTime;
        public DateTime StartDate;
        public DateTime EndDate;
        public Boolean EnableEndDate;
        public TimeSpan Duration;
        public int Every;
        public List<int> WeekDays;
        public Boolean MonthDayInsteadOfMonthWeekDay;
        public List<int> MonthDays;

        public Week Week;
        public int DayOfWeek;
        public List<int> Months;
        public int IdleMinute;

    }
}

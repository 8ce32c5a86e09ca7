/*
 * Describes projected against original values for named metrics. ProjectionStats is an
 * IListDictionary of ProjectionStat for one timeslot, with start and end times. Each
 * ProjectionStat uses its metric name as its ID, maps that name to display text and gives the
 * projected-to-original ratio through GetValue.
 */
using System;
using ZenmeMex.Common;

namespace ZenmeMex.SQLWorkload
{
	public class ProjectionStats : IListDictionary<ProjectionStat>
	{
		/// <summary>
		/// Set by TimeslotedProjections when it parses an element, including the "Total" slot.
		/// </summary>
		public string TimeslotID;

		/// <summary>
		/// Public backing field; writing it directly has the same effect as setting Selected.
		/// </summary>
		public bool FSelected;
		public bool Selected
		{
			get { return FSelected; }
			set { FSelected = value; }
		}

		public System.DateTime Start;
		public System.DateTime End;

		public String StartTimeTextLong { get { return Start.ToLongTimeString(); } }
		public String EndTimeTextLong { get { return End.ToLongTimeString(); } }
	}

	public class ProjectionStat : UniqueID, IUpdate<ProjectionStat>
	{

		String FProjectionName;
		public String ProjectionName
		{
			get { return FProjectionName; }
			set
			{
				if (FProjectionName != value)
				{
					FProjectionName = value;
					
				}
			}
		}

		Double FOriginal;
		public Double Original
		{
			get { return FOriginal; }
			set
			{
				if (FOriginal != value)
				{
					FOriginal = value;
				}
			}
		}

		Double FProject;
		public Double Project
		{
			get { return FProject; }
			set
			{
				if (FProject != value)
				{
					FProject = value;
				}
			}
		}

		public ProjectionType ProjectionType;

		public Goal Factor;

		/// <summary>
		/// The setter discards its value, so the ID changes only through ProjectionName.
		/// </summary>
		public override String ID
		{
			get { return ProjectionName; }
			set { }
		}

		public override String ToString()
		{
			return String.Format("ProjectionName: {0}  Original: {1}  Project: {2}", ProjectionName, Original, Project);
		}
		/// <summary>
		/// Empty body: updating from another ProjectionStat leaves this one unchanged.
		/// </summary>
		public void Update(ProjectionStat t)
		{
		}
		/// <summary>
		/// Uses the same name table as DisplayName but draws from rcSQLWorkload_TempForReport, so
		/// the two switches must list the same names. Matching is exact and case-sensitive, so a
		/// name not listed, such as "elapsed_time", comes back unchanged.
		/// </summary>
		public String DisplayName_TempForReport
		{
			get
			{
				switch (this.ProjectionName)
				{
					case "ELAPSED_TIME_DELTA":
					case "ELAPSED_TIME":
						return rcSQLWorkload_TempForReport.ProjStatElapsedTime;
					case "CPU_TIME_DELTA":
					case "CPU_TIME":
						return rcSQLWorkload_TempForReport.ProjStatCPUTime;
					case "CPU_USED":
						return rcSQLWorkload_TempForReport.ProjStatCPUUsed;
					case "BUFFER_GETS_DELTA":
					case "BUFFER_GETS":
						return rcSQLWorkload_TempForReport.ProjStatBufferGets;
					case "SESSION_LOGICAL_READS":
						return rcSQLWorkload_TempForReport.ProjStatSessionLogicalReads;
					case "total_worker_time":
					case "Total worker time":
						return rcSQLWorkload_TempForReport.ProjStatTotalWorkerTime;
					case "CPU":
						return rcSQLWorkload_TempForReport.ProjStatCPU;
					case "total_elapsed_time":
					case "Total elapsed time":
						return rcSQLWorkload_TempForReport.ProjStatTotalElapsedTime;
					case "Duration":
						return rcSQLWorkload_TempForReport.ProjStatDuration;
					case "total_physical_reads":
					case "Total physical reads":
						return rcSQLWorkload_TempForReport.ProjStatTotalPhysicalReads;
					case "PHYSICAL_IO_READS":
						return rcSQLWorkload_TempForReport.ProjStatPhysicalIOReads;
					case "LOGICAL_READS":
						return rcSQLWorkload_TempForReport.ProjStatLogicalReads;
					case "Reads":
						return rcSQLWorkload_TempForReport.ProjStatReads;
				}
				return this.ProjectionName;
			}
		}
		public String DisplayName
		{
			get
			{
				switch (this.ProjectionName)
				{
					case "ELAPSED_TIME_DELTA":
					case "ELAPSED_TIME":
						return rcSQLWorkload.ProjStatElapsedTime;
					case "CPU_TIME_DELTA":
					case "CPU_TIME":
						return rcSQLWorkload.ProjStatCPUTime;
					case "CPU_USED":
						return rcSQLWorkload.ProjStatCPUUsed;
					case "BUFFER_GETS_DELTA":
					case "BUFFER_GETS":
						return rcSQLWorkload.ProjStatBufferGets;
					case "SESSION_LOGICAL_READS":
						return rcSQLWorkload.ProjStatSessionLogicalReads;
					case "total_worker_time":
					case "Total worker time":
						return rcSQLWorkload.ProjStatTotalWorkerTime;
					case "CPU":
						return rcSQLWorkload.ProjStatCPU;
					case "total_elapsed_time":
					case "Total elapsed time":
						return rcSQLWorkload.ProjStatTotalElapsedTime;
					case "Duration":
						return rcSQLWorkload.ProjStatDuration;
					case "total_physical_reads":
					case "Total physical reads":
						return rcSQLWorkload.ProjStatTotalPhysicalReads;
					case "PHYSICAL_IO_READS":
						return rcSQLWorkload.ProjStatPhysicalIOReads;
					case "LOGICAL_READS":
						return rcSQLWorkload.ProjStatLogicalReads;
					case "Reads":
						return rcSQLWorkload.ProjStatReads;
				}
				return this.ProjectionName;
			}
		}

		/// <summary>
		/// Worked values: Original 200 and Project 150 give 0.75. When Original is 0, the result is
		/// 1 if Project is also 0, and Project itself (say 40) otherwise. With a nonzero Original,
		/// the result is 0 whenever either side equals DEFAULT_NUMBER, whereas GoalStat.GetValue
		/// can fall back to its plain value.
		/// </summary>
		public Double GetValue()
		{
			Double val = 0;
			if (this.Original == 0)
			{
				if (this.Project == 0)
				{
					val = 1;
				}
				else
					val = this.Project / 1;
			}
			else
			{
				if ((this.Project != SQLWorkloadCommon.DEFAULT_NUMBER && this.Original != SQLWorkloadCommon.DEFAULT_NUMBER) || val == SQLWorkloadCommon.DEFAULT_NUMBER)
				{
					val = this.Project / this.Original;
				}
			}
			return val;
		}
		/// <summary>
		/// Gives 1 - 0.75 = 0.25 for the example above; a result of 0 from GetValue gives 1.
		/// </summary>
		public Double GetReduceValue()
		{
			return 1 - this.GetValue();
		}

	}
}

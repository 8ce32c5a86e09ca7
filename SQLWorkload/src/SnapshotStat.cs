/*
 * Holds the metrics of one snapshot interval in a dictionary keyed by CriteriaGraphData, with
 * start and end times formatted for display. Each metric property looks up its own key and returns
 * SQLWorkloadCommon.DEFAULT_NUMBER when the key is absent, so a missing metric is told apart from
 * a real value only by that sentinel. Snapshots compare equal by ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeMex.Common;

namespace ZenmeMex.SQLWorkload
{
	public class SnapshotStat
	{
		/// <summary>
		/// Public backing field for Selected; writing either has the same effect.
		/// </summary>
		public bool FSelected;
		public String StartTimeTextShort { get { return SQLWorkloadString.DateTimeToHourMinute(Start); } }
		public String EndTimeTextShort { get { return SQLWorkloadString.DateTimeToHourMinute(End); } }
		/// <summary>
		/// Combines the hour-and-minute texts of Start and End through
		/// SQLWorkloadString.ToTimeIntervalString.
		/// </summary>
		public String GetShortIntervalString()
		{
			return SQLWorkloadString.ToTimeIntervalString(StartTimeTextShort, EndTimeTextShort);
		}

		public override string ToString()
		{
			return ID;
		}
		/// <summary>
		/// Casts without checking, so comparing with an object of another type throws
		/// InvalidCastException. Null gives false, and two snapshots are equal when their ID
		/// strings are equal, including when both are null.
		/// </summary>
		public override bool Equals(object obj)
		{
			SnapshotStat rhs = (SnapshotStat)obj;
			return (rhs != null && rhs.ID == ID);
		}
		public bool Selected
		{
			get { return FSelected; }
			set { FSelected = value; }
		}

		String FID;
		public String ID
		{
			get { return FID; }
			set { FID = value; }
		}

		public String StartTimeTextLong { get { return Start.ToLongTimeString(); } }
		public String EndTimeTextLong { get { return End.ToLongTimeString(); } }

		public System.DateTime Start;
		public System.DateTime End;

		/// <summary>
		/// Must be assigned before any metric property is read, because each property calls
		/// TryGetValue on it directly.
		/// </summary>
		public Dictionary<CriteriaGraphData, double> Stat;

		#region 2011-04-18 Change display from Total to Average per SQL
		public ChartDataType ChartDataType;


		/// <summary>
		/// With Stat holding Time 12.5 this returns 12.5; with no Time entry it returns
		/// DEFAULT_NUMBER. Each property below follows the same pattern for its own
		/// CriteriaGraphData member.
		/// </summary>
		public Double Time
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.Time, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}
		public Double CPU
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.CPU, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}
		public Double IO
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.IO, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}
		public Double Cost
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.Cost, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}
		public Double Writes
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.Writes, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}
		public Double Physical_Io_Reads
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.Physical_Io_Reads, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}
		public Double Physical_Io_Writes
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.Physical_Io_Writes, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}
		public Double Total_Physical_Reads
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.Total_Physical_Reads, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}
		public Double Total_Logical_Writes
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.Total_Logical_Writes, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}
		public Double DiskReads
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.DiskReads, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}
		public Double DirectWrites
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.DirectWrites, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}
		public Double TotalSQL
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.TotalSQL, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}
		/// <summary>
		/// Returns whatever number the producer stored under SingleUseSQL; the enum captions label
		/// it as a percentage.
		/// </summary>
		public Double SingleUseSQL
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.SingleUseSQL, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}
		/// <summary>
		/// NumSQL and the per-statement counts that follow are read from separate keys; nothing
		/// here checks that the statement kinds add up to NumSQL.
		/// </summary>
		public Double NumSQL
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.NumSQL, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}
		public Double NumSelect
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.NumSelect, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}
		public Double NumInsert
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.NumInsert, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}
		public Double NumUpdate
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.NumUpdate, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}
		public Double NumDelete
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.NumDelete, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}
		/// <summary>
		/// Last of the properties; one exists for every CriteriaGraphData member, so a new member
		/// needs a new property here.
		/// </summary>
		public Double NumMerge
		{
			get
			{
				double d;
				if (Stat.TryGetValue(CriteriaGraphData.NumMerge, out d))
					return d;
				return SQLWorkloadCommon.DEFAULT_NUMBER;
			}
		}


		#endregion
	}
}

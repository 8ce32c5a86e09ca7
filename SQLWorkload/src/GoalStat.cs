/*
 * Holds one statistic per tuning goal in three forms: a plain value, an original measurement and a
 * figure. GetValue selects the field for a goal and, when HasActualValue is set, replaces it with
 * the ratio figure/original. IsBetter, GetReduceValue, GetChangeValue and IsZero all measure that
 * result against 1. Balance is one field that serves as value, original and figure alike.
 */
using System;
using ZenmeMex.Common;

namespace ZenmeMex.SQLWorkload
{
	public class GoalStat : UniqueID
	{
		String FID;
		public override String ID
		{
			get { return FID; }
			set { FID = value; }
		}

		public bool HasActualValue;

		public Double Cost;
		public Double CostOriginal;
		public Double CostFigure;

		public Double ElapsedTime;
		public Double ElapsedTimeOriginal;
		public Double ElapsedTimeFigure;

		public Double IO;
		public Double IOOriginal;
		public Double IOFigure;

		public Double CPU;
		public Double CPUOriginal;
		public Double CPUFigure;

		public Double Balance;

		/// <summary>
		/// Copies every metric field, but neither ID nor HasActualValue.
		/// </summary>
		public void Set(GoalStat stat)
		{
			Cost = stat.Cost;
			CostOriginal = stat.CostOriginal;
			CostFigure = stat.CostFigure;
			ElapsedTime = stat.ElapsedTime;
			ElapsedTimeOriginal = stat.ElapsedTimeOriginal;
			ElapsedTimeFigure = stat.ElapsedTimeFigure;
			IO = stat.IO;
			IOOriginal = stat.IOOriginal;
			IOFigure = stat.IOFigure;
			CPU = stat.CPU;
			CPUOriginal = stat.CPUOriginal;
			CPUFigure = stat.CPUFigure;
			Balance = stat.Balance;
		}

		/// <summary>
		/// Any goal outside the five handled cases yields 0 as the plain value.
		/// </summary>
		public Double GetValue(Goal aGoal)
		{
			Double value;
			switch (aGoal)
			{
				case Goal.Cost:
					value = Cost;
					break;
				case Goal.CPU:
					value = CPU;
					break;
				case Goal.IO:
					value = IO;
					break;
				case Goal.Time:
					value = ElapsedTime;
					break;
				case Goal.Balance:
					value = Balance;
					break;
				default:
					value = 0;
					break;
			}
			// Worked ratios: CostOriginal 200 and CostFigure 150 give 0.75. An original of 0 gives
			// 1 with a figure of 0, and 30 with a figure of 30. If either side equals
			// DEFAULT_NUMBER while the plain value does not, the plain value is returned. For
			// Goal.Balance, figure and original are the same field, so a finite Balance gives 1
			// here.
			if (HasActualValue)
			{
				Double figure = GetFigure(aGoal);
				Double original = GetOriginal(aGoal);
				if (original == 0)
				{
					if (figure == 0)
						return 1;
					return figure;
				}
				if ((figure == SQLWorkloadCommon.DEFAULT_NUMBER || original == SQLWorkloadCommon.DEFAULT_NUMBER)
					&& value != SQLWorkloadCommon.DEFAULT_NUMBER)
					return value;
				return figure / original;
			}
			return value;
		}
		public Double GetOriginal(Goal aGoal)
		{
			switch (aGoal)
			{
				case Goal.Cost:
					return CostOriginal;
				case Goal.CPU:
					return CPUOriginal;
				case Goal.IO:
					return IOOriginal;
				case Goal.Time:
					return ElapsedTimeOriginal;
				case Goal.Balance:
					return Balance;
			}
			return 0;
		}
		public Double GetFigure(Goal aGoal)
		{
			switch (aGoal)
			{
				case Goal.Cost:
					return CostFigure;
				case Goal.CPU:
					return CPUFigure;
				case Goal.IO:
					return IOFigure;
				case Goal.Time:
					return ElapsedTimeFigure;
				case Goal.Balance:
					return Balance;
			}
			return 0;
		}
		/// <summary>
		/// With the 0.75 above this is true; without HasActualValue the raw value itself is
		/// compared with 1.
		/// </summary>
		public Boolean IsBetter(Goal aGoal)
		{
			return GetValue(aGoal) < 1;
		}
		public Boolean IsZero(Goal aGoal)
		{
			return GetReduceValue(aGoal) == 0;
		}
		public Double GetReduceValue(Goal aGoal)
		{
			return 1 - GetValue(aGoal);
		}
		public Double GetChangeValue(Goal aGoal)
		{
			return GetValue(aGoal) - 1;
		}
		/// <summary>
		/// Original minus figure, 200 - 150 = 50 for the example above; for Goal.Balance it is 0
		/// whenever Balance is finite.
		/// </summary>
		public Double GetDelta(Goal aGoal)
		{
			return GetOriginal(aGoal) - GetFigure(aGoal);
		}
		public override String ToString()
		{
			return String.Format(rcSQLWorkload.GoalStatToStr, Cost, CPU, IO, ElapsedTime, Balance);
		}

		/// <summary>
		/// Goals outside the five cases are ignored; SetValue, SetOriginal and SetFigure all write
		/// the same Balance field for Goal.Balance.
		/// </summary>
		public void SetValue(Goal goal, Double value)
		{
			switch (goal)
			{
				case Goal.Cost:
					Cost = value;
					break;
				case Goal.CPU:
					CPU = value;
					break;
				case Goal.IO:
					IO = value;
					break;
				case Goal.Time:
					ElapsedTime = value;
					break;
				case Goal.Balance:
					Balance = value;
					break;
			}
		}
		public void SetOriginal(Goal goal, Double value)
		{
			switch (goal)
			{
				case Goal.Cost:
					CostOriginal = value;
					break;
				case Goal.CPU:
					CPUOriginal = value;
					break;
				case Goal.IO:
					IOOriginal = value;
					break;
				case Goal.Time:
					ElapsedTimeOriginal = value;
					break;
				case Goal.Balance:
					Balance = value;
					break;
			}
		}
		public void SetFigure(Goal goal, Double value)
		{
			switch (goal)
			{
				case Goal.Cost:
					CostFigure = value;
					break;
				case Goal.CPU:
					CPUFigure = value;
					break;
				case Goal.IO:
					IOFigure = value;
					break;
				case Goal.Time:
					ElapsedTimeFigure = value;
					break;
				case Goal.Balance:
					Balance = value;
					break;
			}
		}
	}
}

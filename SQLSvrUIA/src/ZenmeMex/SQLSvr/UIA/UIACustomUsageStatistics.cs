/*
 * Turns the state of the current index-optimization set and generation into usage-statistics
 * entries. Each public method returns a dictionary that maps at most one attribute name to a
 * descriptive value. Callers assign the shared static CurrentSet and CurrentGen first. Each method
 * reads them, logs begin and end, and adds its entry only when it found a value. Numeric measures
 * such as workload size, option settings, index counts and percentages are matched by
 * TUsageStatisticsCommon.Between against a private RangeValue table, and GetValueStringFromRange
 * supplies the value for the matched index. Enumerated settings such as the goal, the schedule
 * mode and the stop conditions are mapped to fixed strings through switch statements or if chains.
 */
using System.Collections.Generic;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.UIA
{
    /// <summary>
    /// All members are static and the class holds no instance state; it relies on the Between and
    /// GetValueStringFromRange helpers and the DEFAULT_INT_FOR_IGNORE constant of its base
    /// TUsageStatisticsCommon.
    /// </summary>
    internal class UIACustomUsageStatistics : TUsageStatisticsCommon
    {
        /// <summary>
        /// Set being described. Every method except Indexes_Recommended_in_Viewed_Result reads it,
        /// and most of them return an empty dictionary while it is null. Being static, it is shared
        /// by all callers and keeps whatever set was last assigned, so it must be set before the
        /// methods run.
        /// </summary>
        public static Set CurrentSet = null;
        /// <summary>
        /// Generation behind the four "Viewed Result" statistics, the only methods that read it;
        /// each of them returns an empty dictionary while it is null.
        /// </summary>
        public static Gen CurrentGen = null;

        #region Basic Statistics
        
        #region Generic Function
        /// <summary>
        /// Workload-size buckets, each entry pairing a lower and an upper bound with a label. The
        /// last entry pairs DEFAULT_INT_FOR_IGNORE as its upper bound with the label "&gt;= 10,000"
        /// for the open top. For example, a workload of 750 used statements lies between 500 and
        /// 999, the entry at index 4.
        /// </summary>
        private static RangeValue[] Range_SQLWorkloadSize = new RangeValue[]{
                new RangeValue(0, 9, "< 10"),
                new RangeValue(10, 49, "10 ~ 49"),
                new RangeValue(50, 99, "50 ~ 99"),
                new RangeValue(100, 499, "100 ~ 499"),
                new RangeValue(500, 999, "500 ~ 999"),
                new RangeValue(1000, 1999, "1,000 ~ 1,999"),
                new RangeValue(2000, 2999, "2,000 ~ 2,999"),
                new RangeValue(3000, 3999, "3,000 ~ 3,999"),
                new RangeValue(4000, 4999, "4,000 ~ 4,999"),
                new RangeValue(5000, 6999, "5,000 ~ 6,999"),
                new RangeValue(7000, 9999, "7,000 ~ 9,999"),
                new RangeValue(10000, TUsageStatisticsCommon.DEFAULT_INT_FOR_IGNORE, ">= 10,000")
        };
        /// <summary>
        /// Reports the size of the set's SQL workload by bucketing CurrentSet.SQLCounters.UsedSQL;
        /// both CurrentSet and its SQLCounters must be non-null.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_OptimizeIndexes_SQL_Workload_Size()
        {
            // Begin and end messages go to LogCategory.TUSER9 around the work, in the same way in
            // every method of this class.
            TBaseLogMessage.SendLog(LogCategory.TUSER9, "Begin - UsageStatistics_Custom_OptimizeIndexes_SQL_Workload_Size");

            var dictionary = new Dictionary<string, string>();

            string ip_Attribute = "SQL Workload Size";
            string ip_Value = string.Empty;

            if (CurrentSet != null && CurrentSet.SQLCounters != null)
            {
                // The index refers into Range_SQLWorkloadSize, and only a non-negative index is
                // used, so any other result leaves ip_Value empty.
                int index = TUsageStatisticsCommon.Between(CurrentSet.SQLCounters.UsedSQL, Range_SQLWorkloadSize);

                if (index >= 0)
                    ip_Value = TUsageStatisticsCommon.GetValueStringFromRange(CustomStatistics_Attributes.SQLWorkloadSize,
                            Range_SQLWorkloadSize, index);
            }

            // An empty value means nothing could be derived, and the entry is then left out, so
            // callers get an empty dictionary rather than a key with a blank value.
            if (ip_Value != string.Empty)
                dictionary.Add(ip_Attribute, ip_Value);

            TBaseLogMessage.SendLog(LogCategory.TUSER9, "End - UsageStatistics_Custom_OptimizeIndexes_SQL_Workload_Size");

            return dictionary;
        }

        /// <summary>
        /// Maps the set's optimization goal to a fixed label; a Goal outside the four cases leaves
        /// ip_Value empty, and the dictionary stays empty.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_OptimizeIndexes_Primary_Goal()
        {
            TBaseLogMessage.SendLog(LogCategory.TUSER9, "Begin - UsageStatistics_Custom_OptimizeIndexes_Primary_Goal");
            var dictionary = new Dictionary<string, string>();

            string ip_Attribute = "Primary Goal";
            string ip_Value = string.Empty;

            if (CurrentSet != null)
            {
                switch (CurrentSet.Goal)
                {
                    case Goal.Cost:
                        ip_Value = "Cost";
                        break;
                    case Goal.Balance:
                        ip_Value = "Balanced";
                        break;
                    case Goal.CPU:
                        ip_Value = "CPU Cost";
                        break;
                    case Goal.IO:
                        ip_Value = "IO Cost";
                        break;
                }
            }

            if (ip_Value != string.Empty)
                dictionary.Add(ip_Attribute, ip_Value);

            TBaseLogMessage.SendLog(LogCategory.TUSER9, "End - UsageStatistics_Custom_OptimizeIndexes_Primary_Goal");

            return dictionary;
        }

        /// <summary>
        /// Reports how the set is run. A null Schedule gives "No schedule", the same text as
        /// WindowsScheduleMode.None, so the two cases look alike in the statistics. A mode outside
        /// the five listed cases adds no entry.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_OptimizeIndexes_Start_or_Schedule()
        {
            TBaseLogMessage.SendLog(LogCategory.TUSER9, "Begin - UsageStatistics_Custom_OptimizeIndexes_Start_or_Schedule");
            var dictionary = new Dictionary<string, string>();

            string ip_Attribute = "Start or Schedule";
            string ip_Value = string.Empty;

            if (CurrentSet != null)
            {
                if (CurrentSet.Schedule != null)
                {
                    switch (CurrentSet.Schedule.Mode)
                    {
                        case WindowsScheduleMode.None: ip_Value = "No schedule"; break;
                        case WindowsScheduleMode.Daily: ip_Value = "Scheduled Daily"; break;
                        case WindowsScheduleMode.Weekly: ip_Value = "Scheduled Weekly"; break;
                        case WindowsScheduleMode.Monthly: ip_Value = "Scheduled Monthly"; break;
                        case WindowsScheduleMode.Once: ip_Value = "Scheduled Once"; break;
                    }
                }
                else
                {
                    ip_Value = "No schedule";
                }
            }
            
            if (ip_Value != string.Empty)
                dictionary.Add(ip_Attribute, ip_Value);

            TBaseLogMessage.SendLog(LogCategory.TUSER9, "End - UsageStatistics_Custom_OptimizeIndexes_Start_or_Schedule");

            return dictionary;
        }

        /// <summary>
        /// Collapses the stop-condition flags and the schedule end date into a single label. The
        /// if/else-if chain takes the first branch that matches, so the order of the branches
        /// decides which combination is reported.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_OptimizeIndexes_StopConditions()
        {
            TBaseLogMessage.SendLog(LogCategory.TUSER9, "Begin - UsageStatistics_Custom_OptimizeIndexes_StopConditions");
            var dictionary = new Dictionary<string, string>();

            string ip_Attribute = "Stop Conditions";
            string ip_Value = string.Empty;

            // eableImprovement holds EnablePercentGoal, enableTimeSpan holds
            // EnableProcessDuration, enableNoFurtherImprovement holds EnableStagnantDuration, and
            // enableEndDate holds the schedule's EnableEndDate.
            bool eableImprovement = false;
            bool enableNoFurtherImprovement = false;
            bool enableTimeSpan = false;
            bool enableEndDate = false;

			if (CurrentSet != null)
			{
				// The three stop-condition flags are read only when StopCondition exists and its
				// Enable property is true. In any other state they stay false, and the result
				// comes from the schedule end date alone.
				if (CurrentSet.StopCondition != null && CurrentSet.StopCondition.Enable)
				{
					if (CurrentSet.StopCondition.EnablePercentGoal) { eableImprovement = true; }
					if (CurrentSet.StopCondition.EnableProcessDuration) { enableTimeSpan = true; }
					if (CurrentSet.StopCondition.EnableStagnantDuration) { enableNoFurtherImprovement = true; }
				}
				// The end date is read from Schedule regardless of StopCondition.Enable, so it
				// still counts when the stop conditions themselves are switched off.
				if (CurrentSet.Schedule != null && CurrentSet.Schedule.EnableEndDate) { enableEndDate = true; }

				// Example with the percent goal, process duration and end date set but stagnant
				// duration off: the first four branches fail, and the fifth gives "Improvement
				// reached + Scheduled end date", so the time span goes unnamed. End date plus time
				// span alone gives "Scheduled end date".
				if (eableImprovement && (enableNoFurtherImprovement == true) && (enableEndDate == true)) { ip_Value = "Improvement reached + No further improvement + Scheduled end date"; }
				else if (eableImprovement && (enableNoFurtherImprovement == true) && (enableTimeSpan == true)) { ip_Value = "Improvement reached + No further improvement + Fixed non-schedule search time"; }
				else if (enableNoFurtherImprovement && (enableEndDate == true)) { ip_Value = "No further improvement + Scheduled end date"; }
				else if (enableNoFurtherImprovement && (enableTimeSpan == true)) { ip_Value = "No further improvement + Fixed non-scheduled search time"; }
				else if (eableImprovement && (enableEndDate == true)) { ip_Value = "Improvement reached + Scheduled end date"; }
				else if (eableImprovement && (enableTimeSpan == true)) { ip_Value = "Improvement reached + Fixed non-scheduled search time"; }
				else if (eableImprovement && enableNoFurtherImprovement) { ip_Value = "Improvement reached + No further improvement"; }
				else if (enableEndDate) { ip_Value = "Scheduled end date"; }
				else if (enableTimeSpan) { ip_Value = "Fixed non-scheduled search time"; }
				else if (enableNoFurtherImprovement) { ip_Value = "No further improvement"; }
				else if (eableImprovement) { ip_Value = "Improvement reached"; }
				else { ip_Value = "No stop condition"; } // none
			}

            if (ip_Value != string.Empty)
                dictionary.Add(ip_Attribute, ip_Value);

            TBaseLogMessage.SendLog(LogCategory.TUSER9, "End - UsageStatistics_Custom_OptimizeIndexes_StopConditions");

            return dictionary;
        }

        #endregion

        #region Advanced Options
        /// <summary>
        /// Composite-index maximum lengths from 2 to 20, one entry per value up to 10 and grouped
        /// above that; the labels mark 2 as min, 4 as default and 20 as max. A length of 13 falls
        /// in "11 ~ 15", index 9.
        /// </summary>
        private static RangeValue[] Range_ConcatIndexMaxLength = new RangeValue[]{
				new RangeValue(2, 2, "2 (min)"),
				new RangeValue(3, 3, "3"),
				new RangeValue(4, 4, "4 (default)"),
				new RangeValue(5, 5, "5"),
				new RangeValue(6, 6, "6"),
				new RangeValue(7, 7, "7"),
				new RangeValue(8, 8, "8"),
				new RangeValue(9, 9, "9"),
				new RangeValue(10, 10, "10"),
				new RangeValue(11, 15, "11 ~ 15"),
				new RangeValue(16, 19, "16 ~ 19"),
				new RangeValue(20, 20, "20 (max)")
			};
        /// <summary>
        /// Buckets CurrentSet.AdvancedOption.MaxLenCompositeIndex and needs both CurrentSet and
        /// AdvancedOption; a length below 2 or above 20 lies outside every entry of the table.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_OptimizeIndexes_Advanced_Options_ConcatIndexMaxLength()
        {
            TBaseLogMessage.SendLog(LogCategory.TUSER9, "Begin - UsageStatistics_Custom_OptimizeIndexes_Advanced_Options_ConcatIndexMaxLength");
            var dictionary = new Dictionary<string, string>();

            string ip_Attribute = "Advanced Options ConcatIndexMaxLength";
            string ip_Value = string.Empty;

            if (
                CurrentSet != null &&
                CurrentSet.AdvancedOption != null
                )
            {
                int index = TUsageStatisticsCommon.Between(CurrentSet.AdvancedOption.MaxLenCompositeIndex, Range_ConcatIndexMaxLength);

                if (index >= 0)
                    ip_Value = TUsageStatisticsCommon.GetValueStringFromRange(CustomStatistics_Attributes.AdvancedOptions_ConcatIndexMaxLength,
                            Range_ConcatIndexMaxLength, index);
            }

            if (ip_Value != string.Empty)
                dictionary.Add(ip_Attribute, ip_Value);

            TBaseLogMessage.SendLog(LogCategory.TUSER9, "End - UsageStatistics_Custom_OptimizeIndexes_Advanced_Options_ConcatIndexMaxLength");

            return dictionary;
        }

        /// <summary>
        /// Maximum index counts from 4 to 1,000. The value 50 has its own entry labelled as the
        /// default, between the forties and the fifties. A setting of 75 lands in "70 ~ 79", index
        /// 9.
        /// </summary>
        private static RangeValue[] Range_MaxNumberOfIndexes = new RangeValue[]{ 
				new RangeValue(4, 4, "4 (min)"),
				new RangeValue(5, 9, "5 ~ 9"),
				new RangeValue(10, 19, "10 ~ 19"),
				new RangeValue(20, 29, "20 ~ 29"),
				new RangeValue(30, 39, "30 ~ 39"),
				new RangeValue(40, 49, "40 ~ 49"),
				new RangeValue(50, 50, "50 (default)"),
				new RangeValue(51, 59, "51 ~ 59"),
				new RangeValue(60, 69, "60 ~ 69"),
				new RangeValue(70, 79, "70 ~ 79"),
				new RangeValue(80, 89, "80 ~ 89"),
				new RangeValue(90, 99, "90 ~ 99"),
				new RangeValue(100, 499, "100 ~ 499"),
				new RangeValue(500, 999, "500 ~ 999"),
				new RangeValue(1000, 1000, "1,000 (max)"),
			};
        /// <summary>
        /// Same pattern as the concatenated-length statistic, applied to AdvancedOption.MaxNumIndex
        /// with Range_MaxNumberOfIndexes.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_OptimizeIndexes_Advanced_Options_MaxNumberOfIndexes()
        {
            TBaseLogMessage.SendLog(LogCategory.TUSER9, "Begin - UsageStatistics_Custom_OptimizeIndexes_Advanced_Options_MaxNumberOfIndexes");
            var dictionary = new Dictionary<string, string>();

            string ip_Attribute = "Advanced Options MaxNumberOfIndexes";
            string ip_Value = string.Empty;

			if (
				CurrentSet != null &&
				CurrentSet.AdvancedOption != null
			   )
			{
				int index = TUsageStatisticsCommon.Between(CurrentSet.AdvancedOption.MaxNumIndex, Range_MaxNumberOfIndexes);

				if (index >= 0)
				    ip_Value = TUsageStatisticsCommon.GetValueStringFromRange(CustomStatistics_Attributes.AdvancedOptions_MaxNumberOfIndexes,
						Range_MaxNumberOfIndexes, index);
			}

			if (ip_Value != string.Empty)
			    dictionary.Add(ip_Attribute, ip_Value);

			TBaseLogMessage.SendLog(LogCategory.TUSER9, "End - UsageStatistics_Custom_OptimizeIndexes_Advanced_Options_MaxNumberOfIndexes");

			return dictionary;
		}
		#endregion

		#region SQL Analysis
		/// <summary>
		/// SELECT-share buckets labelled in percent; 0 and 100 have entries of their own, so "No
		/// SELECT statements" and "All SELECT statements" are reported apart from the quarter
		/// ranges.
		/// </summary>
		private static RangeValue[] Range_SELECTStatementPercentage = new RangeValue[] {
				new RangeValue(0, 0, "No SELECT statements"),
				new RangeValue(1, 24, "1% ~ 24%"),
				new RangeValue(25, 49, "25% ~ 49%"),
				new RangeValue(50, 74, "50% ~ 74%"),
				new RangeValue(75, 99, "75% ~ 99%"),
				new RangeValue(100, 100, "All SELECT statements")
			};
        /// <summary>
        /// Reports what share of the set's used SQL is made up of statements of the Select type.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_OptimizeIndexes_SELECT_Statements_Percentage()
        {
            TBaseLogMessage.SendLog(LogCategory.TUSER9, "Begin - UsageStatistics_Custom_OptimizeIndexes_SELECT_Statements_Percentage");
            var dictionary = new Dictionary<string, string>();

            string ip_Attribute = "SELECT statements percentage";
            string ip_Value = string.Empty;

			if (
				CurrentSet != null &&
				CurrentSet.SQLCounters != null
			   )
			{
			    // The Select-type count and the total UsedSQL go through Rate and then ToPercent,
			    // and the result is matched against the percent-labelled table below.
			    int categoryCount = CurrentSet.SQLCounters.GetUsedSQL(TSQLStatementType.Select);
			    double selectPct = SQLWorkloadString.ToPercent(SQLWorkloadString.Rate(CurrentSet.SQLCounters.UsedSQL, categoryCount));
			    
				// A result of 60 falls in "50% ~ 74%", index 3.
				int index = TUsageStatisticsCommon.Between(selectPct, Range_SELECTStatementPercentage);
				if (index >= 0)
				    ip_Value = TUsageStatisticsCommon.GetValueStringFromRange(CustomStatistics_Attributes.SelectStatementPercentage,
						Range_SELECTStatementPercentage, index);
			}

			if (ip_Value != string.Empty)
			    dictionary.Add(ip_Attribute, ip_Value);

			TBaseLogMessage.SendLog(LogCategory.TUSER9, "End - UsageStatistics_Custom_OptimizeIndexes_SELECT_Statements_Percentage");

			return dictionary;
		}
		#endregion

		#region Viewed Result
		/// <summary>
		/// Improvement buckets labelled in percent, shared by the viewed-result and deleted-session
		/// improvement statistics. The first entry takes DEFAULT_INT_FOR_IGNORE as its lower bound
		/// with the label "&lt; 10%", and the top entry runs from 90 to 100.
		/// </summary>
		private static RangeValue[] Range_PercentageImprovement = new RangeValue[]{ 
				new RangeValue(TUsageStatisticsCommon.DEFAULT_INT_FOR_IGNORE, 9, "< 10%"),
				new RangeValue(10, 19, "10% ~ 19%"),
				new RangeValue(20, 29, "20% ~ 29%"),
				new RangeValue(30, 39, "30% ~ 39%"),
				new RangeValue(40, 49, "40% ~ 49%"),
				new RangeValue(50, 59, "50% ~ 59%"),
				new RangeValue(60, 69, "60% ~ 69%"),
				new RangeValue(70, 79, "70% ~ 79%"),
				new RangeValue(80, 89, "80% ~ 89%"),
				new RangeValue(90, 100, "90% ~ 100%")
			};
        /// <summary>
        /// Reports the reduction in the current generation's total for the set's goal, so the same
        /// generation can land in different buckets depending on whether Cost, Balance, CPU or IO
        /// is selected.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_OptimizeIndexes_Percentage_Improvement_of_Viewed_Result()
        {
            TBaseLogMessage.SendLog(LogCategory.TUSER9, "Begin - UsageStatistics_Custom_OptimizeIndexes_Percentage_Improvement_of_Viewed_Result");
            var dictionary = new Dictionary<string, string>();

            string ip_Attribute = "Percentage Improvement of Viewed Result";
            string ip_Value = string.Empty;

			// A negative reduction fails this test and leaves the dictionary empty; only a value
			// of zero or more is converted and bucketed.
			if (CurrentGen != null && 
				CurrentGen.Stat != null &&
				CurrentGen.Stat.Total != null &&
				CurrentGen.Stat.Total.GetReduceValue(CurrentSet.Goal) >= 0)
			{
			    double val = SQLWorkloadString.ToPercent(CurrentGen.Stat.Total.GetReduceValue(CurrentSet.Goal)); 
			    
				// A converted reduction of 35 falls in "30% ~ 39%", index 3.
				int index = TUsageStatisticsCommon.Between(val, Range_PercentageImprovement);
				if (index >= 0)
				    ip_Value = TUsageStatisticsCommon.GetValueStringFromRange(CustomStatistics_Attributes.PercentageImprovement,
						Range_PercentageImprovement, index);
			}

			if (ip_Value != string.Empty)
			    dictionary.Add(ip_Attribute, ip_Value);

			TBaseLogMessage.SendLog(LogCategory.TUSER9, "End - UsageStatistics_Custom_OptimizeIndexes_Percentage_Improvement_of_Viewed_Result");

			return dictionary;
		}

		/// <summary>
		/// Affected-SQL buckets. The first entry spans 0.000001 to 0.999999, so shares above zero
		/// but below one percent get the "&lt; 1% of total" label; a share of exactly 0 lies below
		/// every entry.
		/// </summary>
		private static RangeValue[] Range_PercentageofAffectedSQL = new RangeValue[]{ 
				new RangeValue(0.000001, 0.999999, "< 1% of total") ,
				new RangeValue(1, 5, "1% ~ 5% of total"),
				new RangeValue(6, 10, "6% ~ 10% of total"),
				new RangeValue(11, 19, "11% ~ 19% of total"),
				new RangeValue(20, 29, "20% ~ 29% of total"),
				new RangeValue(30, 39, "30% ~ 39% of total"),
				new RangeValue(40, 49, "40% ~ 49% of total"),
				new RangeValue(50, 59, "50% ~ 59% of total"),
				new RangeValue(60, 69, "60% ~ 69% of total"),
				new RangeValue(70, 79, "70% ~ 79% of total"),
				new RangeValue(80, 89, "80% ~ 89% of total"),
				new RangeValue(90, 100, "90% ~ 100% of total")
			};
        /// <summary>
        /// Passes the set's UsedSQL and the generation's UsedSQL through Rate and ToPercent and
        /// buckets the result. CurrentSet, CurrentGen and both counter objects must all be
        /// non-null.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_OptimizeIndexes_Percentage_of_Affected_SQL_in_Viewed_Result()
        {
            TBaseLogMessage.SendLog(LogCategory.TUSER9, "Begin - UsageStatistics_Custom_OptimizeIndexes_Percentage_of_Affected_SQL_in_Viewed_Result");
            var dictionary = new Dictionary<string, string>();

            string ip_Attribute = "Percentage of Affected SQL in Viewed Result";
            string ip_Value = string.Empty;

			if (
				CurrentSet != null &&
				CurrentGen != null &&
				CurrentGen.Counters != null && 
				CurrentSet.SQLCounters != null
			   )
			{
                double val = SQLWorkloadString.ToPercent(SQLWorkloadString.Rate(CurrentSet.SQLCounters.UsedSQL, CurrentGen.Counters.UsedSQL)); 
			    
			    int index = TUsageStatisticsCommon.Between(val, Range_PercentageofAffectedSQL);
				if (index >= 0)
				    ip_Value = TUsageStatisticsCommon.GetValueStringFromRange(CustomStatistics_Attributes.PercentageofAffectedSQL,
						Range_PercentageofAffectedSQL, index);
			}

			if (ip_Value != string.Empty)
			    dictionary.Add(ip_Attribute, ip_Value);

			TBaseLogMessage.SendLog(LogCategory.TUSER9, "End - UsageStatistics_Custom_OptimizeIndexes_Percentage_of_Affected_SQL_in_Viewed_Result");

			return dictionary;
		}

		/// <summary>
		/// Same bounds and labels as Range_PercentageofAffectedSQL, but kept as a separate array
		/// for the improved-SQL statistics, so editing one table does not change the other.
		/// </summary>
		private static RangeValue[] Range_PercentageofImprovedSQL = new RangeValue[]{ 
				new RangeValue(0.000001, 0.999999, "< 1% of total") ,
				new RangeValue(1, 5, "1% ~ 5% of total"),
				new RangeValue(6, 10, "6% ~ 10% of total"),
				new RangeValue(11, 19, "11% ~ 19% of total"),
				new RangeValue(20, 29, "20% ~ 29% of total"),
				new RangeValue(30, 39, "30% ~ 39% of total"),
				new RangeValue(40, 49, "40% ~ 49% of total"),
				new RangeValue(50, 59, "50% ~ 59% of total"),
				new RangeValue(60, 69, "60% ~ 69% of total"),
				new RangeValue(70, 79, "70% ~ 79% of total"),
				new RangeValue(80, 89, "80% ~ 89% of total"),
				new RangeValue(90, 100, "90% ~ 100% of total")
			};
        /// <summary>
        /// Works like the affected-SQL statistic, but uses the generation's ImprovedSQL in place of
        /// its UsedSQL.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_OptimizeIndexes_Percentage_of_Improved_SQL_in_Viewed_Result()
        {
            TBaseLogMessage.SendLog(LogCategory.TUSER9, "Begin - UsageStatistics_Custom_OptimizeIndexes_Percentage_of_Improved_SQL_in_Viewed_Result");
            var dictionary = new Dictionary<string, string>();

            string ip_Attribute = "Percentage of Improved SQL in Viewed Result";
            string ip_Value = string.Empty;

			if (
				CurrentSet != null &&
				CurrentGen != null &&
				CurrentGen.Counters != null && 
				CurrentSet.SQLCounters != null
			   )
			{
                double val = SQLWorkloadString.ToPercent(SQLWorkloadString.Rate(CurrentSet.SQLCounters.UsedSQL, CurrentGen.Counters.ImprovedSQL));

			    // A result of 12 lands in "11% ~ 19% of total", index 3.
			    int index = TUsageStatisticsCommon.Between(val, Range_PercentageofImprovedSQL);
				if (index >= 0)
				    ip_Value = TUsageStatisticsCommon.GetValueStringFromRange(CustomStatistics_Attributes.PercentageofImprovedSQL,
						Range_PercentageofImprovedSQL, index);
			}

            if (ip_Value != string.Empty)
                dictionary.Add(ip_Attribute, ip_Value);

			TBaseLogMessage.SendLog(LogCategory.TUSER9, "End - UsageStatistics_Custom_OptimizeIndexes_Percentage_of_Improved_SQL_in_Viewed_Result");

			return dictionary;
		}

		/// <summary>
		/// Recommended-index counts from 1 to 1,000, so a count of 0 lies below the first entry. A
		/// count of 7 falls in "6 ~ 9 indexes", index 3.
		/// </summary>
		private static RangeValue[] Range_IndexesRecommended = new RangeValue[]{ 
				new RangeValue(1, 1, "1 index") ,
				new RangeValue(2, 3, "2 ~ 3 indexes"),
				new RangeValue(4, 5, "4 ~ 5 indexes"),
				new RangeValue(6, 9, "6 ~ 9 indexes"),
				new RangeValue(10, 14, "10 ~ 14 indexes"),
				new RangeValue(15, 19, "15 ~ 19 indexes"),
				new RangeValue(20, 29, "20 ~ 29 indexes"),
				new RangeValue(30, 39, "30 ~ 39 indexes"),
				new RangeValue(40, 49, "49 ~ 49 indexes"),
				new RangeValue(50, 69, "50 ~ 69 indexes"),
				new RangeValue(70, 99, "70 ~ 99 indexes"),
				new RangeValue(100, 199, "100 ~ 199 indexes"),
				new RangeValue(200, 299, "200 ~ 299 indexes"),
				new RangeValue(300, 499, "300 ~ 499 indexes"),
				new RangeValue(500, 1000, "500 ~ 1,000 indexes")
			};
        /// <summary>
        /// Reads only CurrentGen and its Counters, so it can report a value even while CurrentSet
        /// is null.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_OptimizeIndexes_Indexes_Recommended_in_Viewed_Result()
        {
            TBaseLogMessage.SendLog(LogCategory.TUSER9, "Begin - UsageStatistics_Custom_OptimizeIndexes_Indexes_Recommended_in_Viewed_Result");
            var dictionary = new Dictionary<string, string>();

            string ip_Attribute = "Indexes Recommended in Viewed Result";
            string ip_Value = string.Empty;

			if (
				CurrentGen != null &&
				CurrentGen.Counters != null
			   )
			{
			    int index = TUsageStatisticsCommon.Between(CurrentGen.Counters.Index, Range_IndexesRecommended);
				if (index >= 0)
				    ip_Value = TUsageStatisticsCommon.GetValueStringFromRange(CustomStatistics_Attributes.IndexesRecommended,
						Range_IndexesRecommended, index);
			}

			if (ip_Value != string.Empty)
			    dictionary.Add(ip_Attribute, ip_Value);

			TBaseLogMessage.SendLog(LogCategory.TUSER9, "End - UsageStatistics_Custom_OptimizeIndexes_Indexes_Recommended_in_Viewed_Result");

			return dictionary;
		}
		#endregion

		#region Deleted Optimized Indexes Session
		/// <summary>
		/// Reports the set's Best result rather than the current generation, with two fixed
		/// fallbacks. "(a) Not Started" is used when UIAState.IsAdviseStage rejects the set's
		/// state. "(b) No improvement found" is used when the stage passes but Best, its statistics
		/// or a non-negative reduction is missing.
		/// </summary>
		public static IDictionary<string, string> UsageStatistics_Custom_OptimizeIndexes_Percentage_Improvement_of_Deleted_Optimize_Indexes_Session()
        {
            TBaseLogMessage.SendLog(LogCategory.TUSER9, "Begin - UsageStatistics_Custom_OptimizeIndexes_Percentage_Improvement_of_Deleted_Optimize_Indexes_Session");
            var dictionary = new Dictionary<string, string>();

            string ip_Attribute = "Percentage Improvement of Deleted Optimized Indexe sSession";
            string ip_Value = string.Empty;

			if (CurrentSet != null)
			{
				// The stage test comes before any look at Best, so a set outside the advise stage
				// is reported as not started even when Best is filled in.
				if (UIAState.IsAdviseStage(CurrentSet.State))
				{ 
					// A negative reduction is reported here as "(b) No improvement found", whereas
					// the viewed-result method adds no entry for it.
					if(CurrentSet.Best != null && 
						CurrentSet.Best.Stat != null &&
						CurrentSet.Best.Stat.Total != null &&
						CurrentSet.Best.Stat.Total.GetReduceValue(CurrentSet.Goal) >= 0)
					{
					    double val = SQLWorkloadString.ToPercent(CurrentSet.Best.Stat.Total.GetReduceValue(CurrentSet.Goal));
						// Uses Range_PercentageImprovement, the same table as the viewed-result
						// improvement, so both statistics share their buckets.
						int index = TUsageStatisticsCommon.Between(val, Range_PercentageImprovement);
						if (index >= 0)
						    ip_Value = TUsageStatisticsCommon.GetValueStringFromRange(CustomStatistics_Attributes.PercentageImprovementofDeletedOptimizedIndexesSession,
								Range_PercentageImprovement, index);
					}
					else
					{
						ip_Value = "(b) No improvement found";
					}
				}
				else
				{
					ip_Value = "(a) Not Started";
				}
			}

			if (ip_Value != string.Empty)
			    dictionary.Add(ip_Attribute, ip_Value);

			TBaseLogMessage.SendLog(LogCategory.TUSER9, "End - UsageStatistics_Custom_OptimizeIndexes_Percentage_Improvement_of_Deleted_Optimize_Indexes_Session");

			return dictionary;
		}

        /// <summary>
        /// Same stage test and fallbacks, bucketing the Best result's UsedSQL against the set's
        /// workload with Range_PercentageofAffectedSQL.
        /// </summary>
        public static IDictionary<string, string> UsageStatistics_Custom_OptimizeIndexes_Percentage_of_Affected_SQL_in_Deleted_Optimized_Indexes_Session()
        {
            TBaseLogMessage.SendLog(LogCategory.TUSER9, "Begin - UsageStatistics_Custom_OptimizeIndexes_Percentage_of_Affected_SQL_in_Deleted_Optimized_Indexes_Session");
            var dictionary = new Dictionary<string, string>();

            string ip_Attribute = "Percentage of Affected SQL in Deleted Optimized Indexes Session";
            string ip_Value = string.Empty;

			if (CurrentSet != null)
			{
				if (UIAState.IsAdviseStage(CurrentSet.State))
				{
					// This test does not look at Stat, so affected SQL can still be bucketed for a
					// Best result that the improvement statistic reports as "(b) No improvement
					// found".
					if(CurrentSet.Best != null &&
						CurrentSet.Best.Counters != null && 
						CurrentSet.SQLCounters != null &&
						CurrentSet.Best.Counters != null)
					{
					    double val = SQLWorkloadString.ToPercent(SQLWorkloadString.Rate(CurrentSet.SQLCounters.UsedSQL, CurrentSet.Best.Counters.UsedSQL)); 
						int index = TUsageStatisticsCommon.Between(val, Range_PercentageofAffectedSQL);
						if (index >= 0)
						    ip_Value = TUsageStatisticsCommon.GetValueStringFromRange(CustomStatistics_Attributes.PercentageofAffectedSQLinDeletedOptimizedIndexesSession,
								Range_PercentageofAffectedSQL, index);
					}
					else
					{
						ip_Value = "(b) No improvement found";
					}
				}
				else
				{
					ip_Value = "(a) Not Started";
				}
			}

			if (ip_Value != string.Empty)
			    dictionary.Add(ip_Attribute, ip_Value);

			TBaseLogMessage.SendLog(LogCategory.TUSER9, "End - UsageStatistics_Custom_OptimizeIndexes_Percentage_of_Affected_SQL_in_Deleted_Optimized_Indexes_Session");

			return dictionary;
		}

		/// <summary>
		/// Same scheme with the Best result's ImprovedSQL and Range_PercentageofImprovedSQL.
		/// </summary>
		public static IDictionary<string, string> UsageStatistics_Custom_OptimizeIndexes_Percentage_of_Improved_SQL_in_Deleted_Optimized_Indexes_Session()
        {
            TBaseLogMessage.SendLog(LogCategory.TUSER9, "Begin - UsageStatistics_Custom_OptimizeIndexes_Percentage_of_Improved_SQL_in_Deleted_Optimized_Indexes_Session");
            var dictionary = new Dictionary<string, string>();

            string ip_Attribute = "Percentage of Improved SQL in  Deleted Optimized Indexes Session";
            string ip_Value = string.Empty;

			if (CurrentSet != null)
			{
				if (UIAState.IsAdviseStage(CurrentSet.State))
				{
					// Best.SQLs must also be non-null to reach the percentage; otherwise the "(b)"
					// text is reported.
					if(CurrentSet.Best != null &&
					    CurrentSet.Best.SQLs != null &&
						CurrentSet.SQLCounters != null && 
						CurrentSet.Best.Counters != null)
					{
					    double val = SQLWorkloadString.ToPercent(SQLWorkloadString.Rate(CurrentSet.SQLCounters.UsedSQL, CurrentSet.Best.Counters.ImprovedSQL));

						int index = TUsageStatisticsCommon.Between(val, Range_PercentageofImprovedSQL);
						if (index >= 0)
						    ip_Value = TUsageStatisticsCommon.GetValueStringFromRange(CustomStatistics_Attributes.PercentageofImprovedSQLinDeletedOptimizedIndexesSession,
								Range_PercentageofImprovedSQL, index);
					}
					else
					{
						ip_Value = "(b) No improvement found";
					}
				}
				else
				{
					ip_Value = "(a) Not Started";
				}
			}

			if (ip_Value != string.Empty)
			    dictionary.Add(ip_Attribute, ip_Value);

			TBaseLogMessage.SendLog(LogCategory.TUSER9, "End - UsageStatistics_Custom_OptimizeIndexes_Percentage_of_Improved_SQL_in_Deleted_Optimized_Indexes_Session");

			return dictionary;
		}

		/// <summary>
		/// Same stage test and fallbacks, bucketing the Best result's index count with
		/// Range_IndexesRecommended.
		/// </summary>
		public static IDictionary<string, string> UsageStatistics_Custom_OptimizeIndexes_Indexes_Recommended_in_Deleted_Optimized_Indexes_Session()
        {
            TBaseLogMessage.SendLog(LogCategory.TUSER9, "Begin - UsageStatistics_Custom_OptimizeIndexes_Indexes_Recommended_in_Deleted_Optimized_Indexes_Session");
            var dictionary = new Dictionary<string, string>();

            string ip_Attribute = "Indexes Recommended in Deleted Optimized Indexes Session";
            string ip_Value = string.Empty;

			if (CurrentSet != null)
			{
				if (UIAState.IsAdviseStage(CurrentSet.State))
				{
					// Only Best and its Counters are needed here; neither the statistics nor the
					// set's SQLCounters take part.
					if(CurrentSet.Best != null &&
						CurrentSet.Best.Counters != null)
					{
					    int index = TUsageStatisticsCommon.Between(CurrentSet.Best.Counters.Index, Range_IndexesRecommended);
						if (index >= 0)
						    ip_Value = TUsageStatisticsCommon.GetValueStringFromRange(CustomStatistics_Attributes.IndexesRecommendedinDeletedOptimizedIndexesSession,
								Range_IndexesRecommended, index);
					}
					else
					{
						ip_Value = "(b) No improvement found";
					}
				}
				else
				{
					ip_Value = "(a) Not started";
				}
			}			

			if (ip_Value != string.Empty)
			    dictionary.Add(ip_Attribute, ip_Value);

			TBaseLogMessage.SendLog(LogCategory.TUSER9, "End - UsageStatistics_Custom_OptimizeIndexes_Indexes_Recommended_in_Deleted_Optimized_Indexes_Session");

			return dictionary;
		}
		#endregion

		#region Tables involved in Viewed Result
		/// <summary>
		/// Buckets for a count of tables in the workload. The last entry pairs
		/// DEFAULT_INT_FOR_IGNORE as its upper bound with the label "&gt;= 5,000" for the open top,
		/// in the same way as Range_SQLWorkloadSize.
		/// </summary>
		private static RangeValue[] Range_NumberOfTablesInWorkload = new RangeValue[]{ 
				new RangeValue(0, 5, "< 5") ,
				new RangeValue(5, 9, "5 ~ 9"),
				new RangeValue(10, 19, "10 ~ 19"),
				new RangeValue(20, 29, "20 ~ 29"),
				new RangeValue(30, 39, "30 ~ 39"),
				new RangeValue(40, 49, "40 ~ 49"),
				new RangeValue(50, 99, "50 ~ 100"),
				new RangeValue(100, 199, "100 ~ 199"),
				new RangeValue(200, 299, "200 ~ 299"),
				new RangeValue(300, 399, "300 ~ 399"),
				new RangeValue(400, 499, "400 ~ 499"),
				new RangeValue(500, 599, "500 ~ 599"),
				new RangeValue(600, 799, "600 ~ 799"),
				new RangeValue(800, 999, "800 ~ 999"),
				new RangeValue(1000, 1999, "1,000 ~ 1,999"),
				new RangeValue(2000, 4999, "2,000 ~ 4,999") ,
				new RangeValue(5000, TUsageStatisticsCommon.DEFAULT_INT_FOR_IGNORE, ">= 5,000") 
			};
        #endregion

        #endregion
    }
}

/*
 * Supplies the statistic definitions for SQL Profiler workloads to the shared FindSQL statistics
 * base: which names count as totals, averages and time values, how they are grouped, and the
 * caption for each percentage view. A single instance is created when the type is first used and
 * is reached through Instance. The private constructor hands
 * SQLProfilerSQLWorkLoadColumnInfo.DefaultInstance to the base. Each list property builds its
 * backing list on the first read and returns the same data afterwards. The two Create methods turn
 * the total and average name lists into StatInfo entries whose labels are looked up through
 * ColumnInfo.
 */
using System;
using System.ComponentModel.Composition;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZenmeMex.SQLSvr.Business.Common.SQLWorkload;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    public class FindSQLSQLProfilerStatUtil : FindSQLBaseStatUtil<SQLProfilerSQLWorkLoadColumnInfo>
    {
        /// <summary>
        /// Created once during type initialization, so every caller, including the MEF proxy,
        /// shares this object and the lazily built lists below.
        /// </summary>
        private static readonly FindSQLSQLProfilerStatUtil FInstance = new FindSQLSQLProfilerStatUtil();
        public static FindSQLSQLProfilerStatUtil Instance
        {
            get { return FInstance; }
        }

        #region Constructor

        /// <summary>
        /// Private, so Instance is the only way to obtain one; the base receives the default
        /// Profiler column info.
        /// </summary>
        private FindSQLSQLProfilerStatUtil() :
            base(SQLProfilerSQLWorkLoadColumnInfo.DefaultInstance)
        {
        }

        /// <summary>
        /// Yields one StatInfo for each TotalGoalNameList entry, in the same order and marked
        /// Total, with the long label from GetColumnDisplayName and the group name as
        /// DisplayShortName. For example, "Reads" becomes a Total entry whose labels are looked up
        /// under "Reads". A new list is built on every call.
        /// </summary>
        protected override List<StatInfo> CreateTotalGoalList()
        {
            List<StatInfo> totalGoalsLists = new List<StatInfo>();
            foreach (String statName in TotalGoalNameList)
            {
                totalGoalsLists.Add(new StatInfo { StatName=statName, StatType=StatisticType.Total,
                    DisplayName = ColumnInfo.GetColumnDisplayName(statName),
                    DisplayShortName = ColumnInfo.GetColumnGroupName(statName)
                });
            }
            return totalGoalsLists;
        }

        /// <summary>
        /// Mirrors CreateTotalGoalList for AvgGoalNameList but marks entries Average, so "Avg CPU"
        /// yields an Average entry with labels looked up under "Avg CPU".
        /// </summary>
        protected override List<StatInfo> CreateAvgGoalList()
        {
            List<StatInfo> avgGoalsLists = new List<StatInfo>();
            foreach (String statName in AvgGoalNameList)
            {
                avgGoalsLists.Add(new StatInfo { StatName = statName, StatType = StatisticType.Average,
                    DisplayName = ColumnInfo.GetColumnDisplayName(statName),
                    DisplayShortName = ColumnInfo.GetColumnGroupName(statName)
                });
            }
            return avgGoalsLists;
        }

        #endregion Constructor

        #region Lists

        /// <summary>
        /// Backing list for AvgGoalNameList; it stays null until the first read.
        /// </summary>
        private List<String> FAvgStatNameList;

        /// <summary>
        /// Each name pairs with the total in the same position of TotalGoalNameList (Duration,
        /// Reads, Writes, CPU), prefixed with "Avg ". AsReadOnly wraps the list so callers cannot
        /// add or remove names.
        /// </summary>
        public override ReadOnlyCollection<String> AvgGoalNameList
        {
            get 
            {
                if (FAvgStatNameList == null)
                {
                    FAvgStatNameList = new List<string>();
                    FAvgStatNameList.Add("Avg Duration");
                    FAvgStatNameList.Add("Avg Reads");
                    FAvgStatNameList.Add("Avg Writes");
                    FAvgStatNameList.Add("Avg CPU");
                }
                return FAvgStatNameList.AsReadOnly();
            }
        }

        private List<String> FTotalStatNameList;
        /// <summary>
        /// Same four measures and order as StatisticsGourpNameList. These strings are also the keys
        /// passed to ColumnInfo in CreateTotalGoalList, so renaming one here changes which labels
        /// are found.
        /// </summary>
        public override ReadOnlyCollection<String> TotalGoalNameList
        {
            get
            {
                if (FTotalStatNameList == null)
                {
                    FTotalStatNameList = new List<string>();
                    FTotalStatNameList.Add("Duration");
                    FTotalStatNameList.Add("Reads");
                    FTotalStatNameList.Add("Writes");
                    FTotalStatNameList.Add("CPU");
                }
                return FTotalStatNameList.AsReadOnly();
            }
        }

        private List<String> FTimeGoalNameList;
        /// <summary>
        /// Holds only the CPU pair. Reads and Writes are in neither this list nor
        /// TimeGoalInMicroNameList, so looking them up in either time list finds nothing.
        /// </summary>
        public override ReadOnlyCollection<String> TimeGoalNameList
        {
            get
            {
                if (FTimeGoalNameList == null)
                {
                    FTimeGoalNameList = new List<string>();
                    FTimeGoalNameList.Add("CPU");
                    FTimeGoalNameList.Add("Avg CPU");
                }
                return FTimeGoalNameList.AsReadOnly();
            }
        }

        private List<String> FTimeGoalInMicroSecondNameList;
        /// <summary>
        /// Holds the Duration pair, kept apart from the CPU pair in TimeGoalNameList.
        /// </summary>
        public override ReadOnlyCollection<String> TimeGoalInMicroNameList
        {
            get
            {
                if (FTimeGoalInMicroSecondNameList == null)
                {
                    FTimeGoalInMicroSecondNameList = new List<string>();
                    FTimeGoalInMicroSecondNameList.Add("Duration");
                    FTimeGoalInMicroSecondNameList.Add("Avg Duration");
                }
                return FTimeGoalInMicroSecondNameList.AsReadOnly();
            }
        }

        private List<String> FStatisticsGourpNameList;

        /// <summary>
        /// First grouping level: the four measures, matching TotalGoalNameList entry for entry.
        /// </summary>
        public override ReadOnlyCollection<string> StatisticsGourpNameList
        {
            get
            {
                if (FStatisticsGourpNameList == null)
                {
                    FStatisticsGourpNameList = new List<string>();
                    FStatisticsGourpNameList.Add("Duration");
                    FStatisticsGourpNameList.Add("Reads");
                    FStatisticsGourpNameList.Add("Writes");
                    FStatisticsGourpNameList.Add("CPU");
                }
                return FStatisticsGourpNameList.AsReadOnly();
            }
        }

        private List<String> FStatisticsSecondGourpNameList;
        /// <summary>
        /// Second grouping level: one name for each StatisticType used by the two Create methods,
        /// Total and Average.
        /// </summary>
        public override ReadOnlyCollection<string> StatisticsSecondGourpNameList
        {
            get
            {
                if (FStatisticsSecondGourpNameList == null)
                {
                    FStatisticsSecondGourpNameList = new List<string>();
                    FStatisticsSecondGourpNameList.Add("Total");
                    FStatisticsSecondGourpNameList.Add("Average");
                }
                return FStatisticsSecondGourpNameList.AsReadOnly();
            }
        }
        #endregion Lists

        #region Percentage Captions

        private Dictionary<PercentageViewType, string> FPercentageCaptionList;
        /// <summary>
        /// Built once, with one caption for each PercentageViewType key. Dictionary.Add throws on a
        /// repeated key, so each view type may appear only once here. The dictionary itself is
        /// returned rather than a copy, so a change made by one caller is seen by every later
        /// caller of the shared instance.
        /// </summary>
        public override Dictionary<PercentageViewType, string> PercentageCaptionList
        {
            get
            {
                if (FPercentageCaptionList == null)
                {
                    FPercentageCaptionList = new Dictionary<PercentageViewType, string>();
                    FPercentageCaptionList.Add(PercentageViewType.PercentageInBatch, rcString.PercentageView_PercentageInBatch);
                    FPercentageCaptionList.Add(PercentageViewType.PercentageInObject, rcString.PercentageView_PercentageInObject);
                    FPercentageCaptionList.Add(PercentageViewType.PercentageOfTrace, rcString.PercentageView_PercentageOfTrace);
                    FPercentageCaptionList.Add(PercentageViewType.Value, rcString.PercentageView_Value);
                    FPercentageCaptionList.Add(PercentageViewType.ValueAndPercentageInBatch, rcString.PercentageView_ValueAndPercentageInBatch);
                    FPercentageCaptionList.Add(PercentageViewType.ValueAndPercentageInObject, rcString.PercentageView_ValueAndPercentageInObject);
                    FPercentageCaptionList.Add(PercentageViewType.ValueAndPercentageOfTrace, rcString.PercentageView_ValueAndPercentageOfTrace);
                    // The views the summary pages offer (share of the largest value, the same compared, share of the
                    // source) and those of a statement's statistics in its detail (all, by classification, the server's).
                    FPercentageCaptionList.Add(PercentageViewType.PercentageOfMax, "% of Max");
                    FPercentageCaptionList.Add(PercentageViewType.ComparedPercentageOfMax, "Compared % of Max");
                    FPercentageCaptionList.Add(PercentageViewType.All, "All");
                    FPercentageCaptionList.Add(PercentageViewType.SQLClassification, "SQL Classification");
                    FPercentageCaptionList.Add(PercentageViewType.Server, "Server");
                    // PercentageInServer is given the same resource caption as PercentageOfTrace.
                    FPercentageCaptionList.Add(PercentageViewType.PercentageInServer, rcString.PercentageView_PercentageOfTrace);
                    // The classification page's percentage views: by database, by user, of the statements' total time.
                    FPercentageCaptionList.Add(PercentageViewType.Database, "Database");
                    FPercentageCaptionList.Add(PercentageViewType.User, "User");
                    FPercentageCaptionList.Add(PercentageViewType.SQLTotalTime, "SQL Total Time");
                }
                return FPercentageCaptionList;
            }
        }
        #endregion Percentage Captions
        #region Other

        #region for Object Page

        /// <summary>
        /// Names of the Profiler columns the object page reads for database, object and statement
        /// start offset.
        /// </summary>
        public override string DatabaseColumn
        {
            get { return "DatabaseName"; }
        }

        public override string SchemaColumn
        {
            get {
                throw new NotImplementedException("Sam said, nobody will use it at this time. v9.5.0"); 
            }
        }

        public override string ObjectColumn
        {
            get { return "ObjectName"; }
        }

        public override string StartOffsetColumn
        {
            get { return "Offset"; }
        }

        public override string EndOffsetColumn
        {
            get { return ""; }
        }

        #endregion for Object Page

        #endregion Other
    }
}

/*
 * Supplies the fixed column names and statistic definitions that the FindSQL statistics code uses
 * for SQL Profiler workloads, through one shared instance reached by Instance. The average and
 * total name lists feed CreateAvgGoalList and CreateTotalGoalList, which turn each name into a
 * StatInfo whose display texts come from ColumnInfo. Each name list and the caption dictionary is
 * built on first read and then kept in a private field, so later reads see the same contents.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using Torritix.Tuning.SQLSvr.Business.Common.SQLWorkload;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL
{
    public class FindSQLSQLProfilerStatUtil : FindSQLBaseStatUtil<SQLProfilerSQLWorkLoadColumnInfo>
    {
        #region private member

        /// <summary>
        /// Backing lists for the name properties below; each stays null until its property is first
        /// read, then holds its names in a fixed order.
        /// </summary>
        private List<String> FAvgStatNameList;
        private List<String> FTotalStatNameList;
        private List<String> FTimeGoalNameList;
        private List<String> FTimeGoalInMicroSecondNameList;
        private List<String> FStatisticsGourpNameList;
        private List<String> FStatisticsSecondGourpNameList;
        
    
        /// <summary>
        /// Caption text for each percentage view, filled on the first read of
        /// PercentageCaptionList.
        /// </summary>
        private Dictionary<PercentageViewType, String> FPercentageCaptionList;
        
        #endregion

        #region constructor

        /// <summary>
        /// Private, so FInstance is the only instance; the base receives the profiler column info
        /// default instance.
        /// </summary>
        private FindSQLSQLProfilerStatUtil()
            : base(SQLProfilerSQLWorkLoadColumnInfo.DefaultInstance)
        {
        }

        #endregion

        #region private method

        /// <summary>
        /// Makes one StatInfo per entry of TotalGoalNameList, in the same order, all typed Total;
        /// for "Reads", StatName is "Reads" and both display texts are looked up in ColumnInfo by
        /// that name. A new list is built on every call.
        /// </summary>
        protected override List<StatInfo> CreateTotalGoalList()
        {
            List<StatInfo> aStatInfoList = new List<StatInfo>();
            foreach (String aTotalGoalName in TotalGoalNameList)
            {
                aStatInfoList.Add(new StatInfo()
                {
                    StatName = aTotalGoalName,
                    StatType = StatisticType.Total,
                    DisplayName = ColumnInfo.GetColumnDisplayName(aTotalGoalName),
                    DisplayShortName = ColumnInfo.GetColumnGroupName(aTotalGoalName)
                });
            }
            return aStatInfoList;
        }

        /// <summary>
        /// Works like CreateTotalGoalList but over AvgGoalNameList with type Average, so "Avg CPU"
        /// yields a StatInfo named "Avg CPU".
        /// </summary>
        protected override List<StatInfo> CreateAvgGoalList()
        {
            List<StatInfo> aStatInfoList = new List<StatInfo>();
            foreach (String aAvgGoalName in AvgGoalNameList)
            {
                aStatInfoList.Add(new StatInfo()
                {
                    StatName = aAvgGoalName,
                    StatType = StatisticType.Average,
                    DisplayName = ColumnInfo.GetColumnDisplayName(aAvgGoalName),
                    DisplayShortName = ColumnInfo.GetColumnGroupName(aAvgGoalName)
                });
            }
            return aStatInfoList;
        }
        #endregion

        #region public property

        /// <summary>
        /// Created when the class is first used; every caller of Instance, the proxy included,
        /// shares this object and its cached lists.
        /// </summary>
        static readonly FindSQLSQLProfilerStatUtil FInstance = new FindSQLSQLProfilerStatUtil();
        public static FindSQLSQLProfilerStatUtil Instance
        {
            get { return FInstance; }
        }

        public override ReadOnlyCollection<String> AvgGoalNameList
        {
            get
            {
                // Every name list below uses the same pattern: it is filled only while null and
                // reused afterwards, and AsReadOnly wraps it in a new view on each read, so
                // callers see the names but cannot change them.
                if (FAvgStatNameList == null)
                {
                    FAvgStatNameList = new List<string>();
                    FAvgStatNameList.Add("Avg Duration");
                    FAvgStatNameList.Add("Avg Reads");
                    FAvgStatNameList.Add("Avg CPU");
                    FAvgStatNameList.Add("Avg Writes");
                }
                return FAvgStatNameList.AsReadOnly();
            }
        }

        public override ReadOnlyCollection<String> TotalGoalNameList
        {
            get
            {
                if (FTotalStatNameList == null)
                {
                    FTotalStatNameList = new List<string>();
                    FTotalStatNameList.Add("Duration");
                    FTotalStatNameList.Add("Reads");
                    FTotalStatNameList.Add("CPU");
                    FTotalStatNameList.Add("Writes");
                }
                return FTotalStatNameList.AsReadOnly();
            }
        }

        /// <summary>
        /// CPU names are kept here, apart from the Duration names in TimeGoalInMicroNameList, so
        /// time handling can treat the two groups differently.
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

        public override ReadOnlyCollection<String> StatisticsGourpNameList
        {
            get
            {
                if (FStatisticsGourpNameList == null)
                {
                    // The order here is Duration, Reads, Writes, CPU, while the goal lists put CPU
                    // before Writes; code that matches these lists by position cannot assume the
                    // two orders agree.
                    FStatisticsGourpNameList = new List<string>();
                    FStatisticsGourpNameList.Add("Duration");
                    FStatisticsGourpNameList.Add("Reads");
                    FStatisticsGourpNameList.Add("Writes");
                    FStatisticsGourpNameList.Add("CPU");
                }
                return FStatisticsGourpNameList.AsReadOnly();
            }
        }

        public override ReadOnlyCollection<String> StatisticsSecondGourpNameList
        {
            get
            {
                if (FStatisticsSecondGourpNameList == null)
                {
                    // Second grouping level: totals and averages, the same split the goal lists
                    // use.
                    FStatisticsSecondGourpNameList = new List<string>();
                    FStatisticsSecondGourpNameList.Add("Total");
                    FStatisticsSecondGourpNameList.Add("Average");
                }
                return FStatisticsSecondGourpNameList.AsReadOnly();
            }
        }

        /// <summary>
        /// Fixed names of the profiler workload columns that hold each row's database, object and
        /// offset.
        /// </summary>
        public override String DatabaseColumn
        {
            get
            {
                return "DatabaseName";
            }
        }

        public override String SchemaColumn
        {
            get
            {
                //SqlProfiler workload has no schema name; because actually, no body will use schema as a subject for statistic. v9.4.1.1
                throw new NotImplementedException("Pat said, nobody will use it at this time. v9.5.0");
            }
        }

        public override String ObjectColumn
        {
            get
            {
                return "ObjectName";
            }
        }

        public override String StartOffsetColumn
        {
            get
            {
                return "Offset";
            }
        }

        public override string EndOffsetColumn
        {
            get
            {
                //not support yet.
                return "";
            }
        }

        /// <summary>
        /// Unlike the name lists, the dictionary itself is returned, not a read-only view, so a
        /// change made by one caller is seen by every later reader. Each of the seven view types is
        /// added once, and Add would throw on a repeated key.
        /// </summary>
        public override Dictionary<PercentageViewType, String> PercentageCaptionList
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
                }
                return FPercentageCaptionList;
            }
        }

        #endregion

    }
}

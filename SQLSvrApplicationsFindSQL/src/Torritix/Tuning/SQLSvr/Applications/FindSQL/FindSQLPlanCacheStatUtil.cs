/*
 * Supplies the plan cache version of the Find SQL statistics description. It holds fixed, ordered
 * lists of total and average goal column names, the subset timed in microseconds, and two levels
 * of statistics group captions. It also gives workload column names and one caption per percentage
 * view. A single shared instance is built when the type is initialised. Its private constructor
 * passes the default plan cache column info to FindSQLBaseStatUtil, whose constructor calls
 * CreateTotalGoalList and then CreateAvgGoalList. Those overrides read the lazily filled name
 * lists, and the base class keeps the resulting StatInfo objects and hands out clones of them
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Torritix.Tuning.Common.Foundation;
using Torritix.Tuning.Common.Foundation.Utils;
using Torritix.Tuning.SQLSvr.Applications.Common;
using Torritix.Tuning.SQLSvr.Business.Common.SQLWorkload;
using Torritix.Tuning.SQLSvr.Domain.Common;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;
using System.ComponentModel.Composition;
using Torritix.Tuning.Preferences;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL
{
    /// <summary>
    /// 1) Get total goal name list
    /// Subclasses: TotalGoalNameList
    /// 2) Get avg goal name list
    /// Subclasses: AvgGoalNameList
    /// </summary>
    public class FindSQLPlanCacheStatUtil : FindSQLBaseStatUtil<PlanCacheSQLWorkLoadColumnInfo>
    {
        #region private fields
        /// <summary>
        /// Created once when the type is initialised and returned through Instance, so every caller
        /// shares the goal lists that the base constructor built and cached.
        /// </summary>
        static readonly FindSQLPlanCacheStatUtil FInstance = new FindSQLPlanCacheStatUtil();
        /// <summary>
        /// Each backing list stays null until its property is first read, is then filled once, and
        /// is reused after that; callers get a read-only wrapper over it.
        /// </summary>
        List<string> FAvgStatNameList = null;
        List<string> FTotalStatNameList = null;
        List<string> FTimeGoalNameList = null;
        List<string> FTimeGoalInMicroSecondNameList = null;
        List<string> FStatisticsGourpNameList = null;
        List<string> FStatisticsSecondGourpNameList = null;
        /// <summary>
        /// Filled on first read with one caption for each of the seven PercentageViewType values
        /// added below.
        /// </summary>
        Dictionary<PercentageViewType, String> FPercentageCaptionList = null;
        #endregion

        #region singleton
        /// <summary>
        /// Singleton
        /// </summary>
        public static FindSQLPlanCacheStatUtil Instance
        {
            get
            {
                return FInstance;
            }
        }

        /// <summary>
        /// Private, so FInstance is the only instance. The base constructor sets ColumnInfo before
        /// it calls the Create methods, which is why those overrides can already look up display
        /// names in ColumnInfo.
        /// </summary>
        private FindSQLPlanCacheStatUtil()
            : base(PlanCacheSQLWorkLoadColumnInfo.DefaultInstance)
        {
        }

        #endregion
        #region protected

        /// <summary>
        /// If you have TotalGoalList , creating TotalGoalList
        /// </summary>
        /// <returns></returns>
        protected override List<StatInfo> CreateTotalGoalList()
        {
            // Runs from the base constructor, not on demand. Reading TotalGoalNameList here fills
            // it lazily, and the base keeps the returned list and puts it ahead of the averages in
            // FullGoalList.
            List<StatInfo> list = new List<StatInfo>();

            foreach (string name in TotalGoalNameList)
            {
                // The display name and the short group name both come from the column info for the
                // same column name, so each entry's captions follow
                // PlanCacheSQLWorkLoadColumnInfo.DefaultInstance.
                list.Add(new StatInfo()
                {
                    StatName = name,
                    StatType = StatisticType.Total,
                    DisplayName = ColumnInfo.GetColumnDisplayName(name),
                    DisplayShortName = ColumnInfo.GetColumnGroupName(name)
                });
            }

            return list;
        }

        /// <summary>
        /// If you have AvgGoalNameList , must override this method and create AvgGoalList
        /// </summary>
        /// <returns></returns>
        protected override List<StatInfo> CreateAvgGoalList()
        {
            // Called by the base constructor right after CreateTotalGoalList, so the four average
            // entries follow the four totals in FullGoalList, at positions four to seven.
            List<StatInfo> list = new List<StatInfo>();

            foreach (string name in AvgGoalNameList)
            {
                // StatType Average is what IsAverageStat checks, so GetComparedGoalList and
                // GetStatSourceIndex send these entries to the average list.
                list.Add(new StatInfo()
                {
                    StatName = name,
                    StatType = StatisticType.Average,
                    DisplayName = ColumnInfo.GetColumnDisplayName(name),
                    DisplayShortName = ColumnInfo.GetColumnGroupName(name)
                });
            }

            return list;
        }
        #endregion
        #region IFindSQLBaseStatUtil

        /// <summary>
        /// An ordered average goal name list
        /// </summary>
        /// <value></value>
        public override ReadOnlyCollection<string> AvgGoalNameList
        {
            get
            {
                if (FAvgStatNameList == null)
                {
                    // Order matters: GetStatSourceIndex returns the position in this list, so
                    // avg_logical_reads is 0, avg_worker_time 1, avg_elapsed_time 2 and
                    // avg_physical_reads 3, while a name that is not found gives 1.
                    FAvgStatNameList = new List<string>();
                    FAvgStatNameList.Add("avg_logical_reads");
                    FAvgStatNameList.Add("avg_worker_time");
                    FAvgStatNameList.Add("avg_elapsed_time");
                    FAvgStatNameList.Add("avg_physical_reads");
                }
                return FAvgStatNameList.AsReadOnly();
            }
        }

        /// <summary>
        /// An ordered total goal name list
        /// </summary>
        /// <value></value>
        public override ReadOnlyCollection<string> TotalGoalNameList
        {
            get
            {
                if (FTotalStatNameList == null)
                {
                    // Kept in the same metric order as the averages, so a total and its average
                    // share an index; for example, total_elapsed_time and avg_elapsed_time both
                    // give 2 from GetStatSourceIndex.
                    FTotalStatNameList = new List<string>();
                    FTotalStatNameList.Add("total_logical_reads");
                    FTotalStatNameList.Add("total_worker_time");
                    FTotalStatNameList.Add("total_elapsed_time");
                    FTotalStatNameList.Add("total_physical_reads");
                }
                return FTotalStatNameList.AsReadOnly();
            }
        }
      
        /// <summary>
        /// A list of timing name in the class for caluclate the subtraction time.
        /// </summary>
        public override ReadOnlyCollection<string> TimeGoalNameList
        {
            get
            { 
                if (FTimeGoalNameList == null)
                {
                    // Left empty here, so callers get an empty read-only collection rather than
                    // null; the worker and elapsed time columns are listed in
                    // TimeGoalInMicroNameList instead.
                    FTimeGoalNameList = new List<string>();
                }
                return FTimeGoalNameList.AsReadOnly();
            }
        }

        /// <summary>
        /// A list of mircsecond timing name in the class for caluclate the subtraction time.
        /// </summary>
        public override ReadOnlyCollection<string> TimeGoalInMicroNameList
        {
            get
            {
                if (FTimeGoalInMicroSecondNameList == null)
                {
                    // Holds the worker and elapsed time columns from both the total and the
                    // average lists; the logical and physical read columns are not in it.
                    FTimeGoalInMicroSecondNameList = new List<string>();
                    FTimeGoalInMicroSecondNameList.Add("total_worker_time");
                    FTimeGoalInMicroSecondNameList.Add("total_elapsed_time");
                    FTimeGoalInMicroSecondNameList.Add("avg_worker_time");
                    FTimeGoalInMicroSecondNameList.Add("avg_elapsed_time");
                }
                return FTimeGoalInMicroSecondNameList.AsReadOnly();
            }
        }

        /// <summary>
        /// An ordered statistics group name list
        /// </summary>
        public override ReadOnlyCollection<string> StatisticsGourpNameList
        {
            get
            {
                if (FStatisticsGourpNameList == null)
                {
                    // First-level group captions in alphabetical order; they include groups such
                    // as CLR Time, Logical Writes and Rows, which have no entry in the goal name
                    // lists above.
                    FStatisticsGourpNameList = new List<string>();
                    FStatisticsGourpNameList.Add("CLR Time");
                    FStatisticsGourpNameList.Add("Elapsed Time");
                    FStatisticsGourpNameList.Add("Logical Reads");
                    FStatisticsGourpNameList.Add("Logical Writes");
                    FStatisticsGourpNameList.Add("Physical Reads");
                    FStatisticsGourpNameList.Add("Rows");
                    FStatisticsGourpNameList.Add("Worker Time (CPU)");                
                }
                return FStatisticsGourpNameList.AsReadOnly();
            }
        }

        /// <summary>
        /// An ordered second level statistics group name list
        /// </summary>
        public override ReadOnlyCollection<string> StatisticsSecondGourpNameList
        {
            get
            {
                if (FStatisticsSecondGourpNameList == null)
                {
                    // Second-level captions; of these five, only Total and Average have matching
                    // goal name lists in this class.
                    FStatisticsSecondGourpNameList = new List<string>();
                    FStatisticsSecondGourpNameList.Add("Total");
                    FStatisticsSecondGourpNameList.Add("Average");
                    FStatisticsSecondGourpNameList.Add("Last");
                    FStatisticsSecondGourpNameList.Add("Maximum");
                    FStatisticsSecondGourpNameList.Add("Minimum");
                }
                return FStatisticsSecondGourpNameList.AsReadOnly();
            }
        }

        /// <summary>
        /// Database column name in the SQlWorkload data table
        /// </summary>
        public override string DatabaseColumn
        {
            get
            {
                // Returns a literal column name from the SQL workload data table, used to read a
                // row's database value; ObjectColumn and the offset columns below work the same
                // way.
                return "dbname";
            }
        }

        /// <summary>
        /// Schema column name in the SQlWorkload data table
        /// </summary>
        public override string SchemaColumn
        {
            get
            {
                throw new NotImplementedException("Sam said, nobody will use it at this time. v9.5.0");
            }
        }

        /// <summary>
        /// object column name in the SQlWorkload data table
        /// </summary>
        public override string ObjectColumn
        {
            get
            {
                return "objname";
            }
        }

        /// <summary>
        /// Start offset column name. Get from Find SQL result
        /// </summary>
        public override string StartOffsetColumn
        {
            get
            {
                // Paired with EndOffsetColumn; both name columns of the Find SQL result rather
                // than values this class works out.
                return "statement_start_offset";
            }
        }

        /// <summary>
        /// End offset column name. Get from Find SQL result
        /// </summary>
        public override string EndOffsetColumn
        {
            get
            {
                return "statement_end_offset";
            }
        }
        /// <summary>
        /// The list includes all the translated string for percentage view.
        /// if you want to add new language, please consider support this dictionary
        /// </summary>
        public override Dictionary<PercentageViewType, String> PercentageCaptionList
        {
            get
            {
                if (FPercentageCaptionList == null)
                {
                    // Dictionary.Add throws on a duplicate key, so each PercentageViewType value
                    // can be added only once; every caption is taken from the matching rcString
                    // member.
                    FPercentageCaptionList = new Dictionary<PercentageViewType, String>();
                    FPercentageCaptionList.Add(PercentageViewType.PercentageInBatch, rcString.PercentageView_PercentageInBatch);
                    FPercentageCaptionList.Add(PercentageViewType.PercentageInObject, rcString.PercentageView_PercentageInObject);
                    FPercentageCaptionList.Add(PercentageViewType.PercentageInServer, rcString.PercentageView_PercentageInServer);
                    FPercentageCaptionList.Add(PercentageViewType.Value, rcString.PercentageView_Value);
                    FPercentageCaptionList.Add(PercentageViewType.ValueAndPercentageInBatch, rcString.PercentageView_ValueAndPercentageInBatch);
                    FPercentageCaptionList.Add(PercentageViewType.ValueAndPercentageInObject, rcString.PercentageView_ValueAndPercentageInObject);
                    FPercentageCaptionList.Add(PercentageViewType.ValueAndPercentageInServer, rcString.PercentageView_ValueAndPercentageInServer);
                }
                // Returns the cached dictionary itself rather than a copy, so every read sees the
                // same instance.
                return FPercentageCaptionList;
            }
        }    
        #endregion
    }
}

using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZenmeMex.SQLSvr.Business.Common.SQLWorkload;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using System.ComponentModel.Composition;
namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    /// <summary>
    /// Provide all statistics methods for statistics process.
    /// </summary>
    public class FindSQLPlanCacheStatUtil : FindSQLBaseStatUtil<PlanCacheSQLWorkLoadColumnInfo>
    {
        #region Members
        
        /// <summary>
        /// List contains DisplayName that can be used for Average based statistics.
        /// </summary>
        private List<string> FAvgStatNameList;

        /// <summary>
        /// List contains DisplayName that can be used for Total based statistics.
        /// </summary>
        private List<string> FTotalStatNameList;

        /// <summary>
        /// List contains DisplayName for time based stats.
        /// </summary>
        private List<string> FTimeGoalNameList;

        /// <summary>
        /// List contains DisplayName for time based stats in micro second unit.
        /// </summary>
        private List<string> FTimeGoalInMicroSecondNameList;

        /// <summary>
        /// The name List for first statistics UI group.
        /// </summary>
        private List<string> FStatisticsGourpNameList;

        /// <summary>
        /// The name List for second statistics UI group.
        /// </summary>
        private List<string> FStatisticsSecondGourpNameList;

        /// <summary>
        /// The dictionary for percentage type to caption.
        /// </summary>
        private Dictionary<PercentageViewType, string> FPercentageCaptionList;

        /// <summary>
        /// Built during type initialization; the base constructor then fills the goal lists from
        /// the name lists below.
        /// </summary>
        private static readonly FindSQLPlanCacheStatUtil FInstance = new FindSQLPlanCacheStatUtil();

        #endregion

        #region Public Properties

        public static FindSQLPlanCacheStatUtil Instance  
        {
            get { return FInstance; }      
        }

        #endregion

        #region Constructors & Destructors

        /// <summary>
        /// Private, so Instance is the only way to obtain this class.
        /// </summary>
        private FindSQLPlanCacheStatUtil():base(PlanCacheSQLWorkLoadColumnInfo.DefaultInstance)
        {
        }

        #endregion

        #region Create Goal List method

        /// <summary>
        /// Create the total goal list.
        /// </summary>
        /// <returns>All total goal</returns>
        protected override List<StatInfo> CreateTotalGoalList()
        {
            // StatName holds the raw column name, and the display and short names come from the
            // column info for that same column.
            List<StatInfo> result = new List<StatInfo>();

            foreach (string name in this.TotalGoalNameList)
            {
                result.Add(new StatInfo
                {
                    StatName = name,
                    StatType = StatisticType.Total,
                    DisplayName = this.ColumnInfo.GetColumnDisplayName(name),
                    DisplayShortName = this.ColumnInfo.GetColumnGroupName(name)
                });
            }
            return result;
        }

        /// <summary>
        /// Create the average goal list.
        /// </summary>
        /// <returns>All average goal</returns>
        protected override List<StatInfo> CreateAvgGoalList()
        {
            List<StatInfo> result = new List<StatInfo>();

            foreach (string name in this.AvgGoalNameList)
            {
                result.Add(new StatInfo
                {
                    StatName = name,
                    StatType = StatisticType.Average,
                    DisplayName = this.ColumnInfo.GetColumnDisplayName(name),
                    DisplayShortName = this.ColumnInfo.GetColumnGroupName(name)
                });
            }
            return result;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Get the avg goal list
        /// </summary>
        public override ReadOnlyCollection<string> AvgGoalNameList
        {
            get
            {
                // The list is filled lazily on first access and is not synchronized, so concurrent
                // first calls may each build a list. Every call returns a new read-only wrapper
                // over the same list.
                if (FAvgStatNameList == null)
                {
                    // These names must match average entries known to the column info and line up
                    // by position with the total names below. GetStatSourceIndex returns that
                    // position.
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
        /// Get the Total goal list
        /// </summary>
        public override ReadOnlyCollection<string> TotalGoalNameList
        {
            get
            {
                if (FTotalStatNameList == null)
                {
                    // The order here fixes each stat's index in TotalGoalList and the order of
                    // FullGoalList.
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
        /// Get the time goal list.
        /// </summary>
        public override ReadOnlyCollection<string> TimeGoalNameList
        {
            get
            {
                if (FTimeGoalNameList == null)
                {
                    // No plan cache stat is listed here; the time stats appear only in the
                    // microsecond list below.
                    FTimeGoalNameList = new List<string>();
                }

                return FTimeGoalNameList.AsReadOnly();
            }
        }
        
        /// <summary>
        /// Get time goal in micro second
        /// </summary>
        public override ReadOnlyCollection<string> TimeGoalInMicroNameList
        {
            get
            {
                if (FTimeGoalInMicroSecondNameList == null)
                {
                    // Both the total and average time columns are in microseconds, while reads are
                    // counts and are not listed.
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
        /// Get the list for statistics First group.
        /// </summary>
        public override ReadOnlyCollection<string> StatisticsGourpNameList
        {
            get
            {
                if (FStatisticsGourpNameList == null)
                {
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
        /// Get the list for statistics second group.
        /// </summary>
        public override ReadOnlyCollection<string> StatisticsSecondGourpNameList
        {
            get
            {
                if (FStatisticsSecondGourpNameList == null)
                {
                    // The order of these aggregate groups is the order shown in the UI.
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
        /// plan cache stat file, only has database, no schema column. may use in future.
        /// now only use object column to short name.
        /// </summary>
        public override string DatabaseColumn
        {
            // The plan cache data has a database column but no schema column.
            get { return "dbname"; }
        }

        public override string SchemaColumn
        {
            // Any read of this property throws NotSupportedException, so callers must use
            // DatabaseColumn or ObjectColumn instead.
            get { throw new System.NotSupportedException("Alex said, nobody will use it at this time. v9.5.0"); }
        }

        public override string ObjectColumn
        {
            get { return "objname"; }
        }

        public override string StartOffsetColumn
        {
            // These name the start and end offset columns that locate a statement within its batch
            // text.
            get { return "statement_start_offset"; }
        }

        public override string EndOffsetColumn
        {
            get { return "statement_end_offset"; }
        }

        /// <summary>
        /// Get percentage caption dictionary.
        /// </summary>
        public override Dictionary<PercentageViewType, string> PercentageCaptionList
        {
            get
            {
                // The captions are filled once on first access. The same mutable dictionary is
                // returned each time, so any change a caller makes is seen by every later caller.
                if (FPercentageCaptionList == null)
                {
                    FPercentageCaptionList = new Dictionary<PercentageViewType, string>();
                    FPercentageCaptionList.Add(PercentageViewType.Table_PercentageInBatch, rcString.PercentageView_PercentageInBatch);
                    FPercentageCaptionList.Add(PercentageViewType.Table_PercentageInObject, rcString.PercentageView_PercentageInObject);
                    FPercentageCaptionList.Add(PercentageViewType.Table_PercentageInServer, rcString.PercentageView_PercentageInServer);
                    FPercentageCaptionList.Add(PercentageViewType.Table_Value, rcString.PercentageView_Value);
                    FPercentageCaptionList.Add(PercentageViewType.Table_ValueAndPercentageInBatch, rcString.PercentageView_ValueAndPercentageInBatch);
                    FPercentageCaptionList.Add(PercentageViewType.Table_ValueAndPercentageInObject, rcString.PercentageView_ValueAndPercentageInObject);
                    FPercentageCaptionList.Add(PercentageViewType.Table_ValueAndPercentageInServer, rcString.PercentageView_ValueAndPercentageInServer);
                    // The views the summary pages offer (share of the largest value, the same compared, share of the
                    // source) and those of a statement's statistics in its detail (all, by classification, the server's).
                    FPercentageCaptionList.Add(PercentageViewType.PercentageOfMax, "% of Max");
                    FPercentageCaptionList.Add(PercentageViewType.ComparedPercentageOfMax, "Compared % of Max");
                    FPercentageCaptionList.Add(PercentageViewType.All, "All");
                    FPercentageCaptionList.Add(PercentageViewType.SQLClassification, "SQL Classification");
                    FPercentageCaptionList.Add(PercentageViewType.Server, "Server");
                    FPercentageCaptionList.Add(PercentageViewType.PercentageInServer, rcString.PercentageView_PercentageInServer);
                    // The classification page's percentage views: by database, by user, of the statements' total time.
                    FPercentageCaptionList.Add(PercentageViewType.Database, "Database");
                    FPercentageCaptionList.Add(PercentageViewType.User, "User");
                    FPercentageCaptionList.Add(PercentageViewType.SQLTotalTime, "SQL Total Time");
                }
                return FPercentageCaptionList;
            }
        }

        #endregion

    }
}

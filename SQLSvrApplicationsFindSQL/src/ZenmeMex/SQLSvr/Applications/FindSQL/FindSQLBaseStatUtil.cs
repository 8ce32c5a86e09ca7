using System;
using System.Collections.Generic;

using ZenmeMex.SQLSvr.Business.Common.SQLWorkload;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.Common.Foundation.Utils;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    /// <summary>
    /// Provide all statistics methods for statistics process.
    /// </summary>
    public abstract class FindSQLBaseStatUtil<TColumnInfo> : IFindSQLBaseStatUtil
        where TColumnInfo : BaseSQLWorkLoadColumnInfo
    {
        #region Members

        /// <summary>
        /// Full goal list include total, average goal list. 
        /// CAU: The searched SQL workload will extract from this part.
        /// </summary>
        private readonly List<StatInfo> FFullGoalList;

        /// <summary>
        /// Average goal list.
        /// </summary>
        private readonly List<StatInfo> FAvgGoalList;

        /// <summary>
        /// Total goal list.
        /// </summary>
        private readonly List<StatInfo> FTotalGoalList;

        protected readonly TColumnInfo FColumnInfo;

        #endregion

        #region Public Properties

        /// <summary>
        /// Get the average goal list
        /// </summary>
        public abstract ReadOnlyCollection<string> AvgGoalNameList { get; }

        /// <summary>
        /// Get the total goal list
        /// </summary>
        public abstract ReadOnlyCollection<string> TotalGoalNameList { get; }

        /// <summary>
        /// Get the time goal list.
        /// </summary>
        public abstract ReadOnlyCollection<string> TimeGoalNameList { get; }
        
        /// <summary>
        /// Get time goal in micro second
        /// </summary>
        public abstract ReadOnlyCollection<string> TimeGoalInMicroNameList { get; }

        /// <summary>
        /// Get the list for statistics First group.
        /// </summary>
        public abstract ReadOnlyCollection<string> StatisticsGourpNameList { get; }

        /// <summary>
        /// Get the list for statistics second group.
        /// </summary>
        public abstract ReadOnlyCollection<string> StatisticsSecondGourpNameList { get; }

        /// <summary>
        /// plan cache stat file, only has database, no schema column. may use in future.
        /// now only use object column to short name.
        /// </summary>
        public abstract string DatabaseColumn { get;  }

        public abstract string SchemaColumn { get; }

        public abstract string ObjectColumn { get; }

        public abstract string StartOffsetColumn { get; }

        public abstract string EndOffsetColumn { get; }

        /// <summary>
        /// Get percentage caption dictionary.
        /// </summary>
        public abstract Dictionary<PercentageViewType, String> PercentageCaptionList
        {
            get;
        }

        #endregion

        #region Create Goal List method

        /// <summary>
        /// Create the total goal list.
        /// </summary>
        /// <returns>All total goal</returns>
        protected abstract List<StatInfo> CreateTotalGoalList();

        /// <summary>
        /// Create the average goal list.
        /// </summary>
        /// <returns>All average goal</returns>
        protected abstract List<StatInfo> CreateAvgGoalList();

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets Full Goal List
        /// </summary>
        public ReadOnlyCollection<StatInfo> FullGoalList
        {
            // Each call returns fresh clones, so callers may change IsCurrentStat or Value on the
            // items without touching the shared definitions held by this instance.
            get
            {
                List<StatInfo> fullGoalList = new List<StatInfo>();
                foreach (StatInfo Info in FFullGoalList)
                {
                    fullGoalList.Add((StatInfo)Info.Clone());
                }
                return fullGoalList.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets Avg Goal List
        /// </summary>
        public ReadOnlyCollection<StatInfo> AvgGoalList
        {
            // Returns clones for the same reason as FullGoalList; every call allocates a new list.
            get
            {
                List<StatInfo> avgGoalList = new List<StatInfo>();
                foreach (StatInfo Info in FAvgGoalList)
                {
                    avgGoalList.Add((StatInfo)Info.Clone());
                }
                return avgGoalList.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets Total Goal List
        /// </summary>
        public ReadOnlyCollection<StatInfo> TotalGoalList
        {
            // Returns clones for the same reason as FullGoalList; every call allocates a new list.
            get
            {
                List<StatInfo> totalGoalList = new List<StatInfo>();
                foreach (StatInfo Info in FTotalGoalList)
                {
                    totalGoalList.Add((StatInfo)Info.Clone());
                }
                return totalGoalList.AsReadOnly();
            }
        }

        public BaseSQLWorkLoadColumnInfo ColumnInfo
        {
            get
            {
                return FColumnInfo;
            }
        }

        #endregion

        #region Constructors & Destructors

        /// <summary>
        /// The base constructor runs before the derived one, so CreateTotalGoalList and
        /// CreateAvgGoalList are called before any derived constructor body or field initializer in
        /// a subclass has run; overrides must not depend on such state. FColumnInfo is assigned
        /// first because the overrides read ColumnInfo.
        /// </summary>
        protected FindSQLBaseStatUtil(TColumnInfo aColumnInfo)
        {
            FColumnInfo = aColumnInfo;
            FFullGoalList = new List<StatInfo>();

            // Totals are built before averages and added to the full list in that order, so
            // FullGoalList always lists every total goal ahead of every average goal.
            FTotalGoalList = CreateTotalGoalList();
            FAvgGoalList = CreateAvgGoalList();

            FFullGoalList.AddRange(FTotalGoalList);
            FFullGoalList.AddRange(FAvgGoalList);
        }

        #endregion

        #region Other methods

        /// <summary>
        /// Get compared goal list except the specified stat.
        /// </summary>
        /// <param name="aStat">Specified statistics.</param>
        /// <returns>The goal list except the specified stat.</returns>
        public List<StatInfo> GetComparedGoalListExcludeCurrent(StatInfo aStat)
        {
            // The list comes from cloned goals, so removing the current stat here changes nothing
            // shared.
            List<StatInfo> result = GetComparedGoalList(aStat);

            // Get AND Remove the SatInfo.
            StatInfo sInfo = result.FirstOrDefault(s => s.StatName.Equals(aStat.StatName));
            if (sInfo != null)
            {
                result.Remove(sInfo);
            }

            return result;
        }

        /// <summary>
        /// Get compared goal list.
        /// </summary>
        /// <param name="aStat">Specified statistics.</param>
        /// <returns>The goal list includes the specified stat.</returns>
        public List<StatInfo> GetComparedGoalList(StatInfo aStat)
        {
            // A stat that is neither average nor total, or is null, yields an empty list.
            List<StatInfo> result = new List<StatInfo>();

            if (IsAverageStat(aStat))
            {
                result.AddRange(AvgGoalList);
            }
            else if (IsTotalStat(aStat))
            {
                result.AddRange(TotalGoalList);
            }

            // SingleOrDefault throws if two goals share the stat's name, so goal names within one
            // group must stay unique. With a null aStat the list is empty and the lambda never
            // runs.
            StatInfo sInfo = result.SingleOrDefault(s => s.StatName.Equals(aStat.StatName));
            if (sInfo != null)
            {
                // Only the clone in the returned list is marked; the stored definition is left
                // unchanged.
                sInfo.IsCurrentStat = true;
            }

            return result;
        }

        /// <summary>
        /// Get compared goal name list.
        /// </summary>
        /// <param name="aStat">Specified statistics.</param>
        /// <returns>Name of statistic</returns>
        public List<string> GetComparedGoalNameList(StatInfo aStat)
        {
            // A stat that is neither average nor total yields an empty name list.
            List<string> result = new List<string>();

            if (IsAverageStat(aStat))
            {
                result.AddRange(AvgGoalNameList);
            }
            else if (IsTotalStat(aStat))
            {
                result.AddRange(TotalGoalNameList);
            }

            return result;
        }

        /// <summary>
        /// Clone a stat list with value.
        /// </summary>
        /// <param name="aStatList">The stat list prepare to clone.</param>
        /// <returns>The cloned stat list.</returns>
        public List<StatInfo> CloneStatList(List<StatInfo> aStatList)
        {
            List<StatInfo> result = new List<StatInfo>();

            // A null or empty input gives an empty list, never null.
            if (CollectionUtils.HasElement(aStatList))
            {
                foreach (StatInfo sInfo in aStatList)
                {
                    result.Add(sInfo.CloneWithValue());
                }
            }            

            return result;
        }

        /// <summary>
        /// Calculate each stat's value.
        /// The result and percentage will store in aStatList.
        /// </summary>
        /// <param name="aStatList">The stats prepare to validate.</param>
        /// <param name="aStatDictionary">The stats validate source.</param>
        /// <param name="aServerStatsDictionary">The total stats.</param>
        public void CalculateEachStatValue(ref List<StatInfo> aStatList, Dictionary<string, StatInfo> aStatDictionary, Dictionary<string, StatInfo> aServerStatsDictionary)
        {
            // If any of the three collections is empty, the values are left unchanged. Each stat
            // name in aStatList must be a key in both dictionaries or the indexer throws
            // KeyNotFoundException.
            if (CollectionUtils.HasElement(aStatList) && CollectionUtils.HasElement(aStatDictionary) && CollectionUtils.HasElement(aServerStatsDictionary))
            {
                foreach (StatInfo Info in aStatList)
                {
                    // Values accumulate with +=, so calling this repeatedly on the same list sums
                    // the sources. For example, 100 then 50 gives 150, and against a server total
                    // of 600 the percentage is recomputed from the running sum.
                    Info.Value += aStatDictionary[Info.StatName].Value;
                    Info.Percentage = MathUtils.GetPercent(Info.Value, aServerStatsDictionary[Info.StatName].Value, false);
                }
            }
        }

        /// <summary>
        /// Get stat value from specified stat list.
        /// </summary>
        /// <param name="aStatList">The Stat List.</param>
        /// <param name="aStatName">Stat's name.</param>
        /// <returns>The value of specified stat.</returns>
        public double GetStatValue(List<StatInfo> aStatList, string aStatName)
        {
            // A missing list or an unknown name returns 0 rather than failing, so 0 cannot be told
            // apart from a real zero value.
            if (CollectionUtils.HasElement(aStatList))
            {
                StatInfo sInfo = aStatList.FirstOrDefault(s => s.StatName.Equals(aStatName));
                if (sInfo != null)
                {
                    return sInfo.Value;
                }
            }

            return 0d;
        }

        /// <summary>
        /// Get stat percentage from specified stat list.
        /// </summary>
        /// <param name="aStatList">The Stat List.</param>
        /// <param name="aStatName">Stat's name.</param>
        /// <returns>The percentage of specified stat.</returns>
        public double GetStatPercentage(List<StatInfo> aStatList, string aStatName)
        {
            // A missing list or an unknown name returns 0, the same as GetStatValue.
            if (CollectionUtils.HasElement(aStatList))
            {
                StatInfo sInfo = aStatList.FirstOrDefault(s => s.StatName.Equals(aStatName));
                if (sInfo != null)
                {
                    return sInfo.Percentage;
                }
            }

            return 0d;
        }

        /// <summary>
        /// Check the stat is Total Stat
        /// </summary>
        /// <param name="aStat">Check this stat is total or not.</param>
        /// <returns>If Stat is total type, return true. Otherwise return false.</returns>
        public bool IsTotalStat(StatInfo aStat)
        {
            if (aStat == null) return false;

            return aStat.StatType == StatisticType.Total;
        }

        /// <summary>
        /// Check the stat is Average Stat
        /// </summary>
        /// <param name="aStat">Check this stat is average or not.</param>
        /// <returns>If Stat is average type, return true. Otherwise return false.</returns>
        public bool IsAverageStat(StatInfo aStat)
        {
            if (aStat == null) return false;

            return aStat.StatType == StatisticType.Average;
        }

        /// <summary>
        /// Get stat source index
        /// </summary>
        /// <param name="aStat">Parameter for searching</param>
        /// <returns>Index number</returns>
        public int GetStatSourceIndex(StatInfo aStat)
        {
            // Falls back to 1, not 0 or -1, when the stat is not found in its group or its type is
            // neither average nor total. A null aStat leaves the list empty, so FindIndex never
            // evaluates aStat.StatName.
            int result = 1;
            List<StatInfo> compStatList = new List<StatInfo>();

            if (IsAverageStat(aStat)) compStatList.AddRange(this.AvgGoalList);
            else if (IsTotalStat(aStat)) compStatList.AddRange(this.TotalGoalList);

            int sourceIndex = compStatList.FindIndex(s => s.StatName.Equals(aStat.StatName));
            if (sourceIndex != -1) result = sourceIndex;

            return result;
        }

        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.SQLSvr.Business.Common.SQLWorkload;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using System.ComponentModel.Composition;

namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    /// <summary>
    /// A proxy class to hold different StatisticsUtil for different type of Find SQL
    /// </summary>
    public abstract class FindSQLBaseStatUtilProxy
    {   
        /// <summary>
        /// When inheriting this class, please next to use the [Export("*")] to mark the inhert class as a AttributedModelServices.
        /// </summary>
        /// <remarks>
        /// Attribute examples(refers QssMain.cs):
        /// <code>
        /// [Export("PlanCache", typeof(FindSQLBaseStatUtilProxy))]
        ///  [PartCreationPolicy(CreationPolicy.Shared)]
        ///  public class FindSQLPlanCacheStatUtilProxy : FindSQLBaseStatUtilProxy
        ///  {
        ///  }
        /// </code>
        /// </remarks>
        public abstract IFindSQLBaseStatUtil StatisticsUtil { get; } 
    }


    /// <summary>
    /// define the SQL column name and unit out in here 
    /// </summary>
    public abstract class FindSQLBaseStatUtil<TColumnInfo> : IFindSQLBaseStatUtil where TColumnInfo : BaseSQLWorkLoadColumnInfo
    {

        #region List for better performance

        /// <summary>
        /// Cached templates built once in the constructor; the public getters return clones of them
        /// so callers cannot change these copies.
        /// </summary>
        private readonly List<StatInfo> FFullGoalList = null;
        private readonly List<StatInfo> FAvgGoalList = null;
        private readonly List<StatInfo> FTotalGoalList = null;

        #endregion

        #region protected fields or methods
        /// <summary>
        /// The default column name map infomation
        /// used for short name display.
        /// </summary>
        protected readonly TColumnInfo FColumnInfo = null;

        /// <summary>
        /// If you have TotalGoalNameList , must override this method and create TotalGoalList
        /// </summary>
        /// <returns></returns>
        protected abstract List<StatInfo> CreateTotalGoalList();

        /// <summary>
        /// If you have AvgGoalNameList , must override this method and create AvgGoalList
        /// </summary>
        /// <returns></returns>
        protected abstract List<StatInfo> CreateAvgGoalList();
        #endregion
        #region IFindSQLBaseStatUtil Members

        /// <summary>
        /// Because not all stat can be caculate "Avg", we describe the Avg 
        /// name in the implement class.
        /// </summary>
        public abstract ReadOnlyCollection<string> AvgGoalNameList { get; }      

        /// <summary>
        /// Because not all stat can be caculate "Total", we describe the Total 
        /// name in the implement class.
        /// </summary>
        public abstract ReadOnlyCollection<string> TotalGoalNameList { get; }

        /// <summary>
        /// A list of timing name in the class for caluclate the subtraction time.
        /// </summary>
        public abstract ReadOnlyCollection<string> TimeGoalNameList { get; }

        /// <summary>
        /// A list of mircsecond timing name in the class for caluclate the subtraction time.
        /// </summary>
        public abstract ReadOnlyCollection<string> TimeGoalInMicroNameList { get; }

        /// <summary>
        /// An ordered statistics group name list
        /// </summary>
        public abstract ReadOnlyCollection<string> StatisticsGourpNameList { get; }

        /// <summary>
        /// An ordered second level statistics group name list
        /// </summary>
        public abstract ReadOnlyCollection<string> StatisticsSecondGourpNameList { get; }

        /// <summary>
        /// Database column name in the SQlWorkload data table
        /// </summary>
        public abstract string DatabaseColumn { get; }

        /// <summary>
        /// Schema column name in the SQlWorkload data table
        /// </summary>
        public abstract string SchemaColumn { get; }

        /// <summary>
        /// object column name in the SQlWorkload data table
        /// </summary>
        public abstract string ObjectColumn { get; }

        /// <summary>
        /// Start offset column name. Get from Find SQL result
        /// </summary>
        public abstract string StartOffsetColumn { get; }

        /// <summary>
        /// End offset column name. Get from Find SQL result
        /// </summary>
        public abstract string EndOffsetColumn { get; }
       
        /// <summary>
        /// All the stats order in MenuItem Header Text
        /// </summary>
        public ReadOnlyCollection<StatInfo> FullGoalList
        {
            // Each call builds new clones, so flags set on the result, such as IsCurrentStat,
            // never reach the cached list.
            get
            {                
                List<StatInfo> list = new List<StatInfo>();
                
                foreach (StatInfo stat in FFullGoalList)
                {
                    list.Add((StatInfo)stat.Clone());
                }

                return list.AsReadOnly();
            }
        }

        /// <summary>
        /// Avg list order in MenuItem Header Text
        /// </summary>
        public ReadOnlyCollection<StatInfo> AvgGoalList
        {
            get
            {
                List<StatInfo> list = new List<StatInfo>();

                foreach (StatInfo stat in FAvgGoalList)
                {
                    list.Add((StatInfo)stat.Clone());
                }

                return list.AsReadOnly();
            }
        }

        /// <summary>
        /// Total list order in MenuItem Header Text
        /// </summary>
        public ReadOnlyCollection<StatInfo> TotalGoalList
        {
            get
            {
                List<StatInfo> list = new List<StatInfo>();

                foreach (StatInfo stat in FTotalGoalList)
                {
                    list.Add((StatInfo)stat.Clone());
                }

                return list.AsReadOnly();
            }
        }

        /// <summary>
        /// The default column name map infomation
        /// used for short name display.
        /// </summary>
        public BaseSQLWorkLoadColumnInfo ColumnInfo { get { return FColumnInfo; } }

        /// <summary>
        /// The list includes all the translated string for percentage view.
        /// if you want to add new language, please consider support this dictionary
        /// </summary>
        public abstract Dictionary<PercentageViewType, String> PercentageCaptionList { get; }
        #endregion


        /// <summary>
        /// This class is abstract.
        /// </summary>
        protected FindSQLBaseStatUtil(TColumnInfo aColumnInfo)
        {
            // Set before the lists are built, because the derived Create methods read ColumnInfo
            // for display names.
            FColumnInfo = aColumnInfo;

            #region Create lists
            FFullGoalList = new List<StatInfo>();
            // Virtual calls from a base constructor run before the derived constructor body, so
            // the overrides may use only lazily initialized state.
            FTotalGoalList = CreateTotalGoalList();
            FAvgGoalList = CreateAvgGoalList();
            
            // All totals come first, then all averages; FullGoalList keeps this order.
            FFullGoalList.AddRange(FTotalGoalList);
            FFullGoalList.AddRange(FAvgGoalList);
            #endregion
        }
        #region IFindSQLBaseStatUtil Members

        /// <summary>
        /// Based on input stat, return the goal list you want to
        /// compare with, without the current stat. If current stat is avg,
        /// use AvgGoalList otherwise use the TotalGoalList.
        /// </summary>
        /// <param name="aStat">Current stat</param>
        /// <returns>A goal list in which you want to compare with the 
        /// current stat</returns>
        public List<StatInfo> GetComparedGoalListExcludeCurrent(StatInfo aStat)
        {
            List<StatInfo> compareGoals = GetComparedGoalList(aStat);

            // The list holds fresh clones, so removing the match leaves the cached lists
            // unchanged. The match found here also carries IsCurrentStat = true.
            StatInfo current = compareGoals.FirstOrDefault(s => s.StatName.Equals(aStat.StatName));

            if (current != null)
            {
                compareGoals.Remove(current);
            }

            return compareGoals;
        }
       
        /// <summary>
        /// Based on input stat, return the goal list you want to
        /// compare with. If current stat is avg, return AvgGoalList
        /// otherwise return the TotalGoalList. Also change the IsCurrentStat.
        /// </summary>
        /// <param name="aStat">Current stat</param>
        /// <returns>A goal list in which you want to compare with the 
        /// current stat</returns>
        public List<StatInfo> GetComparedGoalList(StatInfo aStat)
        {
            // A stat that is neither Average nor Total, or is null, gives an empty list.
            List<StatInfo> compareGoals = new List<StatInfo>();
            if (IsAverageStat(aStat))
            {
                compareGoals.AddRange(AvgGoalList);                
            }
            else if (IsTotalStat(aStat))
            {
                compareGoals.AddRange(TotalGoalList);  
            }

            
            // SingleOrDefault throws if two entries share a name, so stat names must be unique in
            // each list.
            StatInfo compareGoal = compareGoals.SingleOrDefault(s => s.StatName.Equals(aStat.StatName));
            if (compareGoal != null)
            {
                // Marks only this clone; the cached list is left unchanged.
                compareGoal.IsCurrentStat = true;
            }
            return compareGoals;
        }

        /// <summary>
        /// Based on input stat return the goal name list which you want to
        /// compare with current stat. If current stat isn't in avg or total list
        /// return empty list
        /// </summary>
        /// <param name="aStat">Current stat</param>
        /// <returns>A goal name list which in reflect will be create the
        /// stat object</returns>
        public List<String> GetComparedGoalNameList(StatInfo aStat)
        {
            List<String> compareGoalNames = new List<string>();
            if (IsAverageStat(aStat))
            {
                compareGoalNames.AddRange(AvgGoalNameList);
            }
            else if (IsTotalStat(aStat))
            {
                compareGoalNames.AddRange(TotalGoalNameList);
            }
    
            return compareGoalNames;
        }
        
        /// <summary>
        /// Clone the stat list
        /// </summary>
        /// <param name="aStatList"></param>
        /// <returns></returns>
        public List<StatInfo> CloneStatList(List<StatInfo> aStatList)
        {
            List<StatInfo> cloneStats = new List<StatInfo>();

            // A null or empty input gives an empty list instead of an exception.
            if (CollectionUtils.HasElement(aStatList))
            {
                foreach (StatInfo stat in aStatList)
                {
                    // CloneWithValue is used here, while the goal-list getters use Clone.
                    cloneStats.Add(stat.CloneWithValue());
                }
            }
            return cloneStats;
        }

        /// <summary>
        /// The method changes the stat list which includes all the difference stat value
        /// and percentage in server level. 
        /// </summary>
        /// <param name="aStatList">Stat list which will be change the Value and Percentage</param>
        /// <param name="aStatDictionary">Current each SQL statement stat dictionary</param>
        /// <param name="aServerStatsDictionary">Whole server workload stat dictionary</param>
        public void CalculateEachStatValue(ref List<StatInfo> aStatList, Dictionary<string, StatInfo> aStatDictionary, Dictionary<string, StatInfo> aServerStatsDictionary)
        {
            // If any of the three collections is empty, nothing is changed; no partial update is
            // made.
            if(CollectionUtils.HasElement(aStatList)
                && CollectionUtils.HasElement(aStatDictionary)
                && CollectionUtils.HasElement(aServerStatsDictionary))
            {
                foreach(StatInfo stat in aStatList)
                {
                    // Adds to the running value, so calling this once per statement builds a sum.
                    // The dictionary indexers throw KeyNotFoundException when a stat name is
                    // missing from either dictionary.
                    stat.Value = stat.Value + aStatDictionary[stat.StatName].Value;
                    // The percentage is taken from the running sum against the server total.
                    // Example: 30 against a server total of 120 gives 25.
                    stat.Percentage = MathUtils.GetPercent(stat.Value, aServerStatsDictionary[stat.StatName].Value, false);                    
                }
            }
        }

        /// <summary>
        /// Get stat value from list
        /// </summary>
        /// <param name="aStatList">Stat list</param>
        /// <param name="aStatName">Target stat</param>
        /// <returns>Target stat value</returns>
        public double GetStatValue(List<StatInfo> aStatList, string aStatName)
        {
            if (CollectionUtils.HasElement(aStatList))
            {
                StatInfo stat = aStatList.FirstOrDefault(s => s.StatName.Equals(aStatName));
                if (stat != null)
                {
                    return stat.Value;
                }
            }
            // A missing stat and a real value of 0 both return 0, so the caller cannot tell them
            // apart.
            return 0;
        } 
        
        /// <summary>
        /// Get a copy of the stat with the given name
        /// </summary>
        /// <param name="aStatName">Target stat</param>
        /// <returns>Target stat, or null when not found</returns>
        public StatInfo GetStat(string aStatName)
        {
            // Totals are searched before averages, and the first name that matches wins.
            foreach (StatInfo stat in TotalGoalList)
            {
                if (stat.StatName.Equals(aStatName))
                {
                    return stat.Clone() as StatInfo;
                }                
            }

            foreach (StatInfo stat in AvgGoalList)
            {
                if (stat.StatName.Equals(aStatName))
                {
                    return stat.Clone() as StatInfo;
                }
            }
            return null;
        }


        /// <summary>
        /// Get stat percentage from list
        /// </summary>
        /// <param name="aStatList"></param>
        /// <param name="aStatName"></param>
        /// <returns></returns>
        public double GetStatPercentage(List<StatInfo> aStatList, string aStatName)
        {
            if (CollectionUtils.HasElement(aStatList))
            {
                StatInfo stat = aStatList.FirstOrDefault(s => s.StatName.Equals(aStatName));
                if (stat != null)
                {
                    return stat.Percentage;
                }
            }
            return 0;
        }

        /// <summary>
        /// Is the total stat
        /// </summary>
        /// <param name="aStat">aStat</param>
        /// <returns></returns>
        public bool IsTotalStat(StatInfo aStat)
        {
            // Null is treated as neither kind, so GetComparedGoalList and the others return empty
            // results.
            if (aStat == null)
            {
                return false;
            }
            else
            {
                return aStat.StatType == StatisticType.Total;
            }
        }

        /// <summary>
        /// is the avg stat
        /// </summary>
        /// <param name="aStat">aStat</param>
        /// <returns></returns>
        public bool IsAverageStat(StatInfo aStat)
        {
            if (aStat == null)
            {
                return false;
            }
            else
            {
                return aStat.StatType == StatisticType.Average;
            }
        }

        /// <summary>
        /// Get stat column index in the row data,usaully it means
        /// the relative stat query result columne Index
        /// since we didn't concern about tootip and other thing,
        /// just handle the most usual stat, avg and total
        /// </summary>
        /// <param name="aStat"></param>
        /// <returns></returns>
        public int GetStatSourceIndex(StatInfo aStat)
        {
            // Defaults to 1, not -1, when the stat is not found or is of neither kind. Otherwise
            // the result is its zero-based position in the average or total list.
            int result = 1;
            List<StatInfo> list = new List<StatInfo>();          
            
            if (IsAverageStat(aStat))
            {
                list.AddRange(AvgGoalList);
            }
            else if ( IsTotalStat(aStat))
            {
                list.AddRange(TotalGoalList);
            }

            // If aStat is null this line throws NullReferenceException, because the name is read
            // even though the checks above return false.
            int index = list.FindIndex(s => s.StatName.Equals(aStat.StatName));

            if (index != -1)
            {
                result = index;
            }
            return result;
        }
        #endregion
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Domain.FindSQL;

namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    /// <summary>
    /// Lists of statistics and helpers for ranking, comparing and computing the values of statement
    /// statistics.
    /// </summary>
    public interface IFindSQLBaseStatUtil
    {
        /// <summary>
        /// All statistics; the average and total lists that follow are subsets of it split by kind.
        /// </summary>
        System.Collections.ObjectModel.ReadOnlyCollection<Domain.FindSQL.Models.StatInfo> FullGoalList { get; }

        System.Collections.ObjectModel.ReadOnlyCollection<Domain.FindSQL.Models.StatInfo> AvgGoalList { get; }

        System.Collections.ObjectModel.ReadOnlyCollection<Domain.FindSQL.Models.StatInfo> TotalGoalList { get; }

        /// <summary>
        /// Name-only views of the average and total goal lists, for lookups by caption.
        /// </summary>
        System.Collections.ObjectModel.ReadOnlyCollection<String> AvgGoalNameList { get; }

        System.Collections.ObjectModel.ReadOnlyCollection<String> TotalGoalNameList { get; }

        /// <summary>
        /// Names used to group statistics into a first and second level.
        /// </summary>
        System.Collections.ObjectModel.ReadOnlyCollection<String> StatisticsGourpNameList { get; }

        System.Collections.ObjectModel.ReadOnlyCollection<String> StatisticsSecondGourpNameList { get; }
         
        /// <summary>
        /// Statistics measured in time, with a separate list for those stored in microseconds.
        /// </summary>
        System.Collections.ObjectModel.ReadOnlyCollection<String> TimeGoalNameList { get; }

        System.Collections.ObjectModel.ReadOnlyCollection<String> TimeGoalInMicroNameList { get; }
        
        ZenmeMex.SQLSvr.Business.Common.SQLWorkload.BaseSQLWorkLoadColumnInfo ColumnInfo { get; }

        /// <summary>
        /// Fills in the values of the list given by ref from the statement and server stat
        /// dictionaries; the list reference itself may be replaced.
        /// </summary>
        void CalculateEachStatValue(ref List<Domain.FindSQL.Models.StatInfo> aStatList, Dictionary<string, StatInfo> aStatDictionary, Dictionary<string, StatInfo> aServerStatsDictionary);

        /// <summary>
        /// Clones the stat list.
        /// </summary>
        /// <param name="aStatList">a stat list.</param>
        /// <returns></returns>
        List<Domain.FindSQL.Models.StatInfo> CloneStatList(List<Domain.FindSQL.Models.StatInfo> aStatList);
        /// <summary>
        /// Gets the compared goal list.
        /// </summary>
        /// <param name="aStat">The stat.</param>
        /// <returns></returns>
        List<Domain.FindSQL.Models.StatInfo> GetComparedGoalList(Domain.FindSQL.Models.StatInfo aStat);

        /// <summary>
        /// Same as GetComparedGoalList, but leaves out the given stat itself.
        /// </summary>
        List<Domain.FindSQL.Models.StatInfo> GetComparedGoalListExcludeCurrent(Domain.FindSQL.Models.StatInfo aStat);

        /// <summary>
        /// Gets the name of the compared goal list.
        /// </summary>
        /// <param name="aStat">The stat.</param>
        /// <returns></returns>
        List<String> GetComparedGoalNameList(Domain.FindSQL.Models.StatInfo aStat);

        /// <summary>
        /// Gets the stat percentage.
        /// </summary>
        /// <param name="aStatList">The stat list.</param>
        /// <param name="aStatName">Name of the stat.</param>
        /// <returns></returns>
        double GetStatPercentage(List<Domain.FindSQL.Models.StatInfo> aStatList, string aStatName);

        /// <summary>
        /// The position of the stat in its source list.
        /// </summary>
        int GetStatSourceIndex(Domain.FindSQL.Models.StatInfo aStat);

        /// <summary>
        /// Gets the stat value.
        /// </summary>
        /// <param name="aStatList">The stat list.</param>
        /// <param name="aStatName">Name of the stat.</param>
        /// <returns></returns>
        double GetStatValue(List<Domain.FindSQL.Models.StatInfo> aStatList, string aStatName);

        /// <summary>
        /// Gets the stat from list with specified caption.
        /// </summary>
        /// <param name="aStatName">Caption of the stat.</param>
        /// <returns></returns>
        Domain.FindSQL.Models.StatInfo GetStat(string aStatName);

        /// <summary>
        /// Determines whether the stat is an average stat.
        /// </summary>
        /// <param name="aStat">The stat.</param>
        /// <returns></returns>
        bool IsAverageStat(Domain.FindSQL.Models.StatInfo aStat);

        /// <summary>
        /// Determines whether the stat is a total stat.
        /// </summary>
        /// <param name="aStat">a stat.</param>
        /// <returns></returns>
        bool IsTotalStat(Domain.FindSQL.Models.StatInfo aStat);

        /// <summary>
        /// Column names used to read the database, schema, object and statement offsets from
        /// workload rows.
        /// </summary>
        string DatabaseColumn { get; }

        string SchemaColumn { get; }

        string ObjectColumn { get; }

        string StartOffsetColumn { get; }

        string EndOffsetColumn { get; }

        /// <summary>
        /// Caption text for each percentage view type.
        /// </summary>
        Dictionary<PercentageViewType, String> PercentageCaptionList { get; }
    }
}

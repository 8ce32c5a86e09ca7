using System.Collections.Generic;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
    /// <summary>
    /// workload scan type
    /// </summary>
    public enum ScanType
    {
        /// <summary>
        /// none
        /// </summary>
        None, 

        /// <summary>
        /// clipboard
        /// </summary>
        Clipboard,
        
        /// <summary>
        /// File
        /// </summary>
        File,

        /// <summary>
        /// DB object
        /// </summary>
        DBObject,
        // Used by Optimize Indexes (017).
        Snapshot,
    }

    /// <summary>
    /// delegate select snapshot
    /// </summary>
    public delegate int delegateSelectSnapshot();

    /// <summary>
    /// delegate plan cache connection info changed
    /// </summary>
    public delegate void delegate_PlnaCacheConnInfoChanged(ConnProfileChanged aInfo);

    /// <summary>
    /// delegate save multiversion layout
    /// </summary>
    public delegate void delegate_SaveMultiversionLayout();

    /// <summary>
    /// delegate load statistic
    /// </summary>
    public delegate List<SnapshotStat> delegate_LoadStatistic(DBStatistics aStaticstic);

    /// <summary>
    /// delegate get dbname
    /// </summary>
    public delegate string delegate_GetDBName();

    /// <summary>
    /// delegate support plan cache as a distinct option
    /// </summary>
    public delegate bool delegate_SupportPlanCache();
}

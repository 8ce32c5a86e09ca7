// Written for the build: no copy came with the source (ZenmeMex.Oracle.SQLWorkload is missing; the SQL Server
// workload's BaseCollectCriteria in 016 holds the common criteria). What an Analyze Impact set collects its SQL from.
using System;
using System.Collections.Generic;
using ZenmeMex.Oracle.AnalyzeImpact;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.Oracle.SQLWorkload
{
    public class CollectCriteria : BaseCollectCriteria
    {
        public CollectSource Source;
        public string PAModuleKey, PAModuleValue, PAActionKey, PAActionValue;
        public string AWRTopNSQL, AWRRetention;
        /// <summary>The chosen AWR/PA snapshots, of the filtered and of the whole workload.</summary>
        public List<SnapshotStat> SnapIDs, SnapIDsTotal, AWRSQLSummary;
        public SQLAreaStats SQLAreaStats;
        public ScanOptions ScanOptions;
        public ScannedSQLs ScannedSQLs;

        /// <summary>
        /// True when both sets ask the same workload of the source: the same source, date, schema, module and action
        /// (the criteria a day's workload chart is read with). Two sets without criteria are equal.
        /// </summary>
        public static bool IsEqualForWorkload(Set a, Set b)
        {
            CollectCriteria x = a == null ? null : a.CollectCriteria, y = b == null ? null : b.CollectCriteria;
            if (x == null || y == null)
                return x == y;
            return x.Source == y.Source && x.Date == y.Date && x.SQLSchema == y.SQLSchema && x.Module == y.Module && x.Action == y.Action
                && x.InstanceValue == y.InstanceValue && x.DBUserValue == y.DBUserValue && x.ProgramValue == y.ProgramValue;
        }
    }
}

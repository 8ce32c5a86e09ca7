/*
 * Holds a set of criteria values as public fields, most of them as key and value string pairs,
 * plus optional summary lists. The read-only properties read through to ProfilerSummary or
 * SQLAreaStats. They return null, or SGAValue.None for the SGA value, while that object is not
 * set, so callers can read them without checking first. SQLAreaStats and SQLProfilerSummary are
 * themselves lists of SnapshotStat that also carry a few descriptive strings.
 */
using System.Collections.Generic;
using Torritix.Tuning.SQLWorkload;

namespace Torritix.Tuning.SQLSvr.SQLWorkload
{
    public class BaseCollectCriteria
    {
        public string Action;
        public string Module;
        public string Host;

        /// <summary>
        /// Each Key field is paired with the Value field that follows it; nothing here checks that
        /// both halves are set.
        /// </summary>
        public string InstanceKey;
        public string InstanceValue;
        public string ProgramKey;
        public string ProgramValue;
        public string DBUserKey;
        public string DBUserValue;
        public string PADBKey;
        public string PADBValue;
        public string PAHostNameKey;
        public string PAHostNameValue;
        public string PAClientInfoKey;
        public string PAClientInfoValue;
        public string SQLSchema;
        public string SQLDatabase;
        public System.DateTime Date;

        public string SoSSEInstanceValue;
        public string SOSSEMonitoredObjName;
        public string SOSSEDomainDesc;
        public System.DateTime SoSSECollectedDateValue;
        public System.DateTime SoSSESnapshotTimeValue;
        public string SoSSEDBValue;
        public List<SnapshotStat> SnapIDs;

        /// <summary>
        /// The three SQLProfile properties below read this object live, so they return null until
        /// it is assigned and reflect any later change to it.
        /// </summary>
        public SQLProfilerSummary ProfilerSummary;
        public string SQLProfileDatabase
        {
            get
            {
                if (ProfilerSummary != null)
                {
                    return ProfilerSummary.Database;
                }
                else
                {
                    return null;
                }
            }
        }
        public string SQLProfileUser
        {
            get
            {
                if (ProfilerSummary != null)
                {
                    return ProfilerSummary.User;
                }
                else
                {
                    return null;
                }
            }
        }
        public string SQLProfileApplication
        {
            get
            {
                if (ProfilerSummary != null)
                {
                    return ProfilerSummary.ApplicationName;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// SQLAreaStatsDataBase, SQLAreaStatsUser and SQLAreaStatsSGAValue read this object live in
        /// the same way.
        /// </summary>
        public SQLAreaStats SQLAreaStats;
        public ScannedSQLs ScannedSQLs;
        public string SQLAreaStatsDataBase
        {
            get
            {
                if (SQLAreaStats != null)
                {
                    return SQLAreaStats.Database;
                }
                else
                {
                    return null;
                }
            }
        }
        public string SQLAreaStatsUser
        {
            get
            {
                if (SQLAreaStats != null)
                {
                    return SQLAreaStats.User;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Falls back to SGAValue.None instead of null, so this property yields a value even when
        /// no area stats are attached.
        /// </summary>
        public SGAValue SQLAreaStatsSGAValue
        {
            get
            {
                if (SQLAreaStats != null)
                {
                    return SQLAreaStats.SGAValue;
                }
                else
                {
                    return SGAValue.None;
                }
            }
        }

        public ScanOptions ScanOptions;


    }

    /// <summary>
    /// A list of snapshot statistics that also records an SGA value, a database and a user
    /// alongside its items.
    /// </summary>
    public class SQLAreaStats : List<SnapshotStat>
    {
        public SGAValue SGAValue;
        public string Database;
        public string User;
    }

    /// <summary>
    /// Follows the same pattern for profiler traces: the snapshot list plus the trace type, the
    /// trace name and owner, and the database, application and user strings.
    /// </summary>
    public class SQLProfilerSummary : List<SnapshotStat>
    {
        public Torritix.Tuning.SQLSvr.TraceReader.TraceType TraceType;
        public string TraceObjName;
        public string Database;
        public string ApplicationName;
        public string TraceObjOwner;
        public string User;
    }
}

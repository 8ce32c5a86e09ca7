/*
 * Decides whether two sets would collect the same workload. The public IsEqualForWorkload compares
 * each set's connection profile and parsing user, then a fixed list of filter fields on the two
 * CollectCriteria, and last hands the profiler summary, scanned SQLs and SQL area stats to private
 * overloads of the same name. Those overloads settle null pairs first, so two missing values match
 * and one missing value does not.
 */
using System;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.Common;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.UIA
{
    public class CollectCriteria : BaseCollectCriteria
    {
        /// <summary>
        /// Source is compared like the other filters, so two sets with different sources never
        /// count as equal even when every other field agrees.
        /// </summary>
        public CollectSource Source;

        /// <summary>
        /// Two profiler summaries match when both are null, or when both exist and agree on trace
        /// type, database, trace object name and owner, user and application name; any single
        /// difference or a lone null gives false.
        /// </summary>
        private static bool IsEqualForWorkload(SQLProfilerSummary aValue, SQLProfilerSummary bValue)
        {
            if (aValue == null && bValue == null)
            {
                return true;
            }
            if (aValue != null && bValue != null)
            {
                if (aValue.TraceType == bValue.TraceType &&
                    aValue.Database == bValue.Database &&
                    aValue.TraceObjName == bValue.TraceObjName &&
                    aValue.TraceObjOwner == bValue.TraceObjOwner &&
                    aValue.User == bValue.User &&                    
                    aValue.ApplicationName == bValue.ApplicationName                     
                    )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Area stats match on SGAValue, user and database; no other field of SQLAreaStats is read
        /// here.
        /// </summary>
        private static bool IsEqualForWorkload(SQLAreaStats aValue, SQLAreaStats bValue)
        {
            if (aValue == null && bValue == null)
            {
                return true;
            }
            if (aValue != null && bValue != null)
            {
                if (aValue.SGAValue == bValue.SGAValue &&
                    aValue.User == bValue.User &&
                    aValue.Database == bValue.Database
                    )
                {
                    return true;
                }
            }
            return false;
        }

        private static bool IsEqualForWorkload(ScannedSQLs aValue, ScannedSQLs bValue)
        {
            if (aValue == null && bValue == null)
            {
                return true;
            }
            if (aValue != null && bValue != null)
            {               
                return true;
            }
            return false;
        }

        /// <summary>
        /// Both sets and their CollectCriteria must be non-null, because their members are read
        /// without checks. The &amp;&amp; chain stops at the first mismatch, so the nested
        /// comparisons run only when every plain field already agrees.
        /// </summary>
        public static bool IsEqualForWorkload(Set seta, Set setb)
        {
            CollectCriteria a = seta.CollectCriteria;
            CollectCriteria b = setb.CollectCriteria;

            if (
                seta.SourceConnectionProfile == setb.SourceConnectionProfile &&
                seta.SourceParsingUser == setb.SourceParsingUser &&
                a.Source == b.Source &&
                a.Date == b.Date &&
                a.SQLSchema == b.SQLSchema &&
                a.Action == b.Action &&
                a.Module == b.Module &&
                a.Host == b.Host &&
                a.InstanceKey == b.InstanceKey &&
                a.InstanceValue == b.InstanceValue &&
                a.ProgramKey == b.ProgramKey &&
                a.ProgramValue == b.ProgramValue &&
                a.DBUserKey == b.DBUserKey &&
                a.DBUserValue == b.DBUserValue &&
                a.PADBKey == b.PADBKey && 
                a.PADBValue == b.PADBValue &&
                a.PAClientInfoKey == b.PAClientInfoKey &&
                a.PAClientInfoValue == b.PAClientInfoValue &&                            
                a.SQLDatabase == b.SQLDatabase &&
                IsEqualForWorkload(a.ProfilerSummary, b.ProfilerSummary) &&
                IsEqualForWorkload(a.ScannedSQLs, b.ScannedSQLs) &&
                IsEqualForWorkload(a.SQLAreaStats, b.SQLAreaStats)                
                )
            {
                return true;
            }
            return false;
        }
    }
}

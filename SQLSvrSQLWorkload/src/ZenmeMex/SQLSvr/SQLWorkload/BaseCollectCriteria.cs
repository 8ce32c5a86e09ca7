/*
 * Gathers collection criteria in public fields: key and value pairs for instance, program, user,
 * database, host and client info, plus snapshot fields, a date, snapshot IDs and links to a
 * profiler summary, area stats, scanned SQLs and scan options. The SQLProfile* and SQLAreaStats*
 * properties are read-only views that read through ProfilerSummary and SQLAreaStats. They change
 * whenever those fields are reassigned, and they return null, or SGAValue.None, while their source
 * is unset.
 */
using System;
using System.Collections.Generic;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
   public class BaseCollectCriteria
   {
      public string Action;
      public String Module;
      public String Host;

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
      /// <summary>
      /// Each SQLProfile* getter checks ProfilerSummary for null first, so callers need no guard;
      /// with no summary attached all three return null.
      /// </summary>
      public string SQLProfileDatabase
      {
         get
         {
            if (ProfilerSummary != null)
            {
               return ProfilerSummary.Database;
            }
            return null;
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
            return null;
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
            return null;
         }
      }
      public string SQLAreaStatsDataBase
      {
         get
         {
            if (SQLAreaStats != null)
            {
               return SQLAreaStats.Database;
            }
            return null;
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
            return null;
         }
      }

      /// <summary>
      /// Unlike the string views, this one falls back to SGAValue.None rather than null when no
      /// area stats are attached.
      /// </summary>
      public SGAValue SQLAreaStatsSGAValue
      {
         get
         {
            if (SQLAreaStats != null)
            {
               return SQLAreaStats.SGAValue;
            }

            return SGAValue.None;
         }
      }
      public DateTime Date;

      public string SoSSEInstanceValue;
      public string SOSSEMonitoredObjName;
      public string SOSSEDomainDesc;
      public DateTime SoSSECollectedDateValue;
      public DateTime SoSSESnapshotTimeValue;
      public string SoSSEDBValue;

      public List<SnapshotStat> SnapIDs;

      public SQLProfilerSummary ProfilerSummary;
      /// <summary>
      /// The field has the same name as its type; inside the getters above, SQLAreaStats.Database
      /// binds to this field's instance member.
      /// </summary>
      public SQLAreaStats SQLAreaStats;
      public ScannedSQLs ScannedSQLs;

      public ScanOptions ScanOptions;
   }
}

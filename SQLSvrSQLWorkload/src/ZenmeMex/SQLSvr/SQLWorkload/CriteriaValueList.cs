/*
 * Carries the values of one criteria selection for a set in public fields with no logic: profile,
 * trace object, schema, argument, database, instance, profiler and client fields, snapshot dates,
 * string-keyed group lookups and plain or key/value lists.
 */
using System;
using System.Collections.Generic;
using ZenmeMex.Common;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
   public class CriteriaValueList : UniqueID
   {
      public string SetID;
      public string ConnectionProfile;
      /// <summary>
      /// ID is an alias for SetID, so reading or writing either one touches the same string.
      /// </summary>
      public override String ID
      {
         get
         {
            return SetID;
         }
         set
         {
            SetID = value;
         }
      }
      public string TraceObjName;
      public string Schema;
      public string Argument;



      public string DataBase;
      public string Instance;

      public string SQLProDB;
      public string SQLProUser;
      public string SQLProAppName;

      public string PADB;
      public string PAUser;
      public string PAProgramKey;
      public string PAClientKey;
      // SOSSE
      public string SOSSEInstance;
      public DateTime SOSSECollectedDate;
      public DateTime SOSSESnapshotTime;
      public string SOSSEDatabase;

      public Dictionary<string, List<string>> FSOSSEGroups;

      public Dictionary<string, List<SnapshotStat>> FSOSSEDBSummarys;

      public Dictionary<string, List<string>> FSOSSEInstance;

      
      public DateTime Date;

      public List<string> Values;
      public List<KeyValueString> KeyValues;
   }
       

}

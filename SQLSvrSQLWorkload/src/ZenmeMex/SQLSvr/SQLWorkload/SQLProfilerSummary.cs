/*
 * A SnapshotStat list that also carries its trace type, trace object name and owner, database,
 * application and user.
 */
using System.Collections.Generic;
using ZenmeMex.SQLSvr.TraceReader;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
   public class SQLProfilerSummary : List<SnapshotStat>
   {
      public TraceType TraceType;
      public string TraceObjName;
      public string Database;
      public string ApplicationName;
      public string TraceObjOwner;
      public string User;
   }
}

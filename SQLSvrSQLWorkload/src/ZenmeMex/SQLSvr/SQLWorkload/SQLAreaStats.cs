/*
 * A SnapshotStat list that also carries its SGAValue, database and user.
 */
using System.Collections.Generic;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
   public class SQLAreaStats : List<SnapshotStat>
   {
      public SGAValue SGAValue;
      public string Database;
      public string User;
   }
}

using System.Collections.Generic;
using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
   /// <summary>
   /// Collection of workload SQLs, merged through Store with per-call rules for matches and misses.
   /// </summary>
   public class WorkloadSQLs : IListDictionary<WorkloadSQL>
   {
      /// <summary>
      /// An ImprovedSQL entry passes NotFound.Remove, so it behaves differently for absent items
      /// than the other actions. Other UIAction values, including None, are skipped silently.
      /// </summary>
      public void StoreByUIAction(WorkloadSQLs aSQL)
      {
         foreach (var tempSQL in aSQL)
         {
            switch (tempSQL.UIAction)
            {
               case Business.Common.UIAction.IgnoreSystem:
                 Store(tempSQL, Found.Once, NotFound.Keep);
                  break;
               case Business.Common.UIAction.IgnoreUser:
                 Store(tempSQL, Found.Once, NotFound.Keep);
                  break;
               case Business.Common.UIAction.IncludeIgnoredSQL:
                 // Only IncludeIgnoredSQL uses Found.TwoIgnores. The two ignore actions and
                 // ImprovedSQL share Found.Once.
                 Store(tempSQL, Found.TwoIgnores, NotFound.Keep);
                  break;
               case Business.Common.UIAction.ImprovedSQL:
                 Store(tempSQL, Found.Once, NotFound.Remove);
                  break;
            }
         }
      }

      /// <summary>
      /// Unlike StoreByUIAction, this stores every item with Found.Once and keeps misses, whatever
      /// its UIAction.
      /// </summary>
      public void AddRange(IEnumerable<WorkloadSQL> sqls)
      {
         foreach(var sql in sqls)
         {
            Store(sql, Found.Once, NotFound.Keep);
         }
      }
   }

}

using System.Collections.Generic;
using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
   /// <summary>
   /// Collection of workload SQLs, merged through Store with per-call rules for matches and misses.
   /// </summary>
   public class WorkloadSQLs : IListDictionary<WorkloadSQL>
   {
      /// <summary>True when a SQL with that ID is in the list (Analyze Impact).</summary>
      public bool HasCollectedSQL(string aID)
      {
         WorkloadSQL sql;
         return aID != null && TryGetValue(aID, out sql);
      }

      /// <summary>
      /// An ImprovedSQL entry passes NotFound.Ignore, so it behaves differently for absent items
      /// than the other actions. Other UIAction values, including None, are skipped silently.
      /// </summary>
      public void StoreByUIAction(WorkloadSQLs aSQL)
      {
         foreach (var tempSQL in aSQL)
         {
            switch (tempSQL.UIAction)
            {
               case Business.Common.UIAction.IgnoreSystem:
                 Store(tempSQL, Found.Update, NotFound.Add);
                  break;
               case Business.Common.UIAction.IgnoreUser:
                 Store(tempSQL, Found.Update, NotFound.Add);
                  break;
               case Business.Common.UIAction.IncludeIgnoredSQL:
                 // Only IncludeIgnoredSQL uses Found.Update. The two ignore actions and
                 // ImprovedSQL share Found.Update.
                 Store(tempSQL, Found.Update, NotFound.Add);
                  break;
               case Business.Common.UIAction.ImprovedSQL:
                 Store(tempSQL, Found.Update, NotFound.Ignore);
                  break;
            }
         }
      }

      /// <summary>
      /// Unlike StoreByUIAction, this stores every item with Found.Update and keeps misses, whatever
      /// its UIAction.
      /// </summary>
      public void AddRange(IEnumerable<WorkloadSQL> sqls)
      {
         foreach(var sql in sqls)
         {
            Store(sql, Found.Update, NotFound.Add);
         }
      }
   }

}

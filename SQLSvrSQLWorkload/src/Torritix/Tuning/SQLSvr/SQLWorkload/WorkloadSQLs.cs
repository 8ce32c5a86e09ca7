/*
 * A keyed collection of WorkloadSQL built on IListDictionary, with two ways to store a batch: by
 * each item's UIAction, or all with Found.Overwrite.
 */
using System.Collections.Generic;
using Torritix.Tuning.Common;

namespace Torritix.Tuning.SQLSvr.SQLWorkload
{
    public class WorkloadSQLs : IListDictionary<WorkloadSQL>
    {
        /// <summary>
        /// Stores New, Recommend and Ignore items with Found.Overwrite and Unchange items with
        /// Found.Overwrite_If_New_Value_Exist, and adds missing items in each case. Items with any
        /// other UIAction, such as None, are skipped, because the switch has no default.
        /// </summary>
        public void StoreByUIAction(WorkloadSQLs aSQL)
        {
            foreach (var xSQL in aSQL)
            {
                switch (xSQL.UIAction)
                {
                    case Business.Common.UIAction.New:
                        Store(xSQL, Found.Overwrite, NotFound.ADD);
                        break;
                    case Business.Common.UIAction.Recommend:
                        Store(xSQL, Found.Overwrite, NotFound.ADD);
                        break;
                    case Business.Common.UIAction.Unchange:
                        Store(xSQL, Found.Overwrite_If_New_Value_Exist, NotFound.ADD);
                        break;
                    case Business.Common.UIAction.Ignore:
                        Store(xSQL, Found.Overwrite, NotFound.ADD);
                        break;

                }
            }
        }

        /// <summary>
        /// Stores every item with Found.Overwrite and NotFound.ADD whatever its UIAction, unlike
        /// StoreByUIAction, which treats Unchange differently and skips other actions.
        /// </summary>
        public void AddRange(IEnumerable<WorkloadSQL> sqls)
        {
            foreach (WorkloadSQL sql in sqls)
            {
                Store(sql, Found.Overwrite, NotFound.ADD);
            }
        }
    }
}

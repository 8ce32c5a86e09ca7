/*
 * Exports a shared MEF part, under the contract name "PlanCache" and the type
 * FindSQLBaseStatUtilProxy, whose StatisticsUtil returns the single static
 * FindSQLPlanCacheStatUtil instance.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    [Export("PlanCache", typeof(FindSQLBaseStatUtilProxy))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class FindSQLPlanCacheStatUtilProxy : FindSQLBaseStatUtilProxy
    {
        public override IFindSQLBaseStatUtil StatisticsUtil
        {
            get
            {
                return FindSQLPlanCacheStatUtil.Instance;
            }
        }
    }
}

using System.ComponentModel.Composition;
using Torritix.Tuning.Preferences;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL
{
    /// <summary>
    /// Exports the plan cache statistics util
    /// </summary>
    [Export("PlanCache", typeof(FindSQLBaseStatUtilProxy))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class FindSQLPlanCacheStatUtilProxy : FindSQLBaseStatUtilProxy
    {
        /// <summary>
        /// Get the IFindSQLBaseStatUtil singleton
        /// </summary>
        public override IFindSQLBaseStatUtil StatisticsUtil
        {
            // Always hands back the one shared FindSQLPlanCacheStatUtil instance, matching the
            // Shared creation policy on the export.
            get
            {
                return FindSQLPlanCacheStatUtil.Instance;
            }
        }
    }
}

/*
 * Registers under the contract name "SQLProfiler" as a shared FindSQLBaseStatUtilProxy, whose
 * StatisticsUtil hands out the single profiler statistics instance.
 */
using System.ComponentModel.Composition;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export("SQLProfiler", typeof(FindSQLBaseStatUtilProxy))]
    public class FindSQLSQLProfilerStatUtilProxy : FindSQLBaseStatUtilProxy
    {
        #region public property

        public override IFindSQLBaseStatUtil StatisticsUtil
        {
            get
            {

                return FindSQLSQLProfilerStatUtil.Instance;
            }
        }

        #endregion
    }
}

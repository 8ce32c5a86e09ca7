/*
 * Registers a shared proxy under the MEF contract name "SQLProfiler"; its StatisticsUtil returns
 * the single FindSQLSQLProfilerStatUtil instance.
 */
using System.ComponentModel.Composition;

namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    [Export("SQLProfiler", typeof(FindSQLBaseStatUtilProxy))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class FindSQLSQLProfilerStatUtilProxy : FindSQLBaseStatUtilProxy
    {
        public override IFindSQLBaseStatUtil StatisticsUtil
        {
            get { return FindSQLSQLProfilerStatUtil.Instance; }
        }
    }
}

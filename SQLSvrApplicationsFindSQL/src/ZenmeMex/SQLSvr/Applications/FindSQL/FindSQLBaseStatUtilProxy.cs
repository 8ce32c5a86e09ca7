/*
 * Abstract base that hands out one IFindSQLBaseStatUtil through StatisticsUtil, which each
 * subclass supplies.
 */
using System.ComponentModel.Composition;
using ZenmeMex.SQLSvr.Business.Common.SQLWorkload;

namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    public abstract class FindSQLBaseStatUtilProxy
    {
        public abstract IFindSQLBaseStatUtil StatisticsUtil
        {
            get;
        }

        protected FindSQLBaseStatUtilProxy()
        {
        }
    }
}

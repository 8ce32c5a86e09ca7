/*
 * Reuses the chart tooltip model unchanged under its own type name, adding no members of its own.
 */
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using System.Waf.Applications;
using ZenmeMex.SQLSvr.Business.Common.SQLWorkload;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    public class RecommendSQLDataModel : ChartTooltipDataModel
    {
        public RecommendSQLDataModel()
            : base()
        {

        }
    }
}

/*
 * Derives from ChartTooltipDataModel and adds no members, so it behaves as that base type under
 * its own name.
 */
using System.Waf.Applications;
using Torritix.Tuning.SQLSvr.Domain.Common;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels {
    public class RecommendSQLDataModel : ChartTooltipDataModel {
        public RecommendSQLDataModel() {
        }
    }
}

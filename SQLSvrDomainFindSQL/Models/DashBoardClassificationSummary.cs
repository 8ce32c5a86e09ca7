// Written from 012's callers (Find SQL's own domain): only the members they use.
using System.Collections.Generic;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>The dashboard's classification chart: the count of classified SQL, each type's share and the filter last used.</summary>
    public class DashBoardClassificationSummary
    {
        public int NumOfTotalSQL { get; set; }
        /// <summary>Each classification type's share of the SQL.</summary>
        public Dictionary<TClassificationType, double> DictSQLCountByClassification { get; set; } = new Dictionary<TClassificationType, double>();
        public List<ClassificationFilterSettings> HistorySettings { get; set; } = new List<ClassificationFilterSettings>();
    }
}

// Written from 012's callers (Find SQL's own domain): only the members they use.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>The dashboard's saved state for a search: group/row expansion and the recommended points.</summary>
    public class DashboardSearchSummary
    {
        public Dictionary<DashboardGroupType, DashboardGroupOptionSetting> DashboardGroupOptionDict { get; set; } = new Dictionary<DashboardGroupType, DashboardGroupOptionSetting>();
        public Dictionary<SummaryPage, Dictionary<string, ObservableCollection<RecommendPointItem>>> RecommendPointDict { get; set; } = new Dictionary<SummaryPage, Dictionary<string, ObservableCollection<RecommendPointItem>>>();
    }
}

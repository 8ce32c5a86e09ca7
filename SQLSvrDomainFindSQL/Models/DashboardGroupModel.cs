// Written from 012's callers (Find SQL's own domain): only the members they use.
using System.Collections.ObjectModel;

namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A group of the dashboard (its key, whether it is open) and its rows.</summary>
    public class DashboardGroupModel
    {
        public DashboardGroupType GroupKey { get; set; }
        public bool IsExpanded { get; set; } = true;
        public ObservableCollection<DashboardRowModel> RowSources { get; set; } = new ObservableCollection<DashboardRowModel>();
    }
}

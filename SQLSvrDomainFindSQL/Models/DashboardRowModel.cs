// Written from 012's callers (Find SQL's own domain): only the members they use.
namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A row of a dashboard group: its key (what it charts) and whether it is open.</summary>
    public class DashboardRowModel
    {
        public object RowKey { get; set; }
        public bool IsExpanded { get; set; } = true;
    }
}

// Written from 012's callers (Find SQL's own domain): only the members they use.
namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    public class DashboardRowOptionSetting
    {
        public bool IsRowExpand { get; set; }
    }
}

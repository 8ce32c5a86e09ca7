// Written from 012's callers (Find SQL's own domain): only the members they use.
using System.Collections.Generic;

namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    public class DashboardGroupOptionSetting
    {
        public bool IsGroupExpand { get; set; }
        public Dictionary<string, DashboardRowOptionSetting> RowOptionSettingDict { get; set; } = new Dictionary<string, DashboardRowOptionSetting>();
    }
}

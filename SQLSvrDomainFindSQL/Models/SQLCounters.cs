// Written from 012's callers (Find SQL's own domain): only the members they use.
namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>How many statements a search collected.</summary>
    public class SQLCounters
    {
        public int ALL { get; set; }
    }
}

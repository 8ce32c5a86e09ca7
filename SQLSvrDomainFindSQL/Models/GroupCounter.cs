// Written from 012's callers (Find SQL's own domain): only the members they use.
namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>What the engine counts on a server: how many searches it holds.</summary>
    public class GroupCounter
    {
        public int SearchTimes { get; set; }
    }
}

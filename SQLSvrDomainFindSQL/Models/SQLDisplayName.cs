// Written from 012's callers (Find SQL's own domain): only the members they use.
namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>The name a statement's batch is shown under (the grid binds its DisplayName).</summary>
    public class SQLDisplayName
    {
        public string DisplayName { get; set; }
        public override string ToString() => DisplayName;
    }
}

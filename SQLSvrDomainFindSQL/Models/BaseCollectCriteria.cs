// Written from 012's callers (Find SQL's own domain): only the members they use.
namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>What a new search collects; each source adds its own criteria.</summary>
    public abstract class BaseCollectCriteria
    {
        public string SetName { get; set; }
    }
}

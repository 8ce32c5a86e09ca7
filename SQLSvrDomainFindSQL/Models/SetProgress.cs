// Written from 012's callers (Find SQL's own domain): only the members they use.
namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>How far the engine is with a search: the percent done and the stage it is in.</summary>
    public class SetProgress
    {
        public int Percent { get; set; }
        public string Stage { get; set; }
    }
}

// Written from 012's callers (Find SQL's own domain): only the members they use.
using ZenmeMex.Common.Foundation;

namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>What every search has: its ID, its name (and the name kept while it is being renamed) and its server's connection profile.</summary>
    public abstract class BaseSet : BaseUniqueID
    {
        public string SetName { get; set; }
        public string BackUpSetName { get; set; }
        public string SourceConnectioonProfile { get; set; }
    }
}

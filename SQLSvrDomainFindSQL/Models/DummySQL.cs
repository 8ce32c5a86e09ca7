// Written from 012's callers (Find SQL's own domain): only the members they use.
namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A row made up for a chart, carrying only statistics.</summary>
    public class DummySQL : BaseSQL
    {
    }
}

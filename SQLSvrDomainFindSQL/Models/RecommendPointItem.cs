// Written from 012's callers (Find SQL's own domain): only the members they use.
namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A point the engine recommends on a top-N chart: up to which statement (its position), covering how
    /// many statements and what share of the statistic.</summary>
    public class RecommendPointItem
    {
        public int SQLID { get; set; }
        public int TotalSQL { get; set; }
        public float TotalPercent { get; set; }
    }
}

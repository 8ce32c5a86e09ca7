// SourceType: the values Find SQL's code (012) names; written from its callers. Its name is also the contract
// under which each source's statistics utility is exported (PlanCache, SQLProfiler).
namespace ZenmeMex.SQLSvr.Domain.FindSQL
{
    public enum SourceType
    {
        None,
        Local,
        PerformanceSet,
        PlanCache,
        SQLProfiler
    }
}

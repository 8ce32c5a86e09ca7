/*
 * Lists summary outcomes numbered from None as 0 to JustCostOnlyOrInvalid as 3.
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public enum ImpactSummaryOutcome
    {
        None,

        NoImpact,

        HasStructureChange,

        JustCostOnlyOrInvalid
    }
}

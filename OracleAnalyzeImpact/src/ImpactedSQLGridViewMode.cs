/*
 * Lists grid modes; CostOnly is 1 here but 2 in ImpactSQLOutcome, so a numeric cast between the
 * two enums gives mismatched names.
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public enum ImpactedSQLGridViewMode
    {
        None,

        CostOnly,

        Summary,
        Normal,
    }
}

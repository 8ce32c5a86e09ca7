/*
 * Lists SQL outcomes numbered from None as 0 to Invalid as 3, so CostOnly is 2 here.
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public enum ImpactSQLOutcome
    {
        None,

        Normal,
        
        CostOnly,

        Invalid
    }
}

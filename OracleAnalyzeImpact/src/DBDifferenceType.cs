/*
 * Lists None, Before and After as 0, 1 and 2; these names differ from the "Old" and "New" strings.
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public enum DBDifferenceType
    {
        None,

        Before,

        After
    }
}

/*
 * Lists eight load and update kinds, numbered from None as 0 through Revalidate as 7.
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public enum Datatype
    {
        None,

        LoadCollectCriteria,

        LoadSQLs,

        LoadAnalyzeCriteria,

        LoadLogs,

        LoadRollbacks,

        UpdateRecentSortingDate,

        Revalidate
    }
}

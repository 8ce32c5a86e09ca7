/*
 * Four grid kinds; SummaryGrid comes first and is the default.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    public enum SQLGridType
    {
        SummaryGrid, DetailGrid, StatisticGrid,SQLClassificationGrid
    }
}

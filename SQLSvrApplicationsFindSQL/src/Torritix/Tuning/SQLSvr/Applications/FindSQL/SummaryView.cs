/*
 * Two summary display modes; SummaryChart is the default value, zero.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    public enum SummaryView
    {
        SummaryChart, ComparedChart
    }
}

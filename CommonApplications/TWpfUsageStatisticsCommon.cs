/*
 * An empty public class with no members, so it holds no data and does nothing.
 */
namespace ZenmeMex.Common.Applications
{
    public class TWpfUsageStatisticsCommon
    {
    }
}

/*
 * Delegate recording usage statistics for a command and its message.
 */
namespace Torritix.Tuning.Common.Business
{
    public delegate void TUsageStatisticsCollection(object aCommand, object aMessage);
}

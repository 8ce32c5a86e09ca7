/*
 * Delegate returning an int queue value for a command and its context.
 */
namespace Torritix.Tuning.Common.Business
{
    public delegate int TGetDispatcherQueue(object aCommand, object aContext);
}

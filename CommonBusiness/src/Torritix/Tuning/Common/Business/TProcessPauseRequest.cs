/*
 * Delegate handling a pause request for a command, message and dispatcher list.
 */
namespace Torritix.Tuning.Common.Business
{
    public delegate void TProcessPauseRequest(object aCommand, object aMessage, object aDispatcherList);
}

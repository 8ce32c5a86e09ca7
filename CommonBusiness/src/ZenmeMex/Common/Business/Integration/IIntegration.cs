/*
 * Declares a handler that says which commands it supports and then processes them.
 */
namespace ZenmeMex.Common.Business.Integration
{
    public interface IIntegration
    {
        bool IsSupportedCommand(object aCommand);
        object IntegrateProcess(object aCommand, object aMessage);
    }
}

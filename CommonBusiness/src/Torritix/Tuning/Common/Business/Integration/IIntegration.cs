/*
 * Lets a handler report whether it supports a command, and then process that command with a
 * message.
 */
using System;
using Torritix.Tuning.Common.Business;

namespace Torritix.Tuning.Common.Business.Integration
{
    public interface IIntegration
    {
        bool IsSupportedCommand(Object aCommand);
        Object IntegrateProcess(Object aCommand, Object aMessage);
    }    
}

using System;
using System.Collections.Generic;
using Torritix.Tuning.Common.Business.DebugLog;

namespace Torritix.Tuning.Common.Business.Integration
{
    /// <summary>
    /// Process-wide registry of back-end integrations; commands are routed to every registered
    /// integration that reports support for them.
    /// </summary>
    public class IntegrationService
    {
        private static readonly IntegrationService FInstance = new IntegrationService();

        private IntegrationService() { }

        public static IntegrationService Instance
        {
            get { return FInstance; }
        }

        /// <summary>
        /// Holds integrations in registration order, which is the order Integrate asks them;
        /// duplicates are not rejected, so registering one twice makes it handle a command twice.
        /// </summary>
        private List<IIntegration> FIntegrationList = new List<IIntegration>();

        /// <summary>
        /// Register an integration system to tuning.
        /// </summary>
        /// <param name="aIntegration">An implementation of the IIntegration interface.</param>
        public void RegisterIntergration(IIntegration aIntegration)
        {
            // A null entry would make Integrate fail on every later command, so it is rejected
            // here.
            if (aIntegration == null)
            {
                throw new ArgumentNullException(rcCommonBusiness.RegisterIntergrationException);
            }
            FIntegrationList.Add(aIntegration);
        }

        /// <summary>
        /// Perform integration operation with a specific back end system.
        /// </summary>
        /// <param name="aCommand">The command to perform</param>
        /// <param name="aMessage">The message object to use</param>
        /// <returns>An object that is related to the operation. User should know what kind of 
        /// object it is, and do further convert on it</returns>
        public object Integrate(object aCommand, object aMessage)
        {
            object result = null;
            // ExitMethod in the finally block pairs with this call even when an integration
            // throws.
            TBaseLogMessage.EnterMethod(LogCategory.Integration, "IntegrationService.Integrate");

            try
            {
                TBaseLogMessage.SendLog(LogCategory.Integration, "Command is " + aCommand);
                TBaseLogMessage.SendLog(LogCategory.Integration, "Message is " + aMessage);
                int count = 0;
                // Every supporting integration runs, not just the first; when several match, the
                // result is the one from the last match, and null when none match.
                foreach (IIntegration item in FIntegrationList)
                {
                    if (item.IsSupportedCommand(aCommand))
                    {
                        TBaseLogMessage.SendLog(LogCategory.Integration, "Handle command by " + item.GetType().FullName);
                        result = item.IntegrateProcess(aCommand, aMessage);
                        // The count is never read after the loop.
                        count++;
                    }
                }

            }
            finally
            {
                TBaseLogMessage.ExitMethod(LogCategory.Integration, "IntegrationService.Integrate");
            }
            return result;
        }
    }
}

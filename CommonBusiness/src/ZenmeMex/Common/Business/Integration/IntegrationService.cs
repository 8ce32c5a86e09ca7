/*
 * Routes a command and its message to every registered handler that accepts that command, through
 * one shared instance. Handlers are added with RegisterIntergration, and Integrate asks each of
 * them in registration order. Every handler that accepts the command runs, and only the last
 * result is returned.
 */
using ZenmeMex.Common.Business.DebugLog;
using System;
using System.Collections.Generic;

namespace ZenmeMex.Common.Business.Integration
{
    public class IntegrationService
    {
        private static readonly IntegrationService
            FInstance = new IntegrationService();

        /// <summary>
        /// Kept in registration order with no duplicate check, so a handler registered twice runs
        /// twice for each matching command.
        /// </summary>
        private List<IIntegration> FIntegrationList = new List<IIntegration>();

        private IntegrationService() { }

        public static IntegrationService Instance
        {
            get { return FInstance; }
        }

        /// <summary>
        /// Null is rejected here, so the loop in Integrate can call members on every entry without
        /// a null check.
        /// </summary>
        public void RegisterIntergration(IIntegration aIntegration)
        {
            if (aIntegration == null)
            {
                throw new ArgumentNullException(rcCommonBusiness.RegisterIntergrationException);
            }
            FIntegrationList.Add(aIntegration);
        }

        /// <summary>
        /// Returns null when no handler accepts aCommand. When several accept it, each one runs and
        /// each later result overwrites the earlier one. Exit logging runs in finally even if a
        /// handler throws, and the exception still reaches the caller.
        /// </summary>
        public object Integrate(object aCommand, object aMessage)
        {
            object result = null;

            TBaseLogMessage.EnterMethod(LogCategory.Integration, "IntegrationService.Integrate");

            try
            {
                TBaseLogMessage.SendLog(LogCategory.Integration, "Command is " + aCommand);
                TBaseLogMessage.SendLog(LogCategory.Integration, "Message is " + aMessage);

                int vResult = 0;
                foreach (IIntegration vIntegration in FIntegrationList)
                {
                    if (vIntegration.IsSupportedCommand(aCommand))
                    {
                        TBaseLogMessage.SendLog(LogCategory.Integration, "Handle command by " + vIntegration.GetType().FullName);

                        result = vIntegration.IntegrateProcess(aCommand, aMessage);
                        vResult++;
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

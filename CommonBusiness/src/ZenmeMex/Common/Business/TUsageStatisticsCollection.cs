using System;

namespace ZenmeMex.Common.Business
{
    // TSQLTuningCOMServer

    /// <summary>Action list that need to record to the usage statistics collection.</summary>
    /// <param name="aCommand">The command sent by OOP application.</param>
    /// <param name="aMessage">The parameter to the command.</param>
    public delegate void TUsageStatisticsCollection(object aCommand, object aMessage);
}

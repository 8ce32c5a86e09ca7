using System;

namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// This delegate is called when there is a DependEngineProfile event.
    /// </summary>
    /// <param name="aList">The array value will dependent on the Action, for others it is the sid of the Profiles</param>
    public delegate bool TDispatcherOraProfileCheckDelegate(string[] aList);
}

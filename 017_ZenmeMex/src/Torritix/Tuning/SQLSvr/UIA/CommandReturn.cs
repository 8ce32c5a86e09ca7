using Torritix.Tuning.Common;
using Torritix.Tuning.SQLSvr.Common;
using System.Security.Authentication;
using Torritix.Tuning.SQLSvr.Business.Common;

namespace Torritix.Tuning.SQLSvr.UIA
{
    /// <summary>
    /// command return type.
    /// </summary>
    public class CommandReturn : BaseCommandReturn<UIACommand>
    {
        /// <summary>
        /// Passes the UIA command, return type and argument to the shared base return type.
        /// </summary>
        public CommandReturn(UIACommand aCommand, ReturnType aType, object aArgument)
            : base(aCommand, aType, aArgument) { }
    }
}

/*
 * Specializes the generic command-return base for UIACommand, passing the command, return type and
 * argument object straight to the base constructor with no added logic.
 */
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Common;
using System.Security.Authentication;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.UIA;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// command return type.
    /// </summary>
    public class CommandReturn : BaseCommandReturn<UIACommand>
    {
        public CommandReturn(UIACommand aCommand, ReturnType aType, object aArgument)
            : base(aCommand, aType, aArgument) { }
    }
}

/*
 * Binds the generic BaseCommandReturn to AIMCommand, passing the command, return type and argument
 * to the base constructor unchanged.
 */
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.Oracle.Common;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class CommandReturn : BaseCommandReturn<AIMCommand>
    {
        public CommandReturn(AIMCommand aCommand, ReturnType aType, object aArgument)
            : base(aCommand, aType, aArgument)
        {
        }
    }
}

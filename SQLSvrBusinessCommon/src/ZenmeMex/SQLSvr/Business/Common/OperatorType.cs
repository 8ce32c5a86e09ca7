// ZenmeMex.SQLSvr.Business.Common.OperatorType (written from its callers in 012): the kinds of a filter condition's
// operand.
namespace ZenmeMex.SQLSvr.Business.Common
{
    public enum OperatorType
    {
        Value
    }
}

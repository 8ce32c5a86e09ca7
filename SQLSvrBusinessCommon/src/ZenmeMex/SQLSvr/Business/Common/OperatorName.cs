// ZenmeMex.SQLSvr.Business.Common.OperatorName (written from its callers in 012): the operators of a filter condition.
namespace ZenmeMex.SQLSvr.Business.Common
{
    public enum OperatorName
    {
        Like,
        IS
    }
}

// ZenmeMex.SQLSvr.Business.Common.SSCommonUtil (the program's own, written from its callers in 012): the texts of a
// filter condition's operator and operand kind, as the filter control shows and stores them.
namespace ZenmeMex.SQLSvr.Business.Common
{
    public static class SSCommonUtil
    {
        public static string OperatorNameToString(OperatorName aName) => aName.ToString();

        public static string OperatorTypeToString(OperatorType aType) => aType.ToString();
    }
}

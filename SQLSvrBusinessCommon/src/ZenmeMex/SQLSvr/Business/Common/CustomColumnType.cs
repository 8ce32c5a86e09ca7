/*
 * Lists the kinds of custom column, with None as the zero default.
 */
namespace ZenmeMex.SQLSvr.Business.Common
{
    public enum CustomColumnType
    {
        None = 0,

        EmptyName,
        CustomDefine

    }
}

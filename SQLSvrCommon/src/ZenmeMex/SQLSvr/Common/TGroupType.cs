/*
 * Group kinds; NotAssigned, value 0, is the default for unset fields.
 */
using System.Windows.Forms;

namespace ZenmeMex.SQLSvr.Common
{
    public enum TGroupType
    {
        NotAssigned,
        Scanner,
        Inspector,
    }
}

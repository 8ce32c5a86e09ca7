/*
 * Sort direction for a column, with None as the zero default.
 */
using System.Windows.Forms;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.SQLSvr.Domain.Common;
namespace Torritix.Tuning.SQLSvr.Common
{
    public enum TColumnOrder
    {
        None,
        Asc,
        Desc
    }
}

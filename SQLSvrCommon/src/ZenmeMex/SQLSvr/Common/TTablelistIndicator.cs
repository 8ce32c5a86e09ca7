/*
 * Flags marking whether a table list's SQL or connection changed; the values combine by bit.
 */
using System;
using System.Windows.Forms;

using ZenmeMex.Common.Business;

namespace ZenmeMex.SQLSvr.Common
{
    [Flags]
    public enum TTablelistIndicator : uint
    {
        None = 0,
        NoModified = 1,
        SQLModified = 2,
        ConnModified = 4,
    }
}

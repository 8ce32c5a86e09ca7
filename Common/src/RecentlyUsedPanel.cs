/*
 * Delegate signatures for the recently-used panel. The click and delete handlers share
 * RecentItemClickedEventArgs, and the rename handler passes the new name with an object.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;

namespace ZenmeMex.Common
{
    public delegate void RecentItemClickedEventHandler(object sender, RecentItemClickedEventArgs e);

    public delegate void RecentItemDeleteEventHandler(object sender, RecentItemClickedEventArgs e);

    public delegate void RecentItemModifyNameHandler(string aNewName, object aSet);

    public delegate void RequestChildListEventHandler(object sender, RequestChildListArgs e);
}

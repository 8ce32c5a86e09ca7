// Stand-in for DevExpress.XtraEditors.Controls.QueryResultValueEventHandler (DevExpress, not served).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);
}

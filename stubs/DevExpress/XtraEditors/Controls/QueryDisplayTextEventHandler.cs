// Stand-in for DevExpress.XtraEditors.Controls.QueryDisplayTextEventHandler (DevExpress, not served).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void QueryDisplayTextEventHandler(object sender, QueryDisplayTextEventArgs e);
}

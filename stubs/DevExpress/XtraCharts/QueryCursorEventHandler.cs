// Stand-in for DevExpress.XtraCharts.QueryCursorEventHandler (DevExpress, not served).
namespace DevExpress.XtraCharts
{
    public delegate void QueryCursorEventHandler(object sender, QueryCursorEventArgs e);
}

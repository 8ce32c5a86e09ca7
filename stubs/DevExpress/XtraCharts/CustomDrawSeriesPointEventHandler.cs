// Stand-in for DevExpress.XtraCharts.CustomDrawSeriesPointEventHandler (DevExpress, not served).
namespace DevExpress.XtraCharts
{
    public delegate void CustomDrawSeriesPointEventHandler(object sender, CustomDrawSeriesPointEventArgs e);
}

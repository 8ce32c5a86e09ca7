// Stand-in for DevExpress.XtraCharts.CustomDrawSeriesEventHandler (DevExpress, not served).
namespace DevExpress.XtraCharts
{
    public delegate void CustomDrawSeriesEventHandler(object sender, CustomDrawSeriesEventArgs e);
}

// Stand-in for DevExpress.XtraCharts.CustomDrawAxisLabelEventHandler (DevExpress, not served).
namespace DevExpress.XtraCharts
{
    public delegate void CustomDrawAxisLabelEventHandler(object sender, CustomDrawAxisLabelEventArgs e);
}

// Stand-in for DevExpress.XtraCharts.CustomPaintEventHandler (DevExpress, not served).
namespace DevExpress.XtraCharts
{
    public delegate void CustomPaintEventHandler(object sender, CustomPaintEventArgs e);
}

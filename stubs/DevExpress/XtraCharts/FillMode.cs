// Stand-in for DevExpress.XtraCharts.FillMode (DevExpress, not served).
namespace DevExpress.XtraCharts
{
    public enum FillMode { Empty, Solid, Gradient, Hatch }
}

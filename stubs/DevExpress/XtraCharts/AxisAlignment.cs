// Stand-in for DevExpress.XtraCharts.AxisAlignment (DevExpress, not served): where an axis is drawn.
namespace DevExpress.XtraCharts
{
    public enum AxisAlignment { Near, Far, Zero }
}

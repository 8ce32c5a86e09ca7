// Stand-in for DevExpress.XtraCharts.AxisX (DevExpress, not served): the primary argument axis of an XY diagram.
namespace DevExpress.XtraCharts
{
    public class AxisX : AxisXBase
    {
        public AxisX() : base("Primary AxisX") { }
    }
}

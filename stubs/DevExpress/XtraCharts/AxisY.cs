// Stand-in for DevExpress.XtraCharts.AxisY (DevExpress, not served): the primary value axis of an XY diagram.
namespace DevExpress.XtraCharts
{
    public class AxisY : AxisYBase
    {
        public AxisY() : base("Primary AxisY") { }
        protected AxisY(string name) : base(name) { }
    }
}

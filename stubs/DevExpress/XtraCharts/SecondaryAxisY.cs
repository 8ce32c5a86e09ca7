// Stand-in for DevExpress.XtraCharts.SecondaryAxisY (DevExpress, not served): a further value axis series may use.
namespace DevExpress.XtraCharts
{
    public class SecondaryAxisY : AxisYBase
    {
        public SecondaryAxisY() : this(string.Empty) { }
        public SecondaryAxisY(string name) : base(name) { }
    }
}

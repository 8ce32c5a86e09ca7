// Stand-in for DevExpress.XtraCharts.SecondaryAxisY (DevExpress, not served): a further value axis series may use (a
// value axis too: the charts read a series' axis as AxisY whichever it is).
namespace DevExpress.XtraCharts
{
    public class SecondaryAxisY : AxisY
    {
        public SecondaryAxisY() : this(string.Empty) { }
        public SecondaryAxisY(string name) : base(name) { }
    }
}

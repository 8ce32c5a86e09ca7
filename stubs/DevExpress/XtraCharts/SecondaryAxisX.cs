// Stand-in for DevExpress.XtraCharts.SecondaryAxisX (DevExpress, not served): a further argument axis series may use by
// name.
namespace DevExpress.XtraCharts
{
    public class SecondaryAxisX : AxisXBase
    {
        public SecondaryAxisX() : this(string.Empty) { }
        public SecondaryAxisX(string name) : base(name) { }
    }
}

// Stand-in for DevExpress.XtraCharts.AxisXBase (DevExpress, not served): an argument axis.
namespace DevExpress.XtraCharts
{
    public abstract class AxisXBase : AxisBase
    {
        protected AxisXBase(string name) : base(name) { }
    }
}

// Stand-in for DevExpress.XtraCharts.AxisYBase (DevExpress, not served): a value axis; Logarithmic draws values on a
// logarithmic scale of LogarithmicBase.
namespace DevExpress.XtraCharts
{
    public abstract class AxisYBase : AxisBase
    {
        protected AxisYBase(string name) : base(name) { }

        public bool Logarithmic { get; set; }
        public double LogarithmicBase { get; set; } = 10;
    }
}

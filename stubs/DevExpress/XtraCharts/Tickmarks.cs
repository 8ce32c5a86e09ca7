// Stand-in for DevExpress.XtraCharts.Tickmarks (DevExpress, not served): the tick marks of an axis.
namespace DevExpress.XtraCharts
{
    public class Tickmarks
    {
        public bool MinorVisible { get; set; } = true;
    }
}

// Stand-in for DevExpress.XtraCharts.StackedBarSeriesView (DevExpress, not served): bars of several series stacked.
namespace DevExpress.XtraCharts
{
    public class StackedBarSeriesView : BarSeriesView
    {
        internal override ViewType Kind { get { return ViewType.StackedBar; } }
    }
}

// Stand-in for DevExpress.XtraCharts.PieSeriesView (DevExpress, not served): a pie of the series' points.
namespace DevExpress.XtraCharts
{
    public class PieSeriesView : SeriesViewBase
    {
        internal override ViewType Kind { get { return ViewType.Pie; } }
    }
}

// Stand-in for DevExpress.XtraCharts.LineSeriesView (DevExpress, not served): a line through the points.
namespace DevExpress.XtraCharts
{
    public class LineSeriesView : XYDiagramSeriesViewBase
    {
        internal override ViewType Kind { get { return ViewType.Line; } }
    }
}

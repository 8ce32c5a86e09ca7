// Stand-in for DevExpress.XtraCharts.ChartHitInfo (DevExpress, not served): what lies at a point of a chart as last
// drawn: a series point, an axis label, a title, the legend or the diagram.
namespace DevExpress.XtraCharts
{
    public class ChartHitInfo
    {
        public Series Series { get; internal set; }
        public SeriesPoint SeriesPoint { get; internal set; }
        public AxisBase Axis { get; internal set; }
        public AxisLabelItem AxisLabelItem { get; internal set; }
        public ChartTitle ChartTitle { get; internal set; }
        public Diagram Diagram { get; internal set; }
        public bool InLegend { get; internal set; }

        public bool InSeries { get { return Series != null; } }
        public bool InAxis { get { return Axis != null; } }
        public bool InChartTitle { get { return ChartTitle != null; } }
        public bool InDiagram { get { return Diagram != null; } }
    }
}

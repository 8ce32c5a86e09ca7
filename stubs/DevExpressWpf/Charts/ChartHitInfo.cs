// Stand-in for DevExpress.Xpf.Charts.ChartHitInfo: what lies under a point of the chart.
namespace DevExpress.Xpf.Charts
{
    public class ChartHitInfo
    {
        public bool InDiagram { get; set; }
        public bool InSeries { get { return SeriesPoint != null; } }
        public SeriesPoint SeriesPoint { get; set; }
        public bool InConstantLine { get { return ConstantLine != null; } }
        public ConstantLine ConstantLine { get; set; }
    }
}

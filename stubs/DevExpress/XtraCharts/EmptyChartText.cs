// Stand-in for DevExpress.XtraCharts.EmptyChartText (DevExpress, not served): the text a chart shows when no series
// has points.
namespace DevExpress.XtraCharts
{
    public class EmptyChartText
    {
        public string Text { get; set; } = string.Empty;
    }
}

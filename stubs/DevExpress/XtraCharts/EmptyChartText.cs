// Stand-in for DevExpress.XtraCharts.EmptyChartText (DevExpress, not served): the text a chart shows when no series
// has points.
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class EmptyChartText
    {
        public string Text { get; set; } = string.Empty;
        public Font Font { get; set; }
        public Color TextColor { get; set; } = Color.Gray;
    }
}

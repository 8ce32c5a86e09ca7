// Stand-in for DevExpress.XtraCharts.ChartTitle (DevExpress, not served): a title drawn above the chart, Indent pixels
// from its neighbours.
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class ChartTitle : MultilineTitle
    {
        public int Indent { get; set; } = 5;
        public StringAlignment Alignment { get; set; } = StringAlignment.Center;
    }
}

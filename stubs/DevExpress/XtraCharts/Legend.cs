// Stand-in for DevExpress.XtraCharts.Legend (DevExpress, not served): the legend drawn at the chart's right.
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class Legend
    {
        public bool Visible { get; set; } = true;
        public Font Font { get; set; }
        public Color TextColor { get; set; } = Color.Black;
    }
}

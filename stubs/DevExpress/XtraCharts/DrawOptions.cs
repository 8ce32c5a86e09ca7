// Stand-in for DevExpress.XtraCharts.DrawOptions (DevExpress, not served): how one point is about to be drawn.
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class DrawOptions
    {
        public Color Color { get; set; }
        public BorderBase Border { get; } = new BorderBase();
    }
}

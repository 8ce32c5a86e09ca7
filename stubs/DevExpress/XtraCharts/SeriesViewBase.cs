// Stand-in for DevExpress.XtraCharts.SeriesViewBase (DevExpress, not served): how a series is drawn; its colour (empty:
// the palette's).
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public abstract class SeriesViewBase
    {
        public Color Color { get; set; }
        internal abstract ViewType Kind { get; }
    }
}

// Stand-in for DevExpress.XtraCharts.SeriesLabelBase (DevExpress, not served): the labels drawn at a series' points.
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class SeriesLabelBase
    {
        public bool Visible { get; set; } = true;
        public BorderBase Border { get; } = new BorderBase();
        public Color BackColor { get; set; }
        public Color TextColor { get; set; } = Color.Black;
        public Font Font { get; set; }
    }
}

// Stand-in for DevExpress.XtraCharts.Title (DevExpress, not served): a chart title.
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class Title
    {
        public string Text { get; set; } = string.Empty;
        public Font Font { get; set; }
        public Color TextColor { get; set; } = Color.Black;
        public bool Visible { get; set; } = true;
    }
}

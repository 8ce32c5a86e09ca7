// Stand-in for DevExpress.XtraCharts.BorderBase (DevExpress, not served): a border.
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class BorderBase
    {
        public bool Visible { get; set; } = true;
        public Color Color { get; set; }
        public int Thickness { get; set; } = 1;
    }
}

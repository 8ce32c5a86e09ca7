// Stand-in for DevExpress.XtraCharts.GridLines (DevExpress, not served): the grid lines an axis draws across the diagram.
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class GridLines
    {
        public bool Visible { get; set; } = true;
        public Color Color { get; set; } = Color.Gainsboro;
    }
}

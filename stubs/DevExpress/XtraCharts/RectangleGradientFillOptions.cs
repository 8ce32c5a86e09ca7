// Stand-in for DevExpress.XtraCharts.RectangleGradientFillOptions (DevExpress, not served): a bar's gradient end colour.
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class RectangleGradientFillOptions : FillOptionsBase
    {
        public Color Color2 { get; set; }
    }
}

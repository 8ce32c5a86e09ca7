// Stand-in for DevExpress.XtraCharts.PolygonGradientFillOptions (DevExpress, not served): a pie slice's gradient end
// colour.
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class PolygonGradientFillOptions : FillOptionsBase
    {
        public Color Color2 { get; set; }
    }
}

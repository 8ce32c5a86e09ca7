// Stand-in for DevExpress.XtraCharts.PolygonFillStyle (DevExpress, not served): how pie slices are filled.
namespace DevExpress.XtraCharts
{
    public class PolygonFillStyle : FillStyleBase
    {
        internal override FillOptionsBase CreateGradientOptions() { return new PolygonGradientFillOptions(); }
    }
}

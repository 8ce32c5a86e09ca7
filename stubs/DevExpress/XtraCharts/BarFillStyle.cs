// Stand-in for DevExpress.XtraCharts.RectangleFillStyle as bars use it (DevExpress, not served).
namespace DevExpress.XtraCharts
{
    public class BarFillStyle : FillStyleBase
    {
        internal override FillOptionsBase CreateGradientOptions() { return new RectangleGradientFillOptions(); }
    }
}

// Stand-in for DevExpress.XtraCharts.PieDrawOptions (DevExpress, not served): how a pie slice is about to be drawn.
namespace DevExpress.XtraCharts
{
    public class PieDrawOptions : DrawOptions
    {
        public PolygonFillStyle FillStyle { get; } = new PolygonFillStyle();
    }
}

// Stand-in for DevExpress.XtraCharts.BarDrawOptions (DevExpress, not served): how a bar is about to be drawn.
namespace DevExpress.XtraCharts
{
    public class BarDrawOptions : DrawOptions
    {
        public BarFillStyle FillStyle { get; } = new BarFillStyle();
    }
}

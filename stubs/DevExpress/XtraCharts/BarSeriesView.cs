// Stand-in for DevExpress.XtraCharts.BarSeriesView (DevExpress, not served): bars.
namespace DevExpress.XtraCharts
{
    public abstract class BarSeriesView : XYDiagramSeriesViewBase
    {
        public double BarWidth { get; set; } = 0.6;
        public BarFillStyle FillStyle { get; } = new BarFillStyle();
        public RectangularBorder Border { get; } = new RectangularBorder { Visible = false };
        internal override ViewType Kind { get { return ViewType.Bar; } }
    }
}

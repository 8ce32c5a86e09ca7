// Stand-in for DevExpress.XtraCharts.BarSeriesView (DevExpress, not served): bars.
namespace DevExpress.XtraCharts
{
    public abstract class BarSeriesView : SeriesViewBase
    {
        public double BarWidth { get; set; } = 0.6;
        public BarFillStyle FillStyle { get; } = new BarFillStyle();
        internal override ViewType Kind { get { return ViewType.Bar; } }
    }
}

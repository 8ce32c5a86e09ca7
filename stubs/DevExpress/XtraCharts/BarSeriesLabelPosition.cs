// Stand-in for DevExpress.XtraCharts.BarSeriesLabelPosition (DevExpress, not served): where a bar's label is drawn.
namespace DevExpress.XtraCharts
{
    public enum BarSeriesLabelPosition { Auto, Top, Center, TopInside, BottomInside }
}

// Stand-in for DevExpress.XtraCharts.BarSeriesLabel (DevExpress, not served): the value labels of bars.
namespace DevExpress.XtraCharts
{
    public class BarSeriesLabel : SeriesLabelBase
    {
        public BarSeriesLabelPosition Position { get; set; }
        public bool ShowForZeroValues { get; set; }
    }
}

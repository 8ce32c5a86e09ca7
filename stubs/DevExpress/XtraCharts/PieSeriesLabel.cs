// Stand-in for DevExpress.XtraCharts.PieSeriesLabel (DevExpress, not served): a pie's labels.
namespace DevExpress.XtraCharts
{
    public class PieSeriesLabel : SeriesLabelBase
    {
        public PieSeriesLabelPosition Position { get; set; }
    }
}

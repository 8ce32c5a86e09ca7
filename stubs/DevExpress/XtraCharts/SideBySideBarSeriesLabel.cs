// Stand-in for DevExpress.XtraCharts.SideBySideBarSeriesLabel (DevExpress, not served): the labels of side-by-side bars.
namespace DevExpress.XtraCharts
{
    public class SideBySideBarSeriesLabel : BarSeriesLabel
    {
    }
}

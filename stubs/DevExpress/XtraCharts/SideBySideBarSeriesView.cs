// Stand-in for DevExpress.XtraCharts.SideBySideBarSeriesView (DevExpress, not served): bars of several series side by
// side.
namespace DevExpress.XtraCharts
{
    public class SideBySideBarSeriesView : BarSeriesView
    {
    }
}

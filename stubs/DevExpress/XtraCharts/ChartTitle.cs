// Stand-in for DevExpress.XtraCharts.ChartTitle (DevExpress, not served): a title drawn above the chart.
namespace DevExpress.XtraCharts
{
    public class ChartTitle : Title
    {
    }
}

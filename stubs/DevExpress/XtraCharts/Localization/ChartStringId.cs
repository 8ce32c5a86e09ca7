// Stand-in for DevExpress.XtraCharts.Localization.ChartStringId (DevExpress, not served).
namespace DevExpress.XtraCharts.Localization
{
    public enum ChartStringId { IncreaseTheChartSizeToViewItsLayout }
}

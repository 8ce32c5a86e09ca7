// Written from 012's callers (Find SQL's own domain): only the members they use.
namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A search page's chart and grid options, kept with the search.</summary>
    public class ChartOptionSetting
    {
        public string DisplayGoalName { get; set; }
        public ChartDisplaySQLRange ChartOptionDisplaySQLRange { get; set; }
        public int ChartOptionDisplaySQLNumber { get; set; }
        public ChartTopNSettingMode ChartOptionTopNSettingMode { get; set; }
        public int ChartOptionTopNValue { get; set; }
        public double ChartOptionTopNPercentageValue { get; set; }
        public double ChartOptionTopNConsumption { get; set; }
        public double ChartCurrentConsumption { get; set; }
        public bool ChartOptionOneCheck { get; set; }
        public bool ChartOptionTwoCheck { get; set; }
        public bool ChartOptionThreeCheck { get; set; }
        public bool ChartOptionFourCheck { get; set; }
        public PercentageViewType SummaryGridDisplayMode { get; set; }
        public PercentageViewType DetailGridDisplayMode { get; set; }
        public PercentageViewType StatisticGridDisplayMode { get; set; }
    }
}

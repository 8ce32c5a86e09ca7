// Stand-in for DevExpress.XtraCharts.ChartTitleCollection (DevExpress, not served): a chart's titles.
using System.Collections.ObjectModel;

namespace DevExpress.XtraCharts
{
    public class ChartTitleCollection : Collection<ChartTitle>
    {
        public void AddRange(ChartTitle[] titles) { foreach (ChartTitle t in titles) Add(t); }
    }
}

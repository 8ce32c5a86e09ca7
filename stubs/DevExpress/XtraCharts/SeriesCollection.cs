// Stand-in for DevExpress.XtraCharts.SeriesCollection (DevExpress, not served): the series of a chart.
using System.Collections.ObjectModel;

namespace DevExpress.XtraCharts
{
    public class SeriesCollection : Collection<Series>
    {
        public Series Add(string name, ViewType viewType) { var s = new Series(name, viewType); Add(s); return s; }
        public void AddRange(Series[] series) { foreach (Series s in series) Add(s); }
    }
}

// Stand-in for DevExpress.XtraCharts.SeriesCollection (DevExpress, not served): the series of a chart.
using System.Collections.ObjectModel;

namespace DevExpress.XtraCharts
{
    public class SeriesCollection : Collection<Series>
    {
        /// <summary>The diagram of the chart owning these series.</summary>
        internal System.Func<Diagram> DiagramOf { get; set; }

        protected override void InsertItem(int index, Series item) { item.Owner = this; base.InsertItem(index, item); }
        public Series Add(string name, ViewType viewType) { var s = new Series(name, viewType); Add(s); return s; }
        public void AddRange(Series[] series) { foreach (Series s in series) Add(s); }
    }
}

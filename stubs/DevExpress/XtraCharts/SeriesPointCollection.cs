// Stand-in for DevExpress.XtraCharts.SeriesPointCollection (DevExpress, not served): the points of a series; a change
// redraws the chart that drew them.
using System.Collections.ObjectModel;

namespace DevExpress.XtraCharts
{
    public class SeriesPointCollection : Collection<SeriesPoint>
    {
        /// <summary>Set by the chart that draws the series: called when points are added, removed or cleared.</summary>
        internal System.Action Changed { get; set; }

        public void AddRange(SeriesPoint[] points) { foreach (SeriesPoint p in points) Add(p); }
        public void BeginUpdate() { }
        public void EndUpdate() { }

        protected override void InsertItem(int index, SeriesPoint item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void SetItem(int index, SeriesPoint item) { base.SetItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }
}

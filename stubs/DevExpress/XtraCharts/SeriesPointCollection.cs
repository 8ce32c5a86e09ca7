// Stand-in for DevExpress.XtraCharts.SeriesPointCollection (DevExpress, not served): the points of a series.
using System.Collections.ObjectModel;

namespace DevExpress.XtraCharts
{
    public class SeriesPointCollection : Collection<SeriesPoint>
    {
        public void AddRange(SeriesPoint[] points) { foreach (SeriesPoint p in points) Add(p); }
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }
}

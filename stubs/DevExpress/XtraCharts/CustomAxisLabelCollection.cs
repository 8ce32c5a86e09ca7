// Stand-in for DevExpress.XtraCharts.CustomAxisLabelCollection (DevExpress, not served): an axis' custom labels.
using System.Collections.ObjectModel;

namespace DevExpress.XtraCharts
{
    public class CustomAxisLabelCollection : Collection<CustomAxisLabel>
    {
        public void AddRange(CustomAxisLabel[] labels) { foreach (CustomAxisLabel l in labels) Add(l); }
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }
}

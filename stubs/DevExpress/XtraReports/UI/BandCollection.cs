// Stand-in for DevExpress.XtraReports.UI.BandCollection (DevExpress, not served): the bands of a report.
using System.Collections.ObjectModel;

namespace DevExpress.XtraReports.UI
{
    public class BandCollection : Collection<Band>
    {
        public void AddRange(Band[] bands) { foreach (Band b in bands) Add(b); }
    }
}

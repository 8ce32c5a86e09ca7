// Stand-in for DevExpress.XtraCharts.XYDiagramPaneCollection (DevExpress, not served).
using System.Collections.ObjectModel;

namespace DevExpress.XtraCharts
{
    public class XYDiagramPaneCollection : Collection<XYDiagramPane>
    {
        public void AddRange(XYDiagramPane[] panes) { foreach (XYDiagramPane p in panes) Add(p); }
    }
}

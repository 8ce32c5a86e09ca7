// Stand-in for DevExpress.XtraCharts.XYDiagramPane (DevExpress, not served): a further pane of an XY diagram.
namespace DevExpress.XtraCharts
{
    public class XYDiagramPane : XYDiagramPaneBase
    {
        public XYDiagramPane() : this(string.Empty) { }
        public XYDiagramPane(string name) : base(name) { }
    }
}

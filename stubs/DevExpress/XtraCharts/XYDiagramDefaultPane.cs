// Stand-in for DevExpress.XtraCharts.XYDiagramDefaultPane (DevExpress, not served): the pane every XY diagram has.
namespace DevExpress.XtraCharts
{
    public class XYDiagramDefaultPane : XYDiagramPaneBase
    {
        public XYDiagramDefaultPane() : base("Default Pane") { }
    }
}

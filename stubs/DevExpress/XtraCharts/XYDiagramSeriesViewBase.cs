// Stand-in for DevExpress.XtraCharts.XYDiagramSeriesViewBase (DevExpress, not served): a view drawn in an XY diagram: the
// pane and axes it uses (null or unnamed: the diagram's default pane and primary axes).
namespace DevExpress.XtraCharts
{
    public abstract class XYDiagramSeriesViewBase : SeriesViewBase
    {
        public XYDiagramPaneBase Pane { get; set; }
        public AxisXBase AxisX { get; set; }
        public AxisYBase AxisY { get; set; }
        public string AxisXName { get; set; }
        public string AxisYName { get; set; }
    }
}

// Stand-in for DevExpress.XtraCharts.XYDiagramSeriesViewBase (DevExpress, not served): a view drawn in an XY diagram: the
// pane and axes it uses (null or unnamed: the diagram's default pane and primary axes).
using System.Linq;

namespace DevExpress.XtraCharts
{
    public abstract class XYDiagramSeriesViewBase : SeriesViewBase
    {
        /// <summary>The pane set, else (once the series is on a chart) the diagram's default pane.</summary>
        public XYDiagramPaneBase Pane
        {
            get { return FPane != null || !(Series?.Owner?.DiagramOf?.Invoke() is XYDiagram2D d) ? FPane : d.DefaultPane; }
            set { FPane = value; }
        }
        private XYDiagramPaneBase FPane;
        public AxisXBase AxisX { get; set; }
        /// <summary>The axis set, else (once the series is on a chart) the secondary axis named AxisYName or the primary one.</summary>
        public AxisYBase AxisY
        {
            get
            {
                if (FAxisY != null || !(Series?.Owner?.DiagramOf?.Invoke() is XYDiagram d)) return FAxisY;
                return (AxisYBase)d.SecondaryAxesY.FirstOrDefault(a => a.Name == AxisYName) ?? d.AxisY;
            }
            set { FAxisY = value; }
        }
        private AxisYBase FAxisY;
        public string AxisXName { get; set; }
        public string AxisYName { get; set; }
    }
}

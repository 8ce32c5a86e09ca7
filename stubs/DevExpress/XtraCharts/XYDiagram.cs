// Stand-in for DevExpress.XtraCharts.XYDiagram (DevExpress, not served): the diagram of bar and line series, with its
// primary and secondary axes.
namespace DevExpress.XtraCharts
{
    public class XYDiagram : XYDiagram2D
    {
        public XYDiagram() { AxisX.Owner = this; AxisY.Owner = this; }

        public AxisX AxisX { get; } = new AxisX();
        public AxisY AxisY { get; } = new AxisY();
        public SecondaryAxisXCollection SecondaryAxesX { get; } = new SecondaryAxisXCollection();
        public SecondaryAxisYCollection SecondaryAxesY { get; } = new SecondaryAxisYCollection();
    }
}

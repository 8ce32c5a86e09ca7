// Stand-in for DevExpress.XtraCharts.XYDiagram2D (DevExpress, not served): a two-dimensional XY diagram: its panes and
// the conversion between control points and diagram coordinates (as last drawn).
using System;
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public abstract class XYDiagram2D : Diagram
    {
        public XYDiagramDefaultPane DefaultPane { get; } = new XYDiagramDefaultPane();
        public XYDiagramPaneCollection Panes { get; } = new XYDiagramPaneCollection();
        public RectangleIndents Margins { get; } = new RectangleIndents(5);
        public int PaneDistance { get; set; } = 10;
        public bool EnableAxisXScrolling { get; set; }

        public DiagramCoordinates PointToDiagram(Point p) { return Core?.PointToDiagram(p) ?? new DiagramCoordinates(); }

        public ControlCoordinates DiagramToPoint(DateTime argument, double value) { return new ControlCoordinates(Core?.DiagramToPoint(argument, value) ?? Point.Empty); }
    }
}

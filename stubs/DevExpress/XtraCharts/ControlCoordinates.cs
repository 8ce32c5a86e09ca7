// Stand-in for DevExpress.XtraCharts.ControlCoordinates (DevExpress, not served): a point on the chart control.
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class ControlCoordinates
    {
        internal ControlCoordinates(Point point) { Point = point; }

        public Point Point { get; private set; }
    }
}

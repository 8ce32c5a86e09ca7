// Stand-in for DevExpress.XtraCharts.CustomPaintEventArgs (DevExpress, not served): the chart has been drawn; a handler
// may draw over it.
using System;
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class CustomPaintEventArgs : EventArgs
    {
        internal CustomPaintEventArgs(Graphics graphics, Rectangle bounds) { Graphics = graphics; Bounds = bounds; }

        public Graphics Graphics { get; private set; }
        public Rectangle Bounds { get; private set; }
    }
}

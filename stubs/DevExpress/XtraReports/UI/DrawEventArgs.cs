// Stand-in for DevExpress.XtraReports.UI.DrawEventArgs (DevExpress, not served): a report control is drawn into bounds.
using System;
using System.Drawing;

namespace DevExpress.XtraReports.UI
{
    public class DrawEventArgs : EventArgs
    {
        public DrawEventArgs(Graphics graphics, RectangleF bounds) { Graphics = graphics; Bounds = bounds; }

        public Graphics Graphics { get; private set; }
        public RectangleF Bounds { get; private set; }
    }
}

// Stand-in for DevExpress.XtraEditors.Drawing.ControlGraphicsInfoArgs (DevExpress, not served): a view info with the
// graphics and bounds a painter draws it into.
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraEditors.Drawing
{
    public class ControlGraphicsInfoArgs
    {
        public ControlGraphicsInfoArgs(object viewInfo, GraphicsCache cache, Rectangle bounds) { ViewInfo = viewInfo; Cache = cache; Bounds = bounds; }

        public object ViewInfo { get; private set; }
        public GraphicsCache Cache { get; private set; }
        public Rectangle Bounds { get; private set; }
    }
}

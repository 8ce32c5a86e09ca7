// Stand-in for DevExpress.Utils.Drawing.ObjectInfoArgs (DevExpress, not served): what a painter draws and where.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    public class ObjectInfoArgs
    {
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }
        public GraphicsCache Cache { get; set; }
        public Graphics Graphics { get { return Cache?.Graphics; } }
    }
}

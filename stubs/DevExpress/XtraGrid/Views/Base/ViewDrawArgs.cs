// Stand-in for DevExpress.XtraGrid.Views.Base.ViewDrawArgs (DevExpress, not served): what a view painter draws on.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// PaintArgs clips to Bounds unless a caller, as CardView does, sets its own.
    /// </summary>
    public class ViewDrawArgs
    {
        public ViewDrawArgs(GraphicsCache cache, BaseViewInfo viewInfo, Rectangle bounds)
        {
            Cache = cache; ViewInfo = viewInfo; Bounds = bounds;
            PaintArgs = new PaintEventArgs(cache.Graphics, bounds);
        }

        public GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public BaseViewInfo ViewInfo { get; private set; }
        public Rectangle Bounds { get; private set; }
        public PaintEventArgs PaintArgs { get; internal set; }
    }
}

// Stand-in for DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs (DevExpress, not served): lets a handler draw a row object (such as a group row) itself.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid.Views.Base
{
    public class RowObjectCustomDrawEventArgs : System.EventArgs
    {
        public RowObjectCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, object info)
        {
            Cache = cache; Bounds = bounds; Appearance = appearance; RowHandle = rowHandle; Info = info;
        }

        public GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public int RowHandle { get; private set; }
        public object Info { get; private set; }
        public bool Handled { get; set; } = false;
    }
}

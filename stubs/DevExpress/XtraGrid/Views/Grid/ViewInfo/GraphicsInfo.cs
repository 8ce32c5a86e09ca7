// Stand-in for DevExpress.Utils.Drawing.GraphicsInfo as grid view infos hold it (DevExpress, not served): the
// graphics a layout is measured with, lent with AddGraphics and given back with ReleaseGraphics.
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GraphicsInfo
    {
        private int FCount;

        public Graphics Graphics { get; private set; }

        public void AddGraphics(Graphics graphics)
        {
            if (FCount++ == 0 || Graphics == null) Graphics = graphics ?? Graphics.FromHwnd(System.IntPtr.Zero);
        }

        public void ReleaseGraphics() { if (FCount > 0 && --FCount == 0) Graphics = null; }
    }
}

// Stand-in for DevExpress.XtraGrid.Views.Grid.Drawing.GridViewDrawArgs (DevExpress, not served): what a grid painter
// draws on.
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
    public class GridViewDrawArgs : ViewDrawArgs
    {
        public GridViewDrawArgs(GraphicsCache cache, GridViewInfo viewInfo, Rectangle bounds) : base(cache, viewInfo, bounds) { }

        public new GridViewInfo ViewInfo { get { return (GridViewInfo)base.ViewInfo; } }
    }
}

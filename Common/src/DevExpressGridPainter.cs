/*
 * Grid painter that draws rows normally. Then, when the rows area is being repainted and the view
 * enables fixed rows, it has the view draw its fixed-row line on top.
 */
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;

namespace ZenmeMex.Common
{
    public class DevExpressGridPainter : GridPainter
    {
        public DevExpressGridPainter(DevExpressGridView gridView)
            : base(gridView)
        {
        }

        protected DevExpressGridView ActualView {
            get { return View as DevExpressGridView; }
        }


        protected override void DrawRows(GridViewDrawArgs e) {
            base.DrawRows(e);
            Graphics gr = e.PaintArgs.Graphics;

            if (IsNeedDrawRect(e, e.ViewInfo.ViewRects.Rows) && ActualView.EnableFixedRows)
                ActualView.DrawFixedRowLine(gr);
        }
    }
}

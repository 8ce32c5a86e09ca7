// Stand-in for DevExpress.XtraGrid.Registrator.GridPaintStyle (DevExpress, not served): a paint style that makes a
// grid view's painter and view info.
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Registrator
{
    public class GridPaintStyle
    {
        public virtual BaseViewPainter CreatePainter(BaseView view) { return new GridPainter((GridView)view); }
        public virtual BaseViewInfo CreateViewInfo(BaseView view) { return new GridViewInfo((GridView)view); }
    }
}

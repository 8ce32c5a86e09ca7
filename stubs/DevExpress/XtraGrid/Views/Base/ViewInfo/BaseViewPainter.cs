// Stand-in for DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewPainter (DevExpress, not served): draws a view.
namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    public abstract class BaseViewPainter
    {
        protected BaseViewPainter(BaseView view) { View = view; }

        public BaseView View { get; private set; }

        public abstract void Draw(ViewDrawArgs e);

        /// <summary>Whether r lies in the area being repainted.</summary>
        protected bool IsNeedDrawRect(ViewDrawArgs e, System.Drawing.Rectangle r) { return e.PaintArgs.ClipRectangle.IntersectsWith(r); }
    }
}

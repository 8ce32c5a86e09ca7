// Stand-in for DevExpress.XtraGrid.Views.Base.GridAnimationType (DevExpress, not served): animation of cells; the stand-in draws none.
namespace DevExpress.XtraGrid.Views.Base
{
    public enum GridAnimationType { Default, AnimateAllContent, AnimateFocusedItem, NeverAnimate }
}

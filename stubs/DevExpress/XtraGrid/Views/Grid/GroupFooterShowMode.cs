// Stand-in for DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode (DevExpress, not served).
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
}

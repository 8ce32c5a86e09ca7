// Stand-in for DevExpress.XtraGrid.Views.Base.ScrollVisibility (DevExpress, not served): when a scroll bar shows.
namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility { Never, Always, Auto }
}

// Stand-in for DevExpress.XtraGrid.Localization.GridStringId (DevExpress, not served): the grid's string ids.
namespace DevExpress.XtraGrid.Localization
{
    public enum GridStringId { MenuColumnSortAscending, MenuColumnSortDescending, MenuColumnClearSorting, MenuColumnBestFit }
}

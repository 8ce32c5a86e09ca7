// Stand-in for DevExpress.XtraGrid.ColumnSortMode (DevExpress, not served): what a column is sorted by.
namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
}

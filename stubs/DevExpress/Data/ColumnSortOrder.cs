// Stand-in for DevExpress.Data.ColumnSortOrder (DevExpress, not served): how a column is sorted.
namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
}

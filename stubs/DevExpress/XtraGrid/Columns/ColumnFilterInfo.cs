// Stand-in for DevExpress.XtraGrid.Columns.ColumnFilterInfo (DevExpress, not served): a column's filter, as its filter
// string.
namespace DevExpress.XtraGrid.Columns
{
    public class ColumnFilterInfo
    {
        public ColumnFilterInfo() : this(string.Empty) { }
        public ColumnFilterInfo(string filterString) { FilterString = filterString ?? string.Empty; }

        public string FilterString { get; private set; }
    }
}

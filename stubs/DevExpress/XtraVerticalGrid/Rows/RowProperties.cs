// Stand-in for DevExpress.XtraVerticalGrid.Rows.RowProperties (DevExpress, not served): a row's caption and the field
// (or value) it shows.
namespace DevExpress.XtraVerticalGrid.Rows
{
    public class RowProperties
    {
        public string Caption { get; set; } = string.Empty;
        public string FieldName { get; set; } = string.Empty;
        public object Value { get; set; }
        public bool ReadOnly { get; set; }
    }
}

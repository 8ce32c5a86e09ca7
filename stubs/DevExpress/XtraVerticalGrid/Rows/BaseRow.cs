// Stand-in for DevExpress.XtraVerticalGrid.Rows.BaseRow (DevExpress, not served): a row of a vertical grid, with child
// rows shown while it is expanded.
namespace DevExpress.XtraVerticalGrid.Rows
{
    public abstract class BaseRow
    {
        protected BaseRow() { ChildRows = new VGridRows(null, this); }

        public string Name { get; set; } = string.Empty;
        public RowProperties Properties { get; } = new RowProperties();
        public VGridRows ChildRows { get; private set; }
        public bool Visible { get; set; } = true;
        public bool Expanded { get; set; } = true;
        public bool HasChildren { get { return ChildRows.Count > 0; } }
        public BaseRow ParentRow { get; internal set; }
    }
}

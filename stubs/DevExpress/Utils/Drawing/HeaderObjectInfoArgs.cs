// Stand-in for DevExpress.Utils.Drawing.HeaderObjectInfoArgs (DevExpress, not served): a column header to draw: its
// caption, appearance and sort arrow.
using DevExpress.Data;

namespace DevExpress.Utils.Drawing
{
    public class HeaderObjectInfoArgs : ObjectInfoArgs
    {
        public string Caption { get; set; } = string.Empty;
        public AppearanceObject Appearance { get; set; } = new AppearanceObject();
        public ColumnSortOrder SortOrder { get; set; }
    }
}

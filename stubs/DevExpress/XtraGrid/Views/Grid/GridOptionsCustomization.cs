// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsCustomization (DevExpress, not served): what the user may
// customize (sorting by a header click).
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsCustomization
    {
        public bool AllowSort { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
    }
}

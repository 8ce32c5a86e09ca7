// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsPrint (DevExpress, not served): printing options.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;
        public bool PrintHeader { get; set; } = true;
    }
}

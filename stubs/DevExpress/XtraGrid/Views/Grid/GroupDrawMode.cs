// Stand-in for DevExpress.XtraGrid.Views.Grid.GroupDrawMode (DevExpress, not served): how group rows are drawn.
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GroupDrawMode { Default, Standard, Office2003, Office }
}

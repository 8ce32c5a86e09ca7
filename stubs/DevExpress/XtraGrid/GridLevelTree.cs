// Stand-in for DevExpress.XtraGrid.GridLevelTree (DevExpress, not served): the root level of a grid (its main view).
namespace DevExpress.XtraGrid
{
    public class GridLevelTree : GridLevelNode
    {
    }
}

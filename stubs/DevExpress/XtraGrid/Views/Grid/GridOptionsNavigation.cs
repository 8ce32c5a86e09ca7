// Stand-in for DevExpress.XtraGrid.Views.Grid.GridOptionsNavigation (DevExpress, not served): keyboard navigation.
namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridOptionsNavigation
    {
        public bool UseTabKey { get; set; } = true;
        public bool EnterMoveNextColumn { get; set; }
    }
}

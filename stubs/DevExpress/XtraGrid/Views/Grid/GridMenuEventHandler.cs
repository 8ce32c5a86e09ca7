// Stand-in for DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler (DevExpress, not served).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);
}

// Stand-in for DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler (DevExpress, not served).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);
}

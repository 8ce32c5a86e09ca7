// Stand-in for DevExpress.XtraGrid.Views.Grid.RowHeightEventHandler (DevExpress, not served).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowHeightEventHandler(object sender, RowHeightEventArgs e);
}

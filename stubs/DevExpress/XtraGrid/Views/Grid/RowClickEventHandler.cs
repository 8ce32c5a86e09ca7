// Stand-in for DevExpress.XtraGrid.Views.Grid.RowClickEventHandler (DevExpress, not served).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);
}

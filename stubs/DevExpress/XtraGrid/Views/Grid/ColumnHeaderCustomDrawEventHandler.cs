// Stand-in for DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler (DevExpress, not served).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);
}

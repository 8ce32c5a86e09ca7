// Stand-in for DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler (DevExpress, not served).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);
}

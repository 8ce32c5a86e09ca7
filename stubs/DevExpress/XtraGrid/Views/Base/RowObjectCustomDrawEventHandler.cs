// Stand-in for DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler (DevExpress, not served).
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);
}

// Stand-in for DevExpress.XtraGrid.Views.Base.RowAllowEventHandler (DevExpress, not served).
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);
}

// Stand-in for DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler (DevExpress, not served).
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}

// Stand-in for DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs (DevExpress, not served): the row focus moved from one row to another.
namespace DevExpress.XtraGrid.Views.Base
{
    public class FocusedRowChangedEventArgs : System.EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle;
        }

        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }
}

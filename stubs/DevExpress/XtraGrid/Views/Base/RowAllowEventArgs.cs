// Stand-in for DevExpress.XtraGrid.Views.Base.RowAllowEventArgs (DevExpress, not served): lets a handler forbid leaving a row.
namespace DevExpress.XtraGrid.Views.Base
{
    public class RowAllowEventArgs : System.EventArgs
    {
        public RowAllowEventArgs(int rowHandle, bool allow)
        {
            RowHandle = rowHandle; Allow = allow;
        }

        public int RowHandle { get; private set; }
        public bool Allow { get; set; }
    }
}

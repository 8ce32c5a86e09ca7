// Stand-in for DevExpress.XtraGrid.Views.Base.RowFilterEventArgs (DevExpress, not served): lets a handler hide a data row (set Visible and Handled).
namespace DevExpress.XtraGrid.Views.Base
{
    public class RowFilterEventArgs : System.EventArgs
    {
        public RowFilterEventArgs(int listSourceRow)
        {
            ListSourceRow = listSourceRow;
        }

        public int ListSourceRow { get; private set; }
        public bool Visible { get; set; } = true;
        public bool Handled { get; set; } = false;
    }
}

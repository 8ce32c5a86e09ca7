// Stand-in for DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs (DevExpress, not served): lets a handler reject a row's values.
namespace DevExpress.XtraGrid.Views.Base
{
    public class ValidateRowEventArgs : System.EventArgs
    {
        public ValidateRowEventArgs(int rowHandle, object row)
        {
            RowHandle = rowHandle; Row = row;
        }

        public int RowHandle { get; private set; }
        public object Row { get; private set; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; } = string.Empty;
    }
}

// Stand-in for DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs (DevExpress, not served): a cell's value was changed.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    /// <summary>
    /// Holds the row handle, column and value, all fixed at construction.
    /// </summary>
    public class CellValueChangedEventArgs : System.EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle; Column = column; Value = value;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }
}

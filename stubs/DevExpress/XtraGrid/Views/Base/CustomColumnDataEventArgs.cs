// Stand-in for DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs (DevExpress, not served): the value of an unbound
// column's cell, asked of (IsGetData) or handed to (IsSetData) a handler.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public class CustomColumnDataEventArgs : System.EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object value, bool isGetData)
        {
            Column = column; ListSourceRowIndex = listSourceRowIndex; Value = value; IsGetData = isGetData;
        }

        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public int RowHandle { get { return ListSourceRowIndex; } }
        public object Value { get; set; }
        public bool IsGetData { get; private set; }
        /// <summary>The data-source row the cell belongs to.</summary>
        public object Row { get; set; }
        public bool IsSetData { get { return !IsGetData; } }
    }
}

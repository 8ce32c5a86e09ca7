// Stand-in for DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs (DevExpress, not served): lets a handler change the text shown for a value.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public class CustomColumnDisplayTextEventArgs : System.EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex)
        {
            Column = column; Value = value; DisplayText = displayText; ListSourceRowIndex = listSourceRowIndex;
        }

        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; private set; }
    }
}

// Stand-in for DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs (DevExpress, not served): two rows are compared
// for a column sorted in Custom mode; a handler sets Result (as for ascending order) and Handled.
using System;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, ColumnSortOrder sortOrder, int listSourceRowIndex1, int listSourceRowIndex2, object rowObject1, object rowObject2)
        {
            Column = column; Value1 = value1; Value2 = value2; SortOrder = sortOrder;
            ListSourceRowIndex1 = listSourceRowIndex1; ListSourceRowIndex2 = listSourceRowIndex2; RowObject1 = rowObject1; RowObject2 = rowObject2;
        }

        public GridColumn Column { get; private set; }
        public object Value1 { get; private set; }
        public object Value2 { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
        public int ListSourceRowIndex1 { get; private set; }
        public int ListSourceRowIndex2 { get; private set; }
        public object RowObject1 { get; private set; }
        public object RowObject2 { get; private set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }
}

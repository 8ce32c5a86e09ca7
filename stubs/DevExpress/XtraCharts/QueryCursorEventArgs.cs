// Stand-in for DevExpress.XtraCharts.QueryCursorEventArgs (DevExpress, not served): the chart asks which cursor to show
// under the mouse.
using System;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    public class QueryCursorEventArgs : EventArgs
    {
        internal QueryCursorEventArgs(CursorType cursorType, Cursor cursor) { CursorType = cursorType; Cursor = cursor; }

        public CursorType CursorType { get; private set; }
        public Cursor Cursor { get; set; }
    }
}

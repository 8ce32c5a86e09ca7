// Stand-in for DevExpress.XtraEditors.Controls.QueryDisplayTextEventArgs (DevExpress, not served): lets a handler set the
// text a popup container editor shows for its value.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class QueryDisplayTextEventArgs : EventArgs
    {
        public QueryDisplayTextEventArgs(object editValue, string displayText) { EditValue = editValue; DisplayText = displayText; }

        public object EditValue { get; private set; }
        public string DisplayText { get; set; }
    }
}

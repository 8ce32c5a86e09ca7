// Stand-in for DevExpress.XtraEditors.Controls.QueryResultValueEventArgs (DevExpress, not served): asks for the value a popup editor takes when its popup closes.
namespace DevExpress.XtraEditors.Controls
{
    public class QueryResultValueEventArgs : System.EventArgs
    {
        public object Value { get; set; } = null;
    }
}

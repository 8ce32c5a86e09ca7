// Stand-in for DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs (DevExpress, not served): lets a handler change the text shown for a value.
namespace DevExpress.XtraEditors.Controls
{
    public class CustomDisplayTextEventArgs : System.EventArgs
    {
        public CustomDisplayTextEventArgs(object value, string displayText)
        {
            Value = value; DisplayText = displayText;
        }

        public object Value { get; private set; }
        public string DisplayText { get; set; }
    }
}

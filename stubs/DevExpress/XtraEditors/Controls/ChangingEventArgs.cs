// Stand-in for DevExpress.XtraEditors.Controls.ChangingEventArgs (DevExpress, not served): an edit value is about to change; a handler may cancel it.
namespace DevExpress.XtraEditors.Controls
{
    public class ChangingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue; NewValue = newValue;
        }

        public ChangingEventArgs(object oldValue, object newValue, bool cancel) : this(oldValue, newValue) { Cancel = cancel; }

        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }
}

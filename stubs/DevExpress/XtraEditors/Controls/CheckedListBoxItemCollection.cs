// Stand-in for DevExpress.XtraEditors.Controls.CheckedListBoxItemCollection (DevExpress, not served): the items of a
// checked list.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class CheckedListBoxItemCollection : Collection<CheckedListBoxItem>
    {
        public CheckedListBoxItem Add(object value) { return Add(value, null); }

        public CheckedListBoxItem Add(object value, string description)
        {
            var i = new CheckedListBoxItem(value, description);
            base.Add(i);
            return i;
        }

        public CheckedListBoxItem Add(object value, string description, System.Windows.Forms.CheckState checkState, bool enabled)
        {
            CheckedListBoxItem i = Add(value, description);
            i.CheckState = checkState;
            i.Enabled = enabled;
            return i;
        }

        public void AddRange(CheckedListBoxItem[] items) { foreach (CheckedListBoxItem i in items) base.Add(i); }
    }
}

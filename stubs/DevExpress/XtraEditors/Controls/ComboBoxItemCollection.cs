// Stand-in for DevExpress.XtraEditors.Controls.ComboBoxItemCollection (DevExpress, not served): a combo box's items.
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class ComboBoxItemCollection : Collection<object>
    {
        public void AddRange(System.Collections.ICollection items) { foreach (object i in items) Add(i); }
    }
}

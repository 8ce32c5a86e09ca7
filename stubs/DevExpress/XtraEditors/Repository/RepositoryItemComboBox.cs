// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemComboBox (DevExpress, not served): the items of a combo
// box.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public event EventHandler SelectedIndexChanged;

        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public bool CycleOnDblClick { get; set; } = true;

        protected internal override Control CreateEditor() { return new ComboBoxEdit(this); }

        internal void RaiseSelectedIndexChanged(object sender) { SelectedIndexChanged?.Invoke(sender, EventArgs.Empty); }
    }
}

// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit (DevExpress, not served): the
// checkable items of a checked combo box; its value is the checked items' values joined by the separator.
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public char SeparatorChar { get; set; } = ',';

        protected internal override Control CreateEditor() { return new CheckedComboBoxEdit(this); }

        /// <summary>The checked items' values joined by SeparatorChar and a space.</summary>
        internal string CheckedValues()
        {
            return string.Join(SeparatorChar + " ", Items.Where(i => i.CheckState == CheckState.Checked).Select(i => i.ToString()));
        }
    }
}

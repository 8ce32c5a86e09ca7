// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox (DevExpress, not served): the items (with
// values and images) of an image combo box; a value shows as its item's description.
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public new ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public object SmallImages { get; set; }

        protected internal override Control CreateEditor() { return new ImageComboBoxEdit(this); }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            ImageComboBoxItem i = Items.FirstOrDefault(x => Equals(x.Value, editValue));
            return i != null ? i.Description : base.GetDisplayText(format, editValue);
        }
    }
}

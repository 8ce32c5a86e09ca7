// Stand-in for DevExpress.XtraEditors.ImageComboBoxEdit (DevExpress, not served): a combo box of described values; the
// edit value is the picked item's Value.
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public ImageComboBoxEdit() : this(null) { }
        internal ImageComboBoxEdit(RepositoryItem properties) : base(properties) { }

        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)PropertiesCore; } }
        public override string EditorTypeName { get { return "ImageComboBoxEdit"; } }
        /// <summary>Raised when the chosen item's value changes.</summary>
        public event System.EventHandler SelectedValueChanged { add { EditValueChanged += value; } remove { EditValueChanged -= value; } }
        protected internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemImageComboBox(); }
        internal override bool ReadOnlyByStyle { get { return true; } }

        public override int SelectedIndex
        {
            get { return Properties.Items.IndexOf(Properties.Items.FirstOrDefault(i => Equals(i.Value, EditValue))); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        public override object SelectedItem
        {
            get { return Properties.Items.FirstOrDefault(i => Equals(i.Value, EditValue)); }
            set { EditValue = (value as ImageComboBoxItem)?.Value; }
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            // The drop-down gets only each item's Description and Value, so no item images show in
            // this stub; the DevExpress editor draws them from the SmallImages or LargeImages
            // list.
            return new PopupListForm(this, () => Properties.Items.Select(i => new KeyValuePair<string, object>(i.Description, i.Value)).ToList());
        }
    }
}

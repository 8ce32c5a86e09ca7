// Stand-in for DevExpress.XtraEditors.CheckedComboBoxEdit (DevExpress, not served): a popup editor whose popup is a
// checked list of Properties.Items; its value is the checked items joined by the separator.
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        public CheckedComboBoxEdit() : this(null) { }
        internal CheckedComboBoxEdit(RepositoryItem properties) : base(properties) { }

        public new RepositoryItemCheckedComboBoxEdit Properties { get { return (RepositoryItemCheckedComboBoxEdit)PropertiesCore; } }
        public override string EditorTypeName { get { return "CheckedComboBoxEdit"; } }
        protected internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckedComboBoxEdit(); }
        internal override bool ReadOnlyByStyle { get { return true; } }
        protected override PopupBaseForm CreatePopupForm() { return new PopupCheckedListForm(this); }
    }
}

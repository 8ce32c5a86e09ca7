// Stand-in for DevExpress.XtraEditors.ComboBoxEdit (DevExpress, not served): a popup editor whose drop-down lists
// Properties.Items; picking one makes it the edit value.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class ComboBoxEdit : PopupBaseEdit
    {
        public ComboBoxEdit() : this(null) { }
        internal ComboBoxEdit(RepositoryItem properties) : base(properties) { }

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)PropertiesCore; } }
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        protected internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }

        public event EventHandler SelectedIndexChanged { add { Properties.SelectedIndexChanged += value; } remove { Properties.SelectedIndexChanged -= value; } }

        public virtual int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        public virtual object SelectedItem { get { return EditValue; } set { EditValue = value; } }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupListForm(this, () => Properties.Items.Select(i => new KeyValuePair<string, object>(Properties.GetDisplayText(null, i), i)).ToList());
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseSelectedIndexChanged(this);
        }
    }
}

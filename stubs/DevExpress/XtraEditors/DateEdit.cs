// Stand-in for DevExpress.XtraEditors.DateEdit (DevExpress, not served): a popup editor of a date; its popup is a month
// calendar, typed text is read as a date when the editor is left.
using System;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class DateEdit : PopupBaseEdit
    {
        public DateEdit() : this(null) { }
        internal DateEdit(RepositoryItem properties) : base(properties) { }

        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)PropertiesCore; } }
        public override string EditorTypeName { get { return "DateEdit"; } }
        protected internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemDateEdit(); }
        protected override PopupBaseForm CreatePopupForm() { return new PopupDateEditForm(this); }

        /// <summary>The date edited; DateTime.MinValue when there is none.</summary>
        public DateTime DateTime
        {
            get { return EditValue is DateTime d ? d : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override bool ParseTextImmediately { get { return false; } }

        protected override object ParseEditText(string text)
        {
            DateTime d;
            return DateTime.TryParse(text, out d) ? (object)d : string.IsNullOrWhiteSpace(text) ? null : EditValue;
        }
    }
}

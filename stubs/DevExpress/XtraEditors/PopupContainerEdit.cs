// Stand-in for DevExpress.XtraEditors.PopupContainerEdit (DevExpress, not served): drops down a PopupContainerControl;
// on a normal close QueryResultValue gives the new value.
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupContainerEdit : PopupBaseEdit
    {
        public event QueryResultValueEventHandler QueryResultValue;
        public event QueryDisplayTextEventHandler QueryDisplayText;

        public PopupContainerEdit() : this(null) { }
        internal PopupContainerEdit(RepositoryItem properties) : base(properties) { }

        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)PropertiesCore; } }
        public override string EditorTypeName { get { return "PopupContainerEdit"; } }
        protected internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupContainerEdit(); }
        internal override bool ReadOnlyByStyle { get { return true; } }

        protected override PopupBaseForm CreatePopupForm() { return new PopupContainerForm(this); }

        internal object QueryResultValueCore()
        {
            var e = new QueryResultValueEventArgs { Value = EditValue };
            QueryResultValue?.Invoke(this, e);
            return e.Value;
        }

        protected override string GetDisplayText(object value)
        {
            string text = base.GetDisplayText(value);
            if (QueryDisplayText == null) return text;
            var e = new QueryDisplayTextEventArgs(value, text);
            QueryDisplayText(this, e);
            return e.DisplayText;
        }
    }
}

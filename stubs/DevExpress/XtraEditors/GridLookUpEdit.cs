// Stand-in for DevExpress.XtraEditors.GridLookUpEdit (DevExpress, not served): a lookup whose drop-down is a grid of
// the data source's rows shown with Properties.View.
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class GridLookUpEdit : LookUpEditBase
    {
        public GridLookUpEdit() : this(null) { }
        internal GridLookUpEdit(RepositoryItem properties) : base(properties) { }

        public new RepositoryItemGridLookUpEdit Properties { get { return (RepositoryItemGridLookUpEdit)PropertiesCore; } }
        public override string EditorTypeName { get { return "GridLookUpEdit"; } }
        protected internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemGridLookUpEdit(); }

        protected override PopupBaseForm CreatePopupForm() { return new PopupGridLookUpEditForm(this); }
    }
}

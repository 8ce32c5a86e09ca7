// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit (DevExpress, not served): a lookup whose
// drop-down is a grid view.
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        private GridView FView;

        public GridView View { get { return FView ?? (FView = new GridView()); } set { FView = value; } }

        protected internal override Control CreateEditor() { return new GridLookUpEdit(this); }
    }
}

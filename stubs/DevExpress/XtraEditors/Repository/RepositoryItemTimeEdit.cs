// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit (DevExpress, not served): time editor settings
// (its edit mask is the long time pattern).
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemTimeEdit() { Mask.EditMask = "T"; Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime; }

        protected internal override Control CreateEditor() { return new TimeEdit(this); }
    }
}

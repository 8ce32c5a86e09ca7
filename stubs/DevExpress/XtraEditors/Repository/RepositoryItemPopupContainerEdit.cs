// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit (DevExpress, not served): the
// control a popup container editor drops down.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        private PopupContainerControl FPopupControl;

        public PopupContainerControl PopupControl
        {
            get { return FPopupControl; }
            set { FPopupControl = value; if (value != null) value.OwnerItem = this; }
        }

        protected internal override Control CreateEditor() { return new PopupContainerEdit(this); }
    }
}

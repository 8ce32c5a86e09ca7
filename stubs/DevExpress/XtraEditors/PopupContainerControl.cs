// Stand-in for DevExpress.XtraEditors.PopupContainerControl (DevExpress, not served): the panel a PopupContainerEdit
// drops down; hidden while it is not shown.

namespace DevExpress.XtraEditors
{
    public class PopupContainerControl : PanelControl
    {
        public PopupContainerControl() { Visible = false; }

        /// <summary>The popup container settings that drop this control down.</summary>
        protected internal DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit OwnerItem { get; internal set; }

        protected DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit PopupContainerProperties { get { return OwnerItem; } }

        /// <summary>The editor currently showing this control.</summary>
        public PopupContainerEdit OwnerEdit { get; internal set; }
    }
}

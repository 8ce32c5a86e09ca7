// Stand-in for DevExpress.XtraEditors.PopupContainerControl (DevExpress, not served): the panel a PopupContainerEdit
// drops down; hidden while it is not shown.
using System;

namespace DevExpress.XtraEditors
{
    public class PopupContainerControl : PanelControl
    {
        public PopupContainerControl() { Visible = false; }

        /// <summary>The editor currently showing this control.</summary>
        public PopupContainerEdit OwnerEdit { get; internal set; }
    }
}

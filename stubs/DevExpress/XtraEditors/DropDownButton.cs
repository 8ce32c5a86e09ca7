// Stand-in for DevExpress.XtraEditors.DropDownButton (DevExpress, not served): a button that shows its drop-down menu
// (a PopupMenu) when clicked, if it has one.
using System;
using System.Drawing;
using DevExpress.XtraBars;

namespace DevExpress.XtraEditors
{
    public class DropDownButton : SimpleButton
    {
        public event EventHandler ArrowButtonClick;

        public PopupMenu DropDownControl { get; set; }
        public bool ActAsDropDown { get; set; }
        public object MenuManager { get; set; }

        public void ShowDropDown() { DropDownControl?.ShowPopup(PointToScreen(new Point(0, Height))); }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (DropDownControl == null) return;
            ArrowButtonClick?.Invoke(this, EventArgs.Empty);
            ShowDropDown();
        }
    }
}

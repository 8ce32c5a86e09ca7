// Stand-in for DevExpress.XtraEditors.Popup.PopupContainerForm (DevExpress, not served): drops down the editor's
// PopupContainerControl (moved into the popup while it shows, put back afterwards).
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupContainerForm : CustomBlobPopupForm
    {
        private Control FOldParent;

        public PopupContainerForm(PopupContainerEdit ownerEdit) : base(ownerEdit) { }

        public new PopupContainerEdit OwnerEdit { get { return (PopupContainerEdit)base.OwnerEdit; } }

        public override object ResultValue { get { return OwnerEdit.QueryResultValueCore(); } }

        protected override Size CalcFormSize()
        {
            PopupContainerControl c = OwnerEdit.Properties.PopupControl;
            Size s = base.CalcFormSize();
            return c == null ? s : new Size(System.Math.Max(s.Width, c.Width), c.Height + 30);
        }

        public override void ShowPopupForm()
        {
            PopupContainerControl c = OwnerEdit.Properties.PopupControl;
            if (c != null)
            {
                if (c.Parent != this) FOldParent = c.Parent;
                c.OwnerEdit = OwnerEdit;
                c.Parent = this;
                c.Dock = DockStyle.Fill;
                c.Visible = true;
                c.BringToFront();
            }
            base.ShowPopupForm();
        }

        public override void HidePopupForm()
        {
            base.HidePopupForm();
            PopupContainerControl c = OwnerEdit.Properties.PopupControl;
            if (c != null && c.Parent == this)
            {
                c.Visible = false;
                c.Dock = DockStyle.None;
                c.Parent = FOldParent;
            }
        }
    }
}

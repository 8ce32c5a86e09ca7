// Stand-in for DevExpress.XtraEditors.Popup.PopupBaseSizeableForm (DevExpress, not served): a popup form the user can
// resize.
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupBaseSizeableForm : PopupBaseForm
    {
        public PopupBaseSizeableForm(PopupBaseEdit ownerEdit) : base(ownerEdit)
        {
            if (ownerEdit.Properties.PopupSizeable) { FormBorderStyle = FormBorderStyle.SizableToolWindow; Text = string.Empty; }
        }
    }
}

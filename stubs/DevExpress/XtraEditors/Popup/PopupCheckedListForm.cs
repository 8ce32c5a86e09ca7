// Stand-in for the popup of DevExpress.XtraEditors.CheckedComboBoxEdit (DevExpress, not served): a checked list box of
// the editor's items; closing writes the check states back and the checked items become the value.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupCheckedListForm : PopupBaseForm
    {
        private readonly CheckedListBox FList = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };

        public PopupCheckedListForm(CheckedComboBoxEdit ownerEdit) : base(ownerEdit) { Controls.Add(FList); }

        public new CheckedComboBoxEdit OwnerEdit { get { return (CheckedComboBoxEdit)base.OwnerEdit; } }

        public override object ResultValue
        {
            get
            {
                for (int i = 0; i < FList.Items.Count; i++) ((CheckedListBoxItem)FList.Items[i]).CheckState = FList.GetItemCheckState(i);
                return OwnerEdit.Properties.CheckedValues();
            }
        }

        protected override Size CalcFormSize()
        {
            Size s = base.CalcFormSize();
            return new Size(s.Width, System.Math.Min(s.Height, FList.ItemHeight * (OwnerEdit.Properties.Items.Count + 1) + 6));
        }

        public override void ShowPopupForm()
        {
            FList.Items.Clear();
            foreach (CheckedListBoxItem i in OwnerEdit.Properties.Items) FList.Items.Add(i, i.CheckState);
            base.ShowPopupForm();
        }
    }
}

// Part of the DevExpress stand-ins (DevExpress, not served): the drop-down list of a combo box or lookup: one line per
// item; a click or Enter picks the item.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Popup
{
    internal class PopupListForm : PopupBaseSizeableForm
    {
        private readonly ListBox FList = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly Func<IList<KeyValuePair<string, object>>> FItems;
        private object FResult;

        public PopupListForm(PopupBaseEdit ownerEdit, Func<IList<KeyValuePair<string, object>>> items) : base(ownerEdit)
        {
            FItems = items;
            Controls.Add(FList);
            FList.MouseClick += (s, e) => { Pick(); OwnerEdit.ClosePopupCore(PopupCloseMode.Normal); };
            FList.SelectedIndexChanged += (s, e) => Pick();
        }

        public override object ResultValue { get { return FResult; } }

        private void Pick()
        {
            if (FList.SelectedItem is ListItem i) FResult = i.Value;
        }

        public override void ShowPopupForm()
        {
            FList.Items.Clear();
            FResult = OwnerEdit.EditValue;
            foreach (KeyValuePair<string, object> kv in FItems())
            {
                int i = FList.Items.Add(new ListItem { Text = kv.Key, Value = kv.Value });
                if (Equals(kv.Value, OwnerEdit.EditValue)) FList.SelectedIndex = i;
            }
            base.ShowPopupForm();
            FList.Focus();
        }

        private class ListItem
        {
            public string Text;
            public object Value;
            public override string ToString() { return Text; }
        }
    }
}

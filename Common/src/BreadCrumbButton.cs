// Written for the build: no copy came with the source. One button of the breadcrumb bar: a text button and a
// drop-down button side by side (DebugLayout reaches their fonts through these names); the drop-down lists the item's
// children (ucBreadCrumb).
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace ZenmeMex.Common
{
    public class BreadCrumbButton : XtraUserControl
    {
        public SimpleButton TextButton { get; private set; }
        public SimpleButton DropDownButton { get; private set; }

        public BreadCrumbButton()
        {
            TextButton = new SimpleButton { Dock = DockStyle.Fill };
            DropDownButton = new SimpleButton { Dock = DockStyle.Right, Width = 16 };
            Controls.Add(TextButton);
            Controls.Add(DropDownButton);
        }

        /// <summary>The items the drop-down lists (ucBreadCrumb); the button shows only while there are some.</summary>
        public BreadCrumbItemCollection DataSource { get; private set; }

        public event Action<BreadCrumbItem> ChildChosen;

        public void SetDataSource(BreadCrumbItemCollection aItems)
        {
            DataSource = aItems;
        }

        public void ShowDropDown()
        {
            if (DataSource == null || DataSource.Count == 0)
                return;
            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (BreadCrumbItem item in DataSource)
            {
                BreadCrumbItem chosen = item;
                menu.Items.Add(item.Caption, null, (s, e) => ChildChosen?.Invoke(chosen));
            }
            menu.Show(DropDownButton, 0, DropDownButton.Height);
        }
    }
}

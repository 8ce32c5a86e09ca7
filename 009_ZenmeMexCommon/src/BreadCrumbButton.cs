// Written for the build: no copy came with the source. One button of the breadcrumb bar: a text button and a
// drop-down button side by side (DebugLayout reaches their fonts through these names). The breadcrumb bar itself
// (ucBreadCrumbBar, BreadCrumbItem) is not among the files either.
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
    }
}

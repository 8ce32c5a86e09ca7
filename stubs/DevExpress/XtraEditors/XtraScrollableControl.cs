// Stand-in for DevExpress.XtraEditors.XtraScrollableControl (DevExpress, not served): a scrolling WinForms Panel
// whose scroll bars are handed out as XtraScrollProperties.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraScrollableControl : Panel
    {
        public XtraScrollableControl() { AutoScroll = true; }

        public new XtraScrollProperties VerticalScroll { get { return new XtraScrollProperties(base.VerticalScroll); } }
        public new XtraScrollProperties HorizontalScroll { get { return new XtraScrollProperties(base.HorizontalScroll); } }
    }
}

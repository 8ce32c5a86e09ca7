// Stand-in for DevExpress.XtraEditors.SplitGroupPanel (DevExpress, not served): a panel of a SplitContainerControl; MinSize
// keeps the splitter from making it smaller.
using System.Drawing;

namespace DevExpress.XtraEditors
{
    public class SplitGroupPanel : PanelControl
    {
        public Size MinSize { get; set; }
        public bool ShowCaption { get; set; }
    }
}

// Stand-in for DevExpress.XtraEditors.SplitGroupPanel (DevExpress, not served): a panel of a SplitContainerControl; MinSize
// (pixels along the split direction) keeps the splitter from making it smaller.
namespace DevExpress.XtraEditors
{
    public class SplitGroupPanel : PanelControl
    {
        public int MinSize { get; set; }
        public bool ShowCaption { get; set; }
    }
}

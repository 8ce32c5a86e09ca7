// Stand-in for DevExpress.XtraTreeList.TreeListOptionsView (DevExpress, not served): display options; root lines,
// expand buttons and check boxes map onto the TreeView's.
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsView
    {
        public bool ShowColumns { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public bool ShowCheckBoxes { get; set; }
        public bool ShowFocusedFrame { get; set; } = true;
        public bool AutoWidth { get; set; } = true;
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowPreview { get; set; }
    }
}

// Stand-in for DevExpress.XtraTreeList.TreeListOptionsBehavior (DevExpress, not served).
namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool DragNodes { get; set; }
        public bool AutoChangeParent { get; set; } = true;
        public bool ExpandNodeOnDrag { get; set; } = true;
        public bool SmartMouseHover { get; set; } = true;
        public bool AutoFocusNewNode { get; set; }
        public bool ImmediateEditor { get; set; } = true;
        public bool PopulateServiceColumns { get; set; }
        public bool ShowEditorOnMouseUp { get; set; }
    }
}

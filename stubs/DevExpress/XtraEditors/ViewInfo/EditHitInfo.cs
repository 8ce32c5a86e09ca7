// Stand-in for DevExpress.XtraEditors.ViewInfo.EditHitInfo (DevExpress, not served): the part of an editor at a point
// (and the button there, as an EditorButtonObjectInfoArgs).
namespace DevExpress.XtraEditors.ViewInfo
{
    public class EditHitInfo
    {
        public EditHitInfo(EditHitTest hitTest, object hitObject) { HitTest = hitTest; HitObject = hitObject; }

        public EditHitTest HitTest { get; private set; }
        public object HitObject { get; private set; }
    }
}

// Stand-in for DevExpress.XtraEditors.ViewInfo.EditHitTest (DevExpress, not served): what part of an editor lies at a
// point.
namespace DevExpress.XtraEditors.ViewInfo
{
    public enum EditHitTest { None, MaskBox, Button, Link }
}

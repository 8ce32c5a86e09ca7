// Stand-in for DevExpress.XtraEditors.ViewInfo.BaseButtonViewInfo (DevExpress, not served): a button's drawing state
// (hot while the mouse is over it, pressed while it is held).
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseButtonViewInfo
    {
        public ObjectState State { get; internal set; }
    }
}

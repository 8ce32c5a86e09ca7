// Stand-in for DevExpress.XtraLayout.LayoutControlItem (DevExpress, not served): a layout area holding one control.
using System.Drawing;

namespace DevExpress.XtraLayout
{
    public class LayoutControlItem : BaseLayoutItem
    {
        public System.Windows.Forms.Control Control { get; set; }
        public ContentAlignment ControlAlignment { get; set; }
        public bool TrimClientAreaToControl { get; set; } = true;
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
    }
}

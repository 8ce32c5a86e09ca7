// Stand-in for DevExpress.XtraEditors.Drawing.CheckEditPainter (DevExpress, not served): draws a check box view info.
using System.Windows.Forms;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Drawing
{
    public class CheckEditPainter : BaseEditPainter
    {
        public void Draw(ControlGraphicsInfoArgs info)
        {
            CheckEditViewInfo vi = (CheckEditViewInfo)info.ViewInfo;
            ControlPaint.DrawCheckBox(info.Cache.Graphics, vi.Bounds, vi.Checked ? ButtonState.Checked : ButtonState.Normal);
        }
    }
}

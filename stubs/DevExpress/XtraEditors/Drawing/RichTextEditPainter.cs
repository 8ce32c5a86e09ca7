// Stand-in for DevExpress.XtraEditors.Drawing.RichTextEditPainter (DevExpress, not served): draws a rich text view
// info's text inside its bounds.
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Drawing
{
    public class RichTextEditPainter
    {
        public static void DrawRTF(RichTextEditViewInfo viewInfo, GraphicsCache cache) { viewInfo.Draw(cache); }
    }
}

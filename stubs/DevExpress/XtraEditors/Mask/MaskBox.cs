// Stand-in for DevExpress.XtraEditors.Mask.MaskBox (DevExpress, not served): the text box inside a DevExpress text
// editor; the stand-in editors are text boxes themselves, so none is made.
namespace DevExpress.XtraEditors.Mask
{
    public class MaskBox : System.Windows.Forms.TextBox
    {
    }
}

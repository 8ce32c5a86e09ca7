// Stand-in for DevExpress.XtraEditors.TextBoxMaskBox (DevExpress, not served): the mask box of a text editor.
namespace DevExpress.XtraEditors
{
    public class TextBoxMaskBox : DevExpress.XtraEditors.Mask.MaskBox
    {
    }
}

// Stand-in for DevExpress.XtraEditors.Drawing.BaseEditPainter (DevExpress, not served): the painter an editor kind is
// registered with; the stand-in editors are WinForms controls that draw themselves.
namespace DevExpress.XtraEditors.Drawing
{
    public class BaseEditPainter
    {
    }
}

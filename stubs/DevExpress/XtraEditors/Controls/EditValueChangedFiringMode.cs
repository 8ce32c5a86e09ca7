// Stand-in for DevExpress.XtraEditors.Controls.EditValueChangedFiringMode (DevExpress, not served).
namespace DevExpress.XtraEditors.Controls
{
    public enum EditValueChangedFiringMode { Default, Buffered }
}

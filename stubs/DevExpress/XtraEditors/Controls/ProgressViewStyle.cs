// Stand-in for DevExpress.XtraEditors.Controls.ProgressViewStyle (DevExpress, not served).
namespace DevExpress.XtraEditors.Controls
{
    public enum ProgressViewStyle { Broken, Solid }
}

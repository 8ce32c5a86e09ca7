// Stand-in for DevExpress.XtraEditors.Controls.BorderStyles (DevExpress, not served): the border an editor draws.
namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
}

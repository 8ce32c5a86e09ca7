// Stand-in for DevExpress.XtraVerticalGrid.VGridControl (DevExpress, not served): the vertical grid control.
namespace DevExpress.XtraVerticalGrid
{
    public class VGridControl : VGridControlBase
    {
    }
}

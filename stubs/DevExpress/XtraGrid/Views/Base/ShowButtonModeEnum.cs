// Stand-in for DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum (DevExpress, not served): when cell editor buttons
// show.
namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowForFocusedRow, ShowOnlyInEditor }
}

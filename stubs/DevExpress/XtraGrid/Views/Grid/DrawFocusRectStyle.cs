// Stand-in for DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle (DevExpress, not served): where a grid view draws its focus frame.
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
}

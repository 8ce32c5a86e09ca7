// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest (DevExpress, not served): what lies at a point.
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Column, ColumnPanel, RowIndicator, RowCell, Row, EmptyRow, Band, GroupRow, MultiSelectRowIndicator }
}

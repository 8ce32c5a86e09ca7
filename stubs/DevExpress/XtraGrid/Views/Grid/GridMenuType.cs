// Stand-in for DevExpress.XtraGrid.Views.Grid.GridMenuType (DevExpress, not served): which part a menu is for.
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMenuType { User, Summary, Column, Group, Row }
}
